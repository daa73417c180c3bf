using DeclaratiiANAF.Properties;

namespace DeclaratiiANAF.Classes
{
    public static class Database
    {
        /// <summary>
        /// Folderul declaratiilor este pe un share de retea (\\server\folder).
        /// </summary>
        public static bool IsOnNetwork()
        {
            return Settings.Default.CaleFolderDeclaratii.StartsWith(@"\\");
        }
    }
}
