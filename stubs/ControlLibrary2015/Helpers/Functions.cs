// Stand-in for ControlLibrary2015.Functions from the maker's library ControlLibrary2015 (which we
// do not have), written from the program's calls: connection handling, logging, error texts,
// value parsing, folder links and elevation.
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlLibrary2015
{
    public static class Functions
    {
        private static readonly SemaphoreSlim LogLock = new SemaphoreSlim(1, 1);

        #region Connections

        /// <summary>Opens the connection unless it is already open (a broken one is reopened).</summary>
        public static void OpenConnection(IDbConnection connection)
        {
            if (connection.State == ConnectionState.Open)
                return;
            if (connection.State == ConnectionState.Broken)
                connection.Close();
            connection.Open();
        }

        /// <summary>Opens the command's connection unless it is already open.</summary>
        public static void OpenConnection(IDbCommand command)
        {
            OpenConnection(command.Connection);
        }

        /// <summary>Closes the connection if it is not already closed.</summary>
        public static void CloseConnection(IDbConnection connection)
        {
            if (connection != null && connection.State != ConnectionState.Closed)
                connection.Close();
        }

        /// <summary>Closes the command's connection if it is not already closed.</summary>
        public static void CloseConnection(IDbCommand command)
        {
            CloseConnection(command?.Connection);
        }

        #endregion

        #region Logging and errors

        /// <summary>
        /// The folder log files are written to: the program's folder under the user's application
        /// data folder, e.g. %APPDATA%\DeclaratiiANAF (~/.config/DeclaratiiANAF under Mono).
        /// </summary>
        public static string LogFolder
        {
            get
            {
                string programName = Assembly.GetEntryAssembly()?.GetName().Name ?? "ControlLibrary2015";
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), programName);
            }
        }

        /// <summary>
        /// Appends a time-stamped line to the log file <paramref name="logFileName"/> (a bare name
        /// goes into <see cref="LogFolder"/>). Logging never throws: if the file cannot be written
        /// the line is lost.
        /// </summary>
        public static async Task AddToLogAsync(string logFileName, string message)
        {
            string path = Path.IsPathRooted(logFileName) ? logFileName : Path.Combine(LogFolder, logFileName);
            string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\t{message}{Environment.NewLine}";
            await LogLock.WaitAsync().ConfigureAwait(false);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (var stream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite, 4096, useAsync: true))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(line);
                    await stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            finally
            {
                LogLock.Release();
            }
        }

        /// <summary>
        /// The message of the exception followed by those of its inner exceptions (all of them for an
        /// AggregateException), one per line; with <paramref name="includeStackTrace"/> the stack
        /// trace of the outer exception is added at the end.
        /// </summary>
        public static string GetFullErrorMessage(Exception ex, bool includeStackTrace = false)
        {
            if (ex == null)
                return string.Empty;

            var text = new StringBuilder();
            AppendMessages(ex, text);
            if (includeStackTrace && !string.IsNullOrEmpty(ex.StackTrace))
                text.AppendLine().Append(ex.StackTrace);
            return text.ToString().TrimEnd();
        }

        private static void AppendMessages(Exception ex, StringBuilder text)
        {
            if (ex is AggregateException aggregate)
            {
                foreach (Exception inner in aggregate.InnerExceptions)
                    AppendMessages(inner, text);
                return;
            }
            text.AppendLine(ex.Message);
            if (ex.InnerException != null)
                AppendMessages(ex.InnerException, text);
        }

        #endregion

        #region Values

        /// <summary>
        /// Reads a yes/no value as stored in a database row: a bool as it is; a number is true when
        /// it is not 0; a text is true when it is "true" or "1" (case and surrounding spaces
        /// ignored); null, DBNull and anything else are false.
        /// </summary>
        public static bool ParseBoolObject(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return false;
                case bool flag:
                    return flag;
                case string text:
                    text = text.Trim();
                    return text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1";
                case byte _:
                case sbyte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                case ulong _:
                case float _:
                case double _:
                case decimal _:
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0m;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The text with its diacritics removed (ă â î ș ț ş ţ and the like become a a i s t s t).
        /// </summary>
        public static string ReplaceDiacritics(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? string.Empty;

            string decomposed = text.Normalize(NormalizationForm.FormD);
            var withoutMarks = new StringBuilder(decomposed.Length);
            foreach (char character in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(character) != UnicodeCategory.NonSpacingMark)
                    withoutMarks.Append(character);
            }
            return withoutMarks.ToString().Normalize(NormalizationForm.FormC);
        }

        #endregion

        #region Folders and elevation

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>True when the folder (or the folder a link points to) exists.</summary>
        public static bool DirectoryExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// Creates a folder symbolic link at <paramref name="linkPath"/> pointing to
        /// <paramref name="targetPath"/> (on Windows this needs administrator rights). On failure the
        /// message is the system's error text, e.g. "Cannot create a file when that file already
        /// exists" when something is already at <paramref name="linkPath"/>.
        /// </summary>
        public static TaskResult CreateFolderLink(string linkPath, string targetPath)
        {
            var result = new TaskResult();
            try
            {
                string parent = Path.GetDirectoryName(linkPath);
                if (!string.IsNullOrEmpty(parent))
                    Directory.CreateDirectory(parent);

                if (IsWindows)
                {
                    if (!NativeMethods.CreateSymbolicLink(linkPath, targetPath, NativeMethods.SymbolicLinkFlagDirectory))
                    {
                        result.Message = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                        return result;
                    }
                }
                else
                {
                    var startInfo = new ProcessStartInfo("ln", $"-s -n \"{targetPath}\" \"{linkPath}\"")
                    {
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        CreateNoWindow = true
                    };
                    using (Process process = Process.Start(startInfo))
                    {
                        string error = process.StandardError.ReadToEnd();
                        process.WaitForExit();
                        if (process.ExitCode != 0)
                        {
                            result.Message = error.Trim();
                            return result;
                        }
                    }
                }
                result.Success = true;
                result.Message = linkPath;
            }
            catch (Exception ex)
            {
                result.Message = GetFullErrorMessage(ex);
            }
            return result;
        }

        /// <summary>True when the process runs with administrator (root) rights.</summary>
        public static bool IsElevated()
        {
            if (!IsWindows)
                return NativeMethods.geteuid() == 0;
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Starts the program again with administrator rights (Windows asks the user) and ends this
        /// process. If the user refuses, or on a system without such a prompt, nothing happens.
        /// </summary>
        public static void RunElevated()
        {
            if (!IsWindows)
                return;

            string arguments = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(argument => $"\"{argument}\""));
            var startInfo = new ProcessStartInfo(Application.ExecutablePath, arguments)
            {
                UseShellExecute = true,
                Verb = "runas",
                WorkingDirectory = Environment.CurrentDirectory
            };
            try
            {
                Process.Start(startInfo);
            }
            catch (Win32Exception)
            {
                // The user declined the elevation prompt.
                return;
            }
            Environment.Exit(0);
        }

        private static class NativeMethods
        {
            public const int SymbolicLinkFlagDirectory = 1;

            [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool CreateSymbolicLink(string symlinkFileName, string targetFileName, int flags);

            [DllImport("libc")]
            public static extern uint geteuid();
        }

        #endregion
    }
}
