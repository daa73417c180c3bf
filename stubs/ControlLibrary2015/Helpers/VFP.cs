// Stand-in for ControlLibrary2015.VFP from the maker's library ControlLibrary2015 (which we do not
// have), written from the program's calls: Visual FoxPro string functions.
namespace ControlLibrary2015
{
    /// <summary>String functions that behave like their Visual FoxPro namesakes.</summary>
    public static class VFP
    {
        /// <summary>
        /// The first <paramref name="length"/> characters of the text, or the whole text when it is
        /// shorter. A null text gives an empty string.
        /// </summary>
        public static string LEFT(string text, int length)
        {
            if (text == null || length <= 0)
                return string.Empty;
            return text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>
        /// The text padded on the left with <paramref name="padCharacter"/> to exactly
        /// <paramref name="length"/> characters; a longer text is cut to its first
        /// <paramref name="length"/> characters, as FoxPro does. PADL("3", 2, '0') is "03".
        /// </summary>
        public static string PADL(string text, int length, char padCharacter = ' ')
        {
            text = text ?? string.Empty;
            if (length <= 0)
                return string.Empty;
            if (text.Length >= length)
                return text.Substring(0, length);
            return text.PadLeft(length, padCharacter);
        }
    }
}
