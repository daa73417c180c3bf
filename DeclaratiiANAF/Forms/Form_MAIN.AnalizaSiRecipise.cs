/*
 * Scans declaration and receipt files found on disk and keeps the in-memory declarations table,
 * its filter lists and the database in step with them. AnalizeazaFisierDeclaratie handles one path
 * at a time. A path that already has a row gets that row refreshed. A new declaration gets a new
 * row inserted, and a receipt is paired through AsociazaRecipisa or parked in
 * _listaRecipiseDeclaratii for a later declaration to claim. Row edits run on the UI thread
 * through Invoke, while database writes are serialized by @global.updateDatabaseLockMain. A
 * background worker walks the rows and calls DescarcaRecipisa, which downloads receipts only for
 * recent online rows whose receipt file is missing; the completion handler then restores the
 * disabled controls.
 */
using FirebirdSql.Data.FirebirdClient;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Datasets;
using ControlLibrary2015;
using ControlLibrary2015.Buttons;
using ControlLibrary2015.Collections;
using ControlLibrary2015.Datagrids;
using ControlLibrary2015.Forms;
using ControlLibrary2015.Menus;
using ControlLibrary2015.ProgressBars;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aspose.Pdf;
using Document = Aspose.Pdf.Document;
using System.Dynamic;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN : Form
    {
        /// <summary>
        /// Branches on whether the raw path already has a row in _listaFisiereDeclaratii. A known
        /// path only refreshes its file date, state and flags. An unknown path is parsed first, and
        /// what happens next depends on whether it parses as a declaration or as a receipt or
        /// upload response. The else branch looks the dictionary up again by the parsed FilePath,
        /// so a row can still be found there even when the raw path missed.
        /// </summary>
        private void AnalizeazaFisierDeclaratie(string filePath)
        {
            DataRow drDeclaratieTemp;
            // Holds the attachment check result, which the lambdas capture and reuse; only the
            // exact value "ok" counts as a passed check for is_valid.
            string stareAtasamente = "";

            if (_listaFisiereDeclaratii.ContainsKey(filePath))
            {         
                drDeclaratieTemp = _listaFisiereDeclaratii[filePath];
                // The lock is held across the synchronous Invoke, so the row edits and every
                // UpdateDatabase call in this block run on the UI thread while no other writer
                // holds the same lock.
                lock (@global.updateDatabaseLockMain)
                {
                    Invoke(new Action(() =>
                    {
                        FileInfo fi = new FileInfo(filePath);

                        // A vanished file clears the date and writes the exact marker text that
                        // the online check below compares against.
                        if (!fi.Exists)
                        {
                            drDeclaratieTemp["declaratie_fisier_data"] = DBNull.Value;
                            drDeclaratieTemp["declaratie_stare"] = "Fisierul nu mai exista pe disc!";
                        }
                        else
                        {
                            drDeclaratieTemp["declaratie_fisier_data"] = fi.LastWriteTime;
                            if (filePath.EndsWith(".pdf"))
                            {
                                stareAtasamente = Declaratie.CheckPdfAttachments(filePath);
                                // Offline rows take the attachment result as their state; online
                                // rows keep the state they already carry.
                                if (!ControlLibrary2015.Functions.ParseBoolObject(drDeclaratieTemp["is_online"]))
                                {
                                    drDeclaratieTemp["declaratie_stare"] = VFP.LEFT(stareAtasamente, 2000);
                                }
                                // Rows that Declaratie.IsOnlineAndLocked reports as locked keep
                                // their stored validity and signature flags; the rest are
                                // recomputed from the file.
                                if (!Declaratie.IsOnlineAndLocked(drDeclaratieTemp))
                                {
                                    drDeclaratieTemp["is_valid"] = stareAtasamente == "ok";
                                    drDeclaratieTemp["is_signed"] = AsposeExtensions.HasSignature(filePath);
                                }
                            }

                            // The file exists at this point, so a marker still stored here came
                            // from an earlier scan. If the receipt file is on disk and matches on
                            // company code, type, year, month and correction flag, the state is
                            // restored from the receipt and saved.
                            if (ControlLibrary2015.Functions.ParseBoolObject(drDeclaratieTemp["is_online"]) &&
                                drDeclaratieTemp["declaratie_stare"].ToString() == "Fisierul nu mai exista pe disc!")
                            {
                                if (System.IO.File.Exists(drDeclaratieTemp["recipisa_fisier"].ToString()))
                                {
                                    IFileInfoPDF fiEx = @global.ParseFile(drDeclaratieTemp["recipisa_fisier"].ToString(), true);
                                    if (drDeclaratieTemp["cui"].ToString().Trim() == fiEx.cif.Trim() &&
                                        drDeclaratieTemp["declaratie_tip"].ToString() == fiEx.declaratieTip &&
                                        drDeclaratieTemp["an"].ToString() == fiEx.an &&
                                        drDeclaratieTemp["luna"].ToString() == fiEx.luna &&
                                        ControlLibrary2015.Functions.ParseBoolObject(drDeclaratieTemp["is_rectificativa"]) == fiEx.isRectificativa)
                                    {
                                        drDeclaratieTemp["declaratie_stare"] = VFP.LEFT(fiEx.stareRecipisa, 2000);
                                        UpdateDatabase(drDeclaratieTemp, @global.GetUpdateCommand());
                                    }
                                }
                            }
                            else if (filePath.EndsWith(".pdf") && !Declaratie.IsOnlineAndLocked(drDeclaratieTemp))
                            {
                                drDeclaratieTemp["declaratie_stare"] = VFP.LEFT(stareAtasamente, 2000);
                            }


                            // E-invoice rows are left out of the receipt state refresh below.
                            if (drDeclaratieTemp["declaratie_tip"].ToString().ToLower() != "invoice-2")
                            {
                                // Only rows reading "ok" that name a receipt file are refreshed.
                                // For example, if the receipt file was deleted, the state becomes
                                // "Recipisa nu a fost descarcata" and is saved; if it still exists
                                // and matches, the receipt's own state replaces "ok".
                                if (drDeclaratieTemp["declaratie_stare"].ToString() == "ok" && drDeclaratieTemp["recipisa_fisier"].ToString() != "")
                                {
                                    if (System.IO.File.Exists(drDeclaratieTemp["recipisa_fisier"].ToString()))
                                    {
                                        IFileInfoPDF fiEx = @global.ParseFile(drDeclaratieTemp["recipisa_fisier"].ToString(), true);
                                        if (drDeclaratieTemp["cui"].ToString().Trim() == fiEx.cif.Trim() &&
                                            drDeclaratieTemp["declaratie_tip"].ToString() == fiEx.declaratieTip &&
                                            drDeclaratieTemp["an"].ToString() == fiEx.an &&
                                            drDeclaratieTemp["luna"].ToString() == fiEx.luna &&
                                            ControlLibrary2015.Functions.ParseBoolObject(drDeclaratieTemp["is_rectificativa"]) == fiEx.isRectificativa)
                                        {
                                            drDeclaratieTemp["declaratie_stare"] = VFP.LEFT(fiEx.stareRecipisa, 2000);
                                            UpdateDatabase(drDeclaratieTemp, @global.GetUpdateCommand());
                                        }
                                    }
                                    else
                                    {
                                        drDeclaratieTemp["declaratie_stare"] = $"Recipisa nu a fost descarcata";
                                        UpdateDatabase(drDeclaratieTemp, @global.GetUpdateCommand());
                                    }
                                }
                            }
                        }
                    
                        // actualizat marks the row as seen in this scan, including the
                        // missing-file case, and the final UpdateDatabase saves whatever the steps
                        // above changed.
                        drDeclaratieTemp["actualizat"] = true;
                        drDeclaratieTemp.EndEdit();
                        fi = null;
                        UpdateDatabase(drDeclaratieTemp, @global.GetUpdateCommand());
                    }));
                }

            }
            else
            {
                // The path is not tracked yet, so it is parsed, and files whose declaration type
                // cannot be determined are ignored.
                IFileInfoPDF fiEx = @global.ParseFile(filePath, true);
                if (fiEx.declaratieTip.IsNullOrEmpty())
                {
                    return;
                }
                // This command writes only the id-keyed date, validity, signature and state
                // columns, as the parameters at 168-172 show.
                FbCommand cmdUpdateDataDeclaratie = @global.GetUpdateDataDeclaratieCommand();
                if (fiEx.TipDocument == ETipDocument.Declaratie)
                {
                    DataRow drDeclaratie;


                    if (_listaFisiereDeclaratii.ContainsKey(fiEx.FilePath))
                    {
                        drDeclaratieTemp = _listaFisiereDeclaratii[fiEx.FilePath];
                        lock (@global.updateDatabaseLockMain)
                        {
                            Invoke(new Action(() =>
                            {
                                drDeclaratieTemp["actualizat"] = true;
                                if (fiEx.FilePath.EndsWith(".pdf"))
                                {
                                    stareAtasamente = Declaratie.CheckPdfAttachments(fiEx.FilePath);
                                    if (!ControlLibrary2015.Functions.ParseBoolObject(drDeclaratieTemp["is_online"]))
                                    {
                                        drDeclaratieTemp["declaratie_stare"] = VFP.LEFT(stareAtasamente, 2000);
                                    }
                                    drDeclaratieTemp["is_valid"] = stareAtasamente == "ok";
                                    // Here the signature flag comes from the parsed file rather
                                    // than from a fresh signature check.
                                    drDeclaratieTemp["is_signed"] = fiEx.isSigned;
                                }

                                FileInfo fi = new FileInfo(fiEx.FilePath);
                        
                                if (fi.Exists)
                                {
                                    drDeclaratieTemp["declaratie_fisier_data"] = fi.LastWriteTime;
                                }
                                else
                                {
                                    drDeclaratieTemp["declaratie_fisier_data"] = DBNull.Value;
                                    drDeclaratieTemp["declaratie_stare"] = "Fisierul nu mai exista pe disc!";
                                }
                                drDeclaratieTemp.EndEdit();
                                fi = null;
                            }));

                            // The database write happens after the synchronous Invoke has finished
                            // the row edits, still inside the lock, and the connection is opened
                            // and closed around this single statement.
                            ControlLibrary2015.Functions.OpenConnection(cmdUpdateDataDeclaratie.Connection);
                            cmdUpdateDataDeclaratie.Parameters["@id"].Value = drDeclaratieTemp["id"];
                            cmdUpdateDataDeclaratie.Parameters["@d_f_data"].Value = drDeclaratieTemp["declaratie_fisier_data"];
                            cmdUpdateDataDeclaratie.Parameters["@is_valid"].Value = drDeclaratieTemp["is_valid"];
                            cmdUpdateDataDeclaratie.Parameters["@is_signed"].Value = drDeclaratieTemp["is_signed"];
                            cmdUpdateDataDeclaratie.Parameters["@d_stare"].Value = drDeclaratieTemp["declaratie_stare"];
                            cmdUpdateDataDeclaratie.ExecuteNonQuery();
                            ControlLibrary2015.Functions.CloseConnection(cmdUpdateDataDeclaratie.Connection);
                        }
                    }
                    else
                    {
                        // Each filter table gains an entry the first time a type, month or year
                        // appears, and the _lista collections keep those entries from being added
                        // twice. The bound tables are filled through Invoke, while the tracking
                        // lists are updated on the calling thread.
                        if (!_listaTipuriDeclaratii.Contains(fiEx.declaratieTip))
                        {
                            Invoke(new Action(() =>
                            {
                                // The filter row holds the code, its display name from
                                // @global.listaDeclaratii, the code again and a row filter such as
                                // declaratie_tip='D212'.
                                _dtFiltruDeclaratii.Rows.Add(fiEx.declaratieTip,
                                @global.listaDeclaratii[fiEx.declaratieTip].Nume, fiEx.declaratieTip, $"declaratie_tip='{fiEx.declaratieTip}'");
                            }));
                            _listaTipuriDeclaratii.Add(fiEx.declaratieTip);
                        }
                        if (fiEx.luna != null && !_listaLuni.Contains(fiEx.luna))
                        {
                            Invoke(new Action(() =>
                            {
                                try
                                {
                                    _dtFiltruLuni.Rows.Add(VFP.PADL(fiEx.luna, 2, '0'), @global.luni[int.Parse(fiEx.luna) - 1]);
                                }
                                catch (Exception ex)
                                {
                                    @global.LogError(ex);
                                }
                            }));
                            _listaLuni.Add(fiEx.luna);
                        }
                        if (fiEx.an != null && !_listaAni.Contains(fiEx.an))
                        {
                            Invoke(new Action(() =>
                            {
                                _dtFiltruAni.Rows.Add(fiEx.an, fiEx.an);
                            }));
                            _listaAni.Add(fiEx.an);
                        }
                        // Only signed PDF declarations claim a pending receipt, and the match uses
                        // the same five fields as the row checks above.
                        if (fiEx.fileType == "pdf" && fiEx.isSigned)
                        {
                            foreach (IFileInfoPDF recipisa in _listaRecipiseDeclaratii)
                            {
                                if (recipisa.fileType == "pdf")
                                {
                                    if (recipisa.cif.Trim() == fiEx.cif.Trim() &&
                                        recipisa.declaratieTip == fiEx.declaratieTip &&
                                        recipisa.an == fiEx.an &&
                                        recipisa.luna == fiEx.luna &&
                                        recipisa.isRectificativa == fiEx.isRectificativa)
                                    {
                                        // For A4200 and e-invoices the unique id must also match,
                                        // since several of them can share company, type, year,
                                        // month and correction flag; for every other type the
                                        // first matching receipt is taken.
                                        if (fiEx.declaratieTip == "A4200" || fiEx.declaratieTip == "INVOICE-2" ? recipisa.IDUnic == fiEx.IDUnic : true)
                                        {
                                            // Copying the receipt data into fiEx makes the row
                                            // built below start out online. The break right after
                                            // Remove ends the foreach before it can advance over
                                            // the modified list.
                                            fiEx.idRecipisa = recipisa.idRecipisa;
                                            fiEx.dataRecipisa = recipisa.dataRecipisa;
                                            fiEx.filePathRecipisa = recipisa.FilePath;
                                            fiEx.stareRecipisa = recipisa.stareRecipisa;
                                            _listaRecipiseDeclaratii.Remove(recipisa);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Non-PDF files keep an empty attachment result, so their is_valid depends
                        // only on whether a receipt id was found.
                        stareAtasamente = "";
                        if (filePath.EndsWith(".pdf"))
                        {
                            stareAtasamente = Declaratie.CheckPdfAttachments(filePath);
                        }
                    
                        drDeclaratie = null;

                        Invoke(new Action(() =>
                        {
                            drDeclaratie = ds_Main.declaratii.NewRow();
                            // The temporary id is minus the row count plus one, so with 5 rows the
                            // new row gets -6. The row joins the table only at 290, so each insert
                            // sees the count grow by one.
                            drDeclaratie["id"] = -(ds_Main.declaratii.Count + 1);
                            drDeclaratie["fileType"] = fiEx.FileType;
                            drDeclaratie["an"] = fiEx.an;
                            drDeclaratie["luna"] = fiEx.luna;
                            drDeclaratie["cui"] = fiEx.cif.Trim();
                            drDeclaratie["firma"] = fiEx.denumireFirma;
                            drDeclaratie["declaratie_tip"] = fiEx.declaratieTip;
                            drDeclaratie["declaratie_fisier"] = fiEx.FilePath;
                            drDeclaratie["declaratie_fisier_data"] = File.GetLastWriteTime(fiEx.FilePath);
                            drDeclaratie["recipisa_id"] = fiEx.idRecipisa.Trim();
                            drDeclaratie["recipisa_fisier"] = fiEx.filePathRecipisa;
                            // A missing receipt date is stored as DBNull rather than null, here
                            // and in declaratie_online_data.
                            drDeclaratie["recipisa_data"] = fiEx.dataRecipisa == null ? DBNull.Value : (object)fiEx.dataRecipisa;
                            drDeclaratie["declaratie_stare"] = VFP.LEFT(fiEx.stareRecipisa, 2000);
                            // A row counts as valid when a receipt was paired or the attachment
                            // check returned "ok", and it is online exactly when a receipt id was
                            // found.
                            drDeclaratie["is_valid"] = fiEx.idRecipisa != "" || stareAtasamente == "ok";
                            drDeclaratie["is_signed"] = fiEx.isSigned;
                            drDeclaratie["is_online"] = fiEx.idRecipisa != "";
                            drDeclaratie["is_rectificativa"] = fiEx.isRectificativa;
                            drDeclaratie["declaratie_online_data"] = fiEx.dataRecipisa == null ? DBNull.Value : (object)fiEx.dataRecipisa;
                            drDeclaratie["imagine"] = fiEx.Image;
                            drDeclaratie["use"] = false;
                            // working stays true while the insert runs and is cleared once the row
                            // has been saved.
                            drDeclaratie["working"] = true;
                            drDeclaratie["actualizat"] = true;
                            drDeclaratie["idM"] = fiEx.IDUnic;
                            drDeclaratie.EndEdit();
                        }));

                        

                        // The insert runs on the calling thread under the lock before the row is
                        // added to ds_Main.declaratii and the dictionary. If that add fails, the
                        // error is logged and shown in the status bar, and the row is left out of
                        // the table.
                        lock (@global.updateDatabaseLockMain)
                        {
                            UpdateDatabase(drDeclaratie, @global.GetInsertCommand());
                        }

                        Invoke(new Action(() =>
                        {
                            try
                            {
                                drDeclaratie["working"] = false;
                                drDeclaratie.EndEdit();
                                ds_Main.declaratii.Rows.Add(drDeclaratie);
                                _listaFisiereDeclaratii.Add(fiEx.FilePath, drDeclaratie);
                            }
                            catch (Exception ex)
                            {
                                @global.LogError(ex);
                                toolStripStatusLabel_Erori.Text = ex.Message;
                            }

                        }));
                        // The document count refreshes through the loading worker's progress
                        // report while that worker is busy, and through Invoke otherwise. Both
                        // routes run the same status and scrollbar update.
                        if (backgroundWorker_LoadData.IsBusy)
                        {
                            backgroundWorker_LoadData.ReportProgress(0, new Action(() =>
                            {
                                int count = bs_Declaratii.Count;
                                toolStripStatusLabel_Count.Text = count.ToString() + (count == 1 ? " document" : " documente");
                                extendedDataGridView_Declaratii.ShowHideScrollBarHelperColumn();
                            }));
                        }
                        else
                        {
                            Invoke(new Action(() =>
                            {
                                int count = bs_Declaratii.Count;
                                toolStripStatusLabel_Count.Text = count.ToString() + (count == 1 ? " document" : " documente");
                                extendedDataGridView_Declaratii.ShowHideScrollBarHelperColumn();
                            }));
                        }
                    }       
                }
                else if (fiEx.TipDocument == ETipDocument.Recipisa || fiEx.TipDocument == ETipDocument.RaspunsUploadEFactura)
                {
                    // Receipts and e-invoice upload responses that fit no row wait in
                    // _listaRecipiseDeclaratii, where a declaration analyzed later can claim them
                    // in the loop at 213.
                    if (!AsociazaRecipisa(fiEx)) _listaRecipiseDeclaratii.Add(fiEx);
                }
            }
        }

        /// <summary>
        /// Returns true when the receipt is already attached or has just been attached to a row,
        /// and false when the caller should keep it pending. checkXml lets XML declarations take
        /// the receipt as well.
        /// </summary>
        public bool AsociazaRecipisa(IFileInfoPDF fiEx, bool checkXml = false)
        {

            // A receipt already tied to a row by the same id and the same path (compared without
            // case) counts as paired, so it stays out of the pending receipt list.
            List<DS_Main.declaratiiRow> rows = ds_Main.declaratii.Where(declaratie => declaratie.recipisa_id == fiEx.idRecipisa && !declaratie.recipisa_fisier.IsNullOrEmpty() && declaratie.recipisa_fisier.ToLower() == fiEx.FilePath.ToLower()).ToList();

            if (rows.Count > 0)
            {
                return true;
            }

            // Rows are scanned in table order, and the first row that matches and is eligible
            // takes the receipt and ends the method.
            foreach (DS_Main.declaratiiRow drDeclaratieTemp in ds_Main.declaratii)
            {
                if (drDeclaratieTemp.declaratie_tip == fiEx.declaratieTip &&
                    drDeclaratieTemp.cui.Trim() == fiEx.cif.Trim() &&
                    drDeclaratieTemp.an == fiEx.an &&
                    drDeclaratieTemp.luna == fiEx.luna &&
                    drDeclaratieTemp.is_rectificativa.ParseBoolObject() == fiEx.isRectificativa)
                {
                    // Same A4200 and e-invoice rule as in file analysis: the idM of the row has to
                    // equal the unique id of the receipt before it is paired.
                    if (drDeclaratieTemp.declaratie_tip == "A4200" || drDeclaratieTemp.declaratie_tip == "INVOICE-2" ? drDeclaratieTemp.idM == fiEx.IDUnic : true)
                    {
                        // Eligible means a PDF that is signed, or any D212 PDF. checkXml also
                        // admits XML rows and is forced on for e-invoice rows and upload
                        // responses. For example, an unsigned INVOICE-2 XML starts ineligible and
                        // becomes eligible. Since the parameter itself is overwritten, once it
                        // turns true it stays true for the rows checked after it.
                        bool eligibil = drDeclaratieTemp.fileType == "pdf" && (drDeclaratieTemp.is_signed == 1 || drDeclaratieTemp.declaratie_tip == "D212");
                        checkXml = checkXml || drDeclaratieTemp.declaratie_tip == "INVOICE-2" || fiEx.TipDocument == ETipDocument.RaspunsUploadEFactura;
                        if (checkXml)
                        {
                            eligibil = eligibil || drDeclaratieTemp.fileType == "xml";
                        }
                        else
                        {
                            eligibil = eligibil && drDeclaratieTemp.fileType != "xml";
                        }

                        if (eligibil)
                        {
                            // A row needs a receipt when it has no receipt id. For regular
                            // receipts, it also needs one when its id equals this receipt's id but
                            // its receipt file is gone, so a re-downloaded receipt can replace the
                            // lost file. Upload responses fill only rows that have no receipt id.
                            bool recipisaLipsa = drDeclaratieTemp.recipisa_id.IsNullOrEmpty();
                            if (fiEx.TipDocument != ETipDocument.RaspunsUploadEFactura)
                            {
                                recipisaLipsa = recipisaLipsa ||
                                            (drDeclaratieTemp.recipisa_id == fiEx.idRecipisa.Trim() &&
                                            !System.IO.File.Exists(drDeclaratieTemp.recipisa_fisier));
                            }


                            if (recipisaLipsa)
                            {
                                // The receipt is attached only while the declaration file itself
                                // is still on disk.
                                if (System.IO.File.Exists(drDeclaratieTemp.declaratie_fisier))
                                {
                                    // An upload response records its id and date with the state
                                    // "in prelucrare" and leaves recipisa_fisier untouched.
                                    if (fiEx.TipDocument == ETipDocument.RaspunsUploadEFactura)
                                    {
                                        
                                        drDeclaratieTemp["recipisa_id"] = fiEx.idRecipisa.Trim();
                                        drDeclaratieTemp["recipisa_data"] = fiEx.dataRecipisa;
                                        drDeclaratieTemp["declaratie_stare"] = $"in prelucrare";
                                        drDeclaratieTemp["declaratie_online_data"] = fiEx.dataRecipisa;
                                    }
                                    else
                                    {
                                        drDeclaratieTemp["recipisa_id"] = fiEx.idRecipisa.Trim();
                                        drDeclaratieTemp["recipisa_data"] = fiEx.dataRecipisa;
                                        drDeclaratieTemp["recipisa_fisier"] = fiEx.FilePath;
                                        drDeclaratieTemp["declaratie_stare"] = VFP.LEFT(fiEx.stareRecipisa, 2000);
                                        drDeclaratieTemp["declaratie_online_data"] = fiEx.dataRecipisa;
                                    }
                                    // Both kinds of receipt mark the row as online and valid and
                                    // give it the @global.bmp_Anaf image.
                                    drDeclaratieTemp["imagine"] = @global.bmp_Anaf;
                                    drDeclaratieTemp["is_online"] = 1;
                                    drDeclaratieTemp["is_valid"] = 1;
                                    drDeclaratieTemp["use"] = false;
                                    // EndEdit runs on the main thread both before the locked
                                    // database update and after it.
                                    InvokeOnMainThread(new Action(() =>
                                    {
                                        drDeclaratieTemp.EndEdit();
                                    }));

                                    lock (@global.updateDatabaseLockMain)
                                    {
                                        UpdateDatabase(drDeclaratieTemp, @global.GetUpdateCommand());
                                    }

                                    InvokeOnMainThread(new Action(() =>
                                    {
                                        drDeclaratieTemp.EndEdit();
                                    }));
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Runs at most one download worker at a time. While it runs, the update, menu and top menu
        /// item are disabled, the receipt button turns crimson and the progress bar is sized to the
        /// table row count. The completion handler undoes all of this, and a second request only
        /// shows a message.
        /// </summary>
        private void DescarcaRecipiseInAsteptare()
        {
            if (!backgroundWorker_DescarcaRecipise.IsBusy)
            {
                vistaButton_ActualizeazaDate.Enabled = false;
                vistaButton_Recipisa.SVGImage.FillColor = System.Drawing.Color.Crimson;
                toolStripMenuItemCustomText_TopFGO.Enabled = false;
                vistaButton_Meniu.Enabled = false;
                progressBarEx_Declaratii.Maximum = ds_Main.declaratii.Rows.Count;
                progressBarEx_Declaratii.Value = 0;
                progressBarEx_Declaratii.Visible = true;
                lbl_InfoProgress.Visible = true;
                lbl_InfoProgress.Text = progressBarEx_Declaratii.Maximum.ToString();
                backgroundWorker_DescarcaRecipise.RunWorkerAsync();
            }
            else
            {
                MessageBoxEx.Show("Programul deja descarca recipisele aflate in asteptare!", System.Drawing.SystemIcons.Information);
                return;
            }
        }

        private void backgroundWorker_DescarcaRecipise_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The Romanian culture on this thread governs how DescarcaRecipisa parses the stored
            // dates. dtMinOnline, midnight 59 days before today, is a shared field that
            // DescarcaRecipisa reads.
            System.Threading.Thread.CurrentThread.CurrentCulture = @global.culturaRomana;
            dtMinOnline = DateTime.Now.AddDays(-59).Date;
            for (int i = 0; i < ds_Main.declaratii.Rows.Count; i++)
            {
                if (backgroundWorker_DescarcaRecipise.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                DataRow drDeclaratie = ds_Main.declaratii.Rows[i];
                // .Result blocks on each download, so rows are handled one at a time. Unlike the
                // current-rows worker, a failed download does not stop this loop.
                TaskResult rezultat = DescarcaRecipisa(drDeclaratie).Result;
            }
        }

        /// <summary>
        /// Walks the grid rows as they are bound rather than the whole table, and stops at the
        /// first download that reports failure. Any exception ends the run and is written to the
        /// log.
        /// </summary>
        private void backgroundWorker_DescarcaRecipiseCurente_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = @global.culturaRomana;
                dtMinOnline = DateTime.Now.AddDays(-59).Date;
                InvokeOnMainThread(new Action(() =>
                {
                }));
                for (int i = 0; i < extendedDataGridView_Declaratii.Rows.Count; i++)
                {
                    if (backgroundWorker_DescarcaRecipiseCurente.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    DataRow drDeclaratie = (extendedDataGridView_Declaratii.Rows[i].DataBoundItem as DataRowView).Row;

                    TaskResult rezultat = DescarcaRecipisa(drDeclaratie).Result;
                    if (!rezultat.Success)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ControlLibrary2015.Functions.AddToLogAsync("DeclaratiiANAF", $"Eroare descarca recipise:{ex.Message}");
            }
        }

        /// <summary>
        /// The result is read into the shared dtOnline field, using the online date first and the
        /// file date when that fails to parse; when neither parses, only the progress advances and
        /// success is returned. Every path advances the progress bar exactly once.
        /// </summary>
        private async System.Threading.Tasks.Task<TaskResult> DescarcaRecipisa(DataRow drDeclaratie)
        {
            TaskResult result = new TaskResult();
            result.Success = true;
            if (!DateTime.TryParse(drDeclaratie["declaratie_online_data"].ToString(), out dtOnline))
            {
                if (!DateTime.TryParse(drDeclaratie["declaratie_fisier_data"].ToString(), out dtOnline))
                {
                    @global.frmMain.Invoke(new Action(() =>
                    {
                        progressBarEx_Declaratii.Value += 1;
                        lbl_InfoProgress.Text = $"{progressBarEx_Declaratii.Value} / {progressBarEx_Declaratii.Maximum}";
                    }));
                    return result;
                }
            }
            // Only online rows dated no earlier than dtMinOnline qualify. With today as D and
            // dtMinOnline at D-59, the 60-day test also requires a date no later than D+1, so a
            // row dated D passes with 59 days and one from D-70 is skipped.
            if (ControlLibrary2015.Functions.ParseBoolObject(drDeclaratie["is_online"]) && dtOnline >= dtMinOnline)
            {
                if ((dtOnline - dtMinOnline).TotalDays <= 60 &&
                    drDeclaratie["recipisa_id"].ToString() != "" &&
                    !System.IO.File.Exists(drDeclaratie["recipisa_fisier"].ToString()))
                {
                    InvokeOnMainThread(new Action(() =>
                    {
                        toolStripStatusLabel_Info.Text = $"Verificare stare recipisa {drDeclaratie["firma"].ToString()} - {drDeclaratie["declaratie_tip"].ToString()} {drDeclaratie["luna"].ToString()}/{drDeclaratie["an"].ToString()}";
                        progressBarEx_Declaratii.Value += 1;
                        lbl_InfoProgress.Text = $"{progressBarEx_Declaratii.Value} / {progressBarEx_Declaratii.Maximum}";
                    }));
                    // The download result, including a failure, goes straight back to the caller,
                    // and the current-rows worker stops on it.
                    return await Declaratii.GetDeclaratie(drDeclaratie).DescarcaRecipisa();
                    
                }
            }
            @global.frmMain.Invoke(new Action(() =>
            {
                progressBarEx_Declaratii.Value += 1;
                lbl_InfoProgress.Text = $"{progressBarEx_Declaratii.Value} / {progressBarEx_Declaratii.Maximum}";
            }));
            return result;
        }

        /// <summary>
        /// Restores everything DescarcaRecipiseInAsteptare disabled. If a close was requested while
        /// the worker ran, the form closes now.
        /// </summary>
        private void backgroundWorker_DescarcaRecipise_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressBarEx_Declaratii.Visible = false;
            lbl_InfoProgress.Visible = false;
            vistaButton_ActualizeazaDate.Enabled = true;
            vistaButton_Recipisa.SVGImage.FillColor = System.Drawing.Color.Empty;
            toolStripMenuItemCustomText_TopFGO.Enabled = true;
            vistaButton_Meniu.Enabled = true;
            if (_closeFormAfterWorkerIsDone)
                Close();
        }

        /// <summary>
        /// Errors from the file walk are queued to the UI thread with BeginInvoke, so the walker
        /// does not wait for the logging.
        /// </summary>
        private void SafeFileWalk_ExceptionHandler(Exception ex)
        {
            this.BeginInvoke(new Action(() =>
            {
                DeclaratiiANAF.Classes.@global.LogError(ex);
            }));
        }

    }
}
