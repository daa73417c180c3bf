/*
 * Stops every running process whose name is the first argument, then launches that program's setup
 * from a Download folder beside the application's parent folder. Setup starts only when a fresh
 * process listing shows none of that name remain.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace UpdateProgram
{
    static class Program
    {
        /// <summary>
        /// Punctul de intrare principal pentru aplicaţie.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The first argument is the process name, used both to find the processes and to build
            // the setup file name.
            if (args == null || args.Length == 0)
            {
                MessageBox.Show("Parametru invalid!");
                return;
            }

            try
            {
                var processes = System.Diagnostics.Process.GetProcessesByName(args[0]);
                foreach (var process in processes)
                {
                    process.Kill();
                    process.WaitForExit();
                    // Under Mono, WaitForExit returns at once for a process that another program
                    // started; the killed process is awaited until it leaves the process list.
                    for (int i = 0; i < 50 && Array.Exists(System.Diagnostics.Process.GetProcessesByName(args[0]), p => p.Id == process.Id); i++)
                        System.Threading.Thread.Sleep(100);
                }

                processes = System.Diagnostics.Process.GetProcessesByName(args[0]);
                // A process still listed here, whether it outlived the kill or started since,
                // cancels the update.
                if (processes.Length > 0)
                {
                    MessageBox.Show("Nu s-a putut porni actualizarea automata!");
                    return;
                }

                // For an argument of App, this runs SetupApp.exe inside the Download folder.
                System.Diagnostics.Process.Start(GetDownloadDirectory() + "//Setup" + args[0] + ".exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private static string GetDownloadDirectory()
        {
            var downloadDirectory = Application.StartupPath + @"\..\Download";
            if (!Directory.Exists(downloadDirectory))
                Directory.CreateDirectory(downloadDirectory);
            // GetFullPath resolves the parent step, so the returned path holds no "..".
            return Path.GetFullPath(downloadDirectory);
        }
    }
}
