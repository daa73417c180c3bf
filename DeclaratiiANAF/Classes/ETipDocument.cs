/*
 * Lists document kinds; Invalid is zero, so it is the default value.
 */
namespace DeclaratiiANAF.Classes
{
    public enum ETipDocument
    {
        Invalid,
        Declaratie,
        Recipisa,
        RaspunsUploadEFactura
    }
}
