/*
 * Runs the declarations list's commands on the rows the user has ticked or on the row under the
 * cursor. Each command first narrows its rows using the working, is_online, file type and
 * file-on-disk columns. It then runs a command-line tool, a web request or a BackgroundWorker, and
 * writes the outcome into declaratie_stare and the related columns. Slow steps run off the
 * interface thread: either awaited through Task.Run, or in workers whose completion handlers
 * restore the progress controls and close the form when _closeFormAfterWorkerIsDone is set.
 * Changed rows go back to the database through UpdateDatabase under
 * @global.updateDatabaseLockMain, and the SPV refresh uses cancelToken to refuse a second
 * concurrent run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using ControlLibrary2015;
using ControlLibrary2015.Forms;
using ControlLibrary2015.Menus;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Classes.Management;
using DeclaratiiANAF.Classes.SPV;
using DeclaratiiANAF.Properties;
using ICSharpCode.SharpZipLib.Zip;

namespace DeclaratiiANAF.Forms
{
    /// <summary>
    /// Comenzile listei de declaratii: DUKIntegrator, depunerea online, recipisele, SPV, arhivarea,
    /// e-mailul, tiparirea, FGO, setarile, ajutorul si actualizarea programului.
    /// </summary>
    public partial class Form_MAIN
    {
        #region Adrese
        /// <summary>
        /// Portalul ANAF de declaratii (aceeasi baza ca Anaf._mainAnafURL): dupa autentificare pagina
        /// lui arata formularul displayFile.do (semnul folosit de Anaf.OpenAnafAccountPage), unde PDF-ul
        /// semnat se trimite prin POST multipart/form-data, in campul "fisier". Raspunsul (text sau
        /// HTML) contine "index de incarcare: NNN"; NNN este numarul de inregistrare (recipisa_id).
        /// </summary>
        private const string UrlDepunereDeclaratie = "https://decl.anaf.mfinante.gov.ro/WebDeclaratii/displayFile.do";
        /// <summary>
        /// FGO primeste XML-ul facturii prin POST (application/xml); raspunsul merge in starea randului.
        /// </summary>
        private const string UrlFGO = "https://api.fgo.ro/v1/factura/import";
        /// <summary>
        /// Serverul de actualizari: versiune.txt contine versiunea curenta ("1.2.3.4"), alaturi de setup.
        /// </summary>
        private const string UrlActualizare = "https://update.declaratii-anaf.ro/versiune.txt";
        private const string UrlSetup = "https://update.declaratii-anaf.ro/SetupDeclaratiiANAF.exe";

        /// <summary>
        /// Raspunsul portalului la depunere: "index de incarcare: 123".
        /// </summary>
        private static readonly Regex regexIndexIncarcare = new Regex(@"index de incarcare: (\d+)");
        #endregion

        #region Ajutatoare
        /// <summary>
        /// Calea fisierului in forma sistemului (separatorii lui, cale completa), pentru programele externe.
        /// </summary>
        private static string CaleSistem(string cale)
        {
            // Empty or null input gives an empty string instead of throwing. Backslashes become
            // the platform separator before GetFullPath, so a relative path resolves against the
            // current directory: with current directory /w, the stored value D\a.xml becomes
            // /w/D/a.xml on Linux.
            return string.IsNullOrEmpty(cale) ? "" : Path.GetFullPath(cale.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Deschide un fisier, un folder sau o pagina web cu programul sistemului. Pe Linux Mono nu
        /// ajunge la xdg-open cu Process.Start(cale), asa ca il porneste direct.
        /// </summary>
        private static void DeschideInSistem(string cale)
        {
            // Outside Unix the path or address goes straight to Process.Start, whose shell
            // execution picks the associated program.
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                Process.Start(cale)?.Dispose();
                return;
            }
            // Values containing :// are passed on unchanged; anything else is first turned into a
            // full system path. The argument is quoted so spaces survive. Process.Start may return
            // null, hence the ?. before Dispose, which only releases the process handle.
            Process.Start(new ProcessStartInfo("xdg-open", ArgumentInGhilimele(cale.Contains("://") ? cale : CaleSistem(cale))) { UseShellExecute = false })?.Dispose();
        }

        private static string ArgumentInGhilimele(string text)
        {
            // Wraps the text in double quotes and escapes inner quotes with a backslash, so a"b
            // becomes "a\"b". The paths and names put on command lines in this file go through it.
            return "\"" + text.Replace("\"", "\\\"") + "\"";
        }

        private static bool EsteFactura(DataRow dr)
        {
            // The type is lower-cased first, so INVOICE-2 and invoice-2 both count as invoices. A
            // DBNull type prints as an empty string and is not an invoice.
            return dr["declaratie_tip"].ToString().ToLower() == "invoice-2";
        }

        private List<DataRow> ListaRandCurent()
        {
            // With no current row the list is empty, so the context-menu commands end in the same
            // "nothing selected" warning as the toolbar commands.
            return RandCurent == null ? new List<DataRow>() : new List<DataRow> { RandCurent };
        }

        /// <summary>
        /// Salveaza randul in baza de date in afara firului interfetei, sub lock-ul comun.
        /// </summary>
        private Task SalveazaRand(DataRow dr)
        {
            // EndEdit runs on the calling thread before the hand-off, so pending edits are
            // committed before UpdateDatabase reads the row on the thread pool.
            // bgwUploadFGO_DoWork takes the same lock, so saves from the two paths do not overlap.
            dr.EndEdit();
            return Task.Run(() =>
            {
                lock (@global.updateDatabaseLockMain)
                    UpdateDatabase(dr, @global.GetUpdateCommand());
            });
        }

        /// <summary>
        /// Ruleaza un program extern si asteapta sa se termine. Success = cod de iesire 0;
        /// Message = ce a scris programul (erorile intai).
        /// </summary>
        private static TaskResult RuleazaProgram(string program, string argumente, int timeoutSecunde)
        {
            // Success stays false unless the process ends within the timeout with exit code 0.
            TaskResult rezultat = new TaskResult();
            try
            {
                // UseShellExecute must be false for the output streams to be redirected and read
                // back here.
                using (Process proces = Process.Start(new ProcessStartInfo(program, argumente) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true }))
                {
                    // Both streams are drained asynchronously before the wait. A tool that fills
                    // its output pipe therefore cannot stall on a full buffer while this side
                    // waits for it to exit.
                    Task<string> iesire = proces.StandardOutput.ReadToEndAsync();
                    Task<string> erori = proces.StandardError.ReadToEndAsync();
                    // The timeout is given in seconds: 600 waits up to 600000 ms. On timeout the
                    // process is killed, and the message names the program by file name only.
                    if (!proces.WaitForExit(timeoutSecunde * 1000))
                    {
                        proces.Kill();
                        rezultat.Message = $"{Path.GetFileName(program)} nu s-a terminat in {timeoutSecunde} secunde.";
                        return rezultat;
                    }
                    rezultat.Success = proces.ExitCode == 0;
                    // Error output comes first, then standard output, joined by a newline and
                    // trimmed. A silent run therefore yields an empty message.
                    rezultat.Message = (erori.Result + Environment.NewLine + iesire.Result).Trim();
                }
            }
            catch (Exception ex)
            {
                // A failure to start, such as a program that is not installed, ends here with
                // Success false instead of propagating to the caller.
                rezultat.Message = $"{Path.GetFileName(program)}: {ex.Message}";
            }
            return rezultat;
        }

        /// <summary>
        /// Textul unui raspuns HTML, fara etichete si spatii multiple.
        /// </summary>
        private static string TextSimplu(string text)
        {
            // Tags are replaced by spaces before whitespace is collapsed, so words on either side
            // of a tag stay apart: "<p>Eroare\n  x</p>" gives "Eroare x". A null input gives an
            // empty string.
            return Regex.Replace(Regex.Replace(text ?? "", "<[^>]*>", " "), @"\s+", " ").Trim();
        }

        /// <summary>
        /// Fisierele randurilor bifate care exista pe disc: declaratia si recipisa ei. Null (dupa
        /// mesaj) cand nu este bifat nimic sau fisierele lipsesc.
        /// </summary>
        private List<string> FisiereSelectate()
        {
            List<DataRow> randuri = GetRanduriSelectate();
            if (randuri.Count == 0)
            {
                Form_MessageBox.Show("Nu ati selectat niciun document!", ESVGImage.Warning);
                return null;
            }
            // Each row contributes its declaration path and its receipt path. Empty values and
            // files no longer on disk are dropped. Distinct runs after CaleSistem, so D\a.pdf and
            // D/a.pdf collapse into one entry.
            List<string> fisiere = randuri.SelectMany(dr => new[] { dr["declaratie_fisier"].ToString(), dr["recipisa_fisier"].ToString() })
                .Where(fisier => fisier != "" && File.Exists(fisier)).Select(CaleSistem).Distinct().ToList();
            if (fisiere.Count == 0)
            {
                Form_MessageBox.Show("Fisierele documentelor selectate nu mai exista pe disc!", ESVGImage.Warning);
                return null;
            }
            return fisiere;
        }
        #endregion

        #region DUKIntegrator
        // Linia de comanda DUKIntegrator (java -jar <CaleFolderDukIntegrator>/dist/DUKIntegrator.jar ...):
        //   validare:              -v <TIP> <fisier.xml> <fisier.err.txt>
        //   validare + PDF:        -p <TIP> <fisier.xml> <fisier.err.txt> 0 <fisier.pdf>
        //   validare + PDF semnat: -s <TIP> <fisier.xml> <fisier.err.txt> 0 <fisier.pdf>
        // Fisierul de erori gol sau cu textul "ok" inseamna declaratie valida; altfel are erorile.
        private void vistaButton_Valideaza_Click(object sender, EventArgs e)
        {
            // The toolbar buttons act on the ticked rows and the context-menu items below act on
            // the current row only. The option -v, -p or -s selects validation, PDF creation or
            // signed PDF.
            RuleazaDukIntegrator(GetRanduriSelectate(), "-v");
        }

        private void vistaButton_CreeazaPdf_Click(object sender, EventArgs e)
        {
            RuleazaDukIntegrator(GetRanduriSelectate(), "-p");
        }

        private void vistaButton_CreeazaPdfSemnat_Click(object sender, EventArgs e)
        {
            RuleazaDukIntegrator(GetRanduriSelectate(), "-s");
        }

        private void toolStripMenuItem_Validare_Click(object sender, EventArgs e)
        {
            RuleazaDukIntegrator(ListaRandCurent(), "-v");
        }

        private void toolStripMenuItem_ValidareCreearePDF_Click(object sender, EventArgs e)
        {
            RuleazaDukIntegrator(ListaRandCurent(), "-p");
        }

        private void toolStripMenuItem_ValidareSemnare_Click(object sender, EventArgs e)
        {
            RuleazaDukIntegrator(ListaRandCurent(), "-s");
        }

        private async void RuleazaDukIntegrator(List<DataRow> randuri, string optiune)
        {
            // The empty check comes before filtering, so the user can tell "nothing selected"
            // apart from "nothing eligible".
            if (randuri.Count == 0)
            {
                Form_MessageBox.Show("Nu ati selectat niciun document!", ESVGImage.Warning);
                return;
            }
            // Only XML rows that are not yet online, not busy in another command and still on disk
            // are kept; PDF rows are dropped without a message.
            randuri = randuri.Where(dr => dr["fileType"].ToString() == "xml" && !dr["is_online"].ParseBoolObject() && !dr["working"].ParseBoolObject() && File.Exists(dr["declaratie_fisier"].ToString())).ToList();
            if (randuri.Count == 0)
            {
                Form_MessageBox.Show("Nu ati selectat nicio declaratie XML nedepusa!", ESVGImage.Warning);
                return;
            }
            if (!DukIntegrator.IsValidInstall())
                return;
            // The setting is joined with backslashes and then normalized: folder /d gives
            // /d/dist/DUKIntegrator.jar on Linux.
            string jar = CaleSistem(Settings.Default.CaleFolderDukIntegrator + "\\dist\\DUKIntegrator.jar");
            if (!File.Exists(jar))
            {
                Form_MessageBox.Show($"Nu exista {jar}!", ESVGImage.Error);
                return;
            }
            string java = @global.GetJavaExecutable();
            // Rows are handled one after another. Each await finishes the tool run and the save
            // before the next row starts.
            foreach (DataRow dr in randuri)
            {
                string xml = CaleSistem(dr["declaratie_fisier"].ToString());
                string pdf = Path.ChangeExtension(xml, ".pdf");
                // Cheia PDF-ului in lista; urmarirea folderului il sare cat timp DUKIntegrator scrie fisierul.
                string cheiePdf = Path.ChangeExtension(dr["declaratie_fisier"].ToString(), ".pdf").ToLower();
                // The error file sits in the local temp folder under the XML's base name, so a.xml
                // reports into a.err.txt there.
                string fisierErori = Path.Combine(@global.GetLocalTempDirectory(), Path.GetFileNameWithoutExtension(xml) + ".err.txt");
                // For -p the arguments read: -jar "<jar>" -p <type> "<xml>" "<err>" 0 "<pdf>".
                // Validation alone omits the trailing 0 and the PDF path. The declaration type is
                // not quoted.
                string argumente = $"-jar {ArgumentInGhilimele(jar)} {optiune} {dr["declaratie_tip"]} {ArgumentInGhilimele(xml)} {ArgumentInGhilimele(fisierErori)}" + (optiune == "-v" ? "" : $" 0 {ArgumentInGhilimele(pdf)}");
                toolStripStatusLabel_Info.Text = "DUKIntegrator: " + Path.GetFileName(xml);
                // Marks the row busy so that the other commands skip it while the tool runs.
                dr["working"] = true;
                if (optiune != "-v")
                    ignoreFiles.Add(cheiePdf);
                // A leftover error file from an earlier run is removed first; otherwise its text
                // would be read as this run's result.
                File.Delete(fisierErori);
                TaskResult rezultat = await Task.Run(() => RuleazaProgram(java, argumente, 600));
                // When no error file exists, the tool did not get far enough to write one. The
                // process message (exit failure, timeout or start error) then becomes the error
                // text.
                string erori = File.Exists(fisierErori) ? File.ReadAllText(fisierErori).Trim() : "Eroare DUKIntegrator: " + rezultat.Message;
                File.Delete(fisierErori);
                // The declaration is valid only when the file is empty or reads ok in any letter
                // case. Anything else, including a tool failure, becomes the row's state with
                // is_valid 0.
                bool valid = erori == "" || erori.ToLower() == "ok";
                dr["declaratie_stare"] = valid ? "ok" : VFP.LEFT(erori, 2000);
                dr["is_valid"] = valid ? 1 : 0;
                dr["working"] = false;
                await SalveazaRand(dr);
                if (optiune != "-v")
                {
                    // The PDF is analysed only if the tool actually wrote it. The filters are then
                    // rebuilt so that a new entry shows up in them.
                    if (File.Exists(pdf))
                    {
                        await Task.Run(() => AnalizeazaFisierDeclaratie(cheiePdf));
                        CompleteazaFiltre();
                    }
                    // The key leaves the ignore list whether or not a PDF was produced, so the
                    // watcher deals with that path again.
                    ignoreFiles.Remove(cheiePdf);
                }
            }
            toolStripStatusLabel_Info.Text = "";
        }

        private async void toolStripMenuItemCustomText_CheckDukIntegrator_Click(object sender, EventArgs e)
        {
            // The update list is fetched off the interface thread. The branches below are checked
            // in order: no answer, install error, maintenance, nothing new (no declaration new or
            // missing and the version unchanged), and otherwise the update dialog.
            DukIntegrator dukNou = await Task.Run(() => DukIntegrator.GetNewVersion());
            if (dukNou == null)
                Form_MessageBox.Show("Nu s-a putut citi lista de actualizari DUKIntegrator! Verificati calea DUKIntegrator din setari si conexiunea la internet.", ESVGImage.Error);
            else if (dukNou.InstallError != "")
                Form_MessageBox.Show(dukNou.InstallError, ESVGImage.Error);
            else if (dukNou.IsMentenanta)
                Form_MessageBox.Show("Mentenanta sistem: serverul ANAF de actualizari nu este disponibil. Incercati mai tarziu.", ESVGImage.Warning);
            else if (!dukNou.Declaratii.Any(d => d.IsNew || !d.IsInstalled) && dukNou.Versiune == dukNou.VersiuneVeche)
                MessageBoxEx.Show("Nu exista versiuni noi ale DUKIntegrator.", SystemIcons.Information);
            else
                using (Form_DukUpdate form = new Form_DukUpdate(dukNou))
                    form.ShowDialog(this);
        }
        #endregion

        #region ANAF online
        private void toolStripButton_AlegeCertificat_Click(object sender, EventArgs e)
        {
            List<X509Certificate2> certificate;
            // The current user's personal store is opened read-only, and only certificates that
            // carry a private key are kept.
            using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadOnly);
                certificate = store.Certificates.Cast<X509Certificate2>().Where(c => c.HasPrivateKey).ToList();
            }
            if (certificate.Count == 0)
            {
                Form_MessageBox.Show("Nu exista niciun certificat digital cu cheie privata!", ESVGImage.Warning);
                return;
            }
            // Each label shows the subject's and the issuer's simple names and the expiry day.
            // Select keeps the list order, so the returned index points into the certificate list.
            int index = Form_AlegeDinLista.Alege(this, "Alegeti certificatul digital", certificate.Select(c =>
                $"{c.GetNameInfo(X509NameType.SimpleName, false)} - emis de {c.GetNameInfo(X509NameType.SimpleName, true)}, valabil pana la {c.NotAfter:dd.MM.yyyy}"));
            if (index < 0)
                return;
            // The choice is stored on the shared SmartCard object, where TransmiteDeclaratie reads
            // it for the upload request. The button then shows the subject's name.
            @global.SmartCard.SelectedCertificate = certificate[index];
            toolStripButton_AlegeCertificat.Text = certificate[index].GetNameInfo(X509NameType.SimpleName, false);
        }

        private void vistaButton_ANAF_Click(object sender, EventArgs e)
        {
            DepuneOnline(GetRanduriSelectate());
        }

        private void toolStripMenuItem_DepuneOnline_Click(object sender, EventArgs e)
        {
            DepuneOnline(ListaRandCurent());
        }

        /// <summary>
        /// Declaratiile PDF semnate merg la portalul ANAF, facturile (INVOICE-2) prin e-Factura;
        /// numarul primit, starea si datele se salveaza in rand, erorile in starea randului.
        /// </summary>
        private async void DepuneOnline(List<DataRow> randuri)
        {
            if (randuri.Count == 0)
            {
                Form_MessageBox.Show("Nu ati selectat niciun document!", ESVGImage.Warning);
                return;
            }
            // Checked before any filtering, so without a usable certificate nothing is sent.
            TaskResult certificat = @global.IsCertificateOK();
            if (!certificat.Success)
            {
                Form_MessageBox.Show(certificat.Message, ESVGImage.Warning);
                return;
            }
            // Eligible rows are not online yet, not busy and still on disk, and are either
            // invoices or signed PDFs. && binds tighter than ||, so the pdf test and the signed
            // test go together.
            randuri = randuri.Where(dr => !dr["is_online"].ParseBoolObject() && !dr["working"].ParseBoolObject() && File.Exists(dr["declaratie_fisier"].ToString()) &&
                (EsteFactura(dr) || dr["fileType"].ToString() == "pdf" && dr["is_signed"].ParseBoolObject())).ToList();
            if (randuri.Count == 0)
            {
                Form_MessageBox.Show("Nu ati selectat nicio declaratie PDF semnata sau factura electronica nedepusa!", ESVGImage.Warning);
                return;
            }
            // Portal login happens once per batch, and only when at least one declaration is
            // included. Invoices are sent without it.
            if (randuri.Any(dr => !EsteFactura(dr)))
            {
                TaskResult autentificare = await Task.Run(() => new Anaf().OpenAnafAccountPage());
                if (!autentificare.Success)
                {
                    Form_MessageBox.Show("Autentificarea la ANAF nu a reusit: " + TextSimplu(autentificare.Message), ESVGImage.Error);
                    // When the login fails, the declarations are dropped but the invoices in the
                    // batch are still sent.
                    randuri = randuri.Where(EsteFactura).ToList();
                }
            }
            List<string> erori = new List<string>();
            // Exceptions are caught for each row separately. One failure is recorded in that row's
            // state and the remaining rows still go out.
            foreach (DataRow dr in randuri)
            {
                toolStripStatusLabel_Info.Text = "Depunere online: " + Path.GetFileName(dr["declaratie_fisier"].ToString());
                dr["working"] = true;
                string eroare;
                try
                {
                    // Both senders return null on success and an error text otherwise. They set
                    // the success columns themselves.
                    eroare = EsteFactura(dr) ? await TransmiteFactura(dr) : await TransmiteDeclaratie(dr);
                }
                catch (Exception ex)
                {
                    eroare = Functions.GetFullErrorMessage(ex);
                }
                // On error only the state changes. is_online stays unset, so the row remains
                // eligible for another attempt.
                if (eroare != null)
                {
                    dr["declaratie_stare"] = VFP.LEFT("Eroare depunere: " + eroare, 2000);
                    erori.Add($"{Path.GetFileName(dr["declaratie_fisier"].ToString())}: {eroare}");
                }
                dr["working"] = false;
                // The row is saved after every attempt, successful or not, and its working flag is
                // cleared beforehand.
                await SalveazaRand(dr);
            }
            toolStripStatusLabel_Info.Text = "";
            // All errors are shown together after the batch, one line per file.
            if (erori.Count > 0)
                Form_MessageBox.Show(string.Join(Environment.NewLine, erori), ESVGImage.Error);
        }

        /// <summary>
        /// Trimite PDF-ul semnat la portal; null la succes, altfel textul erorii.
        /// </summary>
        private async Task<string> TransmiteDeclaratie(DataRow dr)
        {
            string fisier = CaleSistem(dr["declaratie_fisier"].ToString());
            // The boundary ends in the current tick count in hex, which makes a clash with bytes
            // inside the PDF unlikely.
            string boundary = "----DeclaratiiANAF" + DateTime.Now.Ticks.ToString("x");
            // The part header names the form field fisier and the PDF's file name. The blank line
            // that ends it is followed by the raw file bytes.
            byte[] inceput = Encoding.UTF8.GetBytes($"--{boundary}\r\nContent-Disposition: form-data; name=\"fisier\"; filename=\"{Path.GetFileName(fisier)}\"\r\nContent-Type: application/pdf\r\n\r\n");
            // The closing delimiter carries the trailing -- that ends the multipart body.
            byte[] sfarsit = Encoding.UTF8.GetBytes($"\r\n--{boundary}--\r\n");
            AnafWebPage pagina = new AnafWebPage
            {
                _url = UrlDepunereDeclaratie,
                cert = @global.SmartCard.SelectedCertificate,
                _method = "POST",
                _contentType = "multipart/form-data; boundary=" + boundary,
                _byteArray = inceput.Concat(File.ReadAllBytes(fisier)).Concat(sfarsit).ToArray(),
                _saveCookies = true,
                _timeout = 120000
            };
            TaskResult raspuns = await Task.Run(() => pagina.Navigate());
            // The regex runs on the raw response, before tags are stripped, so the index must
            // appear in exactly that form: "... index de incarcare: 4567 ..." yields 4567.
            Match index = regexIndexIncarcare.Match(raspuns.Message);
            // A successful request without an index still counts as a failure. The stripped
            // response becomes the error, or a fixed text when it is empty.
            if (!raspuns.Success || !index.Success)
                return TextSimplu(raspuns.Message) == "" ? "raspuns fara index de incarcare" : TextSimplu(raspuns.Message);
            // The upload index becomes recipisa_id, and the state marks the row as waiting for its
            // receipt.
            dr["recipisa_id"] = index.Groups[1].Value;
            dr["declaratie_online_data"] = DateTime.Now;
            dr["is_online"] = 1;
            dr["declaratie_stare"] = "in asteptare recipisa";
            return null;
        }

        /// <summary>
        /// Trimite factura prin e-Factura; raspunsul (header cu index_incarcare, dateResponse,
        /// ExecutionStatus) se salveaza langa factura ca [factura]_raspuns.xml. Null la succes.
        /// </summary>
        private async Task<string> TransmiteFactura(DataRow dr)
        {
            // SPVHandler sends the invoice built from the row, off the interface thread. A failed
            // send returns its message, stripped of tags.
            TaskResult raspuns = await Task.Run(() => new SPVHandler().TransmiteEFactura(new Declaratie(dr)));
            if (!raspuns.Success)
                return TextSimplu(raspuns.Message);
            // With XmlResolver set to null, no external entities or DTDs that the response refers
            // to are fetched while it is parsed.
            XmlDocument xmlRaspuns = new XmlDocument { XmlResolver = null };
            xmlRaspuns.LoadXml(raspuns.Message);
            XmlElement header = xmlRaspuns.DocumentElement;
            string index = header.GetAttribute("index_incarcare");
            // The upload counts only when ExecutionStatus is 0 and index_incarcare is not empty.
            // Otherwise each Errors element's errorMessage is joined with "; ", falling back to
            // the status value.
            if (header.GetAttribute("ExecutionStatus") != "0" || index == "")
            {
                string mesaje = string.Join("; ", header.GetElementsByTagName("Errors").Cast<XmlElement>().Select(x => x.GetAttribute("errorMessage")));
                return mesaje == "" ? "ExecutionStatus " + header.GetAttribute("ExecutionStatus") : mesaje;
            }
            string factura = CaleSistem(dr["declaratie_fisier"].ToString());
            // The response is written only after success: invoice f.xml in folder d gives
            // d/f_raspuns.xml, replacing any earlier file of that name.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(factura), Path.GetFileNameWithoutExtension(factura) + "_raspuns.xml"), raspuns.Message);
            DateTime data;
            // dateResponse is parsed as twelve digits: year, month, day, hour and minute. A
            // missing or differently shaped value falls back to the current time.
            if (!DateTime.TryParseExact(header.GetAttribute("dateResponse"), "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                data = DateTime.Now;
            // For invoices the response date also becomes the receipt date. The state reads "in
            // prelucrare" rather than waiting for a receipt.
            dr["recipisa_id"] = index;
            dr["recipisa_data"] = data;
            dr["declaratie_online_data"] = data;
            dr["is_online"] = 1;
            dr["declaratie_stare"] = "in prelucrare";
            return null;
        }
        #endregion

        #region Recipise
        private void toolStripMenuItemCustomText_TopDescarcaRecipise_Click(object sender, EventArgs e)
        {
            DescarcaRecipiseInAsteptare();
        }

        /// <summary>
        /// Descarca recipisele randurilor afisate; la sfarsit ruleaza
        /// backgroundWorker_DescarcaRecipise_RunWorkerCompleted (legat in designer).
        /// </summary>
        private void toolStripMenuItemCustomText_TopDescarcaRecipiseCurente_Click(object sender, EventArgs e)
        {
            // A new run is refused while either receipt worker is still busy.
            if (backgroundWorker_DescarcaRecipise.IsBusy || backgroundWorker_DescarcaRecipiseCurente.IsBusy)
            {
                MessageBoxEx.Show("Programul deja descarca recipisele!", SystemIcons.Information);
                return;
            }
            // Commands that could start overlapping work are disabled, and the receipt icon turns
            // crimson while the worker runs.
            vistaButton_ActualizeazaDate.Enabled = false;
            vistaButton_Recipisa.SVGImage.FillColor = Color.Crimson;
            toolStripMenuItemCustomText_TopFGO.Enabled = false;
            vistaButton_Meniu.Enabled = false;
            // The progress range is the number of rows shown in the grid, not the number of ticked
            // rows. The label starts at that total.
            progressBarEx_Declaratii.Maximum = extendedDataGridView_Declaratii.Rows.Count;
            progressBarEx_Declaratii.Value = 0;
            progressBarEx_Declaratii.Visible = true;
            lbl_InfoProgress.Visible = true;
            lbl_InfoProgress.Text = progressBarEx_Declaratii.Maximum.ToString();
            backgroundWorker_DescarcaRecipiseCurente.RunWorkerAsync();
        }
        #endregion

        #region SPV
        /// <summary>
        /// Ruleaza pe un fir de lucru: incarca mesajele din baza de date cand lista este goala, le
        /// descarca de la ANAF (SPV si e-Factura) si le reincarca, apoi umple filtrele. La prima
        /// deschidere a tabului (laCerere false) lista din baza de date se arata inainte de descarcare.
        /// </summary>
        private void RefreshDateSPV(bool laCerere)
        {
            // cancelToken doubles as a running flag: a second call returns at once while one is
            // active, and the finally block clears it.
            if (cancelToken != null)
                return;
            cancelToken = new CancellationTokenSource();
            try
            {
                ArataProgresSPV(0, "citire mesaje din baza de date");
                // The database is read here only when the list is empty, so later refreshes skip
                // this first load.
                if (ds_Main.mesaje_spv.Count == 0)
                    GetMesajeSPVFromDataBase();
                // On the tab's first opening, the stored messages are shown before the slow
                // download starts.
                if (!laCerere)
                    InvokeOnMainThread(new Action(CompleteazaFiltreSPV));
                ArataProgresSPV(1, "descarcare mesaje SPV");
                // .Result blocks this worker thread, not the interface, until the download ends.
                TaskResult spv = GetMesajeSPVFromANAF(cancelToken.Token).Result;
                // Firmele cerute la e-Factura sunt cele din mesajele incarcate, deci si din cele abia descarcate.
                InvokeOnMainThread(new Action(() => ds_Main.mesaje_spv.Clear()));
                GetMesajeSPVFromDataBase();
                ArataProgresSPV(2, "descarcare mesaje e-Factura");
                // The e-Factura error is shown only when the SPV step succeeded, the message is
                // not empty and it is not the "Nu exista mesaje" empty-list answer.
                TaskResult eFactura = GetMesajeEFacturaFromANAF(cancelToken.Token).Result;
                // Eroarea SPV a fost aratata deja; a doua, de obicei aceeasi, nu se mai arata.
                // "Nu exista mesaje in ultimele 60 zile" inseamna o lista goala, nu o eroare.
                if (spv.Success && !eFactura.Success && eFactura.Message != "" && !eFactura.Message.StartsWith("Nu exista mesaje"))
                    InvokeOnMainThread(new Action(() => Form_MessageBox.Show(eFactura.Message, ESVGImage.Error)));
                ArataProgresSPV(3, "citire mesaje din baza de date");
                // A last reload makes the list reflect the database after both downloads; the
                // filters are then rebuilt from it.
                InvokeOnMainThread(new Action(() => ds_Main.mesaje_spv.Clear()));
                GetMesajeSPVFromDataBase();
                InvokeOnMainThread(new Action(CompleteazaFiltreSPV));
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown. The finally block still clears the guard and
                // restores the progress controls and the button.
                @global.LogError(ex);
                InvokeOnMainThread(new Action(() => Form_MessageBox.Show(Functions.GetFullErrorMessage(ex), ESVGImage.Error)));
            }
            finally
            {
                cancelToken = null;
                InvokeOnMainThread(new Action(() =>
                {
                    progressBarEx_SPV.Visible = false;
                    lbl_InfoProgress_SPV.Visible = false;
                    btn_ActualizeazaDateSPV.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// pas counts finished steps out of 3: 0 before the first read, 1 before the SPV download,
        /// 2 before e-Factura, and 3 at the final read. The button stays disabled until
        /// RefreshDateSPV's finally block.
        /// </summary>
        private void ArataProgresSPV(int pas, string text)
        {
            InvokeOnMainThread(new Action(() =>
            {
                btn_ActualizeazaDateSPV.Enabled = false;
                progressBarEx_SPV.Maximum = 3;
                progressBarEx_SPV.Value = pas;
                progressBarEx_SPV.Visible = true;
                lbl_InfoProgress_SPV.Text = $"{text} {pas} / 3";
                lbl_InfoProgress_SPV.Visible = true;
            }));
        }

        /// <summary>
        /// Filtrele SPV din mesajele incarcate; primul rand, gol, inseamna toate. Data are forma din
        /// filtrul lui FiltreazaMesajeSPV: primele 10 caractere din Convert(data_creare,'System.String').
        /// </summary>
        private void CompleteazaFiltreSPV()
        {
            // Works on a copy, so the computed zi_creare column never lands on the table behind
            // the grid.
            DataTable mesaje = ds_Main.mesaje_spv.Copy();
            // Substring in DataColumn expressions is 1-based, so this takes characters 1 to 10 of
            // the date's string form. That form follows the current culture's date format.
            mesaje.Columns.Add("zi_creare", typeof(string), "substring(Convert(data_creare,'System.String'),1,10)");
            // Rows in the Deleted state are left out, because reading their current values throws.
            List<DataRow> randuri = mesaje.Rows.Cast<DataRow>().Where(dr => dr.RowState != DataRowState.Deleted).ToList();
            // Firms are grouped by CUI, labelled with the first row's firm name and sorted by that
            // name.
            SeteazaFiltruSPV(cbo_FiltruSPV_Firma, "cui", "firma",
                randuri.GroupBy(dr => dr["cui"].ToString()).OrderBy(g => g.First()["firma"].ToString()).Select(g => Tuple.Create(g.Key, g.First()["firma"].ToString())));
            // Types keep their raw value for filtering but show trimmed text.
            SeteazaFiltruSPV(cbo_FiltruSPV_Tip, "tip", "display_value",
                randuri.Select(dr => dr["tip"].ToString()).Distinct().OrderBy(tip => tip).Select(tip => Tuple.Create(tip, tip.Trim())));
            // Days are ordered from the newest message down. Distinct keeps each first occurrence,
            // so that order survives. A DBNull date sorts last as DateTime.MinValue.
            SeteazaFiltruSPV(cbo_FiltruSPV_DataCreare, "data_creare", "display_value",
                randuri.OrderByDescending(dr => dr["data_creare"] as DateTime? ?? DateTime.MinValue).Select(dr => dr["zi_creare"].ToString()).Distinct().Select(zi => Tuple.Create(zi, zi)));
            // Sorting by length first makes numeric IDs sort by value, highest first: 100 comes
            // before 99, which a plain descending text sort would reverse.
            SeteazaFiltruSPV(cbo_FiltruSPV_ID, "id", "display_value",
                randuri.Select(dr => dr["id"].ToString()).Distinct().OrderByDescending(id => id.Length).ThenByDescending(id => id).Select(id => Tuple.Create(id, id.Trim())));
            FiltreazaMesajeSPV();
        }

        private static void SeteazaFiltruSPV(ComboBox cbo, string coloanaValoare, string coloanaAfisare, IEnumerable<Tuple<string, string>> elemente)
        {
            // The current selection is read before the data source is replaced and restored
            // afterwards. The leading blank row, meaning all, is used when nothing was selected.
            object selectat = cbo.SelectedValue;
            DataTable dtFiltru = new DataTable();
            dtFiltru.Columns.Add(coloanaValoare);
            dtFiltru.Columns.Add(coloanaAfisare);
            dtFiltru.Rows.Add("", "");
            foreach (Tuple<string, string> element in elemente)
                dtFiltru.Rows.Add(element.Item1, element.Item2);
            cbo.DataSource = dtFiltru;
            cbo.SelectedValue = selectat ?? "";
        }
        #endregion

        #region Arhivare
        private void toolStripMenuItemCustomText_Arhiveaza_Click(object sender, EventArgs e)
        {
            Arhiveaza();
        }

        private void toolStripMenuItemCustomText_TopZip_Click(object sender, EventArgs e)
        {
            Arhiveaza();
        }

        private void Arhiveaza()
        {
            // Only one archive at a time: a second request while the worker runs is refused.
            if (backgroundWorker_Arhiveaza.IsBusy)
            {
                MessageBoxEx.Show("Programul deja arhiveaza documente!", SystemIcons.Information);
                return;
            }
            List<string> fisiere = FisiereSelectate();
            if (fisiere == null)
                return;
            // The suggested name carries today's date as yyyyMMdd, placed in the declarations
            // folder.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Arhive zip (*.zip)|*.zip", InitialDirectory = CaleSistem(Settings.Default.CaleFolderDeclaratii), FileName = $"Declaratii_{DateTime.Now:yyyyMMdd}.zip" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                toolStripProgressBar_Zip.Value = 0;
                toolStripProgressBar_Zip.Visible = true;
                toolStripButton_CancelZip.Visible = true;
                // The file list and the destination travel together in one Tuple, which the DoWork
                // handler unpacks.
                backgroundWorker_Arhiveaza.RunWorkerAsync(Tuple.Create(fisiere, dialog.FileName));
            }
        }

        /// <summary>
        /// Arhiva se scrie intai in folderul temporar si se muta la destinatie doar completa; la
        /// anulare sau eroare arhiva partiala se sterge. In arhiva fisierele pastreaza calea relativa
        /// la folderul declaratiilor.
        /// </summary>
        private void backgroundWorker_Arhiveaza_DoWork(object sender, DoWorkEventArgs e)
        {
            Tuple<List<string>, string> argument = (Tuple<List<string>, string>)e.Argument;
            List<string> fisiere = argument.Item1;
            // The root gets exactly one trailing separator, so /d/Decl matches /d/Decl/F/a.pdf but
            // not /d/Decl2/a.pdf.
            string radacina = CaleSistem(Settings.Default.CaleFolderDeclaratii).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // A GUID file name keeps this temporary archive apart from any other in the temp
            // folder.
            string temporar = Path.Combine(@global.GetLocalTempDirectory(), Guid.NewGuid().ToString("N") + ".zip");
            try
            {
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(temporar)))
                {
                    for (int i = 0; i < fisiere.Count; i++)
                    {
                        // Cancellation is checked between files. Returning here closes the stream
                        // through using, and the finally block removes the partial archive.
                        if (backgroundWorker_Arhiveaza.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // Inside the root an entry keeps its relative path, for example F/a.pdf; a
                        // file outside it keeps only its name.
                        string nume = fisiere[i].StartsWith(radacina, StringComparison.OrdinalIgnoreCase) ? fisiere[i].Substring(radacina.Length) : Path.GetFileName(fisiere[i]);
                        // Each entry keeps the file's last write time, and ZipEntry.CleanName
                        // normalizes the name's separators for the archive.
                        zip.PutNextEntry(new ZipEntry(ZipEntry.CleanName(nume)) { DateTime = File.GetLastWriteTime(fisiere[i]) });
                        using (FileStream fisier = File.OpenRead(fisiere[i]))
                            fisier.CopyTo(zip);
                        zip.CloseEntry();
                        // Progress is the percentage of files done: with 3 files it reports 33, 66
                        // and 100.
                        backgroundWorker_Arhiveaza.ReportProgress((i + 1) * 100 / fisiere.Count);
                    }
                }
                // File.Move does not overwrite, so a destination the save dialog already confirmed
                // is deleted first.
                if (File.Exists(argument.Item2))
                    File.Delete(argument.Item2);
                File.Move(temporar, argument.Item2);
                e.Result = argument.Item2;
            }
            finally
            {
                // After a successful move the temp file no longer exists, so this removes only an
                // unfinished or failed archive.
                if (File.Exists(temporar))
                    File.Delete(temporar);
            }
        }

        private void backgroundWorker_Arhiveaza_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamped so that a reported value above the bar's maximum cannot throw.
            toolStripProgressBar_Zip.Value = Math.Min(e.ProgressPercentage, toolStripProgressBar_Zip.Maximum);
        }

        private void backgroundWorker_Arhiveaza_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripProgressBar_Zip.Visible = false;
            toolStripButton_CancelZip.Visible = false;
            // When the form is waiting to close, it closes without reporting the result.
            if (_closeFormAfterWorkerIsDone)
            {
                Close();
                return;
            }
            if (e.Error != null)
                Form_MessageBox.Show("Eroare la arhivare: " + e.Error.Message, ESVGImage.Error);
            else if (!e.Cancelled)
                MessageBoxEx.Show("Arhiva a fost creata: " + e.Result, SystemIcons.Information);
        }

        private void toolStripButton_CancelZip_Click(object sender, EventArgs e)
        {
            backgroundWorker_Arhiveaza.CancelAsync();
        }
        #endregion

        #region E-mail
        private void toolStripMenuItem_Email_Click(object sender, EventArgs e)
        {
            TrimitePeEmail();
        }

        private void toolStripMenuItemCustomText_TopEmail_Click(object sender, EventArgs e)
        {
            TrimitePeEmail();
        }

        /// <summary>
        /// Un mesaj nou in programul de e-mail, cu fisierele atasate:
        /// xdg-email --subject "Declaratii ANAF" --attach f1 --attach f2 ...
        /// </summary>
        private void TrimitePeEmail()
        {
            List<string> fisiere = FisiereSelectate();
            if (fisiere == null)
                return;
            try
            {
                // The subject is fixed, and each file gets its own quoted --attach argument. A
                // failure to start the tool is reported instead of thrown.
                Process.Start(new ProcessStartInfo("xdg-email", "--subject " + ArgumentInGhilimele("Declaratii ANAF") + string.Concat(fisiere.Select(fisier => " --attach " + ArgumentInGhilimele(fisier)))) { UseShellExecute = false })?.Dispose();
            }
            catch (Exception ex)
            {
                Form_MessageBox.Show("Nu s-a putut deschide programul de e-mail: " + ex.Message, ESVGImage.Error);
            }
        }
        #endregion

        #region Tiparire
        /// <summary>
        /// Imprimantele instalate; pe Linux le da "lpstat -e" (Mono le cere direct serverului CUPS).
        /// </summary>
        internal static string[] GetImprimante()
        {
            try
            {
                // On Unix the list comes from lpstat, elsewhere from PrinterSettings.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    TaskResult rezultat = RuleazaProgram("lpstat", "-e", 30);
                    // lpstat -e prints one destination per line. Empty lines are dropped, and a
                    // failed run gives no printers.
                    return rezultat.Success ? rezultat.Message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                }
                return PrinterSettings.InstalledPrinters.Cast<string>().ToArray();
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as no printers, so callers only have to
                // handle an empty array.
                @global.LogError(ex);
                return new string[0];
            }
        }

        private void SeteazaImprimanta(string imprimanta)
        {
            // The choice is saved immediately and shown on all three print menu items.
            Settings.Default.ImprimantaRecipisa = imprimanta;
            Settings.Default.Save();
            foreach (ToolStripMenuItemCustomText item in new[] { toolStripMenuItemCustomText_TiparesteRecipisa, toolStripMenuItemCustomText_TopTiparesteRecipise, toolStripMenuItemCustomText_TiparesteMesaj })
                item.TextCustom.Text = imprimanta;
        }

        /// <summary>
        /// Submeniul cu imprimantele instalate; cea aleasa devine imprimanta recipiselor.
        /// </summary>
        private void AdaugaImprimanteLaMeniu(ToolStripMenuItemCustomText item)
        {
            // The submenu is rebuilt on each opening, so newly installed printers appear. The
            // saved printer is shown checked.
            item.DropDownItems.Clear();
            foreach (string imprimanta in GetImprimante())
            {
                ToolStripMenuItem itemImprimanta = new ToolStripMenuItem(imprimanta) { Checked = imprimanta == Settings.Default.ImprimantaRecipisa };
                // foreach variables are per iteration, so each handler captures its own printer
                // name.
                itemImprimanta.Click += (s, e) =>
                {
                    SeteazaImprimanta(imprimanta);
                    item.TextCustom.Text = imprimanta;
                };
                item.DropDownItems.Add(itemImprimanta);
            }
        }

        /// <summary>
        /// Tipareste fisierul cu "lp -d imprimanta fisier"; fara imprimanta, utilizatorul o alege intai.
        /// </summary>
        private bool TiparesteDocument(string file, string printer)
        {
            // With no saved printer the user picks one, and the choice is saved for later prints.
            if (string.IsNullOrEmpty(printer))
            {
                string[] imprimante = GetImprimante();
                if (imprimante.Length == 0)
                {
                    Form_MessageBox.Show("Nu exista nicio imprimanta instalata! Alegeti imprimanta recipiselor in setari.", ESVGImage.Warning);
                    return false;
                }
                int index = Form_AlegeDinLista.Alege(this, "Alegeti imprimanta", imprimante);
                if (index < 0)
                    return false;
                printer = imprimante[index];
                SeteazaImprimanta(printer);
            }
            // Success means lp exited with 0 within 60 seconds; otherwise lp's message is shown.
            TaskResult rezultat = RuleazaProgram("lp", $"-d {ArgumentInGhilimele(printer)} {ArgumentInGhilimele(CaleSistem(file))}", 60);
            if (!rezultat.Success)
                Form_MessageBox.Show($"Fisierul {Path.GetFileName(file)} nu a putut fi tiparit: {rezultat.Message}", ESVGImage.Error);
            return rezultat.Success;
        }

        private void toolStripMenuItemCustomText_TiparesteRecipisa_DropDownOpening(object sender, EventArgs e)
        {
            AdaugaImprimanteLaMeniu(toolStripMenuItemCustomText_TiparesteRecipisa);
        }

        private void toolStripMenuItemCustomText_TiparesteRecipisa_Click(object sender, EventArgs e)
        {
            if (RandCurent == null)
                return;
            // The receipt path must be set and the file must still exist.
            string recipisa = RandCurent["recipisa_fisier"].ToString();
            if (recipisa == "" || !File.Exists(recipisa))
            {
                Form_MessageBox.Show("Declaratia nu are recipisa descarcata!", ESVGImage.Warning);
                return;
            }
            TiparesteDocument(recipisa, Settings.Default.ImprimantaRecipisa);
        }

        private void toolStripMenuItemCustomText_TopTiparesteRecipise_Click(object sender, EventArgs e)
        {
            List<DataRow> randuri = GetRanduriSelectate();
            if (randuri.Count == 0)
            {
                Form_MessageBox.Show("Nu ati selectat niciun document!", ESVGImage.Warning);
                return;
            }
            // Only existing receipts are printed, each path once. The loop stops at the first
            // failure or when the printer choice is cancelled.
            List<string> recipise = randuri.Select(dr => dr["recipisa_fisier"].ToString()).Where(fisier => fisier != "" && File.Exists(fisier)).Distinct().ToList();
            if (recipise.Count == 0)
            {
                Form_MessageBox.Show("Documentele selectate nu au recipise descarcate!", ESVGImage.Warning);
                return;
            }
            foreach (string recipisa in recipise)
                if (!TiparesteDocument(recipisa, Settings.Default.ImprimantaRecipisa))
                    break;
        }
        #endregion

        #region Excel si FGO
        /// <summary>
        /// Randurile afisate in lista merg intr-un fisier .xlsx, cu coloanele de export din designer
        /// (ExportColumns, fara HiddenColumns); fisierul se deschide apoi.
        /// </summary>
        private void toolStripMenuItemCustomText_TopExcel_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Fisiere Excel (*.xlsx)|*.xlsx", InitialDirectory = CaleSistem(Settings.Default.CaleFolderDeclaratii), FileName = $"Declaratii_{DateTime.Now:yyyyMMdd}.xlsx" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // An export error is shown, and the file is then not opened.
                    extendedDataGridView_Declaratii.ExportToExcel(dialog.FileName);
                }
                catch (Exception ex)
                {
                    Form_MessageBox.Show("Eroare la exportul in Excel: " + ex.Message, ESVGImage.Error);
                    return;
                }
                DeschideInSistem(dialog.FileName);
            }
        }

        private void toolStripMenuItemCustomText_TopFGO_Click(object sender, EventArgs e)
        {
            if (bgwUploadFGO.IsBusy)
            {
                MessageBoxEx.Show("Programul deja trimite facturile in FGO!", SystemIcons.Information);
                return;
            }
            // Only invoice rows whose file still exists are sent. The menu item stays disabled
            // until the worker completes.
            List<DataRow> facturi = GetRanduriSelectate().Where(dr => EsteFactura(dr) && File.Exists(dr["declaratie_fisier"].ToString())).ToList();
            if (facturi.Count == 0)
            {
                Form_MessageBox.Show("Nu ati selectat nicio factura electronica!", ESVGImage.Warning);
                return;
            }
            toolStripMenuItemCustomText_TopFGO.Enabled = false;
            progressBarEx_Declaratii.Maximum = facturi.Count;
            progressBarEx_Declaratii.Value = 0;
            progressBarEx_Declaratii.Visible = true;
            lbl_InfoProgress.Text = $"FGO 0 / {facturi.Count}";
            lbl_InfoProgress.Visible = true;
            bgwUploadFGO.RunWorkerAsync(facturi);
        }

        private void bgwUploadFGO_DoWork(object sender, DoWorkEventArgs e)
        {
            List<DataRow> facturi = (List<DataRow>)e.Argument;
            for (int i = 0; i < facturi.Count; i++)
            {
                if (bgwUploadFGO.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                DataRow dr = facturi[i];
                // The request runs on the worker thread. The row's state is changed through
                // InvokeOnMainThread because the row belongs to the grid's table.
                string raspuns = TrimiteLaFGO(CaleSistem(dr["declaratie_fisier"].ToString()));
                InvokeOnMainThread(new Action(() =>
                {
                    dr["declaratie_stare"] = VFP.LEFT(raspuns, 2000);
                    dr.EndEdit();
                }));
                // Saved under the same lock as SalveazaRand, so database writes from the two paths
                // do not overlap.
                lock (@global.updateDatabaseLockMain)
                    UpdateDatabase(dr, @global.GetUpdateCommand());
                // ReportProgress carries the count of invoices done, not a percentage. The handler
                // sets it against Maximum, which is the invoice count.
                bgwUploadFGO.ReportProgress(i + 1);
            }
        }

        /// <summary>
        /// POST cu XML-ul facturii la FGO; intoarce raspunsul FGO (sau "Eroare FGO: ...").
        /// </summary>
        private static string TrimiteLaFGO(string fisier)
        {
            try
            {
                byte[] continut = File.ReadAllBytes(fisier);
                HttpWebRequest cerere = (HttpWebRequest)WebRequest.Create(UrlFGO);
                cerere.Method = "POST";
                cerere.ContentType = "application/xml; charset=utf-8";
                cerere.ContentLength = continut.Length;
                cerere.Timeout = 60000;
                using (Stream flux = cerere.GetRequestStream())
                    flux.Write(continut, 0, continut.Length);
                using (WebResponse raspuns = cerere.GetResponse())
                using (StreamReader sr = new StreamReader(raspuns.GetResponseStream()))
                    return sr.ReadToEnd().Trim();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An HTTP error status still has a response body. It is read and returned with the
                // prefix, so the reason lands in the row's state.
                using (ex.Response)
                using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream()))
                    return "Eroare FGO: " + sr.ReadToEnd().Trim();
            }
            catch (Exception ex)
            {
                // Other failures, such as an unreadable file or no connection, return only the
                // exception message.
                return "Eroare FGO: " + ex.Message;
            }
        }

        private void bgwUploadFGO_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarEx_Declaratii.Value = e.ProgressPercentage;
            lbl_InfoProgress.Text = $"FGO {e.ProgressPercentage} / {progressBarEx_Declaratii.Maximum}";
        }

        private void bgwUploadFGO_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarEx_Declaratii.Visible = false;
            lbl_InfoProgress.Visible = false;
            toolStripMenuItemCustomText_TopFGO.Enabled = true;
            if (_closeFormAfterWorkerIsDone)
            {
                Close();
                return;
            }
            if (e.Error != null)
                Form_MessageBox.Show("Eroare FGO: " + e.Error.Message, ESVGImage.Error);
        }
        #endregion

        #region Meniul programului
        private void toolStripMenuItem_Setari_Click(object sender, EventArgs e)
        {
            // The old folder is kept to see whether the dialog changed it. Cancelling, or keeping
            // the same folder, leaves the list as it is.
            string folderDeclaratii = Settings.Default.CaleFolderDeclaratii;
            using (Form_Setari setari = new Form_Setari())
                if (setari.ShowDialog(this) != DialogResult.OK)
                    return;
            if (Settings.Default.CaleFolderDeclaratii == folderDeclaratii)
                return;
            // Folderul nou se citeste tot, nu doar subfolderele modificate dupa ultima sincronizare.
            Config.LastSync = DateTime.MinValue;
            RefreshData();
        }

        private void toolStripMenuItem_Ajutor_Click(object sender, EventArgs e)
        {
            string ajutor = CaleSistem(@global.GetHelpNamespace());
            if (!File.Exists(ajutor))
            {
                Form_MessageBox.Show($"Fisierul de ajutor {ajutor} nu exista!", ESVGImage.Warning);
                return;
            }
            DeschideInSistem(ajutor);
        }

        private void toolStripMenuItemCustomText_AsistentaRemote_Click(object sender, EventArgs e)
        {
            // The .exe name is tried before the bare name, and the first one found in the startup
            // folder is used.
            string program = new[] { "AsistentaRemote.exe", "AsistentaRemote" }.Select(nume => Path.Combine(Application.StartupPath, nume)).FirstOrDefault(File.Exists);
            if (program == null)
            {
                Form_MessageBox.Show($"Programul de asistenta la distanta (AsistentaRemote) lipseste din {Application.StartupPath}!", ESVGImage.Warning);
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo(program) { UseShellExecute = false, WorkingDirectory = Application.StartupPath })?.Dispose();
            }
            catch (Exception ex)
            {
                Form_MessageBox.Show("Asistenta la distanta nu a putut porni: " + ex.Message, ESVGImage.Error);
            }
        }

        private void toolStripMenuItemCustomText_Despre_Click(object sender, EventArgs e)
        {
            MessageBoxEx.Show(@global.ProductName + Environment.NewLine + "Versiune " + @global.VersiuneProgram, SystemIcons.Information);
        }

        /// <summary>
        /// Cand serverul are o versiune mai noua, setup-ul ei se descarca in ..\Download ca
        /// Setup[proces].exe, porneste UpdateProgram.exe [proces] si programul se inchide.
        /// </summary>
        private async void toolStripMenuItemCustomText_ActualizareAutomata_Click(object sender, EventArgs e)
        {
            Version versiuneNoua;
            try
            {
                // Version.TryParse needs two to four numeric parts. Anything else raises
                // InvalidDataException, which is reported the same way as download errors.
                using (WebClient client = new WebClient())
                    if (!Version.TryParse((await client.DownloadStringTaskAsync(UrlActualizare)).Trim(), out versiuneNoua))
                        throw new InvalidDataException("raspuns fara numar de versiune");
            }
            catch (Exception ex)
            {
                Form_MessageBox.Show("Nu s-a putut verifica versiunea noua: " + ex.Message, ESVGImage.Error);
                return;
            }
            if (versiuneNoua <= @global.VersiuneProgram)
            {
                MessageBoxEx.Show("Aveti ultima versiune.", SystemIcons.Information);
                return;
            }
            string updateProgram = Path.Combine(Application.StartupPath, "UpdateProgram.exe");
            if (!File.Exists(updateProgram))
            {
                Form_MessageBox.Show($"Programul de actualizare {updateProgram} lipseste!", ESVGImage.Error);
                return;
            }
            // The process name serves both as the setup file's suffix and as UpdateProgram's
            // argument: process P downloads SetupP.exe.
            string numeProces = Process.GetCurrentProcess().ProcessName;
            // The Download folder sits beside the program folder: a startup folder X\bin gives
            // X\Download.
            string folderDownload = Path.GetFullPath(Application.StartupPath + @"\..\Download");
            try
            {
                toolStripStatusLabel_Info.Text = $"Descarcare versiune {versiuneNoua}...";
                Directory.CreateDirectory(folderDownload);
                using (WebClient client = new WebClient())
                    await client.DownloadFileTaskAsync(UrlSetup, folderDownload + "\\Setup" + numeProces + ".exe");
                Process.Start(new ProcessStartInfo(updateProgram, ArgumentInGhilimele(numeProces)) { UseShellExecute = false })?.Dispose();
            }
            catch (Exception ex)
            {
                toolStripStatusLabel_Info.Text = "";
                Form_MessageBox.Show("Actualizarea nu a reusit: " + ex.Message, ESVGImage.Error);
                return;
            }
            // Reached only after the setup was downloaded and UpdateProgram started; any failure
            // before this returns without closing.
            Application.Exit();
        }
        #endregion
    }
}
