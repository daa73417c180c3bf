/*
 * Integration tests drive the main window's event handlers against a local ANAF-like server and
 * check the rows, files and messages that result. ServerAnaf is an xUnit class fixture: it finds
 * the repository folder, creates the test certificate in the user store if it is missing, starts
 * server.py with python3 on a new data folder and kills it on dispose. Each test opens Form_MAIN
 * through Interfata, and a WinForms timer answers dialogs, recording message-box texts in the
 * static list mesaje. Handlers are invoked by name through reflection, and the tests wait on
 * fields such as cancelToken or a background worker's IsBusy to know when work has ended. Several
 * tests call the nested SPVWebPage, SaveFile and Declaratii.GetDeclaratie directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlLibrary2015;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Classes.SPV;
using DeclaratiiANAF.Forms;
using DeclaratiiANAF.Properties;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// Serverul ANAF inlocuitor (stubs/anaf/server.py) pornit pe un folder de date nou si certificatul
    /// de test pus in depozitul utilizatorului (stubs/anaf/certificat.sh).
    /// </summary>
    public class ServerAnaf : IDisposable
    {
        /// <summary>
        /// The same name is used to find the certificate, is passed to certificat.sh to create it,
        /// and is the prefix of the certificate's entry in the selection dialog.
        /// </summary>
        public const string NumeCertificat = "Test Declaratii AnafOnline";
        /// <summary>
        /// Radacina is the first ancestor of the test binaries that holds stubs/anaf/server.py.
        /// Date is the server's data folder, where tests read date.json.
        /// </summary>
        public readonly string Radacina, Date;
        private readonly Process proces;

        /// <summary>
        /// xUnit builds this once for AnafOnlineTests, so every test in that class shares one
        /// server process and one data folder.
        /// </summary>
        public ServerAnaf()
        {
            // The walk climbs one folder at a time. If no ancestor has the script,
            // GetDirectoryName reaches null and Path.Combine throws.
            Radacina = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Radacina, "stubs", "anaf", "server.py")))
                Radacina = Path.GetDirectoryName(Radacina);
            // The certificate script runs only when the store lacks a matching certificate with a
            // private key, and the constructor waits for it to exit.
            if (Certificat() == null)
                Process.Start(new ProcessStartInfo(Path.Combine(Radacina, "stubs", "anaf", "certificat.sh"), "\"" + NumeCertificat + "\"") { UseShellExecute = false }).WaitForExit();
            // Every fixture gets a new data folder, so the server starts with no stored
            // submissions from an earlier fixture.
            Date = Fisiere.FolderNou();
            // Tokenurile OAuth2 ale unei rulari anterioare nu sunt ale acestui server.
            File.Delete(ControlLibrary2015.ANAF.SPV.TokenStorePath);
            // Output is redirected so the constructor can read the server's first line.
            proces = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{Path.Combine(Radacina, "stubs", "anaf", "server.py")}\" \"{Date}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line of output, so no test sends requests
            // before that point.
            proces.StandardOutput.ReadLine();
        }

        /// <summary>Un token OAuth2 al serverului pentru firma data, pus in depozitul clientului.</summary>
        public void Token(string cui)
        {
            // The same script runs with --token and the firm's code. Waiting for exit means the
            // token is present before the caller goes on.
            Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{Path.Combine(Radacina, "stubs", "anaf", "server.py")}\" \"{Date}\" --token {cui}") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
        }

        /// <summary>
        /// Returns null when no certificate matches. The constructor uses that to decide whether to
        /// create one.
        /// </summary>
        public static X509Certificate2 Certificat()
        {
            using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                // Read-only access is enough, because the store is only searched.
                store.Open(OpenFlags.ReadOnly);
                // The match requires a private key and an exact simple name. Copies without a key,
                // or certificates with other names, are ignored.
                return store.Certificates.Cast<X509Certificate2>().FirstOrDefault(c => c.HasPrivateKey && c.GetNameInfo(X509NameType.SimpleName, false) == NumeCertificat);
            }
        }

        /// <summary>
        /// Only the server process is stopped. The data folder stays on disk.
        /// </summary>
        public void Dispose()
        {
            // Kill is needed because the server has no end of its own, and the constructor does
            // not wait for it.
            proces.Kill();
            proces.Dispose();
        }
    }

    /// <summary>
    /// Lucrul online cu ANAF (certificatul, depunerea, recipisele, SPV si e-Factura) prin handlerele
    /// ferestrei, pe serverul inlocuitor.
    /// </summary>
    public class AnafOnlineTests : IClassFixture<ServerAnaf>, IDisposable
    {
        /// <summary>
        /// The shared fixture instance that xUnit injects into every test's constructor.
        /// </summary>
        private readonly ServerAnaf server;
        /// <summary>
        /// Static, because the timer's handler is static and outlives the instance. The constructor
        /// clears it, so each test sees only its own message-box texts.
        /// </summary>
        private static readonly List<string> mesaje = new List<string>();
        /// <summary>
        /// Created at most once per test by RaspundeLaDialoguri and released in Dispose.
        /// </summary>
        private static System.Windows.Forms.Timer raspunsDialoguri;

        /// <summary>
        /// xUnit makes a new instance per test. These resets start every test with certificate
        /// login, no chosen certificate and no recorded messages.
        /// </summary>
        public AnafOnlineTests(ServerAnaf server)
        {
            this.server = server;
            Settings.Default.UseOauth2 = false;
            @global.SmartCard.SelectedCertificate = null;
            mesaje.Clear();
        }

        /// <summary>
        /// Ceasul care raspunde dialogurilor se opreste dupa fiecare test (firul interfetei este al
        /// tuturor testelor).
        /// </summary>
        public void Dispose()
        {
            // Timer disposal is queued on the same thread that created the timer.
            Interfata.Ruleaza(() =>
            {
                // Null when the test never opened a window through DeschideCuDeclaratii.
                raspunsDialoguri?.Dispose();
                // Resetting to null lets the guard in RaspundeLaDialoguri create a new timer for
                // the next test.
                raspunsDialoguri = null;
            });
        }

        /// <summary>
        /// Pe firul interfetei: inchide casetele de mesaj (textul lor ramane in mesaje) si alege
        /// certificatul de test in lista certificatelor.
        /// </summary>
        private static void RaspundeLaDialoguri()
        {
            // A second call in the same test keeps the running timer rather than adding a second
            // tick handler.
            if (raspunsDialoguri != null) return;
            // Every 100 ms, each visible dialog is answered. A dialog therefore waits at most
            // about one interval before it closes.
            raspunsDialoguri = new System.Windows.Forms.Timer { Interval = 100 };
            raspunsDialoguri.Tick += (s, e) =>
            {
                // The visible forms are copied to a list first, because closing a dialog changes
                // Application.OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    // The text is stored before Close, so assertions can compare the full sequence
                    // of messages shown.
                    if (dialog is Form_MessageBox)
                    {
                        mesaje.Add(Interfata.TextMesaj((Form_MessageBox)dialog));
                        dialog.Close();
                    }
                    else if (dialog is Form_AlegeDinLista)
                    {
                        // Searches nested controls too. Indexing [0] throws if the list box is
                        // missing.
                        ListBox lista = (ListBox)dialog.Controls.Find("listBox_Optiuni", true)[0];
                        // The entry is picked by its "name - " prefix. With no such entry,
                        // FindIndex gives -1 and the list is left with nothing selected.
                        lista.SelectedIndex = lista.Items.Cast<string>().ToList().FindIndex(c => c.StartsWith(ServerAnaf.NumeCertificat + " - "));
                        // Setting DialogResult on a modal form ends its ShowDialog, which returns
                        // OK to the handler that opened the selection.
                        dialog.DialogResult = DialogResult.OK;
                    }
                }
            };
            raspunsDialoguri.Start();
        }

        /// <summary>
        /// Reads a named member of the form through Interfata.Camp. The caller casts it to the
        /// control or field type it expects.
        /// </summary>
        private static object Camp(Form_MAIN form, string nume)
        {
            return Interfata.Camp<object>(form, nume);
        }

        private static object Apasa(Form_MAIN form, string handler, params object[] argumente)
        {
            // The handler is found by name among public and non-public instance methods. An
            // unknown name gives null, and Invoke then throws.
            MethodInfo metoda = typeof(Form_MAIN).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // With no arguments, the handler gets (null, EventArgs.Empty), like a click with no
            // sender. Explicit arguments are used for handlers that take other event types.
            // Exceptions thrown by the handler come back wrapped in TargetInvocationException.
            return metoda.Invoke(form, argumente.Length > 0 ? argumente : new object[] { null, EventArgs.Empty });
        }

        private static string Eroare(Form_MAIN form)
        {
            // The error label of the status strip. A test expects "--" here when nothing went
            // wrong.
            return form.toolStripStatusLabel_Erori.Text;
        }

        /// <summary>
        /// Doua declaratii PDF semnate si o factura ale firmei 111, deschise in fereastra si bifate.
        /// </summary>
        private static Form_MAIN DeschideCuDeclaratii(out string folder)
        {
            // A new folder per call keeps each test's files and answers apart from those of other
            // tests.
            folder = Fisiere.FolderNou();
            Fisiere.PdfDeclaratie(folder, "d112_feb.pdf", Fisiere.D112("111", "Alfa SRL", 2, 2024), semnat: true);
            Fisiere.PdfDeclaratie(folder, "d300_feb.pdf", Fisiere.D300("111", "Alfa SRL", 2, 2024), semnat: true);
            Fisiere.Xml(folder, "factura_f1.xml", Fisiere.Factura("111", "Alfa SRL", "2024-02-10"));
            // The dialog timer starts only after the window is open. Dialogs shown later are
            // answered, while those shown during opening are not.
            Form_MAIN form = Interfata.Deschide(folder);
            RaspundeLaDialoguri();
            // Every row is checked, so a submission covers all three documents.
            foreach (DataRow dr in form.ds_Main.declaratii.Rows)
                dr["use"] = true;
            return form;
        }

        private static void AlegeCertificatulSiDepune(Form_MAIN form)
        {
            // The checked rows are captured before submitting, so the wait below covers exactly
            // these rows.
            List<DataRow> bifate = form.ds_Main.declaratii.Rows.Cast<DataRow>().Where(dr => dr["use"].ParseBoolObject()).ToList();
            // This opens the certificate list, which the timer answers with the test certificate.
            Apasa(form, "toolStripButton_AlegeCertificat_Click");
            Apasa(form, "vistaButton_ANAF_Click");
            // A row counts as done when it has an upload number and its working flag has cleared.
            // The wait ends only when all captured rows meet that.
            Interfata.Asteapta(() => bifate.All(dr => dr["recipisa_id"].ToString() != "" && !dr["working"].ParseBoolObject()));
        }

        private static void DeschideTabulSPV(Form_MAIN form)
        {
            // The tab control and page are read by field name, so renaming either in the form
            // breaks these casts.
            var taburi = (ControlLibrary2015.TabControls.CustomUserControl.TabControlCustom)Camp(form, "tabControlCustom1");
            taburi.SelectedTab = (ControlLibrary2015.TabControls.CustomUserControl.TabPagePanel)Camp(form, "tabPagePanel_SPV");
            // AsteaptaSPV first waits for a refresh to start. Selecting the page must start one,
            // or that first wait does not end.
            AsteaptaSPV(form);
        }

        private static void ActualizeazaSPV(Form_MAIN form)
        {
            // The refresh button starts a new SPV download, and the two-phase wait then covers
            // that download.
            Apasa(form, "btn_ActualizeazaDateSPV_Click");
            AsteaptaSPV(form);
        }

        /// <summary>
        /// RefreshDateSPV tine cancelToken cat lucreaza si are nevoie de firul interfetei, deci nu se
        /// termina inainte ca testul sa-l vada pornit.
        /// </summary>
        private static void AsteaptaSPV(Form_MAIN form)
        {
            // Without this first wait, the second could pass before the refresh has begun.
            Interfata.Asteapta(() => Camp(form, "cancelToken") != null);
            Interfata.Asteapta(() => Camp(form, "cancelToken") == null);
        }

        /// <summary>
        /// Without a certificate, submitting, downloading current receipts and both SPV steps end
        /// in message boxes instead of requests. After that, the selection dialog loads the
        /// certificate from the store.
        /// </summary>
        [Fact]
        public void FaraCertificatComenzileOSpunApoiCertificatulSeAlegeDinDepozit()
        {
            Interfata.GolesteBaza();
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = DeschideCuDeclaratii(out _);
                Apasa(form, "vistaButton_ANAF_Click");
                // Submitting without a certificate shows exactly one message box, and the timer
                // records and closes it.
                Interfata.Asteapta(() => mesaje.Count == 1);
                Assert.Equal("Alegeti certificatul digital!", mesaje[0]);

                DataRow d112 = Interfata.Rand(form, "d112_feb.pdf");
                // The row is made to look submitted online, with a number and today's date, so the
                // current-receipts command has a receipt to ask for.
                d112["is_online"] = 1;
                d112["recipisa_id"] = "5000001";
                d112["declaratie_online_data"] = DateTime.Now;
                Apasa(form, "toolStripMenuItemCustomText_TopDescarcaRecipiseCurente_Click");
                Interfata.Asteapta(() => !((System.ComponentModel.BackgroundWorker)Camp(form, "backgroundWorker_DescarcaRecipiseCurente")).IsBusy);
                // No file was saved, since no certificate was available for the download.
                Assert.Equal("", d112["recipisa_fisier"].ToString());

                DeschideTabulSPV(form);
                ActualizeazaSPV(form);
                // By now three boxes have been closed, all with the same text, and none of them is
                // an error of another kind.
                Assert.Equal(Enumerable.Repeat("Alegeti certificatul digital!", 3), mesaje);

                Apasa(form, "toolStripButton_AlegeCertificat_Click");
                // The chosen certificate is the one from the user store, compared by thumbprint,
                // and the button now shows its name.
                Assert.Equal(ServerAnaf.Certificat().Thumbprint, @global.SmartCard.SelectedCertificate.Thumbprint);
                Assert.Equal(ServerAnaf.NumeCertificat, ((ToolStripItem)Camp(form, "toolStripButton_AlegeCertificat")).Text);
                Assert.True(@global.IsCertificateOK().Success);
                form.Close();
            });
        }

        /// <summary>
        /// With the certificate chosen, the two declarations get numeric registration numbers that
        /// the server also stored, and the invoice gets an upload index.
        /// </summary>
        [Fact]
        public void DepunereaOnlineDaNumereDeInregistrareSiIdDeIncarcare()
        {
            Interfata.GolesteBaza();
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = DeschideCuDeclaratii(out string folder);
                AlegeCertificatulSiDepune(form);
                Assert.Empty(mesaje);
                foreach (string fisier in new[] { "d112_feb.pdf", "d300_feb.pdf" })
                {
                    DataRow dr = Interfata.Rand(form, fisier);
                    // Only digits are accepted, and the server's date.json must hold the same
                    // number as an "index" value.
                    Assert.Matches("^[0-9]+$", dr["recipisa_id"].ToString());
                    Assert.Equal("in asteptare recipisa", dr["declaratie_stare"]);
                    // Converted to short, because the column type may differ from int.
                    Assert.Equal((short)1, Convert.ToInt16(dr["is_online"]));
                    Assert.Contains("\"index\": \"" + dr["recipisa_id"] + "\"", File.ReadAllText(Path.Combine(server.Date, "date.json")));
                }
                DataRow factura = Interfata.Rand(form, "factura_f1.xml");
                Assert.Equal("in prelucrare", factura["declaratie_stare"]);
                // The server's XML answer is saved next to the invoice as factura_f1_raspuns.xml.
                // Its index_incarcare must equal the row's recipisa_id.
                Assert.Contains($"index_incarcare=\"{factura["recipisa_id"]}\"", File.ReadAllText(Path.Combine(folder, "factura_f1_raspuns.xml")));
                form.Close();
            });
        }

        /// <summary>
        /// Langa declaratiile si factura depuse: a doua factura a lunii, nedepusa, una fara numar (ANAF o
        /// refuza) si o arhiva cu o factura (rand fara pictograma proprie).
        /// </summary>
        [Fact]
        public void RecipiseleSiRaspunsurileFacturilorSeLeagaNumaiDeDocumentulLorSiProgramulReporneste()
        {
            // Each test starts from an empty database, so rows from earlier tests do not count.
            Interfata.GolesteBaza();
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = DeschideCuDeclaratii(out string folder);
                string factura1 = Fisiere.Factura("111", "Alfa SRL", "2024-02-10");
                // The invoice text is copied with only its number changed. Removing the whole
                // cbc:ID element gives the invoice without a number.
                Fisiere.Xml(folder, "factura_f2.xml", factura1.Replace("F-1", "F-2"));
                Fisiere.Xml(folder, "factura_fara_numar.xml", factura1.Replace("<cbc:ID>F-1</cbc:ID>", ""));
                using (ZipArchive arhiva = ZipFile.Open(Path.Combine(folder, "factura_f4.zip"), ZipArchiveMode.Create))
                using (StreamWriter scriere = new StreamWriter(arhiva.CreateEntry("factura_f4.xml").Open()))
                    scriere.Write(factura1.Replace("F-1", "F-4"));
                // XML-ul din care s-a facut d300_feb.pdf: ramane duplicat si dupa ce PDF-ul isi are recipisa.
                File.SetLastWriteTime(Fisiere.Xml(folder, "d300_feb.xml", Fisiere.D300("111", "Alfa SRL", 2, 2024)), DateTime.Now.AddDays(-1));
                // A new synchronisation picks up the files added after the window opened.
                Interfata.Sincronizeaza(form);
                foreach (DataRow dr in form.ds_Main.declaratii.Rows)
                    dr["use"] = !dr["declaratie_fisier"].ToString().Contains("factura_f2") && dr["fileType"].ToString() != "zip";
                AlegeCertificatulSiDepune(form);
                // The receipt download shows the progress bar while it runs. The next two waits
                // catch its start and then its end, when the bar is hidden and the worker is idle.
                Apasa(form, "toolStripMenuItemCustomText_TopDescarcaRecipise_Click");
                Control progres = (Control)Camp(form, "progressBarEx_Declaratii");
                Interfata.Asteapta(() => progres.Visible);
                Interfata.Asteapta(() => !((System.ComponentModel.BackgroundWorker)Camp(form, "backgroundWorker_DescarcaRecipise")).IsBusy && !progres.Visible);
                foreach (string nume in new[] { "d112_feb", "d300_feb" })
                {
                    DataRow dr = Interfata.Rand(form, nume + ".pdf");
                    // The receipt file is the declaration path with _recipisa.pdf in place of
                    // .pdf. Only the receipt path is lower-cased before comparing.
                    Assert.Equal(dr["declaratie_fisier"].ToString().Replace(".pdf", "_recipisa.pdf"), dr["recipisa_fisier"].ToString().ToLower());
                    IFileInfoPDF recipisa = @global.ParseFile(dr["recipisa_fisier"].ToString(), true);
                    // The declaration type is the first four letters of the name in upper case,
                    // for example d112_feb becomes D112.
                    Assert.Equal(new[] { dr["recipisa_id"].ToString(), "111", nume.Substring(0, 4).ToUpper() }, new[] { recipisa.idRecipisa, recipisa.cif, recipisa.declaratieTip });
                    // The receipt's date text is parsed with the invariant culture and must equal
                    // the date stored in the row.
                    Assert.Equal(DateTime.Parse(recipisa.dataRecipisa, CultureInfo.InvariantCulture), dr["recipisa_data"]);
                    Assert.Equal("Declaratia a fost depusa si inregistrata", dr["declaratie_stare"]);
                }
                DataRow factura = Interfata.Rand(form, "factura_f1.xml");
                // The invoice's answer is a zip archive named after the invoice plus a number, and
                // it must exist on disk.
                Assert.Matches(@"factura_f1_[0-9]+\.zip$", factura["recipisa_fisier"].ToString());
                Assert.True(File.Exists(factura["recipisa_fisier"].ToString()));
                Assert.Equal("ok", factura["declaratie_stare"]);
                Assert.Equal("Lipseste cbc:ID", Interfata.Rand(form, "factura_fara_numar.xml")["declaratie_stare"]);
                Assert.Equal("--", Eroare(form));

                // Firma 333 nu are mesaje e-Factura: raspunsul ANAF este o lista goala, fara caseta de eroare.
                foreach (string cui in new[] { "RO111", "RO333" })
                    server.Token(cui);
                // From here on, SPV requests use the OAuth2 tokens issued just above for RO111 and
                // RO333.
                Settings.Default.UseOauth2 = true;
                DeschideTabulSPV(form);
                Assert.Empty(mesaje);
                // Only receipts that have a saved file are counted.
                var recipise = form.ds_Main.mesaje_spv.Rows.Cast<DataRow>().Where(dr => dr["tip"].ToString().Trim() == "RECIPISA" && dr["fisier"].ToString() != "").ToList();
                // Exactly two receipts are saved under this test's folder. Receipt rows with files
                // elsewhere are not counted.
                Assert.Equal(2, recipise.Count(dr => dr["fisier"].ToString().Contains(folder)));
                // Every saved receipt, wherever it lies, must carry the same number as its SPV
                // request id.
                Assert.All(recipise, dr => Assert.Equal(dr["id_solicitare"].ToString(), @global.ParseFile(dr["fisier"].ToString(), true).idRecipisa));

                // Single throws unless exactly one SPV message refers to the invoice's upload
                // index.
                DataRow mesaj = form.ds_Main.mesaje_spv.Rows.Cast<DataRow>().Single(dr => dr["id_solicitare"].ToString() == factura["recipisa_id"].ToString());
                ((BindingSource)Camp(form, "bs_MesajeSPV")).Position = ((BindingSource)Camp(form, "bs_MesajeSPV")).Find("id", mesaj["id"]);
                // The event arguments name cell (0,0). Which message opens is set by the Position
                // chosen just above.
                Apasa(form, "extendedDataGridView_MesajeSPV_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                // The double click downloads the message, and the test waits until the row records
                // the saved file.
                Interfata.Asteapta(() => mesaj["fisier"].ToString() != "");
                // Arhivele raspuns ANAF (factura si semnatura_*.xml) nu sunt declaratii noi.
                Assert.All(new[] { factura["recipisa_fisier"], mesaj["fisier"] }, arhiva => Assert.Null(@global.ParseFile(arhiva.ToString(), true).declaratieTip));
                Interfata.Sincronizeaza(form);
                DataRow factura2 = Interfata.Rand(form, "factura_f2.xml");
                // A second synchronisation must not give the unsubmitted invoice a number or mark
                // it as online.
                Assert.Equal(new object[] { "", false }, new object[] { factura2["recipisa_id"], factura2["is_online"].ParseBoolObject() });
                // Six rows remain after the downloads and the second synchronisation.
                Assert.Equal(6, form.ds_Main.declaratii.Rows.Count);
                form.Close();

                // Randul arhivei factura_f4.zip nu are pictograma proprie; fereastra se deschide cu toate randurile.
                form = Interfata.Deschide(folder);
                Assert.True(form.Visible);
                // The grid shows all six rows, and no message box was closed while it opened.
                Assert.Equal(6, form.extendedDataGridView_Declaratii.Rows.Count);
                Assert.Empty(mesaje);
                form.Close();
            });
        }

        /// <summary>
        /// After a submission, the SPV tab lists this test's three messages, filters them by type,
        /// saves and opens one, and a full reset removes a message that is only in the database.
        /// </summary>
        [Fact]
        public void TabulSPVListeazaFiltreazaSiDeschideMesajeleIarResetulDescarcaTot()
        {
            Interfata.GolesteBaza();
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = DeschideCuDeclaratii(out _);
                AlegeCertificatulSiDepune(form);
                DeschideTabulSPV(form);
                Assert.Empty(mesaje);
                // Serverul tine si ce au depus celelalte teste; ale acestuia se recunosc dupa numere.
                List<string> depuse = form.ds_Main.declaratii.Rows.Cast<DataRow>().Select(dr => dr["recipisa_id"].ToString()).ToList();
                // Only messages whose request id matches one of these numbers are kept.
                var spv = form.ds_Main.mesaje_spv.Rows.Cast<DataRow>().Where(dr => depuse.Contains(dr["id_solicitare"].ToString())).ToList();
                // The types are trimmed and sorted, so the order of the server's list does not
                // matter.
                Assert.Equal(new[] { "FACTURA TRIMISA", "RECIPISA", "RECIPISA" }, spv.Select(dr => dr["tip"].ToString().Trim()).OrderBy(t => t));
                Assert.All(spv, dr => Assert.Equal("Alfa SRL", dr["firma"]));
                // The single e-Factura message is the one for the invoice's upload index.
                Assert.Equal(Interfata.Rand(form, "factura_f1.xml")["recipisa_id"], spv.Single(dr => dr["is_ef"].ParseBoolObject())["id_solicitare"]);
                // The total is kept, so the full download later can be checked against it.
                int toate = form.ds_Main.mesaje_spv.Rows.Count;

                // The type filter is set first. Calling the firm-filter handler then applies all
                // filters to the binding source.
                ComboBox tip = (ComboBox)Camp(form, "cbo_FiltruSPV_Tip");
                tip.SelectedValue = "RECIPISA";
                Apasa(form, "multiColumnComboboxEx_FiltruSPV_Firma_SelectionChangeCommitted");
                BindingSource afisate = (BindingSource)Camp(form, "bs_MesajeSPV");
                // Here the type is compared without trimming, unlike the checks above.
                Assert.Equal(form.ds_Main.mesaje_spv.Rows.Cast<DataRow>().Count(dr => dr["tip"].ToString() == "RECIPISA"), afisate.Count);
                Assert.All(afisate.Cast<DataRowView>(), drv => Assert.Equal("RECIPISA", drv["tip"]));

                DataRow mesaj = ((DataRowView)afisate.Current).Row;
                // This saves the current filtered message, and the wait ends when its row records
                // the file.
                Apasa(form, "btn_DescarcaPDF_SPV_Click");
                Interfata.Asteapta(() => mesaj["fisier"].ToString() != "");
                // The saved path must equal the name GetNumeMesajSPV builds for the same row.
                string cale = form.GetNumeMesajSPV(mesaj);
                Assert.Equal(cale, mesaj["fisier"]);
                Assert.Equal(ETipDocument.Recipisa, @global.ParseFile(cale, true).TipDocument);
                // OPENER_LOG names a file that the test expects to record each opened path.
                string jurnal = Environment.GetEnvironmentVariable("OPENER_LOG");
                // Backslashes become slashes before the path is made absolute, so the logged Unix
                // path can match.
                Interfata.Asteapta(() => File.ReadAllText(jurnal).Contains(Path.GetFullPath(cale.Replace('\\', '/'))));
                Apasa(form, "toolStripMenuItemCustomText_DeschideFolderMesaj_Click");
                // ReadAllLines needs an exact line equal to the message's folder, not just a
                // substring of one.
                Interfata.Asteapta(() => File.ReadAllLines(jurnal).Contains(Path.GetDirectoryName(Path.GetFullPath(cale.Replace('\\', '/')))));

                // Un mesaj care nu mai este la ANAF dispare numai la descarcarea completa.
                form.ds_Main.mesaje_spv.Clear();
                using (var cn = @global.GetDataConnection())
                {
                    cn.Open();
                    // A message with id '1' is written straight into the database. It has no match
                    // on the server.
                    new FirebirdSql.Data.FirebirdClient.FbCommand("INSERT INTO mesaje_spv (id,cui,tip,data_creare,is_ef) VALUES ('1','111','RECIPISA',CURRENT_TIMESTAMP,0)", cn).ExecuteNonQuery();
                }
                // An empty reset_spv.txt in the startup folder asks the next update for a full
                // download. The update deletes the file, and the checks below rely on that.
                File.WriteAllText(Path.Combine(Application.StartupPath, "reset_spv.txt"), "");
                ActualizeazaSPV(form);
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "reset_spv.txt")));
                Assert.DoesNotContain(form.ds_Main.mesaje_spv.Rows.Cast<DataRow>(), dr => dr["id"].ToString() == "1");
                // After the reset, the message count is back to the total seen before.
                Assert.Equal(toate, form.ds_Main.mesaje_spv.Rows.Count);
                form.Close();

            });
        }

        /// <summary>
        /// With a token for RO111 and no certificate, the SPV tab still lists the invoice message
        /// and downloads its signed archive.
        /// </summary>
        [Fact]
        public void CuOAuth2MesajeleEFacturaVinCuTokenulFirmei()
        {
            Interfata.GolesteBaza();
            // The token is issued before the window opens, so it is in the client store when the
            // tab loads.
            server.Token("RO111");
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = DeschideCuDeclaratii(out _);
                foreach (DataRow dr in form.ds_Main.declaratii.Rows)
                    dr["use"] = Interfata.Rand(form, "factura_f1.xml") == dr;
                AlegeCertificatulSiDepune(form);
                // The certificate is dropped only after the submission, which still needed it.
                @global.SmartCard.SelectedCertificate = null;
                Settings.Default.UseOauth2 = true;
                DeschideTabulSPV(form);
                // Exactly one box about the certificate is shown, while the invoice message still
                // arrives through the token.
                Assert.Equal(new[] { "Alegeti certificatul digital!" }, mesaje);
                DataRow mesaj = form.ds_Main.mesaje_spv.Rows.Cast<DataRow>().Single(dr => dr["id_solicitare"].ToString() == Interfata.Rand(form, "factura_f1.xml")["recipisa_id"].ToString());
                Assert.Equal("FACTURA TRIMISA", mesaj["tip"].ToString().Trim());

                ((BindingSource)Camp(form, "bs_MesajeSPV")).Position = ((BindingSource)Camp(form, "bs_MesajeSPV")).Find("id", mesaj["id"]);
                Apasa(form, "extendedDataGridView_MesajeSPV_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                Interfata.Asteapta(() => mesaj["fisier"].ToString() != "");
                using (ZipArchive arhiva = ZipFile.OpenRead(mesaj["fisier"].ToString()))
                    Assert.Contains(arhiva.Entries, intrare => intrare.Name.StartsWith("semnatura_"));
                form.Close();
            });
        }

        /// <summary>
        /// SPVWebPage is a non-public nested type of SPVHandler. It is built through Activator,
        /// which needs a parameterless constructor, and its public fields are set by name.
        /// Navigate's task is waited on with Result, which wraps any failure in AggregateException.
        /// The callers run outside Interfata.Ruleaza.
        /// </summary>
        private static (TaskResult rezultat, object pagina) Navigheaza(string url, string metoda, X509Certificate2 certificat, string corp = "", string tipCorp = "application/x-www-form-urlencoded")
        {
            Type tip = typeof(SPVHandler).GetNestedType("SPVWebPage", BindingFlags.NonPublic);
            object pagina = Activator.CreateInstance(tip);
            tip.GetField("_url").SetValue(pagina, url);
            tip.GetField("_method").SetValue(pagina, metoda);
            tip.GetField("_postData").SetValue(pagina, corp);
            tip.GetField("_contentType").SetValue(pagina, tipCorp);
            tip.GetField("_saveCookies").SetValue(pagina, true);
            tip.GetField("cert").SetValue(pagina, certificat);
            // The page is returned along with the result, so callers can read the fields that hold
            // a binary body.
            return (((Task<TaskResult>)tip.GetMethod("Navigate").Invoke(pagina, null)).Result, pagina);
        }

        /// <summary>
        /// With the certificate, the login POST follows redirects to a page that mentions
        /// displayFile.do. Without a certificate, both hosts give the same failure text.
        /// </summary>
        [Fact]
        public void NavigateUrmeazaRedirectionarileSiRecunoasteAutentificareaRefuzata()
        {
            X509Certificate2 certificat = ServerAnaf.Certificat();
            var autentificat = Navigheaza("https://decl.anaf.mfinante.gov.ro/my.policy", "POST", certificat, "vhost=standard");
            Assert.True(autentificat.rezultat.Success);
            Assert.Contains("displayFile.do", autentificat.rezultat.Message);

            // A null certificate is used for both refused calls.
            var logout = Navigheaza("https://decl.anaf.mfinante.gov.ro/my.policy", "POST", null, "vhost=standard");
            var hangup = Navigheaza("https://webserviced.anaf.ro/SPVWS2/rest/listaMesaje?zile=5", "GET", null);
            foreach (var refuzat in new[] { logout, hangup })
            {
                Assert.False(refuzat.rezultat.Success);
                Assert.Equal("Nu s-a putut realiza autentificarea! Incercati mai tarziu!", refuzat.rezultat.Message);
            }
        }

        /// <summary>
        /// One upload gives an index, its status gives a download id, and that download gives a zip
        /// body instead of text. Error answers come back as their message text.
        /// </summary>
        [Fact]
        public void NavigateCitesteTextulEroareaJsonSiCorpulBinar()
        {
            X509Certificate2 certificat = ServerAnaf.Certificat();
            var incarcare = Navigheaza("https://webserviceapl.anaf.ro/prod/FCTEL/rest/upload?standard=UBL&cif=111", "POST", certificat, Fisiere.Factura("111", "Alfa SRL", "2024-02-10"), "text/xml");
            Assert.True(incarcare.rezultat.Success);
            // The upload index is read from the XML answer. An empty string results if the
            // attribute is missing.
            string index = System.Text.RegularExpressions.Regex.Match(incarcare.rezultat.Message, "index_incarcare=\"([0-9]+)\"").Groups[1].Value;
            var stare = Navigheaza("https://webserviceapl.anaf.ro/prod/FCTEL/rest/stareMesaj?id_incarcare=" + index, "GET", certificat);
            string idDescarcare = System.Text.RegularExpressions.Regex.Match(stare.rezultat.Message, "id_descarcare=\"([0-9]+)\"").Groups[1].Value;

            var arhiva = Navigheaza("https://webserviceapl.anaf.ro/prod/FCTEL/rest/descarcare?id=" + idDescarcare, "GET", certificat);
            Assert.True(arhiva.rezultat.Success);
            // For a binary answer, Message stays empty and the bytes are in _byteArray.
            Assert.Equal("", arhiva.rezultat.Message);
            byte[] octeti = (byte[])arhiva.pagina.GetType().GetField("_byteArray").GetValue(arhiva.pagina);
            // The first four bytes must be the ZIP file signature, which matches the content type
            // checked next.
            Assert.Equal(new byte[] { 0x50, 0x4b, 3, 4 }, octeti.Take(4));
            Assert.Equal("application/zip", arhiva.pagina.GetType().GetField("_byteArrayContentType").GetValue(arhiva.pagina));

            // id=0 matches no message, and the server's error text becomes Message.
            var eroare = Navigheaza("https://webserviceapl.anaf.ro/prod/FCTEL/rest/descarcare?id=0", "GET", certificat);
            Assert.False(eroare.rezultat.Success);
            Assert.Equal("Nu exista mesajul cu id=0", eroare.rezultat.Message);

            var lipsa = Navigheaza("https://www.anaf.ro/StareD112/ObtineRecipisa?numefisier=0.pdf", "GET", certificat);
            Assert.False(lipsa.rezultat.Success);
            Assert.Equal("Recipisa pentru indexul 0.pdf nu exista.", lipsa.rezultat.Message);
        }

        [Fact]
        public void SaveFilePastreazaNumaiFisiereleIntregiSiValide()
        {
            string folder = Fisiere.FolderNou();
            SPVHandler spv = new SPVHandler();
            Assert.Equal("Fisierul nu a putut fi descarcat!", spv.SaveFile(null, Path.Combine(folder, "a.pdf")).Message);
            // 999 bytes counts as incomplete, while 1000 passes that check, as the next call
            // shows.
            Assert.Equal("Fisierul nu a fost descarcat complet!", spv.SaveFile(new byte[999], Path.Combine(folder, "a.pdf")).Message);
            Assert.False(File.Exists(Path.Combine(folder, "a.pdf")));

            // 1000 zero bytes pass the size check but are not a valid zip, so no file remains.
            TaskResult invalid = spv.SaveFile(new byte[1000], Path.Combine(folder, "b.zip"));
            Assert.False(invalid.Success);
            Assert.Equal("Momentan documentul nu a putut fi descarcat. Incercati mai tarziu!", invalid.Message);
            Assert.False(File.Exists(Path.Combine(folder, "b.zip")));

            string existent = Fisiere.Recipisa(folder, "c.pdf", "1", "111", "D112", 1, 2024);
            // The read-only attribute makes the overwrite below a harder case.
            File.SetAttributes(existent, FileAttributes.ReadOnly);
            // The text is padded with 1000 characters so the PDF clears the size check. Its number
            // 7 differs from the existing file's 1, which shows the file was replaced.
            byte[] recipisa = MinimalPdf.Build("RECIPISA\nNumar de inregistrare: 7\nTip declaratie: D300\n" + new string('x', 1000), new KeyValuePair<string, byte[]>[0]);
            TaskResult bun = spv.SaveFile(recipisa, existent);
            Assert.True(bun.Success);
            Assert.Equal(existent, bun.Message);
            // The file on disk now holds the new receipt's number.
            Assert.Equal("7", @global.ParseFile(existent, true).idRecipisa);
        }

        [Fact]
        public void DeclaratiaOcupataCuDescarcareaRamaneIarRandulReincarcatPrimesteAlta()
        {
            DataTable tabel = new DataTable();
            tabel.Columns.Add("id");
            DataRow rand = tabel.Rows.Add("-7");
            Declaratie ocupata = Declaratii.GetDeclaratie(rand);
            // IsBusy is set through reflection.
            typeof(Declaratie).GetProperty("IsBusy").SetValue(ocupata, true);
            // Sincronizarea reincarca randurile: randul vechi iese din tabel cat timp recipisa lui se descarca.
            tabel.Rows.Remove(rand);
            DataRow reincarcat = tabel.Rows.Add("-7");
            // The new row with the same id "-7" gets a Declaratie bound to that row, not the busy
            // one.
            Assert.Same(reincarcat, Declaratii.GetDeclaratie(reincarcat).DrDeclaratie);
            Assert.Same(rand, ocupata.DrDeclaratie);
        }

        [Fact]
        public void DatelMesajelorDauCaleaSiFiltrulZileiInOriceCultura()
        {
            Interfata.GolesteBaza();
            // The thread's culture is saved so it can be set back at the end.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            Interfata.Ruleaza(() =>
            {
                // In en-US, dates are written month first, so a day/month mix-up would show in the
                // paths below.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Form_MAIN form = Interfata.Deschide(Fisiere.FolderNou());
                // Day 5 of March and day 3 of May differ once day and month are swapped.
                DataRow martie = form.ds_Main.mesaje_spv.NewRow(), mai = form.ds_Main.mesaje_spv.NewRow();
                foreach (var (dr, id, creat) in new[] { (martie, "11", new DateTime(2024, 3, 5, 10, 0, 0)), (mai, "12", new DateTime(2024, 5, 3, 10, 0, 0)) })
                {
                    dr["id"] = id; dr["cui"] = "111"; dr["firma"] = "Alfa SRL"; dr["tip"] = "RECIPISA"; dr["is_ef"] = 0; dr["data_creare"] = creat;
                    form.ds_Main.mesaje_spv.Rows.Add(dr);
                }
                // The path ends in type, year and month folders, then a year.month.day name with
                // the id. Because is_ef is 0, the file is a PDF.
                Assert.EndsWith(@"\RECIPISA\2024\03\2024.03.05_11.pdf", form.GetNumeMesajSPV(martie));
                mai["is_ef"] = 1;
                // With is_ef set to 1, the same layout ends in .zip.
                Assert.EndsWith(@"\RECIPISA\2024\05\2024.05.03_12.zip", form.GetNumeMesajSPV(mai));

                // Filling the filters reads the rows added above, so it has to run after them.
                typeof(Form_MAIN).GetMethod("CompleteazaFiltreSPV", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                ComboBox data = (ComboBox)Camp(form, "cbo_FiltruSPV_DataCreare");
                // Zilele sunt in ordine descrescatoare, dupa randul gol: mai, apoi martie.
                data.SelectedValue = ((DataTable)data.DataSource).Rows[2][0];
                // The firm-filter handler applies the chosen day to the binding source.
                Apasa(form, "multiColumnComboboxEx_FiltruSPV_Firma_SelectionChangeCommitted");
                BindingSource afisate = (BindingSource)Camp(form, "bs_MesajeSPV");
                Assert.Equal("11", ((DataRowView)afisate[0])["id"]);
                // Only the March message matches the third entry of the day list.
                Assert.Single(afisate);
                form.Close();
                // The culture set at the start is put back on the interface thread.
                Thread.CurrentThread.CurrentCulture = cultura;
            });
        }
    }
}
