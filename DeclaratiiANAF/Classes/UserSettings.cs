/*
 * Resolves the folder paths the program works with: the monitored declarations folder and the
 * integrator folder from the application settings, and install paths from registry keys under the
 * current user. The registry lookups return an empty string when keys or values are missing. The
 * setters assign the settings values without saving them.
 */
using ControlLibrary2015;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;


namespace DeclaratiiANAF.Classes
{
    public static class UserSettings
    {

        /// <summary>
        /// With a local database the configured path is returned as is. With a network database, a
        /// folder link in the local temp directory points at the configured path; the link is named
        /// after that path with backslashes and ~ removed and diacritics replaced, so \\srv\decl
        /// gives temp\srvdecl.
        /// </summary>
        public static string CaleFolderMonitorizat
        {
            get
            {
                string res = Properties.Settings.Default.CaleFolderDeclaratii;
                if (Database.IsOnNetwork())
                {
                    res = $"{global.GetLocalTempDirectory()}\\{Functions.ReplaceDiacritics(Properties.Settings.Default.CaleFolderDeclaratii.Replace("\\", "").Replace("~", ""))}";
                    if (Functions.DirectoryExists(res)) return res;
                    TaskResult taskResult = Functions.CreateFolderLink(res, Properties.Settings.Default.CaleFolderDeclaratii);
                    // An "already exists" error counts as success. Otherwise a non-elevated
                    // process asks to restart with administrator rights and exits with -1 on No.
                    // In every other failure case, including after RunElevated returns, the
                    // configured path is returned.
                    if (taskResult.Success == false && taskResult.Message.Contains("Cannot create a file when that file already exists") == false)
                    {
                        if (Functions.IsElevated() == false)
                        {
                            if (System.Windows.Forms.MessageBox.Show($"Pentru a putea citi declaratiile din retea programul trebuie sa reporneasca cu drepturi de Administrator.{Environment.NewLine}Doriti sa repornim programul cu drepturi de Administrator?",
                                "Atentie", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                Functions.RunElevated();
                            else
                                Environment.Exit(-1);
                        }
                        res = Properties.Settings.Default.CaleFolderDeclaratii;
                    }
                }
                return res;
            }
            set
            {
                Properties.Settings.Default.CaleFolderDeclaratii = value;
            }
        }

        public static string CaleFolderDukIntegrator
        {
            get
            {
                return Properties.Settings.Default.CaleFolderDukIntegrator;
            }
            set
            {
                Properties.Settings.Default.CaleFolderDukIntegrator = value;
            }
        }

        public static string CaleDeclaratiiSaga
        {
            get
            {
                using (RegistryKey appkey = Registry.CurrentUser.OpenSubKey(@"Software\SAGA\SAGALC"))
                {
                    if (appkey == null) return string.Empty;
                    try
                    {
                        return appkey.GetValue("CaleDeclaratii", "").ToString();
                    }
                    catch
                    {
                        return String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Needs the registry key to exist, then appends FreeTab\dist to CaleSaga and normalises
        /// the result with Path.GetFullPath; any exception yields an empty string.
        /// </summary>
        public static string CaleDukIntegratorSaga
        {
            get
            {
                using (RegistryKey appkey = Registry.CurrentUser.OpenSubKey(@"Software\SAGA"))
                {
                    if (appkey == null) return string.Empty;
                    try
                    {
                        string caleSaga = UserSettings.CaleSaga;
                        if (caleSaga == string.Empty) return string.Empty;
                        return Path.GetFullPath(caleSaga + @"\FreeTab\dist");
                    }
                    catch
                    {
                        return String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Tries the values Lite C 3, PS 3 and Lite B 3 in that order and returns the first
        /// non-empty one.
        /// </summary>
        public static string CaleSaga
        {
            get
            {
                using (RegistryKey appkey = Registry.CurrentUser.OpenSubKey(@"Software\SAGA"))
                {
                    if (appkey == null) return string.Empty;
                    string res = appkey.GetValue("Lite C 3", "").ToString();
                    if (res == string.Empty)
                        res = appkey.GetValue("PS 3", "").ToString();
                    if (res == string.Empty)
                        res = appkey.GetValue("Lite B 3", "").ToString();

                    return res;
                }
            }
        }

        public static string CaleFolderDukIntegratorEFactura
        {
            // With an empty base, Path.Combine returns just Efactura, a path relative to the
            // working directory.
            get { return Path.Combine(CaleDukIntegratorSaga, "Efactura"); }
        }
    }
}
