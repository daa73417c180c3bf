/*
 * Holds a month and a year as strings; both are null in a default value.
 */
namespace DeclaratiiANAF.Classes
{
    public struct Perioada
    {
        public string luna;
        public string an;
    }
}
