/*
 * Keeps the main form's declaration list in step with a monitored folder, and handles the list's
 * selection, file opening, menus, drawing and last-sync date. CheieFisier turns watcher paths into
 * lowercase keys, which are matched against _listaFisiereDeclaratii, the dictionary from key to
 * DataRow. A change re-analyses the file. A deletion drops rows from the list and the database
 * unless the declaration was filed online. A rename runs as a deletion followed by a change. Every
 * watcher event is ignored while backgroundWorker_LoadData is busy. Selection and the open and
 * menu actions work on rows seen through bs_Declaratii, where the "use" column holds the check
 * mark.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ControlLibrary2015;
using ControlLibrary2015.Buttons;
using ControlLibrary2015.Datagrids;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Properties;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN
    {
        #region Urmarire folder
        /// <summary>
        /// Only these extensions are analysed. The incoming extension is lowercased before the
        /// lookup, so ".PDF" matches as well.
        /// </summary>
        private static readonly string[] extensiiDeclaratii = { ".pdf", ".xml", ".xdp", ".zip" };

        /// <summary>
        /// Calea unui fisier in forma in care o da parcurgerea folderului la sincronizare (radacina
        /// urmata de folderele si numele fisierului, cu litere mici), cheia din _listaFisiereDeclaratii.
        /// </summary>
        private string CheieFisier(string cale)
        {
            string radacina = UserSettings.CaleFolderMonitorizat;
            // The root is forced to end in a backslash, so every key starts with the root as
            // written in the settings followed by a separator.
            if (!radacina.EndsWith("\\"))
                radacina += "\\";
            // The relative part is taken by dropping as many characters as the root's full path
            // has, so the path is expected to lie inside the monitored folder. Example on Windows:
            // root "C:\Decl" and path "C:\Decl\2023\a.XML" give the relative part "\2023\a.XML".
            string relativ = Path.GetFullPath(cale).Substring(Path.GetFullPath(radacina).TrimEnd(Path.DirectorySeparatorChar).Length);
            // Parcurgerea adauga separatorul sistemului dupa radacina (pe Mono "x\\" da "x\\/a.xml"),
            // pe care Path.Combine nu il adauga dupa o bara inversa.
            string cheie = radacina;
            // Continuing the example: the parts "2023" and "a.XML" are appended to "C:\Decl\",
            // with a separator added only where the key does not already end in one. This gives
            // "C:\Decl\2023\a.XML".
            foreach (string parte in relativ.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
                cheie = cheie.EndsWith(Path.DirectorySeparatorChar.ToString()) ? cheie + parte : cheie + Path.DirectorySeparatorChar + parte;
            // Lowercasing makes the key case-insensitive, so the same file reported with different
            // casing maps to one dictionary entry ("c:\decl\2023\a.xml" in the example).
            return cheie.ToLower();
        }

        private void fileSystemWatcher_Declaratii_Changed(object sender, FileSystemEventArgs e)
        {
            // Events are also dropped when the file no longer exists by the time the handler runs,
            // for example when it is deleted right after being written. This handler also receives
            // the new path of a rename.
            if (backgroundWorker_LoadData.IsBusy || !extensiiDeclaratii.Contains(Path.GetExtension(e.FullPath).ToLower()) || !File.Exists(e.FullPath))
                return;
            string cheie = CheieFisier(e.FullPath);
            // ignoreFiles is checked with the normalized key, not the raw event path, so its
            // entries must be in the same form.
            if (ignoreFiles.Contains(cheie))
                return;
            AnalizeazaFisierDeclaratie(cheie);
            // Recipisele ramase fara declaratie se incearca si cu declaratiile XML.
            foreach (IFileInfoPDF recipisa in _listaRecipiseDeclaratii.ToList())
                if (AsociazaRecipisa(recipisa, true))
                    _listaRecipiseDeclaratii.Remove(recipisa);
            CompleteazaFiltre();
        }

        /// <summary>
        /// Aceeasi regula ca la sincronizare: declaratia depusa online ramane cu starea "Fisierul nu
        /// mai exista pe disc!", celelalte ies din lista si din baza de date.
        /// </summary>
        private void fileSystemWatcher_Declaratii_Deleted(object sender, FileSystemEventArgs e)
        {
            if (backgroundWorker_LoadData.IsBusy)
                return;
            string cheie = CheieFisier(e.FullPath);
            // The key itself and every key below it match, which covers deleting a whole folder.
            // Deleting "c:\decl\2023" removes "c:\decl\2023\a.xml" but not "c:\decl\2023b\a.xml",
            // because a separator must follow the key. Entries are removed during the loop, so the
            // matches are copied first.
            foreach (string fisier in _listaFisiereDeclaratii.Keys.Where(k => k == cheie || k.StartsWith(cheie + Path.DirectorySeparatorChar)).ToList())
            {
                DataRow drDeclaratie = _listaFisiereDeclaratii[fisier];
                // A row filed online is never removed here. It is passed to
                // AnalizeazaFisierDeclaratie instead and stays in the dictionary.
                if (drDeclaratie["is_online"].ParseBoolObject())
                {
                    AnalizeazaFisierDeclaratie(fisier);
                    continue;
                }
                // The row is marked Deleted before UpdateDatabase receives it with the delete
                // command. AcceptChanges then removes the Deleted row from its DataTable, and the
                // dictionary entry goes last.
                drDeclaratie.Delete();
                UpdateDatabase(drDeclaratie, @global.GetDeleteCommand());
                drDeclaratie.AcceptChanges();
                _listaFisiereDeclaratii.Remove(fisier);
            }
            // The count is read from the binding source after the deletions, so it reflects the
            // filtered list. Exactly one row reads "document"; zero or several read "documente".
            int count = bs_Declaratii.Count;
            toolStripStatusLabel_Count.Text = count.ToString() + (count == 1 ? " document" : " documente");
        }

        private void fileSystemWatcher_Declaratii_Renamed(object sender, RenamedEventArgs e)
        {
            // The deletion event is rebuilt from the old path's folder and file name, so the
            // Deleted handler sees OldFullPath as FullPath. The new path then passes through the
            // Changed filters, so renaming to an extension that is not watched only removes the
            // old entry.
            fileSystemWatcher_Declaratii_Deleted(sender, new FileSystemEventArgs(WatcherChangeTypes.Deleted, Path.GetDirectoryName(e.OldFullPath), Path.GetFileName(e.OldFullPath)));
            fileSystemWatcher_Declaratii_Changed(sender, e);
        }
        #endregion

        #region Selectie
        private void SelecteazaRanduri(Func<DataRowView, bool> selectat)
        {
            // Ending the grid edit first commits a pending cell edit, so it cannot later overwrite
            // the values set below.
            extendedDataGridView_Declaratii.EndEdit();
            // Only rows currently visible through bs_Declaratii are changed; rows hidden by the
            // binding source's filter keep their check mark. The list is snapshotted before the
            // loop.
            foreach (DataRowView drv in bs_Declaratii.List.Cast<DataRowView>().ToList())
            {
                // The predicate decides each row's new check state. EndEdit commits it to the
                // underlying DataRow right away.
                drv["use"] = selectat(drv);
                drv.EndEdit();
            }
            // Refresh repaints the grid, so the selection colours from RequestCustomColor follow
            // the new values.
            extendedDataGridView_Declaratii.Refresh();
        }

        private void pictureBox_Select_Click(object sender, EventArgs e)
        {
            contextMenuStrip_Select.Show(vistaButton_Select, 0, vistaButton_Select.Height + 1);
        }

        private void toolStripMenuItem_SelecteazaTot_Click(object sender, EventArgs e)
        {
            SelecteazaRanduri(drv => true);
        }

        private void toolStripMenuItem_Nedepuse_Click(object sender, EventArgs e)
        {
            SelecteazaRanduri(drv => !drv["is_online"].ParseBoolObject());
        }

        private void toolStripMenuItem_Depuse_Click(object sender, EventArgs e)
        {
            SelecteazaRanduri(drv => drv["is_online"].ParseBoolObject());
        }

        private void toolStripMenuItem_Deselecteaza_Click(object sender, EventArgs e)
        {
            SelecteazaRanduri(drv => false);
        }

        private void chk_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the header checkbox state onto every visible row, in both directions.
            SelecteazaRanduri(drv => chk_SelectAll.Checked);
        }

        /// <summary>
        /// Randurile bifate (coloana use) din lista afisata.
        /// </summary>
        private System.Collections.Generic.List<DataRow> GetRanduriSelectate()
        {
            // Both the grid and the binding source end their edits before "use" is read, so a
            // click that has not been committed yet is counted. Only visible rows are returned, as
            // their underlying DataRows.
            extendedDataGridView_Declaratii.EndEdit();
            bs_Declaratii.EndEdit();
            return bs_Declaratii.List.Cast<DataRowView>().Where(drv => drv["use"].ParseBoolObject()).Select(drv => drv.Row).ToList();
        }
        #endregion

        #region Deschidere fisiere
        private DataRow RandCurent
        {
            // The result is null when the binding source has no current item, for example an empty
            // or fully filtered list. Every caller checks for that.
            get { return (bs_Declaratii.Current as DataRowView)?.Row; }
        }

        private void DeschideFisier(string fisier, string mesajLipsa)
        {
            // The given message is shown both for an empty path and for a file that is missing on
            // disk.
            if (fisier.IsNullOrEmpty() || !File.Exists(fisier))
            {
                Form_MessageBox.Show(mesajLipsa, ESVGImage.Warning);
                return;
            }
            DeschideInSistem(fisier);
        }

        private void DeschideFolder(string fisier)
        {
            if (!File.Exists(fisier))
            {
                Form_MessageBox.Show($"Fisierul {fisier} nu exista pe disc.", ESVGImage.Error);
                return;
            }
            // GetFullPath runs before GetDirectoryName, so a relative stored path still opens an
            // absolute folder. An empty path fails File.Exists and shows the error instead.
            DeschideInSistem(Path.GetDirectoryName(Path.GetFullPath(fisier)));
        }

        private void toolStripMenuItem_DeschideFisier_Click(object sender, EventArgs e)
        {
            if (RandCurent == null) return;
            DeschideFisier(RandCurent["declaratie_fisier"].ToString(), "Fisierul nu mai exista pe disc!");
        }

        private void extendedDataGridView_Declaratii_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells (row -1) and the check column do not open the file, so quick clicks on
            // the checkbox only toggle it.
            if (e.RowIndex < 0 || e.ColumnIndex == Column_Use.Index) return;
            toolStripMenuItem_DeschideFisier_Click(sender, e);
        }

        private void toolStripMenuItemCustomText_DeschideFolder_Click(object sender, EventArgs e)
        {
            if (RandCurent == null) return;
            DeschideFolder(RandCurent["declaratie_fisier"].ToString());
        }

        private void vistaButton_Recipisa_Click(object sender, EventArgs e)
        {
            if (RandCurent == null) return;
            DeschideFisier(RandCurent["recipisa_fisier"].ToString(), "Declaratia nu are recipisa descarcata!");
        }

        private void toolStripMenuItemCustomText_DeschideFolderRecipisa_Click(object sender, EventArgs e)
        {
            if (RandCurent == null) return;
            // An empty receipt path gets its own warning here, before DeschideFolder's existence
            // check would report a generic missing file.
            if (RandCurent["recipisa_fisier"].IsNullOrEmpty())
            {
                Form_MessageBox.Show("Declaratia nu are recipisa descarcata!", ESVGImage.Warning);
                return;
            }
            DeschideFolder(RandCurent["recipisa_fisier"].ToString());
        }

        private void toolStripMenuItemCustomText_DeschidePaginaRecipisa_Click(object sender, EventArgs e)
        {
            if (RandCurent == null) return;
            if (RandCurent["recipisa_id"].IsNullOrEmpty())
            {
                Form_MessageBox.Show("Declaratia nu are numar de inregistrare!", ESVGImage.Warning);
                return;
            }
            // The opened address is the same for every row. "recipisa_id" only decides whether the
            // page may be opened.
            DeschideInSistem(Anaf.UrlDescarcaRecipisa);
        }

        private void vistaButton_BrowseFolder_Click(object sender, EventArgs e)
        {
            // This uses Settings.Default.CaleFolderDeclaratii, a different setting from
            // UserSettings.CaleFolderMonitorizat, which builds the watcher keys.
            DeschideInSistem(Settings.Default.CaleFolderDeclaratii);
        }

        private void vistaButton_OpenFile_Click(object sender, EventArgs e)
        {
            toolStripMenuItem_DeschideFisier_Click(sender, e);
        }

        private void toolStripMenuItemCustomText_ReanalizeazaFisier_Click(object sender, EventArgs e)
        {
            DataRow drDeclaratie = RandCurent;
            if (drDeclaratie == null) return;
            string fisier = drDeclaratie["declaratie_fisier"].ToString();
            // The row's identifying columns are overwritten and saved only when parsing yields a
            // declaration type and the document is a declaration. AnalizeazaFisierDeclaratie runs
            // on the stored path in every case.
            IFileInfoPDF fiEx = @global.ParseFile(fisier, true);
            if (!fiEx.declaratieTip.IsNullOrEmpty() && fiEx.TipDocument == ETipDocument.Declaratie)
            {
                drDeclaratie["an"] = fiEx.an;
                drDeclaratie["luna"] = fiEx.luna;
                // The tax code is trimmed before it is stored.
                drDeclaratie["cui"] = fiEx.cif.Trim();
                drDeclaratie["firma"] = fiEx.denumireFirma;
                drDeclaratie["declaratie_tip"] = fiEx.declaratieTip;
                drDeclaratie["is_rectificativa"] = fiEx.isRectificativa;
                drDeclaratie["idM"] = fiEx.IDUnic;
                // EndEdit closes the row's edit before UpdateDatabase runs with the update
                // command.
                drDeclaratie.EndEdit();
                UpdateDatabase(drDeclaratie, @global.GetUpdateCommand());
            }
            AnalizeazaFisierDeclaratie(fisier);
            CompleteazaFiltre();
        }
        #endregion

        #region Lista si meniuri
        private void contextMenuStrip_Declaratie_Opening(object sender, CancelEventArgs e)
        {
            DataRow drDeclaratie = RandCurent;
            if (drDeclaratie == null)
            {
                // Cancelling when there is no current row keeps the menu from opening on an empty
                // list.
                e.Cancel = true;
                return;
            }
            bool online = drDeclaratie["is_online"].ParseBoolObject();
            // File.Exists returns false for an empty path, so rows with no stored file or receipt
            // get the matching items disabled.
            bool existaFisier = File.Exists(drDeclaratie["declaratie_fisier"].ToString());
            bool existaRecipisa = File.Exists(drDeclaratie["recipisa_fisier"].ToString());
            bool xml = drDeclaratie["fileType"].ToString() == "xml";
            toolStripMenuItemCustomText_ReanalizeazaFisier.Enabled = existaFisier;
            // The three validation items are offered only for an XML declaration that exists on
            // disk and has not been filed online.
            toolStripMenuItem_Validare.Enabled = existaFisier && xml && !online;
            toolStripMenuItem_ValidareCreearePDF.Enabled = existaFisier && xml && !online;
            toolStripMenuItem_ValidareSemnare.Enabled = existaFisier && xml && !online;
            toolStripMenuItem_DeschideFisier.Enabled = existaFisier;
            toolStripMenuItemCustomText_DeschideFolderDeclaratie.Enabled = existaFisier;
            toolStripMenuItemCustomText_DeschideRecipisa.Enabled = existaRecipisa;
            toolStripMenuItemCustomText_DeschideFolderRecipisa.Enabled = existaRecipisa;
            toolStripMenuItemCustomText_TiparesteRecipisa.Enabled = existaRecipisa;
            toolStripMenuItemCustomText_DeschidePaginaRecipisa.Enabled = online && !drDeclaratie["recipisa_id"].IsNullOrEmpty();
            // Online filing requires a declaration that is not yet online and exists on disk. It
            // must also be signed, unless its type is "INVOICE-2", which needs no signature here.
            toolStripMenuItem_DepuneOnline.Enabled = !online && existaFisier && (drDeclaratie["is_signed"].ParseBoolObject() || drDeclaratie["declaratie_tip"].ToString() == "INVOICE-2");
            // The print item's extra text shows the configured printer, or a prompt to choose one
            // when the setting is an empty string.
            toolStripMenuItemCustomText_TiparesteRecipisa.TextCustom.Text = Settings.Default.ImprimantaRecipisa != string.Empty ? Settings.Default.ImprimantaRecipisa : "alege imprimanta";
        }

        private void extendedDataGridViewDeclaratii_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells and null or DBNull values keep the default formatting.
            if (e.RowIndex < 0 || e.Value == null || e.Value == DBNull.Value) return;
            // The type "INVOICE-2" is shown as "eFACT" in any letter case. The stored value is
            // unchanged.
            if (e.ColumnIndex == tipDataGridViewTextBoxColumn.Index && e.Value.ToString().ToLower() == "invoice-2")
            {
                e.Value = "eFACT";
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == declaratiefisierDataGridViewTextBoxColumn.Index)
            {
                // Backslashes become '/' before GetFileName, so Windows-style paths split
                // correctly where '/' is the only separator. For example, "C:\Decl\a.xml" becomes
                // "C:/Decl/a.xml" and then "a.xml".
                e.Value = Path.GetFileName(e.Value.ToString().Replace('\\', '/'));
                e.FormattingApplied = true;
            }
        }

        private void extendedDataGridView_Declaratii_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The status bar shows the row's full file path whichever column is entered. Cell
            // Value holds the raw path, since CellFormatting changes only the displayed text.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                toolStripStatusLabel_Info.Text = extendedDataGridView_Declaratii.Rows[e.RowIndex].Cells[declaratiefisierDataGridViewTextBoxColumn.Index].Value?.ToString();
        }

        /// <summary>
        /// Coloana use este doar pentru citire: un clic schimba bifa in randul legat, ca in
        /// Form_DukUpdate.
        /// </summary>
        private void extendedDataGridView_Declaratii_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == Column_Use.Index)
            {
                // The bound DataRowView is toggled directly, not the cell value. EndEdit commits
                // the change and InvalidateRow repaints the row in its new colour.
                DataRowView drvDeclaratie = (DataRowView)extendedDataGridView_Declaratii.Rows[e.RowIndex].DataBoundItem;
                drvDeclaratie["use"] = !drvDeclaratie["use"].ParseBoolObject();
                drvDeclaratie.EndEdit();
                extendedDataGridView_Declaratii.InvalidateRow(e.RowIndex);
            }
        }

        private void extendedDataGridView_Declaratii_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This commits a change to the check column straight into the bound row as soon as the
            // cell value changes.
            if (e.RowIndex >= 0 && e.ColumnIndex == Column_Use.Index)
                (extendedDataGridView_Declaratii.Rows[e.RowIndex].DataBoundItem as DataRowView)?.EndEdit();
        }

        private void extendedDataGridView_Declaratii_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == Column_Use.Index)
                bs_Declaratii.EndEdit();
        }

        private void ExtendedDataGridView_Declaratii_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A data error is logged instead of thrown, so a bad cell value does not break the
            // grid.
            e.ThrowException = false;
            @global.LogError(e.Exception);
        }

        private void extendedDataGridView_Declaratii_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo rowInfo = extendedDataGridView_Declaratii.HitTest(e.X, e.Y);
            // A right-click moves the current position to the clicked row, so the context menu's
            // RandCurent refers to that row. Left clicks and the row that is already current are
            // left alone.
            if (e.Button == MouseButtons.Right && rowInfo.RowIndex >= 0 && bs_Declaratii.Position != rowInfo.RowIndex)
            {
                extendedDataGridView_Declaratii.ClearSelection();
                bs_Declaratii.Position = rowInfo.RowIndex;
            }
        }

        /// <summary>
        /// Randurile bifate se coloreaza; cele cu eroare au textul rosu, cele depuse online albastru.
        /// </summary>
        private void extendedDataGridView_Declaratii_RequestCustomColor(CustomColorEventArgs e)
        {
            DataRowView drv = e.Data as DataRowView;
            if (drv == null) return;
            // A checked row gets the light background whatever its state. The text colour below is
            // chosen by a separate priority.
            if (drv["use"].ParseBoolObject())
            {
                e.DrawColor = Color.LightCyan;
                e.SelectionColor = Color.SkyBlue;
                e.CurrentCellSelectionColor = e.SelectionColor;
            }
            // Text colour priority is working, then invalid, then online. A row that is both
            // invalid and online is drawn in crimson; rows matching none keep the default drawing.
            if (drv["working"].ParseBoolObject())
            {
                e.DrawMode = DrawingMode.DrawColor;
                e.ForeColor = Color.Gray;
                e.SelectionForeColor = Color.Gray;
            }
            else if (!drv["is_valid"].ParseBoolObject())
            {
                e.DrawMode = DrawingMode.DrawColor;
                e.ForeColor = Color.Crimson;
                e.SelectionForeColor = Color.Crimson;
            }
            else if (drv["is_online"].ParseBoolObject())
            {
                e.DrawMode = DrawingMode.DrawColor;
                e.ForeColor = Color.SteelBlue;
                e.SelectionForeColor = Color.SteelBlue;
            }
        }

        private void vistaButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows the tooltip of the hovered button in the status bar; MouseLeave clears it
            // again.
            toolStripStatusLabel_ToolTip.Text = toolTip1.GetToolTip(sender as Control);
        }

        private void vistaButton_MouseLeave(object sender, EventArgs e)
        {
            toolStripStatusLabel_ToolTip.Text = "";
        }

        private void vistaButton_Settings_Click(object sender, EventArgs e)
        {
            contextMenuStrip_MainMenu.Show(vistaButton_Meniu, 0, vistaButton_Meniu.Height + 1);
        }

        /// <summary>
        /// Butonul arata chiar lista submeniului "Operatii speciale": comenzile mutate in alt meniu
        /// nu se mai deseneaza sub Mono.
        /// </summary>
        private void vistaButton_Extras_Click(object sender, EventArgs e)
        {
            // The submenu's opening handler is called by hand before its drop-down is shown under
            // the button, so what it prepares is in place when the list appears.
            toolStripMenuItemCustomText_OperatiiSpeciale_DropDownOpening(sender, e);
            toolStripMenuItemCustomText_OperatiiSpeciale.DropDown.Show(vistaButton_Extras, 0, vistaButton_Extras.Height + 1);
        }

        /// <summary>
        /// Meniul contextMenuStrip_OperatiiSpeciale nu are comenzi proprii; nu se deschide gol.
        /// </summary>
        private void contextMenuStrip_Extras_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens only when it holds at least one item.
            e.Cancel = contextMenuStrip_OperatiiSpeciale.Items.Count == 0;
        }
        #endregion

        #region Ultima sincronizare
        private void toolStripDropDownButton_LastSync_Click(object sender, EventArgs e)
        {
            DateTime lastSync = Config.LastSync;
            // A stored date below the picker's MinDate would be rejected by the picker, so the
            // picker starts at today instead.
            dateTimePicker_LastSync.Value = lastSync < dateTimePicker_LastSync.MinDate ? DateTime.Now.Date : lastSync;
            dateTimePicker_LastSync.Visible = true;
            dateTimePicker_LastSync.BringToFront();
            dateTimePicker_LastSync.Focus();
        }

        /// <summary>
        /// Mono nu ridica CloseUp: calendarul inchis da focusul inapoi alegerii, deci acolo primul
        /// GotFocus dupa DropDown inseamna o data aleasa.
        /// </summary>
        private void dateTimePicker_LastSync_DropDown(object sender, EventArgs e)
        {
            // Only on Unix is a one-shot GotFocus handler attached. Elsewhere this handler does
            // nothing.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                dateTimePicker_LastSync.GotFocus += dateTimePicker_LastSync_GotFocus;
        }

        private void dateTimePicker_LastSync_GotFocus(object sender, EventArgs e)
        {
            // The handler detaches itself before acting, so only the first focus after each
            // drop-down counts as a choice.
            dateTimePicker_LastSync.GotFocus -= dateTimePicker_LastSync_GotFocus;
            dateTimePicker_LastSync_CloseUp(sender, e);
        }

        private void dateTimePicker_LastSync_CloseUp(object sender, EventArgs e)
        {
            // The picker is hidden on every path, even when nothing is saved.
            dateTimePicker_LastSync.Visible = false;
            // Nothing is stored while the configuration is not valid.
            if (!Config.IsValid)
                return;
            // O data dupa ziua de azi nu se accepta; ramane data anterioara.
            if (dateTimePicker_LastSync.Value.Date > DateTime.Now)
                return;
            // The date is stored without its time of day. Today's midnight is not later than the
            // current time, so today is accepted, while tomorrow is rejected above.
            Config.LastSync = dateTimePicker_LastSync.Value.Date;
        }
        #endregion
    }
}
