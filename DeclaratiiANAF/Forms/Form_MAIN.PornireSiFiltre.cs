/*
 * Starts the main window and keeps its declarations list filtered. On Shown the filter tables are
 * built first, and then either the settings dialog opens or a background load starts through
 * RefreshData. Closing waits while any of five workers is running. Loaded rows go into
 * ds_Main.declaratii on the UI thread through InvokeOnMainThread, and a changed row is written
 * back by UpdateDatabase, which fills each command parameter from the column of the same name.
 * After every load CompleteazaFiltre adds new values to the filter combos, and FiltreazaDeclaratii
 * joins the chosen filter expressions with AND into bs_Declaratii.Filter.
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
using ControlLibrary2015.Collections;
using ControlLibrary2015.Datagrids;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN
    {
        #region Pornire si sincronizare
        private void Form_MAIN_Shown(object sender, EventArgs e)
        {
            // Runs before any load, so that the CompleteazaFiltre call made during loading finds
            // the filter tables; until they exist, CompleteazaFiltre returns without doing
            // anything.
            IncarcaFiltre();
            // La prima pornire se alege intai folderul declaratiilor; setarile pornesc sincronizarea.
            if (Settings.Default.CaleFolderDeclaratii.Trim() == "")
                toolStripMenuItem_Setari.PerformClick();
            else
                RefreshData();
        }

        private void Form_MAIN_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Un worker care ruleaza este oprit intai; fereastra se inchide din RunWorkerCompleted.
            foreach (BackgroundWorker worker in new[] { backgroundWorker_LoadData, backgroundWorker_DescarcaRecipise, backgroundWorker_DescarcaRecipiseCurente, backgroundWorker_Arhiveaza, bgwUploadFGO })
            {
                // The loop does not stop at the first busy worker, so every running worker gets a
                // cancel request.
                if (worker.IsBusy)
                {
                    e.Cancel = true;
                    _closeFormAfterWorkerIsDone = true;
                    worker.CancelAsync();
                }
            }
            // The tray icon is hidden only when the window really closes; while workers are being
            // stopped it stays visible.
            if (!e.Cancel)
                notifyIcon1.Visible = false;
        }

        /// <summary>
        /// Porneste sincronizarea; daca ruleaza deja, o reia de la capat dupa oprire.
        /// </summary>
        public void RefreshData()
        {
            // Calling RunWorkerAsync on a busy BackgroundWorker throws, so a second call only
            // flags the restart and returns before touching the buttons.
            if (backgroundWorker_LoadData.IsBusy)
            {
                _restart = true;
                backgroundWorker_LoadData.CancelAsync();
                return;
            }
            vistaButton_ActualizeazaDate.SVGImage.FillColor = Color.Crimson;
            toolStripMenuItemCustomText_TopFGO.Enabled = false;
            vistaButton_CreeazaPdfSemnat.Enabled = false;
            vistaButton_ANAF.Enabled = false;
            vistaButton_Extras.Enabled = false;
            vistaButton_Meniu.Enabled = false;
            // Shows the previous sync date from Config.LastSync while the new load runs.
            AfiseazaUltimaSincronizare(Config.LastSync);
            backgroundWorker_LoadData.RunWorkerAsync();
        }

        private void vistaButton_ActualizeazaDate_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Invoke is synchronous: the caller waits until the action has run on the UI thread, so
        /// whatever the action sets is already in place when this returns.
        /// </summary>
        public void InvokeOnMainThread(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Ruleaza comanda cu parametrii luati din coloanele randului cu acelasi nume; la inserare
        /// randul primeste id-ul dat de baza de date.
        /// </summary>
        private void UpdateDatabase(DataRow drDeclaratie, FbCommand command)
        {
            // Reading a deleted row's Default version throws, so a deleted row supplies its
            // Original values, which lets a DELETE command still read its key.
            DataRowVersion versiune = drDeclaratie.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
            foreach (FbParameter parametru in command.Parameters)
                parametru.Value = drDeclaratie[parametru.ParameterName.TrimStart('@'), versiune];
            try
            {
                Functions.OpenConnection(command.Connection);
                object id = command.ExecuteScalar();
                // Only a command text that starts with uppercase "INSERT" copies the scalar,
                // meaning the first column of the first result row, into the row's id.
                if (command.CommandText.StartsWith("INSERT"))
                    drDeclaratie["id"] = id;
            }
            catch (Exception ex)
            {
                // A failure is logged and shown in the status bar but not rethrown; the in-memory
                // row keeps its edits.
                @global.LogError(ex);
                InvokeOnMainThread(new Action(() => toolStripStatusLabel_Erori.Text = ex.Message));
            }
            finally
            {
                Functions.CloseConnection(command.Connection);
            }
        }

        private void GetDeclaratiiFromDataBase()
        {
            FbConnection cn = @global.GetDataConnection();
            FbCommand cmd = cn.CreateCommand();
            // Each column is given a quoted alias. Firebird folds unquoted names to uppercase, and
            // the quotes keep the exact column names of ds_Main.declaratii.
            cmd.CommandText = "SELECT id AS \"id\", filetype AS \"fileType\", an AS \"an\", luna AS \"luna\", cui AS \"cui\", firma AS \"firma\", d_tip AS \"declaratie_tip\", " +
                "d_fisier AS \"declaratie_fisier\", d_f_data AS \"declaratie_fisier_data\", rec_id AS \"recipisa_id\", rec_fisier AS \"recipisa_fisier\", rec_data AS \"recipisa_data\", " +
                "d_stare AS \"declaratie_stare\", is_valid AS \"is_valid\", is_signed AS \"is_signed\", is_online AS \"is_online\", is_rectificativa AS \"is_rectificativa\", " +
                "d_online_data AS \"declaratie_online_data\", idm AS \"idM\", intern_id AS \"intern_id\" FROM declaratii";
            Functions.OpenConnection(cn);
            // The reader runs inside the UI-thread action because the table is bound to the grid.
            // Since Invoke waits, the connection is closed only after the reader has been
            // consumed.
            InvokeOnMainThread(new Action(() =>
            {
                _listaFisiereDeclaratii.Clear();
                ds_Main.declaratii.Clear();
                ds_Main.declaratii.Load(cmd.ExecuteReader());
                foreach (DataRow drDeclaratie in ds_Main.declaratii.Rows)
                {
                    // These three columns are not in the SELECT and are reset for every loaded
                    // row.
                    drDeclaratie["use"] = false;
                    drDeclaratie["working"] = false;
                    drDeclaratie["actualizat"] = false;
                    UpdateImage(drDeclaratie);
                    // The index is keyed by file name; when two rows have the same
                    // declaratie_fisier, the later row replaces the earlier one.
                    _listaFisiereDeclaratii[drDeclaratie["declaratie_fisier"].ToString()] = drDeclaratie;
                }
                // The flag assignments above mark rows as Modified; AcceptChanges returns them to
                // Unchanged, so they don't look like pending edits.
                ds_Main.declaratii.AcceptChanges();
                CompleteazaFiltre();
            }));
            Functions.CloseConnection(cn);
        }

        public void AfiseazaUltimaSincronizare(DateTime lastSync)
        {
            InvokeOnMainThread(new Action(() =>
            {
                // DateTime.MinValue means no sync has happened yet; otherwise only day, month and
                // year are shown.
                string text = "Ultima sincronizare: " + (lastSync == DateTime.MinValue ? "niciodata" : lastSync.ToString("dd.MM.yyyy"));
                toolStripDropDownButton_LastSync.Text = text;
                toolStripDropDownButton_LastSync.ToolTipText = text;
            }));
        }

        /// <summary>
        /// Leaga de rand o recipisa (sau raspunsul e-Factura) descarcata si salveaza randul; data
        /// recipisei, cand este data, devine si data depunerii, ca la asocierea recipiselor.
        /// </summary>
        public void SalveazaRecipisa(DataRow drDeclaratie, string fisierRecipisa, string stare, string dataRecipisa = null)
        {
            // The row is bound to the grid, so it is edited on the UI thread; EndEdit commits the
            // pending edit before the database write.
            InvokeOnMainThread(new Action(() =>
            {
                drDeclaratie["recipisa_fisier"] = fisierRecipisa;
                drDeclaratie["declaratie_stare"] = VFP.LEFT(stare, 2000);
                // Without dataRecipisa, the existing receipt and submission dates are left
                // unchanged.
                if (dataRecipisa != null)
                {
                    drDeclaratie["recipisa_data"] = dataRecipisa;
                    drDeclaratie["declaratie_online_data"] = dataRecipisa;
                }
                drDeclaratie.EndEdit();
            }));
            // The shared lock serializes database writes coming from several workers; the row edit
            // above happens outside it.
            lock (@global.updateDatabaseLockMain)
            {
                UpdateDatabase(drDeclaratie, @global.GetUpdateCommand());
            }
        }
        #endregion

        #region Filtre
        /// <summary>
        /// Tabelele filtrelor: primul rand al fiecaruia ("Toate ...") nu filtreaza nimic.
        /// </summary>
        private void IncarcaFiltre()
        {
            _dtFiltruDeclaratii = CreeazaTabelFiltru("Toate declaratiile");
            // The month and year tables have only cod and denumire and no filtru column;
            // FiltreazaDeclaratii builds their expressions from cod. Clone copies the columns
            // without rows.
            _dtFiltruLuni = new DataTable();
            _dtFiltruLuni.Columns.Add("cod");
            _dtFiltruLuni.Columns.Add("denumire");
            _dtFiltruAni = _dtFiltruLuni.Clone();
            _dtFiltruTipDocument = CreeazaTabelFiltru("Toate documentele", "PDF", "fileType='pdf'", "XML", "fileType='xml'");
            _dtFiltruSemnatura = CreeazaTabelFiltru("Semnate si nesemnate", "Semnate", "is_signed=1", "Nesemnate", "is_signed=0");
            _dtFiltruDepunere = CreeazaTabelFiltru("Depuse si nedepuse", "Depuse", "is_online=1", "Nedepuse", "is_online=0");
            _dtFiltruValidat = CreeazaTabelFiltru("Valide si invalide", "Valide", "is_valid=1", "Invalide", "is_valid=0");
            DataTable dtFirme = new DataTable();
            dtFirme.Columns.Add("cui");
            dtFirme.Columns.Add("firma");

            // The four lists that CompleteazaFiltre grows are bound through binding sources, while
            // the four fixed lists bind straight to their tables.
            _bsTipuriDeclaratii = new BindingSourceEx(components) { DataSource = _dtFiltruDeclaratii };
            _bsLuni = new BindingSourceEx(components) { DataSource = _dtFiltruLuni };
            _bsAni = new BindingSourceEx(components) { DataSource = _dtFiltruAni };
            _bsFirme = new BindingSourceEx(components) { DataSource = dtFirme };
            CompleteazaFiltre();

            cbo_FiltruDeclaratie.DataSource = _bsTipuriDeclaratii;
            cbo_FiltruLuna.DataSource = _bsLuni;
            cbo_FiltruAn.DataSource = _bsAni;
            cbo_FiltruFirma.DataSource = _bsFirme;
            cbo_FiltruTipDocument.DataSource = _dtFiltruTipDocument;
            cbo_FiltruSemnatura.DataSource = _dtFiltruSemnatura;
            cbo_FiltruDepus.DataSource = _dtFiltruDepunere;
            cbo_FiltruValidat.DataSource = _dtFiltruValidat;

            // The grid's Luna column gets all twelve months, with two-character codes made by
            // VFP.PADL with width 2 and '0', while the filter keeps only months present in the
            // data.
            DataTable dtLuniAn = _dtFiltruLuni.Clone();
            for (int i = 0; i < 12; i++)
                dtLuniAn.Rows.Add(VFP.PADL((i + 1).ToString(), 2, '0'), @global.luni[i]);
            Column_Luna.DataSource = dtLuniAn;
        }

        /// <summary>
        /// Arguments come in name/filter pairs, so an odd count indexes past the end. For example,
        /// ("PDF", "fileType='pdf'") adds the row PDF, PDF, PDF, fileType='pdf' after the "all"
        /// row, whose code and filter are empty.
        /// </summary>
        private DataTable CreeazaTabelFiltru(string toate, params string[] denumiriSiFiltre)
        {
            DataTable dtFiltru = new DataTable();
            foreach (string coloana in new[] { "cod", "denumire", "displaymember", "filtru" })
                dtFiltru.Columns.Add(coloana);
            dtFiltru.Rows.Add("", toate, toate, "");
            for (int i = 0; i < denumiriSiFiltre.Length; i += 2)
                dtFiltru.Rows.Add(denumiriSiFiltre[i], denumiriSiFiltre[i], denumiriSiFiltre[i], denumiriSiFiltre[i + 1]);
            return dtFiltru;
        }

        /// <summary>
        /// Adauga in filtre tipurile, lunile, anii si firmele noi din randurile incarcate; cele
        /// existente raman, ca sa ramana si alegerea facuta.
        /// </summary>
        private void CompleteazaFiltre()
        {
            if (_dtFiltruDeclaratii == null) return;
            DataTable dtFirme = (DataTable)_bsFirme.DataSource;
            // The month table is empty only on the first call, so each "all" row is added once and
            // stays first.
            if (_dtFiltruLuni.Rows.Count == 0)
            {
                _dtFiltruLuni.Rows.Add("", "Toate lunile");
                _dtFiltruAni.Rows.Add("", "Toti anii");
                dtFirme.Rows.Add("", "Toate firmele");
            }
            // Deleted rows are skipped because reading their current values throws.
            foreach (DataRow drDeclaratie in ds_Main.declaratii.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
            {
                string tip = drDeclaratie["declaratie_tip"].ToString();
                string luna = drDeclaratie["luna"].ToString();
                string an = drDeclaratie["an"].ToString();
                string cui = drDeclaratie["cui"].ToString().Trim();
                // Only types known in @global.listaDeclaratii get an entry; _listaTipuriDeclaratii
                // remembers the codes already added.
                if (@global.listaDeclaratii.ContainsKey(tip) && !_listaTipuriDeclaratii.Contains(tip))
                {
                    _dtFiltruDeclaratii.Rows.Add(tip, @global.listaDeclaratii[tip].Nume, tip, $"declaratie_tip='{tip}'");
                    _listaTipuriDeclaratii.Add(tip);
                }
                // "03" parses to 3 and gets @global.luni[2]. Deduplication compares strings, so
                // "3" and "03" would become two entries.
                if (int.TryParse(luna, out int numarLuna) && numarLuna >= 1 && numarLuna <= 12 && !_listaLuni.Contains(luna))
                {
                    _dtFiltruLuni.Rows.Add(luna, @global.luni[numarLuna - 1]);
                    _listaLuni.Add(luna);
                }
                if (an != "" && !_listaAni.Contains(an))
                {
                    _dtFiltruAni.Rows.Add(an, an);
                    _listaAni.Add(an);
                }
                // Quotes are doubled for the Select expression. The first firm name seen for a CUI
                // is the one kept.
                if (cui != "" && dtFirme.Select($"cui='{cui.Replace("'", "''")}'").Length == 0)
                    dtFirme.Rows.Add(cui, drDeclaratie["firma"].ToString());
            }
            // Only combos with nothing selected move to their first ("all") row; an existing
            // choice is left alone.
            foreach (ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn cbo in new[] { cbo_FiltruFirma, cbo_FiltruDeclaratie, cbo_FiltruLuna, cbo_FiltruAn })
                if (cbo.SelectedIndex < 0 && cbo.Items.Count > 0)
                    cbo.SelectedIndex = 0;
        }

        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FiltreazaDeclaratii();
        }

        /// <summary>
        /// Filtrul listei este conjunctia filtrelor alese: firma, declaratie, luna, an, tip document,
        /// semnatura, depunere, validare.
        /// </summary>
        private void FiltreazaDeclaratii()
        {
            // The chosen CUI is also stored in @global.cui, which hides the Firma column when a
            // single firm is shown.
            @global.cui = (cbo_FiltruFirma.SelectedValue ?? "").ToString();
            string luna = (cbo_FiltruLuna.SelectedValue ?? "").ToString();
            string an = (cbo_FiltruAn.SelectedValue ?? "").ToString();
            filtru.Clear();
            filtru.Add(@global.cui == "" ? "" : $"cui='{@global.cui.Replace("'", "''")}'");
            filtru.Add(luna == "" ? "" : $"luna='{luna}'");
            filtru.Add(an == "" ? "" : $"an='{an}'");
            // The SelectedValue of these combos is used as a ready filter expression, so their
            // value column must be filtru. The "all" row yields an empty string, which is dropped
            // below.
            foreach (ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn cbo in new[] { cbo_FiltruDeclaratie, cbo_FiltruTipDocument, cbo_FiltruSemnatura, cbo_FiltruDepus, cbo_FiltruValidat })
                filtru.Add((cbo.SelectedValue ?? "").ToString());
            // For example, one firm plus "Semnate" gives "cui='X' AND is_signed=1".
            string final = string.Join(" AND ", filtru.Where(s => !s.IsNullOrEmpty()));
            // When every combo is on its "all" row the join is empty, so the filter is removed
            // instead of being set to an empty string.
            if (final == string.Empty)
                bs_Declaratii.RemoveFilter();
            else
                bs_Declaratii.Filter = final;
            Column_Firma.Visible = @global.cui == string.Empty;
            // The count is taken after filtering, so the status bar shows only the visible rows.
            int count = bs_Declaratii.Count;
            toolStripStatusLabel_Count.Text = count.ToString() + (count == 1 ? " document" : " documente");
            extendedDataGridView_Declaratii.ShowHideScrollBarHelperColumn();
        }
        #endregion
    }
}
