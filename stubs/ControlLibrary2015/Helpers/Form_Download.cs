// Stand-in for Form_Download from the maker's library ControlLibrary2015 (which we do not have),
// written from the program's calls: a dialog that downloads a list of URLs into a folder, showing
// its progress, and closes when done. It sits in ControlLibrary2015.Datagrids because that is the
// only ControlLibrary2015 namespace its caller (Form_DukUpdate.cs) imports.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlLibrary2015.Forms;

namespace ControlLibrary2015.Datagrids
{
    /// <summary>
    /// Downloads each URL, one after the other, into the folder (created if missing), under the
    /// file name the URL ends with, replacing a file of that name. The dialog closes by itself when
    /// the last download ends: with DialogResult.OK when all succeeded, otherwise after listing the
    /// failures, with DialogResult.Abort. Closing it early cancels the download in progress.
    /// </summary>
    public class Form_Download : Form
    {
        private readonly List<string> urls;
        private readonly string folder;
        private readonly List<string> failures = new List<string>();
        private readonly Label label_File;
        private readonly ProgressBar progressBar_File;
        private readonly ProgressBar progressBar_Total;
        private WebClient webClient;
        private bool finished;

        public Form_Download(List<string> urls, string folder)
        {
            this.urls = (urls ?? new List<string>()).Where(url => !string.IsNullOrWhiteSpace(url)).ToList();
            this.folder = folder;

            Text = "Descarcare fisiere";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 110);

            label_File = new Label { Name = "label_File", Location = new Point(12, 12), Size = new Size(436, 20), AutoEllipsis = true };
            progressBar_File = new ProgressBar { Name = "progressBar_File", Location = new Point(12, 38), Size = new Size(436, 18), Maximum = 100 };
            progressBar_Total = new ProgressBar { Name = "progressBar_Total", Location = new Point(12, 66), Size = new Size(436, 18), Maximum = Math.Max(1, this.urls.Count) };
            Controls.Add(label_File);
            Controls.Add(progressBar_File);
            Controls.Add(progressBar_Total);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            await DownloadAllAsync();
            finished = true;
            if (IsDisposed)
                return;
            if (failures.Count > 0)
            {
                Form_MessageBox.Show("Nu s-au putut descarca:" + Environment.NewLine + string.Join(Environment.NewLine, failures), Text, ESVGImage.Error);
                DialogResult = DialogResult.Abort;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!finished)
                webClient?.CancelAsync();
            base.OnFormClosing(e);
        }

        private async Task DownloadAllAsync()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                failures.Add($"{folder}: {Functions.GetFullErrorMessage(ex)}");
                return;
            }

            using (webClient = new WebClient())
            {
                webClient.DownloadProgressChanged += (sender, args) => progressBar_File.Value = Math.Max(0, Math.Min(100, args.ProgressPercentage));
                for (int index = 0; index < urls.Count; index++)
                {
                    if (IsDisposed)
                        return;
                    string url = urls[index];
                    label_File.Text = $"{index + 1} / {urls.Count}: {url}";
                    progressBar_File.Value = 0;
                    try
                    {
                        string fileName = GetFileName(url);
                        label_File.Text = $"{index + 1} / {urls.Count}: {fileName}";
                        await DownloadOneAsync(url, Path.Combine(folder, fileName));
                    }
                    catch (WebException ex) when (ex.Status == WebExceptionStatus.RequestCanceled)
                    {
                        failures.Add($"{url}: anulat");
                        return;
                    }
                    catch (Exception ex)
                    {
                        failures.Add($"{url}: {Functions.GetFullErrorMessage(ex)}");
                    }
                    progressBar_Total.Value = index + 1;
                }
            }
        }

        /// <summary>
        /// Downloads into a temporary ".part" file first, so a failed download leaves any earlier
        /// copy of the file in place.
        /// </summary>
        private async Task DownloadOneAsync(string url, string filePath)
        {
            string partialPath = filePath + ".part";
            try
            {
                await webClient.DownloadFileTaskAsync(new Uri(url), partialPath);
                if (File.Exists(filePath))
                    File.Delete(filePath);
                File.Move(partialPath, filePath);
            }
            finally
            {
                if (File.Exists(partialPath))
                    File.Delete(partialPath);
            }
        }

        private static string GetFileName(string url)
        {
            string name = Path.GetFileName(Uri.UnescapeDataString(new Uri(url).AbsolutePath));
            return string.IsNullOrEmpty(name) ? "download" : name;
        }
    }
}
