using System.Collections.Generic; using System.IO; using System; using System.Diagnostics; using System.Windows.Forms; using System.Linq;
namespace DeclaratiiANAF.Classes
{
    static public class SafeFileWalk
    {
        private static string windowsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
        private static string programFilesFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
        private static string programFilesx86Folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86);
        private static string desktopFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        private static string userFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
        private static string usersparentFolder = Directory.GetParent(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile)).FullName;
        public static IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption)
        {
            try
            {

                IEnumerable<string> subFiles = Enumerable.Empty<string>();
                if (searchOption == SearchOption.AllDirectories)
                    subFiles = Directory.EnumerateDirectories(path).SelectMany(x => EnumerateFiles(x, searchPattern, searchOption));

                return subFiles.Concat(Directory.EnumerateFiles(path, searchPattern));
            }
            catch (Exception ex)
            {
                MessageBox.Show("eroare citire");
                if (ExceptionHandler != null)
                {
                    ExceptionHandler(ex);
                }
                return Enumerable.Empty<string>();
            }
        }
        public delegate void ExceptionEventHandler(Exception ex);
        public static event ExceptionEventHandler ExceptionHandler;
        public static IEnumerable<string> EnumerateFilesInLastModifiedDirectories(string path, string searchPattern, DateTime modifiedSince, bool getFilesFromMainFolder = true, bool showFileName = true)
        {
            try
            {
                IEnumerable<string> subFiles = Enumerable.Empty<string>();

                if (getFilesFromMainFolder) subFiles = subFiles.Concat(Directory.EnumerateFiles(path, searchPattern));
                // Materialised so a listing error is raised here, inside the try, rather than
                // during later enumeration.
                string[] subdirs = Directory.EnumerateDirectories(path, "*.*", SearchOption.TopDirectoryOnly).ToArray();

                foreach (string subdir in subdirs)
                {
                    // On cancellation the files gathered so far are returned, not an empty result.
                    if (@global.frmMain.backgroundWorker_LoadData.CancellationPending)
                    {
                        return subFiles;
                    }
                    // Exact, case-sensitive path comparison; only the folder itself is matched,
                    // with no prefix test.
                    if (Path.GetFileName(subdir) == "$Recycle.Bin" || subdir == windowsFolder || subdir == programFilesFolder || subdir == programFilesx86Folder || subdir == userFolder || subdir == usersparentFolder || subdir == desktopFolder)
                    {
                        continue;
                    }
                    try
                    {
                        // Invoke marshals to the UI thread, because this runs on the background
                        // worker; the call blocks until the label is set.
                        if (showFileName) @global.frmMain.Invoke(new Action(() => { @global.frmMain.toolStripStatusLabel_Info.Text = subdir; }));
                        DirectoryInfo info = new DirectoryInfo(subdir);
                        var subs = info.GetDirectories();
                        // A folder's files are taken only when that folder's own write time is
                        // after modifiedSince; the top folder's files depend on
                        // getFilesFromMainFolder instead.
                        if (info.LastWriteTime > modifiedSince)
                            subFiles = subFiles.Concat(Directory.EnumerateFiles(subdir, searchPattern));
                        // Recurses whatever the date, since a folder's write time does not reflect
                        // changes deeper down; passing false leaves each folder's files to its
                        // parent's date check, so none are added twice.
                        subFiles = subFiles.Concat(EnumerateFilesInLastModifiedDirectories(subdir, searchPattern, modifiedSince, false, showFileName));
                    }
                    catch (Exception ex)
                    {
                        if (ExceptionHandler != null)
                        {
                            ExceptionHandler(ex);
                        }
                        continue;
                    }
                }
                return subFiles;
            }
            catch (Exception ex)
            {
                if (ExceptionHandler != null)
                {
                    ExceptionHandler(ex);
                }
                return Enumerable.Empty<string>();
            }
        }
    
}
}
