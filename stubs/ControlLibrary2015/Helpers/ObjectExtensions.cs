// Stand-in for the extension methods of the maker's library ControlLibrary2015 (which we do not
// have), written from the program's calls: emptiness and yes/no tests on values read from
// database rows.
namespace ControlLibrary2015
{
    public static class ObjectExtensions
    {
        /// <summary>True for null and for the empty string.</summary>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>True for null, DBNull and any value whose text is empty.</summary>
        public static bool IsNullOrEmpty(this object value)
        {
            return value == null || value is System.DBNull || value.ToString().Length == 0;
        }

        /// <summary>Reads a yes/no value; see <see cref="Functions.ParseBoolObject"/>.</summary>
        public static bool ParseBoolObject(this object value)
        {
            return Functions.ParseBoolObject(value);
        }
    }
}
