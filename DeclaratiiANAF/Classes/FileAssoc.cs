/*
 * Wraps the Shlwapi AssocQueryString call, which reads a shell association string such as the
 * command or executable for an extension. The string overload calls it twice. The first call
 * passes a null buffer to learn the needed length, reported with S_FALSE (1). The second call
 * passes a StringBuilder of that length and expects S_OK (0). Any other result throws
 * InvalidOperationException. The enums mirror the native ASSOCF flag values and ASSOCSTR kinds.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DeclaratiiANAF.Classes
{
    public static class FileAssoc
    {
        [DllImport("Shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] System.Text.StringBuilder pszOut, ref uint pcchOut);

        public static string AssocQueryString(AssocStr association, string extension)
        {
            uint length = 0;
            // With a null buffer, length receives the character count including the terminating
            // null, so a 24-character path sets it to 25.
            if (AssocQueryString(AssocF.None, association, extension, null, null, ref length) != 1) // S_FALSE
                throw new InvalidOperationException("Could not determine associated string");

            var sb = new StringBuilder((int)length);
            // Failure HRESULTs are negative and become large unsigned values here, so they fail
            // this check.
            if (AssocQueryString(AssocF.None, association, extension, null, sb, ref length) != 0) // S_OK
                throw new InvalidOperationException("Could not determine associated string");

            return sb.ToString();
        }

        [Flags]
        public enum AssocF
        {
            None = 0,
            Init_NoRemapCLSID = 0x1,
            /// <summary>
            /// Init_ByExeName and Open_ByExeName share 0x2 and are the same flag.
            /// </summary>
            Init_ByExeName = 0x2,
            Open_ByExeName = 0x2,
            Init_DefaultToStar = 0x4,
            Init_DefaultToFolder = 0x8,
            NoUserSettings = 0x10,
            NoTruncate = 0x20,
            Verify = 0x40,
            RemapRunDll = 0x80,
            NoFixUps = 0x100,
            IgnoreBaseClass = 0x200,
            Init_IgnoreUnknown = 0x400,
            Init_Fixed_ProgId = 0x800,
            Is_Protocol = 0x1000,
            Init_For_File = 0x2000
        }

        public enum AssocStr
        {
            /// <summary>
            /// Numbering starts at 1 to match the native values, and later members count up from
            /// it.
            /// </summary>
            Command = 1,
            Executable,
            FriendlyDocName,
            FriendlyAppName,
            NoOpen,
            ShellNewValue,
            DDECommand,
            DDEIfExec,
            DDEApplication,
            DDETopic,
            InfoTip,
            QuickTip,
            TileInfo,
            ContentType,
            DefaultIcon,
            ShellExtension,
            DropTarget,
            DelegateExecute,
            Supported_Uri_Protocols,
            ProgID,
            AppID,
            AppPublisher,
            AppIconReference,
            Max
        }
    }
}
