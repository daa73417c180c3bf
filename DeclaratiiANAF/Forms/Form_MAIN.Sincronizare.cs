/*
 * Keeps the declarations list in step with the monitored folder, running on a background worker.
 * DoWork reads the rows from the database, walks the files in directories changed since
 * Config.LastSync and analyses each accepted file. It then associates the receipts collected in
 * _listaRecipiseDeclaratii, clears or deletes rows whose file is gone, and prunes duplicate
 * declarations. UI controls and ds_Main.declaratii rows are changed only through
 * InvokeOnMainThread or Invoke, with mreGeneral used to wait for the UI thread. RunWorkerCompleted
 * restores the UI and refreshes the filters, and records the sync date only for runs that were not
 * cancelled. It may then download pending receipts, and re-enables the file watcher that DoWork
 * switched off.
 */
using ControlLibrary2015;
using ControlLibrary2015.Buttons;
using ControlLibrary2015.Collections;
using ControlLibrary2015.Datagrids;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Datasets;
using DeclaratiiANAF.Properties;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DeclaratiiANAF.Forms
{
    partial class Form_MAIN
    {
        private void backgroundWorker_LoadData_DoWork(object sender, DoWorkEventArgs e)
        {
            //eveniment principal, intra pe sincronizare cu browse-ul principal


            Thread.CurrentThread.CurrentCulture = global.culturaRomana;

            // The receipt-association pass below walks this list, so clearing it first keeps
            // receipts from an earlier run from being associated a second time.
            _listaRecipiseDeclaratii.Clear();
            // Watcher events stay off for the whole synchronization and are switched back on only
            // in RunWorkerCompleted, so that path of this method skips the watcher
            // handlers.
            fileSystemWatcher_Declaratii.EnableRaisingEvents = false;

            //load data from DB
            InvokeOnMainThread(new Action(delegate
            {
                // A maximum of 1 makes the database read a single progress step, completed when
                // Value is set to 1 after GetDeclaratiiFromDataBase returns.
                progressBarEx_Declaratii.Maximum = 1;
                progressBarEx_Declaratii.Value = 0;

                progressBarEx_Declaratii.Visible = true;
                lbl_InfoProgress.Visible = true;
                lbl_InfoProgress.Text = "citire declaratii din baza de date";
            }));

            GetDeclaratiiFromDataBase();

            InvokeOnMainThread(new Action(delegate
            {
                progressBarEx_Declaratii.Value = 1;
                lbl_InfoProgress.Text = "sincronizare fisiere";
            }));


            string rootPath = UserSettings.CaleFolderMonitorizat;

            // A trailing separator is added so the root acts as a directory prefix, e.g. "D:\Decl"
            // becomes "D:\Decl\".
            if (!rootPath.EndsWith("\\"))
                rootPath += "\\";


            var updateCommandMain = global.GetUpdateDataDeclaratieCommand();
            var insertCommandMain = global.GetInsertCommand();
            var updateCommandSemnMain = global.GetUpdateCommand();
            var deleteCommandMain = global.GetDeleteCommand();

            string caleFisier = "";
            string extensie = "";
            List<string> extensiiFisiere = new List<string>() { ".pdf", ".xml", ".xdp", ".zip" };

            // Removing the handler before adding it keeps it attached once, even when
            // synchronization runs several times in one session.
            SafeFileWalk.ExceptionHandler -= new SafeFileWalk.ExceptionEventHandler(SafeFileWalk_ExceptionHandler);
            SafeFileWalk.ExceptionHandler += new SafeFileWalk.ExceptionEventHandler(SafeFileWalk_ExceptionHandler);
            // Only directories modified since Config.LastSync are walked. Because LastSync is
            // advanced only after a completed run, a cancelled run leaves the next scan covering
            // the same range.
            IEnumerable<string> fisiere = SafeFileWalk.EnumerateFilesInLastModifiedDirectories(rootPath, "*.*", Config.LastSync, true, false);


            var nrFisiere = fisiere.Count();


            InvokeOnMainThread(new Action(delegate
            {
                progressBarEx_Declaratii.Maximum = nrFisiere;
                progressBarEx_Declaratii.Value = 0;
            }));

            foreach (string file in fisiere)
            {

                //if this thread was stopped

                if (backgroundWorker_LoadData.CancellationPending)
                {
                    // Setting Cancel lets RunWorkerCompleted see e.Cancelled and decide between
                    // closing the form and restarting the refresh.
                    e.Cancel = true;
                    return;
                }

                //if the thread was not stopped


                caleFisier = file.ToLower();

                InvokeOnMainThread(new Action(delegate
                {
                    // Both the path and the folder setting are lowercased, so Replace can strip
                    // the folder prefix and show only the relative part.
                    toolStripStatusLabel_Info.Text = caleFisier.Replace(Settings.Default.CaleFolderDeclaratii.ToLower(), "");
                    progressBarEx_Declaratii.Value += 1;
                    lbl_InfoProgress.Text = "sincronizare fisiere " + progressBarEx_Declaratii.Value + " / " + progressBarEx_Declaratii.Maximum;
                    lbl_InfoProgress.Refresh();
                }));

                //aici se intra doar daca fisierul are una din extensiile acceptate
                extensie = Path.GetExtension(caleFisier);
                // The path was lowercased above, so "A.PDF" yields ".pdf" and matches. Files with
                // any other extension only advance the progress bar.
                if (extensiiFisiere.Contains(extensie))
                {
                    AnalizeazaFisierDeclaratie(caleFisier);
                }
            }

            global.frmMain.Invoke(new Action(delegate
            {
                // The maximum is the number of receipts gathered during the file pass; each one
                // advances the bar by one below.
                progressBarEx_Declaratii.Maximum = _listaRecipiseDeclaratii.Count;
                progressBarEx_Declaratii.Value = 0;
                lbl_InfoProgress.Text = "asociere recipise";
            }));



            foreach (IFileInfoPDF fiRecipisa in _listaRecipiseDeclaratii)
            {

                if (backgroundWorker_LoadData.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                InvokeOnMainThread(new Action(delegate
                {
                    toolStripStatusLabel_Info.Text = fiRecipisa.FilePath.Replace(Properties.Settings.Default.CaleFolderDeclaratii.ToLower(), "");
                    progressBarEx_Declaratii.Value += 1;
                    lbl_InfoProgress.Text = "asociere recipise " + progressBarEx_Declaratii.Value + " / " + progressBarEx_Declaratii.Maximum;
                    lbl_InfoProgress.Refresh();

                }));

                AsociazaRecipisa(fiRecipisa, true);
            }



            Functions.CloseConnection(insertCommandMain);



            //add non-existing files
            InvokeOnMainThread(new Action(delegate
            {
                // The maximum counts only rows whose "actualizat" flag is false, matching the loop
                // below, which increments Value only for those rows.
                var decl = ds_Main.declaratii.Where(d => !d["actualizat"].ParseBoolObject());

                progressBarEx_Declaratii.Maximum = decl.ToList().Count();
                progressBarEx_Declaratii.Value = 0;
                decl = null;
                lbl_InfoProgress.Text = "Verificare fisiere care nu exista pe disc";
                lbl_InfoProgress.Refresh();

                mreGeneral.Set();
            }));


            // The lock is held while rows are cleared or deleted and the matching database deletes
            // run, so other code taking updateDatabaseLockMain does not work on the table at the
            // same time.
            lock (global.updateDatabaseLockMain)
            {

                // The loop walks from the last row to the first, so a row removed by Delete does
                // not shift the indexes of rows not yet visited.
                for (int i = ds_Main.declaratii.Rows.Count - 1; i >= 0; i--)
                {

                    if (backgroundWorker_LoadData.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (!ds_Main.declaratii.Rows[i]["actualizat"].ParseBoolObject())
                    {
                        // When the row's file is missing, online-submitted rows stay but lose
                        // their file date, get a missing-file state and are marked invalid. All
                        // other rows are deleted in the grid and in the database.
                        if (!File.Exists(ds_Main.declaratii.Rows[i]["declaratie_fisier"].ToString()))
                        {

                            //this declaration is sumbitted online and there is no file on disk; clean the data related to the non-existent file
                            if (ds_Main.declaratii.Rows[i]["is_online"].ParseBoolObject())
                            {
                                ds_Main.declaratii.Rows[i]["declaratie_fisier_data"] = DBNull.Value;
                                ds_Main.declaratii.Rows[i]["declaratie_stare"] = "Fisierul nu mai exista pe disc!";
                                ds_Main.declaratii.Rows[i]["is_valid"] = false;
                            }
                            else
                            {
                                InvokeOnMainThread(new Action(delegate
                                {
                                    ds_Main.declaratii.Rows[i].Delete();
                                }));

                                // The row deleted above is passed with the delete command so the
                                // database drops the same declaration.
                                UpdateDatabase(ds_Main.declaratii.Rows[i], deleteCommandMain);
                            }
                        }
                        InvokeOnMainThread(new Action(delegate
                        {
                            progressBarEx_Declaratii.Value += 1;
                        }));
                    }
                }
                InvokeOnMainThread(new Action(delegate
                {
                    // AcceptChanges makes the deletions and edits above final in the DataTable.
                    ds_Main.declaratii.AcceptChanges();
                }));
            }



            // Rows are grouped by trimmed CUI, year, month, declaration type and idM, and only
            // groups with more than one row are kept. For example, rows with CUI " 123" and "123"
            // and the same other keys form one group.
            var declaratii_duplicate = ds_Main.declaratii
               .GroupBy(declaratie => new
               {
                   cui = declaratie.cui.Trim(),
                   an = declaratie.an,
                   luna = declaratie.luna,
                   tip = declaratie.declaratie_tip,
                   idM = declaratie.idM
               })
               .Select(duplicates => new { duplicates.Key, Declaratii = duplicates })
               .Where(a => a.Declaratii.Count() > 1)
               .ToList();

            // Reset, and then wait below, so the progress bar maximum is set on the UI
            // thread before the loop starts incrementing Value.
            mreGeneral.Reset();
            InvokeOnMainThread(new Action(delegate
            {
                lbl_InfoProgress.Text = "Verificare declaratii duplicate";
                lbl_InfoProgress.Refresh();
                progressBarEx_Declaratii.Maximum = declaratii_duplicate.Count;
                progressBarEx_Declaratii.Value = 0;
                mreGeneral.Set();
            }));

            mreGeneral.WaitOne();

            foreach (var duplicate in declaratii_duplicate)
            {

                if (backgroundWorker_LoadData.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }


                DateTime maxTime = DateTime.MinValue;

                InvokeOnMainThread(new Action(delegate
                {
                    progressBarEx_Declaratii.Value += 1;
                }));
                // Within a group, the order is online rows first, then signed, then the newest
                // file or submission date, then pdf ahead of other types. The first row after
                // sorting supplies maxTime.
                var declaratiiInDuplicat = duplicate.Declaratii
                    .OrderByDescending(a => a.is_online)
                    .ThenByDescending(a => a.is_signed)
                    .ThenByDescending(a => GetNonDbNullDate(a["declaratie_fisier_data"], a["declaratie_online_data"]))//sort by the last time the file was changed or submitted
                    .ThenByDescending(a => a.fileType == "pdf" ? 2 : 1).ToList(); //sort by file type because pdf are preferred in to xml
                maxTime = GetNonDbNullDate(declaratiiInDuplicat.First()["declaratie_fisier_data"], declaratiiInDuplicat.First()["declaratie_online_data"]);
                bool signedFile = false;
                bool pdfFile = false;
                bool xmlFile = false;

                foreach (DS_Main.declaratiiRow declaratie in declaratiiInDuplicat)
                {
                    // Online rows are never removed here; only local-file rows compete to be kept.
                    if (declaratie.is_online != 1)
                    {

                        // A file can be kept only if its date, with milliseconds dropped, is at
                        // least maxTime. Kept in order of priority are the first signed file,
                        // otherwise the first unsigned pdf, otherwise the first xml. For example,
                        // with a signed pdf and an xml both at 10:00, the pdf is kept and the xml
                        // falls through to removal. A second signed file, or a file of another
                        // type, is also removed.
                        if (global.TruncateMiliSeconds(declaratie.declaratie_fisier_data) >= global.TruncateMiliSeconds(maxTime))
                        {

                            if (declaratie.is_signed == 1 && !signedFile)
                            {
                                signedFile = true;
                                continue;
                            }
                            if (declaratie.is_signed == 0 && declaratie.fileType == "pdf" && !signedFile && !pdfFile)
                            {
                                pdfFile = true;
                                continue;
                            }
                            if (declaratie.fileType == "xml" && !signedFile && !pdfFile && !xmlFile)
                            {
                                xmlFile = true;
                                continue;
                            }

                        }

                        declaratie.declaratie_stare = "se va elimina din lista";
                        InvokeOnMainThread(new Action(delegate
                        {
                            try
                            {
                                // The path is dropped from the tracked file list; any exception
                                // from Remove is ignored so the row deletion still runs.
                                _listaFisiereDeclaratii.Remove(declaratie["declaratie_fisier"].ToString());
                            }
                            catch
                            {
                            }
                            declaratie.Delete();
                        }));

                        UpdateDatabase(declaratie, deleteCommandMain);
                    }
                }

            }
        }

        private void backgroundWorker_LoadData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed) return;

            // Only Action payloads are run, on the UI thread; other UserState values are ignored.
            if (e.UserState is Action)
                (e.UserState as Action).Invoke();
        }

        private void backgroundWorker_LoadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the form is closed, so touching disposed controls is
            // avoided.
            if (IsDisposed) return;

            progressBarEx_Declaratii.Visible = false;
            lbl_InfoProgress.Visible = false;
            vistaButton_ActualizeazaDate.SVGImage.FillColor = Color.Empty;

            toolStripMenuItemCustomText_TopFGO.Enabled = true;
            vistaButton_CreeazaPdfSemnat.Enabled = true;
            vistaButton_ANAF.Enabled = true;
            vistaButton_Extras.Enabled = true;
            vistaButton_Meniu.Enabled = true;


            // Commits the rows deleted in the duplicate pass, which DoWork itself did not accept.
            ds_Main.declaratii.AcceptChanges();
            CompleteazaFiltre();

            extendedDataGridView_Declaratii.ShowHideScrollBarHelperColumn();
            extendedDataGridView_Declaratii.Refresh();
            // The firm column is shown only when no single CUI is set, i.e. when declarations from
            // several firms may be listed.
            Column_Firma.Visible = global.cui == string.Empty;

            if (e.Error != null)
                global.LogError(e.Error);

            toolStripStatusLabel_Count.Text = bs_Declaratii.Count + (bs_Declaratii.Count == 1 ? " document" : " documente");
            toolStripStatusLabel_Info.Text = "";

            // On cancellation the method either closes the form or starts a new refresh and
            // returns early. That return also skips the receipt download and leaves the watcher
            // disabled here.
            if (e.Cancelled)
            {
                if (_closeFormAfterWorkerIsDone)
                {
                    Close();
                    return;
                }
                else if (_restart)
                {
                    _restart = false;
                    RefreshData();
                    return;
                }
            }
            else
            {
                // Only the date is stored, so the next run scans directories modified since
                // midnight of the current day.
                Config.LastSync = DateTime.Now.Date;
            }

            //pentru toate fisierele care nu au asociat nimic din fisierele in asteptare si s-a terminat thread-ul

            if (Settings.Default.DescarcareAutomataRecipise)
            {
                DescarcaRecipiseInAsteptare();

            }



            // The path is reassigned from the setting before events are enabled, so the watcher
            // follows any change to the monitored folder.
            fileSystemWatcher_Declaratii.Path = UserSettings.CaleFolderMonitorizat;
            fileSystemWatcher_Declaratii.EnableRaisingEvents = true;

        }
    }
}
