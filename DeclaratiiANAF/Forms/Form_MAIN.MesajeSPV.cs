/*
 * Keeps a local Firebird table of ANAF SPV messages in step with the server and with files on
 * disk, and drives the SPV tab of the main form. Message lists are downloaded, read from JSON into
 * MesajeEFactura and upserted by UpdateOrInsertMesajeSPV. GetMesajeSPVFromDataBase then loads the
 * table into ds_Main.mesaje_spv, links rows to files already on disk and picks each row's icon.
 * Opening a message goes through OpenSPVMessage, DownloadSPVMessage and GetNumeMesajSPV, and the
 * resulting path is written back to the "fisier" column, which the filter, context menu and icons
 * all read. The certificate-based e-Factura path takes its CUIs from the loaded table, so the
 * local load must run before it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ControlLibrary2015;
using System.Collections.Generic;
using System.Diagnostics;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Classes.SPV;
using System.IO;
using ControlLibrary2015.ANAF;
using static ControlLibrary2015.ANAF.SPV;
using ControlLibrary2015.Datagrids;
using DeclaratiiANAF.Datasets;
using ControlLibrary2015.Forms;
using System.Threading.Tasks;
using DeclaratiiANAF.Properties;
using System.ComponentModel;
using System.Threading;
using ControlLibrary2015.TabControls.CustomUserControl;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN
    {
        #region Init
        #region Fill MesajeSPV
        /// <summary>
        /// Loads every stored message, links files, then sets icons, all touching ds_Main on the UI
        /// thread. Any exception is shown to the user in a message box rather than rethrown.
        /// </summary>
        private void GetMesajeSPVFromDataBase()
        {
            try
            {
                var cn = @global.GetDataConnection();
                var cmd = cn.CreateCommand();
                cmd.CommandText = "select * from mesaje_spv";
                Functions.OpenConnection(cmd.Connection);
                InvokeOnMainThread(new Action(() =>
                {
                    ds_Main.mesaje_spv.Load(cmd.ExecuteReader());
                }));
                Functions.CloseConnection(cmd.Connection);
                // This runs before the icons are set, so rows linked here get the normal icon and
                // not the red one. It changes the grid's rows, so it runs on the UI thread too.
                InvokeOnMainThread(new Action(AsociazaMesajeCuFisiereleDejaExistente));
                InvokeOnMainThread(new Action(() =>
                {
                    // A row whose "fisier" is empty or points to a deleted file gets the red icon.
                    // A row whose file exists gets the normal one.
                    foreach (DataRow drMesaj in ds_Main.mesaje_spv)
                    {
                        if (!File.Exists(drMesaj["fisier"].ToString()))
                        {
                            drMesaj["imagine"] = @global.bmp_PdfRed;
                        }
                        else
                        {
                            drMesaj["imagine"] = @global.bmp_Pdf;
                        }
                    }
                    // The icon values were set on the in-memory rows only, so accepting them keeps
                    // the rows from being seen as pending edits.
                    ds_Main.mesaje_spv.AcceptChanges();
                }));
            }
            catch (Exception ex)
            {
                Form_MessageBox.Show(ex.Message, ESVGImage.Error);
            }
        }

        /// <summary>
        /// Fills the "fisier" column for rows that lack it, in two passes, saving each match to the
        /// database with a single reused UPDATE command. The first pass looks for the file at the
        /// name GetNumeMesajSPV would give it. The second pass uses a matching declaration's
        /// rec_fisier for receipts.
        /// </summary>
        private void AsociazaMesajeCuFisiereleDejaExistente()
        {
            #region Salvez fisierul impreuna cu mesajul SPV
            var cnSalveazaFisier = @global.GetDataConnection();
            var cmdSalveazaFisier = cnSalveazaFisier.CreateCommand();
            cmdSalveazaFisier.CommandText = "UPDATE mesaje_spv SET fisier=@fisier WHERE id=@id";
            cmdSalveazaFisier.Parameters.Add("@id", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            cmdSalveazaFisier.Parameters.Add("@fisier", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            try
            {
                string numeFisier;
                // The first exception stops this pass for every remaining row and is only logged.
                // The second pass still runs afterwards.
                foreach (DataRow dr in ds_Main.mesaje_spv.Rows)
                {
                    if (dr["fisier"].IsNullOrEmpty())
                    {
                        numeFisier = GetNumeMesajSPV(dr);
                        if (File.Exists(numeFisier))
                        {
                            dr["fisier"] = numeFisier;
                            cmdSalveazaFisier.Parameters["@id"].Value = dr["id"];
                            cmdSalveazaFisier.Parameters["@fisier"].Value = numeFisier;
                            Functions.OpenConnection(cmdSalveazaFisier);
                            cmdSalveazaFisier.ExecuteNonQuery();
                            Functions.CloseConnection(cmdSalveazaFisier);
                        }
                    }
                }
                // The column was also written to the database row by row, so the in-memory edits
                // are accepted and not treated as unsaved.
                ds_Main.mesaje_spv.AcceptChanges();
            }
            catch (Exception ex)
            {
                @global.LogError(ex);
            }
            #endregion

            #region Salvez fisier pentru mesajele care au iterationi in denumire si an, luna declaratie
            try
            {
                string iteratie=null, cui = null, d_tip = null, luna = null, an = null;
                var cn = @global.GetDataConnection();
                var cmd = cn.CreateCommand();
                cmd.CommandText = "SELECT cui,d_tip,luna,an,rec_id, rec_fisier from declaratii WHERE rec_id = @rec_id and cui = @cui and d_tip = @tip and luna = @luna and an = @an and coalesce(rec_fisier,'') !=''";
                cmd.Parameters.Add("@rec_id", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
                cmd.Parameters.Add("@cui", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
                cmd.Parameters.Add("@tip", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
                cmd.Parameters.Add("@luna", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
                cmd.Parameters.Add("@an", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
                DataTable dt = new DataTable();
                // The five parsed values are reset for each message so a value from an earlier
                // receipt can't leak into the lookup for this one.
                foreach (DataRow drMesaj in ds_Main.mesaje_spv.Rows)
                {
                    iteratie = null;
                    cui = null;
                    d_tip = null;
                    luna = null;
                    an = null;
                    if (drMesaj["fisier"].IsNullOrEmpty() && drMesaj["tip"].ToString().Trim() == "RECIPISA")
                    {
                        cui = drMesaj["cui"].ToString().Trim();
                        // "detalii" is split on commas into parts. A part containing "tip"
                        // anywhere is taken as the declaration type and is not checked for the
                        // other two keys.
                        foreach (string s in drMesaj["detalii"].ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (s.Contains("tip"))
                            {
                                d_tip = s.Replace("tip", "").Trim();
                            }
                            else
                            {
                                if (s.Contains("perioada raportare"))
                                {
                                    // For a part such as "perioada raportare 3.2023", luna becomes
                                    // "03" (padded to two digits with '0') and an becomes "2023"
                                    // (untrimmed). A part with no dot throws here, which ends this
                                    // pass for all remaining messages.
                                    luna = VFP.PADL(s.Replace("perioada raportare", "").Split('.')[0].Trim(), 2, '0');
                                    an = s.Replace("perioada raportare", "").Split('.')[1];
                                }
                                if (s.Contains("numar_inregistrare"))
                                {
                                    // The iteration is the text between the first and second '-'
                                    // of the part, trimmed. A part with no '-' throws and ends the
                                    // pass.
                                    iteratie = s.Replace("perioada raportare", "").Split('-')[1].Trim();
                                }
                            }
                        }
                        // A receipt without a registration-number part is skipped. If the period
                        // part was absent, luna and an stay null, and since SQL comparisons with
                        // NULL are never true, no declaration matches.
                        if (!iteratie.IsNullOrEmpty())
                        {
                            cmd.Parameters["@cui"].Value = cui;
                            cmd.Parameters["@tip"].Value = d_tip;
                            cmd.Parameters["@luna"].Value = luna;
                            cmd.Parameters["@an"].Value = an;
                            cmd.Parameters["@rec_id"].Value = iteratie;
                            Functions.OpenConnection(cmd);
                            // Each message is matched on its own lookup.
                            dt.Clear();
                            dt.Load(cmd.ExecuteReader());
                            Functions.CloseConnection(cmd);

                            // Only the first matching declaration is used. Its rec_fisier is
                            // non-empty because the query filters on it.
                            if (dt.Rows.Count > 0)
                            {
                                drMesaj["fisier"] = dt.Rows[0]["rec_fisier"];
                                cmdSalveazaFisier.Parameters["@id"].Value = drMesaj["id"];
                                cmdSalveazaFisier.Parameters["@fisier"].Value = dt.Rows[0]["rec_fisier"];
                                Functions.OpenConnection(cmdSalveazaFisier);
                                cmdSalveazaFisier.ExecuteNonQuery();
                                Functions.CloseConnection(cmdSalveazaFisier);
                            }
                        }
                    }
                }
                // Accepts the in-memory edits, since they were already written to the database.
                ds_Main.mesaje_spv.AcceptChanges();
            }
            catch(Exception ex)
            {
                // The log call is not awaited, so the method returns without waiting for the
                // write.
                Functions.AddToLogAsync("DeclaratiiANAF.log", Functions.GetFullErrorMessage(ex));
            }
            #endregion
        }
        /// <summary>
        /// Syncs SPV messages from ANAF into the table incrementally, based on the newest
        /// data_creare already stored. The returned TaskResult carries the server response or the
        /// error text.
        /// </summary>
        private async Task<TaskResult> GetMesajeSPVFromANAF(CancellationToken token)
        {
            var cn = @global.GetDataConnection();
            var cmd = cn.CreateCommand();
            TaskResult status = new TaskResult();
            SPVHandler spv = new SPVHandler();
            #region Verific daca nu cumva s-a ordonat sincronizarea completa prin stergerea unui fisier
            // The presence of reset_spv.txt next to the executable empties the table. The MAX
            // below then returns null and a full download follows. The file is deleted so the
            // reset happens once.
            if (File.Exists(Application.StartupPath + "\\reset_spv.txt"))
            {
                cmd.CommandText = "DELETE FROM MESAJE_SPV";
                Functions.OpenConnection(cmd.Connection);
                cmd.ExecuteNonQuery();
                Functions.CloseConnection(cmd.Connection);
                File.Delete(Application.StartupPath + "\\reset_spv.txt");
            }
            #endregion
            cmd.CommandText = "SELECT MAX(data_creare) as data FROM mesaje_spv";
            Functions.OpenConnection(cmd.Connection);
            object result = cmd.ExecuteScalar();
            Functions.CloseConnection(cmd.Connection);
            // Worked example: if the newest stored message was created 3 days and 5 hours ago,
            // TimeSpan.Days is 3 and 4 days are requested. The extra day covers the partly synced
            // last day. The stored value is parsed with the current culture.
            if (result.IsNullOrEmpty())
            {
                //daca nu exista deloc mesaje downloadate atunci incarc totate mesajele;
                status = await spv.GetMesajeSPV(0, token);
            }
            else
            {
                //downloadez inca 1 zi in urma avand in vedere ca acseta zi ar putea sa nu fi fost complet sincronizata
                status = await spv.GetMesajeSPV(((DateTime.Now - DateTime.Parse($"{result}")).Days + 1), token); 
            }
      
                // The SPV list uses "dd.MM.yyyy HH:mm:ss" dates, unlike the e-Factura lists below,
                // which use "yyyyMMddHHmm".
                if (status.Success)
                {
                    MesajeEFactura listaMesajeSPV = new MesajeEFactura();
                    try
                    {
                        listaMesajeSPV = Newtonsoft.Json.JsonConvert.DeserializeObject<MesajeEFactura>(status.Message, new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "dd.MM.yyyy HH:mm:ss" });

                    }
                    catch (Exception ex)
                    {
                        // A JSON error turns a successful download into a failure, is logged, and
                        // skips the upsert.
                        status.Success = false;
                        status.Message = Functions.GetFullErrorMessage(ex);
                        await Functions.AddToLogAsync("DeclaratiiANAF.log", status.Message);
                        return status;
                    }
                    await UpdateOrInsertMesajeSPV(listaMesajeSPV);
                }
                else
                {
                    // A download failure is shown on the UI thread and is still returned to the
                    // caller.
                    InvokeOnMainThread(new Action(() =>
                    {
                        Form_MessageBox.Show(status.Message, ESVGImage.Error);
                    }));
                }
            
            return status;
        }

        /// <summary>
        /// Downloads the last 60 days of e-Factura messages for each company and upserts them
        /// flagged as e-Factura. It starts as a success, so with no tokens or no CUIs it returns
        /// success.
        /// </summary>
        private async Task<TaskResult> GetMesajeEFacturaFromANAF(CancellationToken token)
        {
            TaskResult status = new TaskResult() { Success = true };
            if (Settings.Default.UseOauth2)
            {
                // Each stored OAuth2 token row supplies a CUI and its token. A failed download
                // doesn't stop the loop, so the returned status is that of the last company unless
                // a parse error returned early.
                foreach (DataRow dr in SPV.GetTokensDataTable().Rows)
                {
                    status = await SPV.GetListaMesajeAsync(60, dr["cui"].ToString(), dr["token"].ToString(),@global.TESTMODE, RaiseTokenException: true);
                    if (status.Success)
                    {
                        try
                        {
                            MesajeEFactura listaMesajeSPV = Newtonsoft.Json.JsonConvert.DeserializeObject<MesajeEFactura>(status.Message, new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "yyyyMMddHHmm" });
                            await UpdateOrInsertMesajeSPV(listaMesajeSPV,isEFact:true);
                        }
                        catch (Exception ex)
                        {
                            status.Success = false;
                            status.Message = Functions.GetFullErrorMessage(ex);
                            await Functions.AddToLogAsync("DeclaratiiANAF.log", status.Message);
                            return status;
                        }
                    }
                }
            }
            else
            {
                // Without OAuth2 the certificate is checked first, and a bad certificate returns
                // before any request is made.
                status = global.IsCertificateOK();
                if (!status.Success)
                    return status;
                
                // CUIs come from messages already in ds_Main.mesaje_spv. An empty table therefore
                // means no requests, and only companies that already have messages are queried.
                foreach (string cui in ds_Main.mesaje_spv.AsEnumerable().Select(drMesaj => drMesaj["cui"].ToString().Trim()).Distinct())
                {
                    SPVHandler spv = new SPVHandler();
                    status = await spv.GetMesajeEFactura(60, cui,token);
                    if (status.Success)
                    {
                        try
                        {
                            MesajeEFactura listaMesajeSPV = Newtonsoft.Json.JsonConvert.DeserializeObject<MesajeEFactura>(status.Message, new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "yyyyMMddHHmm" });
                            await UpdateOrInsertMesajeSPV(listaMesajeSPV,isEFact: true);
                        }
                        catch (Exception ex)
                        {
                            status.Success = false;
                            status.Message = Functions.GetFullErrorMessage(ex);
                            await Functions.AddToLogAsync("DeclaratiiANAF.log", status.Message);
                            return status;
                        }
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Writes each message with Firebird's UPDATE OR INSERT, which updates the row with the
        /// same primary key or inserts a new one. is_ef is stored as 1 or 0. The company name is
        /// looked up per message by CIF.
        /// </summary>
        private static async Task UpdateOrInsertMesajeSPV(MesajeEFactura listaMesajeSPV,bool isEFact=false)
        {
            var cm = @global.GetDataConnection().CreateCommand();
            #region Insereaza/Updateaza mesajele SPV

            cm.CommandText =
                "UPDATE OR INSERT INTO mesaje_spv(id,cui,tip,detalii,data_creare,id_solicitare,firma,fisier,is_ef) values (@id,@cui,@tip,@detalii,@data_creare,@id_solicitare,@firma,@fisier,@is_ef)";
            cm.Parameters.Add("@id", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            cm.Parameters.Add("@cui", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            cm.Parameters.Add("@tip", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            cm.Parameters.Add("@detalii", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            cm.Parameters.Add("@data_creare", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);
            cm.Parameters.Add("@id_solicitare", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            cm.Parameters.Add("@firma", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
            // "fisier" is set to an empty string once and never changed. Every upserted row, new
            // or existing, therefore loses its file path until
            // AsociazaMesajeCuFisiereleDejaExistente or a download sets it again.
            cm.Parameters.Add("@fisier", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value="";
            cm.Parameters.Add("@is_ef", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
            foreach (MesajEFactura mesaj in listaMesajeSPV.Mesaje)
            {
                cm.Parameters["@id"].Value = mesaj.ID;
                cm.Parameters["@cui"].Value = mesaj.CIF;
                cm.Parameters["@tip"].Value = mesaj.Tip;
                cm.Parameters["@detalii"].Value = mesaj.Detalii;
                cm.Parameters["@data_creare"].Value = mesaj.Data_Creare;
                cm.Parameters["@id_solicitare"].Value = mesaj.ID_solicitare;
                cm.Parameters["@is_ef"].Value = isEFact ? 1 : 0;
                cm.Parameters["@firma"].Value = await @global.GetDenumireFromCUI(mesaj.CIF);
                // The connection is opened and closed around each row, so an exception leaves
                // earlier rows saved and later ones not.
                Functions.OpenConnection(cm.Connection);
                cm.ExecuteNonQuery();
                Functions.CloseConnection(cm.Connection);
            }
            #endregion
        }
        #endregion Fill MesajeSPV
        #region OperatiiMesajeSPV
        /// <summary>
        /// Rebuilds the DataView row filter on bs_MesajeSPV from the four filter combos, skipping
        /// empty ones. For example, firma "123" and tip "RECIPISA" give "cui='123' AND
        /// tip='RECIPISA'". With nothing selected, the filter is removed.
        /// </summary>
        private void FiltreazaMesajeSPV()
        {
            string filterFirma = ((string)cbo_FiltruSPV_Firma.SelectedValue) ?? "";
            string filterTip = ((string)cbo_FiltruSPV_Tip.SelectedValue) ?? "";
            string filterDataCreare = ((string)cbo_FiltruSPV_DataCreare.SelectedValue) ?? "";
            string filterId = ((string)cbo_FiltruSPV_ID.SelectedValue) ?? "";
            filtru.Clear();
            // The id value is inserted unquoted and is matched against both id and id_solicitare,
            // so one choice finds a message and the messages answering it.
            filtru.Add(filterId.IsNullOrEmpty() ? "" : "((id="+filterId+") or (id_solicitare="+filterId+"))");
            filtru.Add(filterFirma.IsNullOrEmpty() ? "" : "cui='" + filterFirma + "'");
            filtru.Add(filterTip.IsNullOrEmpty() ? "" : "tip='" + filterTip + "'");
            // Compares the first 10 characters of data_creare converted to a string, so the combo
            // value must be written exactly as that conversion renders the date.
            filtru.Add(filterDataCreare.IsNullOrEmpty() ? "" : "substring(Convert(data_creare,'System.String'),1,10)='" + filterDataCreare + "'");
            var final = string.Join(" AND ", filtru.Where(s => !s.IsNullOrEmpty()));
            if (final == string.Empty)
            {
                bs_MesajeSPV.RemoveFilter();
            }
            else
            {
                bs_MesajeSPV.Filter = final;
            }
            int count = bs_MesajeSPV.Count;
            // Shows the filtered row count with the Romanian singular for exactly one row and the
            // plural otherwise.
            toolStripStatusLabel_Count.Text = count.ToString() + (count == 1 ? " document" : " documente");
            extendedDataGridView_MesajeSPV.ShowHideScrollBarHelperColumn();

        }

        private void multiColumnComboboxEx_FiltruSPV_Firma_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FiltreazaMesajeSPV();
        }

        private void btn_ActualizeazaDateSPV_Click(object sender, EventArgs e)
        {
            // The refresh runs on a thread-pool thread and is not awaited, so the click returns at
            // once and its exceptions don't reach this handler.
            Task.Run(new Action(() =>
            {
                RefreshDateSPV(true);
            }));
        }
       

        private void btn_DescarcaPDF_SPV_Click(object sender, EventArgs e)
        {
            if ((bs_MesajeSPV.Current as DataRowView) == null)
                return;
            OpenSPVMessage(bs_MesajeSPV.Current as DataRowView);
        }
        
        /// <summary>
        /// Left empty, so rows keep the grid's default colours.
        /// </summary>
        private void extendedDataGridView_MesajeSPV_RequestCustomColor(CustomColorEventArgs e)
        {
        }

        private void toolStripMenuItemCustomText_TiparesteDocument_DropDownOpening(object sender, EventArgs e)
        {
            AdaugaImprimanteLaMeniu(toolStripMenuItemCustomText_TiparesteMesaj);
        }

        /// <summary>
        /// Disables the folder and print items with a reason text when the current message has no
        /// file path or the file is gone. With no current row, the menu doesn't open at all.
        /// </summary>
        private void contextMenuStripEx_OperatiiMesajeSPV_Opening(object sender, CancelEventArgs e)
        {
            if (bs_MesajeSPV.Current == null)
            {
                e.Cancel = true;
                toolStripMenuItemCustomText_DeschideFolderMesaj.Enabled = false;
                toolStripMenuItemCustomText_TiparesteMesaj.Enabled = false;
                return;
            }
            string fileName = (bs_MesajeSPV.Current as DataRowView)["fisier"].ToString();
            toolStripMenuItemCustomText_DeschideFolderMesaj.Enabled = true;
            toolStripMenuItemCustomText_DeschideFolderMesaj.TextCustom.Text = "";
            toolStripMenuItemCustomText_TiparesteMesaj.Enabled = true;
            toolStripMenuItemCustomText_TiparesteMesaj.TextCustom.Text = "";
            // When a receipt printer is set, its name is shown on the print item.
            if (Settings.Default.ImprimantaRecipisa != string.Empty)
            {
                toolStripMenuItemCustomText_TiparesteMesaj.TextCustom.Text = Settings.Default.ImprimantaRecipisa;
            }
            if (fileName == string.Empty)
            {
                toolStripMenuItemCustomText_DeschideFolderMesaj.Enabled = false;
                toolStripMenuItemCustomText_DeschideFolderMesaj.TextCustom.Text = "Fisierul nu a fost descarcat!";
                toolStripMenuItemCustomText_TiparesteMesaj.Enabled = false;
                toolStripMenuItemCustomText_TiparesteMesaj.TextCustom.Text = "Fisierul nu a fost descarcat!";
                return;
            }
            if (!File.Exists(fileName))
            {
                toolStripMenuItemCustomText_DeschideFolderMesaj.Enabled = false;
                toolStripMenuItemCustomText_DeschideFolderMesaj.TextCustom.Text = "Fisierul nu mai exista pe disc!";
                toolStripMenuItemCustomText_TiparesteMesaj.Enabled = false;
                toolStripMenuItemCustomText_TiparesteMesaj.TextCustom.Text = "Fisierul nu mai exista pe disc!";
                return;
            }
        }

        /// <summary>
        /// Relies on the Opening handler, which cancels the menu with no current row and disables
        /// this item when the file is missing.
        /// </summary>
        private void toolStripMenuItemCustomText_TiparesteDocument_Click(object sender, EventArgs e)
        {
            TiparesteDocument((bs_MesajeSPV.Current as DataRowView)["fisier"].ToString(), Settings.Default.ImprimantaRecipisa);
        }

        private void extendedDataGridView_MesajeSPV_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo rowInfo = extendedDataGridView_MesajeSPV.HitTest(e.X, e.Y);
            // A right click on a cell or row header first moves the current position to that row,
            // so the context menu acts on the row clicked. This assumes grid row indexes match
            // binding source positions.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (rowInfo.Type == DataGridViewHitTestType.RowHeader || rowInfo.Type == DataGridViewHitTestType.Cell)
                {
                    if (bs_MesajeSPV.Position != rowInfo.RowIndex)
                    {
                        extendedDataGridView_MesajeSPV.ClearSelection();
                        bs_MesajeSPV.Position = rowInfo.RowIndex;
                    }
                }
            }
        }

        private void toolStripMenuItemCustomText_DeschideFolderMesaj_Click(object sender, EventArgs e)
        {
            string fileName = (bs_MesajeSPV.Current as DataRowView)["fisier"].ToString();
            // Only an empty path is rejected here. A missing file is already handled by the menu
            // being disabled.
            if (fileName == string.Empty)
            {
                Form_MessageBox.Show("Documentul nu exista pe disc.", "Eroare deschidere folder", ESVGImage.Error);
                return;
            }
            DeschideFolder(fileName);
        }

        private void extendedDataGridView_MesajeSPV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((bs_MesajeSPV.Current as DataRowView) == null)
                return;
            OpenSPVMessage(bs_MesajeSPV.Current as DataRowView);
        }

        /// <summary>
        /// Opens a message's file, downloading it first if the stored path doesn't exist. On
        /// success, DownloadSPVMessage returns the saved path in Message.
        /// </summary>
        private async void OpenSPVMessage(DataRowView drvMesajSPV)
        {
            string fileName = drvMesajSPV["fisier"].ToString();
            if (!File.Exists(fileName))
            {
                TaskResult tResult = await DownloadSPVMessage(drvMesajSPV);
                if (!tResult.Success)
                {
                    Form_MessageBox.Show(tResult.Message, ESVGImage.Error);
                    return;
                }
                fileName = tResult.Message;
            }
            if (File.Exists(fileName))
            {
                DeschideInSistem(fileName);
            }
            else
            {
                Form_MessageBox.Show($"Fisierul {fileName} nu exista pe disc.", ESVGImage.Error);
            }
            // The row is repainted so its display reflects the new "fisier" value.
            extendedDataGridView_MesajeSPV.InvalidateRow(extendedDataGridView_MesajeSPV.CurrentRow.Index);
        }

        /// <summary>
        /// Builds the expected local path: GetSPVDirectory for the company, type and date, then the
        /// creation date as yyyy.MM.dd, '_' and the id. For example, message 123 becomes
        /// "&lt;dir&gt;\yyyy.MM.dd_123.pdf". The extension is .zip for e-Factura messages and .pdf
        /// otherwise.
        /// </summary>
        public string GetNumeMesajSPV(DataRow drMesajSPV)
        {
            string id = drMesajSPV["id"].ToString().Trim();
            string cui = drMesajSPV["cui"].ToString().Trim();
            bool isEFact = drMesajSPV["is_ef"].ParseBoolObject();
            // The creation date is converted to text and back with the Romanian culture, so the
            // value reads the same way whatever the system culture is.
            DateTime date = DateTime.Parse(Convert.ToString(drMesajSPV["data_creare"], DeclaratiiANAF.Classes.@global.culturaRomana), DeclaratiiANAF.Classes.@global.culturaRomana);
            string fileName;
            if (isEFact)
            {
                fileName = $@"{DeclaratiiANAF.Classes.@global.GetSPVDirectory(cui, drMesajSPV["firma"].ToString(), drMesajSPV["tip"].ToString(), date)}\{date.ToString("yyyy.MM.dd")}_{id}.zip";
            }
            else
            {
                fileName = $@"{DeclaratiiANAF.Classes.@global.GetSPVDirectory(cui, drMesajSPV["firma"].ToString(), drMesajSPV["tip"].ToString(), date)}\{date.ToString("yyyy.MM.dd")}_{id}.pdf";
            }
            return fileName;
        }

        /// <summary>
        /// Fetches a message's file to the path from GetNumeMesajSPV, unless a file is already
        /// there, then records that path in the grid row and in the database. The returned Message
        /// is the path on success and the error text on failure.
        /// </summary>
        private async Task<TaskResult> DownloadSPVMessage(DataRowView drvMesajSPV)
        {
            string id = drvMesajSPV["id"].ToString().Trim();
            string cui = drvMesajSPV["cui"].ToString().Trim();
            string fileName = GetNumeMesajSPV(drvMesajSPV.Row);
            TaskResult tResult = new TaskResult();
            if (drvMesajSPV["is_ef"].ParseBoolObject())//e-factura
            {
                if (File.Exists(fileName))
                {
                    tResult.Success = true;
                    tResult.Message = fileName;
                }
                else if (Settings.Default.UseOauth2)
                {
                    // Under OAuth2, e-Factura files are downloaded with the stored token and
                    // RaiseTokenException off, so token problems come back as a failed result.
                    tResult = await SPV.DownloadMesajAsync(null, id , cui, fileName,RaiseTokenException: false, test: @global.TESTMODE);
                }
                else
                {
                    SPVHandler spv = new SPVHandler();
                    tResult = await spv.DescarcaRaspunsEFactura(id, fileName);
                }
            }
            else
            {
                if (File.Exists(fileName))
                {
                    tResult.Success = true;
                    tResult.Message = fileName;
                }
                else
                {
                    SPVHandler spv = new SPVHandler();
                    tResult = await spv.DescarcaMesajSPV(id, fileName);
                }
            }
            // Message is replaced by the local path whatever the download returned. An error in
            // the database update is only logged and the result stays a success.
            if (tResult.Success)
            {
                drvMesajSPV["fisier"] = fileName;
                drvMesajSPV.EndEdit();
                var cn = @global.GetDataConnection();
                var cmd = cn.CreateCommand();
                cmd.CommandText = "UPDATE mesaje_spv SET fisier=@fisier WHERE id=@id";
                cmd.Parameters.Add("@id", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value=id;
                cmd.Parameters.Add("@fisier", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value=fileName;
                tResult.Message = fileName;
                try
                {
                    Functions.OpenConnection(cmd.Connection);
                    cmd.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    await Functions.AddToLogAsync("DeclaratiiANAF.log", Functions.GetFullErrorMessage(ex));
                }
                finally
                {
                    Functions.CloseConnection(cmd.Connection);
                }
            }
            else
            {
                await Functions.AddToLogAsync("DeclaratiiANAF.log", tResult.Message);
            }
            return tResult;

        }


        #endregion OperatiiMesajeSPV

        /// <summary>
        /// Shows the type "invoice-2" (compared case-insensitively) as "eFACT" in the type filter
        /// grid. The underlying value is unchanged.
        /// </summary>
        private void multiColumnComboboxEx_FiltruDeclaratie_DataGridViewCombobox_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == Column_TipDeclaratieCombobox.Index)
            {
                if (e.Value.ToString().ToLower() == "invoice-2")
                {
                    e.Value = "eFACT";
                }
            }
        }

        private async void tabControlCustom1_Selected(object sender, TabControlCustomSelectedEventArgs e)
        {
            if (e.TabPage == tabPagePanel_SPV)
            {
                // The SPV data is loaded automatically only the first time the tab is shown with
                // an empty table and while cancelToken is null. This awaits RefreshDateSPV(false)
                // off the UI thread.
                if (ds_Main.mesaje_spv.Count == 0 && cancelToken == null)
                {
                    await Task.Run(new Action(() =>
                    {
                        RefreshDateSPV(false);
                    }));
                }
                // The status bar count follows whichever tab is selected: SPV messages here,
                // declarations otherwise.
                int count = bs_MesajeSPV.Count;
                toolStripStatusLabel_Count.Text = count.ToString() + (count == 1 ? " document" : " documente");
            }
            else
            {
                int count = bs_Declaratii.Count;
                toolStripStatusLabel_Count.Text = count.ToString() + (count == 1 ? " document" : " documente");
            }
        }
        #endregion Init

        /// <summary>
        /// Stores the picked day as the last sync date. A future date is ignored, and so is any
        /// pick while Config is not valid.
        /// </summary>
        private void dateTimePickerCustom1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!Config.IsValid)
                return;
            if (dateTimePickerCustom1.SelectedDate.Value.Date > DateTime.Now) return;
            Config.LastSync = dateTimePickerCustom1.SelectedDate.Value.Date;
        }
        /// <summary>
        /// Updates a declaration's image whenever its row changes. The index lookup can throw for
        /// change kinds whose NewIndex is not a valid position, and then nothing is done.
        /// </summary>
        private void bs_Declaratii_ListChanged(object sender, ListChangedEventArgs e)
        {
            DataRowView drv = null;
            try
            {
                drv = bs_Declaratii[e.NewIndex] as DataRowView;
            }
            catch
            {

            }
            if (drv == null) return;
            string id = drv["id"].ToString();
            // UpdateImage edits the row, which raises ListChanged again for the same id. The
            // _changingItems set stops that nested call from recursing.
            if (_changingItems.Contains(id))
                return;
            _changingItems.Add(id);
            UpdateImage(drv.Row);
            _changingItems.Remove(id);
        }
    }
}
