/*
 * Drives the toolbar and context-menu handlers of Form_MAIN by clicking their ToolStripItem
 * fields, then inspects what each output received. The outputs are the zip file, the log named by
 * EMAIL_LOG, the printer folders under PRINTERS_DIR, the workbook reported through OPENER_LOG and
 * the files written by a local FGO server script. A click that opens a modal window blocks until
 * that window closes. Tests that expect a save dialog or message box therefore keep a Dialoguri
 * instance alive; its timer answers those windows from inside the modal loop and records the
 * message texts. Work run on a BackgroundWorker is awaited with AsteaptaWorker before asserting.
 * Most tests start from the three ticked declarations built by DeschideCuTreiBifate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Forms;
using DeclaratiiANAF.Properties;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// Arhivarea, e-mailul, tiparirea, exportul Excel si trimiterea in FGO a randurilor bifate (sau
    /// afisate), prin handlerele ferestrei; inlocuitorii din stubs/ noteaza ce au primit.
    /// </summary>
    public class TrimitereTests
    {
        /// <summary>
        /// Finds the item by its field name through Interfata.Camp and calls PerformClick, which
        /// runs the Click handler synchronously; a handler that shows a modal dialog does not
        /// return until that dialog closes.
        /// </summary>
        private static void Apasa(Form_MAIN form, string item)
        {
            Interfata.Camp<ToolStripItem>(form, item).PerformClick();
        }

        /// <summary>
        /// Trei declaratii, doua cu recipisa; toate bifate.
        /// </summary>
        private static Form_MAIN DeschideCuTreiBifate(string folder)
        {
            // Each receipt repeats the code, type, month and year of one signed PDF so it binds to
            // that PDF: INTERNT-7 to a_feb.pdf and INTERNT-8 to b_mar.pdf, while a_ian.xml has
            // none.
            Fisiere.Xml(folder, "a_ian.xml", Fisiere.D112("111", "Alfa SRL", 1, 2024));
            Fisiere.PdfDeclaratie(folder, "a_feb.pdf", Fisiere.D112("111", "Alfa SRL", 2, 2024), semnat: true);
            Fisiere.Recipisa(folder, "rec_a_feb.pdf", "INTERNT-7", "111", "D112", 2, 2024);
            Fisiere.PdfDeclaratie(folder, "b_mar.pdf", Fisiere.D112("222", "Beta SA", 3, 2024), semnat: true);
            Fisiere.Recipisa(folder, "rec_b_mar.pdf", "INTERNT-8", "222", "D112", 3, 2024);
            Form_MAIN form = Interfata.Deschide(folder);
            // Ticking every row lets each handler under test work on all three declarations unless
            // a test narrows the selection.
            Apasa(form, "toolStripMenuItem_SelecteazaTot");
            return form;
        }

        /// <summary>
        /// The three declarations plus their two receipts, listed already in ascending order so
        /// they compare equal to sorted entry or attachment names.
        /// </summary>
        private static readonly string[] CinciFisiere = { "a_feb.pdf", "a_ian.xml", "b_mar.pdf", "rec_a_feb.pdf", "rec_b_mar.pdf" };

        /// <summary>
        /// Raspunde, ca un utilizator, ferestrelor modale deschise de handlere: dialogul de salvare
        /// primeste calea data, casetele de mesaj se inchid, iar textul lor ramane in lista.
        /// </summary>
        private sealed class Dialoguri : IDisposable
        {
            /// <summary>
            /// Texts of the message boxes in the order the timer met them; tests wait on Count to
            /// know a box appeared and was closed.
            /// </summary>
            public readonly List<string> Mesaje = new List<string>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, also while a modal loop runs, which is
            /// what lets it reach dialogs that block the test's own click.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };
            /// <summary>
            /// Remembers windows already answered: HashSet.Add returns false for a form seen
            /// before, so a dialog still open on a later tick is not handled twice.
            /// </summary>
            private readonly HashSet<Form> tratate = new HashSet<Form>();

            public Dialoguri(string caleSalvare = null)
            {
                timer.Tick += (s, e) =>
                {
                    // Only modal forms are considered, and ToList copies the matches first because
                    // closing a form changes Application.OpenForms during the loop.
                    foreach (Form fereastra in Application.OpenForms.Cast<Form>().Where(f => f.Modal && tratate.Add(f)).ToList())
                    {
                        List<Control> controale = Controale(fereastra).ToList();
                        if (fereastra is Form_MessageBox)
                        {
                            Mesaje.Add(Interfata.TextMesaj((Form_MessageBox)fereastra));
                            fereastra.Close();
                        }
                        else
                        {
                            // Any modal form that is not a message box is taken for the save
                            // dialog. Its file-name ComboBox, found by the suggested name starting
                            // with Declaratii_, receives caleSalvare, and the button whose text
                            // contains Save confirms it.
                            controale.OfType<ComboBox>().First(c => c.Text.StartsWith("Declaratii_")).Text = caleSalvare;
                            controale.OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
                        }
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Depth-first flattening of the control tree, each parent before its children, so
            /// controls nested in panels are found as well.
            /// </summary>
            private static IEnumerable<Control> Controale(Control parinte)
            {
                return parinte.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controale(c)));
            }

            public void Dispose()
            {
                // Stopping the timer ends the answering, so a dialog opened after disposal would
                // stay open and block the test.
                timer.Dispose();
            }
        }

        private static void AsteaptaWorker(Form_MAIN form, string nume)
        {
            // Reads the form's worker field by name and waits until IsBusy turns false.
            BackgroundWorker worker = Interfata.Camp<BackgroundWorker>(form, nume);
            Interfata.Asteapta(() => !worker.IsBusy);
            // DoEvents then runs messages already queued on the UI thread, such as those posted as
            // the worker finished, before the caller asserts.
            Application.DoEvents();
        }

        [Fact]
        public void ArhivaTineDeclaratiileBifateCuRecipiseleLor()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou(), arhiva = Path.Combine(Fisiere.FolderNou(), "arhiva.zip");
            Interfata.Ruleaza(() =>
            {
                var form = DeschideCuTreiBifate(folder);
                using (var dialoguri = new Dialoguri(arhiva))
                {
                    List<int> progres = new List<int>();
                    // Records the progress bar value at each ProgressChanged so the last reported
                    // value can be checked to be 100.
                    Interfata.Camp<BackgroundWorker>(form, "backgroundWorker_Arhiveaza").ProgressChanged += (s, e) => progres.Add(Interfata.Camp<ToolStripProgressBar>(form, "toolStripProgressBar_Zip").Value);
                    // Clearing the selection first checks the empty case, where the handler shows
                    // only the warning message.
                    Apasa(form, "toolStripMenuItem_Deselecteaza");
                    Apasa(form, "toolStripMenuItemCustomText_TopZip");
                    Interfata.Asteapta(() => dialoguri.Mesaje.Count == 1);
                    Assert.Equal("Nu ati selectat niciun document!", dialoguri.Mesaje[0]);

                    Apasa(form, "toolStripMenuItem_SelecteazaTot");
                    Apasa(form, "toolStripMenuItemCustomText_TopZip");
                    // The save dialog has already been answered when the click returns, so only
                    // the worker's completion remains to wait for.
                    AsteaptaWorker(form, "backgroundWorker_Arhiveaza");
                    Interfata.Asteapta(() => dialoguri.Mesaje.Count == 2);
                    Assert.Equal("Arhiva a fost creata: " + arhiva, dialoguri.Mesaje[1]);
                    Assert.Equal(100, progres.Last());
                }
                using (ZipArchive zip = ZipFile.OpenRead(arhiva))
                    Assert.Equal(CinciFisiere, zip.Entries.Select(intrare => intrare.FullName).OrderBy(n => n).ToArray());
                form.Close();
            });
        }

        [Fact]
        public void ArhivaAnulataNuLasaNiciunFisier()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou(), destinatie = Fisiere.FolderNou(), arhiva = Path.Combine(destinatie, "arhiva.zip");
            // Declaratii mari: fisierele se arhiveaza pe rand, iar anularea se vede inaintea urmatorului.
            Random aleator = new Random(7);
            // Eight million random letters inside an XML comment make each file about eight
            // megabytes while it still parses as the same D112; the fixed seed 7 repeats the same
            // text on every run.
            string umplutura = "<!--" + new string(Enumerable.Range(0, 8000000).Select(i => (char)('a' + aleator.Next(26))).ToArray()) + "-->";
            for (int luna = 1; luna <= 3; luna++)
                Fisiere.Xml(folder, $"d_{luna}.xml", Fisiere.D112("111", "Alfa SRL", luna, 2024) + umplutura);
            // Counts zip files in the program's local temporary folder; comparing before and after
            // shows whether a partial archive was left there.
            Func<int> temporare = () => Directory.GetFiles(DeclaratiiANAF.Classes.@global.GetLocalTempDirectory(), "*.zip").Length;
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                Apasa(form, "toolStripMenuItem_SelecteazaTot");
                int inainte = temporare();
                using (var dialoguri = new Dialoguri(arhiva))
                {
                    Apasa(form, "toolStripMenuItemCustomText_TopZip");
                    // The cancel button is visible as soon as the click returns, meaning the
                    // worker is already running.
                    Assert.True(Interfata.Camp<ToolStripItem>(form, "toolStripButton_CancelZip").Visible);
                    Apasa(form, "toolStripButton_CancelZip");
                    AsteaptaWorker(form, "backgroundWorker_Arhiveaza");
                    // Cancellation shows no message box, unlike the empty-selection and success
                    // cases.
                    Assert.Empty(dialoguri.Mesaje);
                }
                Assert.False(Interfata.Camp<ToolStripItem>(form, "toolStripProgressBar_Zip").Visible);
                // Neither the destination nor, checked next, the temporary folder may keep a
                // partial zip.
                Assert.Empty(Directory.GetFiles(destinatie));
                Assert.Equal(inainte, temporare());
                form.Close();
            });
        }

        [Fact]
        public void EmailulPrimesteFisiereleBifateCaAtasamente()
        {
            Interfata.GolesteBaza();
            // EMAIL_LOG names the file the email stub writes, read below as one subject line, one
            // attachment line per file, then a blank line.
            string folder = Fisiere.FolderNou(), jurnal = Environment.GetEnvironmentVariable("EMAIL_LOG");
            File.Delete(jurnal);
            Interfata.Ruleaza(() =>
            {
                var form = DeschideCuTreiBifate(folder);
                Apasa(form, "toolStripMenuItemCustomText_TopEmail");
                // The log ends with an empty line, so waiting for two trailing newlines waits
                // until the whole message is written.
                Interfata.Asteapta(() => File.Exists(jurnal) && File.ReadAllText(jurnal).EndsWith("\n\n"));
                form.Close();
            });
            string[] randuri = File.ReadAllLines(jurnal);
            Assert.Equal("subiect: Declaratii ANAF", randuri[0]);
            // Attachments are full paths in the source folder; their order is not fixed, so they
            // are sorted before comparing with CinciFisiere.
            Assert.Equal(CinciFisiere.Select(f => "atasament: " + Path.Combine(folder, f)), randuri.Skip(1).Take(5).OrderBy(r => r));
            // File.ReadAllLines turns the closing two newlines into one last empty line, so after
            // the subject and five attachments only "" remains.
            Assert.Equal(new[] { "" }, randuri.Skip(6));
        }

        [Fact]
        public void RecipiseleSeTiparescPeImprimantaAleasaDinMeniu()
        {
            Interfata.GolesteBaza();
            // Each subfolder of PRINTERS_DIR is listed as a printer named after it, and a printed
            // file lands inside it; deleting first leaves exactly the two printers created here.
            string folder = Fisiere.FolderNou(), imprimante = Environment.GetEnvironmentVariable("PRINTERS_DIR");
            if (Directory.Exists(imprimante))
                Directory.Delete(imprimante, true);
            Directory.CreateDirectory(Path.Combine(imprimante, "Birou"));
            Directory.CreateDirectory(Path.Combine(imprimante, "Contabilitate"));
            // An empty ImprimantaRecipisa ensures the value found later can only come from the
            // menu choice.
            Settings.Default.ImprimantaRecipisa = "";
            Interfata.Ruleaza(() =>
            {
                var form = DeschideCuTreiBifate(folder);
                var meniu = Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_TiparesteRecipisa");
                form.extendedDataGridView_Declaratii.ContextMenuStrip.Show(form, 10, 10);
                // Mouse-ul ajunge pe "Tipareste recipisa": submeniul se umple cu imprimantele.
                typeof(ToolStripItem).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(meniu, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "Birou", "Contabilitate" }, meniu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Index 1 is Contabilitate, per the order asserted just above.
                meniu.DropDownItems[1].PerformClick();
                form.extendedDataGridView_Declaratii.ContextMenuStrip.Close();
                // Printing from the toolbar goes to the printer picked in the submenu, and only
                // the two receipts are expected there, not the declarations.
                Apasa(form, "toolStripMenuItemCustomText_TopTiparesteRecipise");
                form.Close();
            });
            // Reload reads the persisted settings, so the assertion proves the choice was saved
            // and not only held in memory.
            Settings.Default.Reload();
            Assert.Equal("Contabilitate", Settings.Default.ImprimantaRecipisa);
            Assert.Empty(Directory.GetFiles(Path.Combine(imprimante, "Birou")));
            // Substring(2) drops a two-character prefix that each printed copy carries before the
            // receipt's file name.
            Assert.Equal(new[] { "rec_a_feb.pdf", "rec_b_mar.pdf" }, Directory.GetFiles(Path.Combine(imprimante, "Contabilitate")).Select(f => Path.GetFileName(f).Substring(2)).OrderBy(n => n));
        }

        private static IXLWorksheet Exporta(Form_MAIN form, string xlsx)
        {
            string deschise = Environment.GetEnvironmentVariable("OPENER_LOG");
            using (new Dialoguri(xlsx))
                Apasa(form, "toolStripMenuItemCustomText_TopExcel");
            // OPENER_LOG lists the files the program asked to open; the export counts as finished
            // once the workbook path is its last line.
            Interfata.Asteapta(() => File.Exists(deschise) && File.ReadAllLines(deschise).Last() == xlsx);
            // Worksheet 1 holds the exported grid, with the column headers in row 1.
            return new XLWorkbook(xlsx).Worksheet(1);
        }

        [Fact]
        public void ExcelulAreRandurileAfisate()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou(), xlsx = Path.Combine(Fisiere.FolderNou(), "lista.xlsx");
            Interfata.Ruleaza(() =>
            {
                var form = DeschideCuTreiBifate(folder);
                var firma = Interfata.Camp<ComboBox>(form, "cbo_FiltruFirma");
                // Setting SelectedValue in code does not raise SelectionChangeCommitted, so the
                // form's private handler is invoked by reflection to apply the company filter.
                firma.SelectedValue = "111";
                typeof(Form_MAIN).GetMethod("comboBox_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { firma, EventArgs.Empty });
                IXLWorksheet foaie = Exporta(form, xlsx);
                // The file column is located by its header text rather than by position.
                int coloanaFisier = foaie.Row(1).CellsUsed().Single(c => c.GetString() == "Fisier declaratie").Address.ColumnNumber;
                // Row 1 is the header and rows 2 and 3 are the two Alfa SRL declarations;
                // b_mar.pdf is ticked but filtered out, so it is not exported.
                Assert.Equal(3, foaie.LastRowUsed().RowNumber());
                // Backslashes become slashes first because Path.GetFileName on a Unix platform
                // does not split on backslashes.
                Assert.Equal(new[] { "a_feb.pdf", "a_ian.xml" }, new[] { 2, 3 }.Select(r => Path.GetFileName(foaie.Cell(r, coloanaFisier).GetString().Replace('\\', '/'))).OrderBy(n => n));
                Assert.Equal("Alfa SRL", foaie.Cell(2, 2).GetString());
                form.Close();
            });
        }

        [Fact]
        public void FGOPrimesteFacturileBifate()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou(), date = Fisiere.FolderNou();
            Fisiere.Xml(folder, "f1.xml", Fisiere.Factura("111", "Alfa SRL", "2024-02-10"));
            // Replacing F-1 gives the second invoice its own number, F-2, so the server stores two
            // separate files.
            Fisiere.Xml(folder, "f2.xml", Fisiere.Factura("111", "Alfa SRL", "2024-02-11").Replace("F-1", "F-2"));
            Fisiere.Xml(folder, "d112.xml", Fisiere.D112("111", "Alfa SRL", 1, 2024));
            // Four levels above the test output folder is taken as the root that holds
            // stubs/fgo/server.py.
            string radacina = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            // The script receives the folder where it saves each invoice it is sent.
            using (Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{radacina}/stubs/fgo/server.py\" \"{date}\"") { UseShellExecute = false }))
            {
                try
                {
                    Interfata.Ruleaza(() =>
                    {
                        // Asteptarea face DoEvents: pe firul interfetei, ca orice alt test.
                        Interfata.Asteapta(() => { try { new TcpClient("127.0.0.2", 443).Dispose(); return true; } catch (SocketException) { return false; } }, 20);
                        var form = Interfata.Deschide(folder);
                        using (var dialoguri = new Dialoguri())
                        {
                            Apasa(form, "toolStripMenuItemCustomText_TopFGO");
                            // Nothing is ticked yet, so this first click only warns and uploads
                            // nothing.
                            Interfata.Asteapta(() => dialoguri.Mesaje.Count == 1);
                            Assert.Equal("Nu ati selectat nicio factura electronica!", dialoguri.Mesaje[0]);
                        }
                        List<string> progres = new List<string>();
                        // The label text is sampled at each progress report: two invoices give
                        // "FGO 1 / 2" and "FGO 2 / 2", showing the ticked D112 row is not counted.
                        Interfata.Camp<BackgroundWorker>(form, "bgwUploadFGO").ProgressChanged += (s, e) => progres.Add(Interfata.Camp<Label>(form, "lbl_InfoProgress").Text);
                        Apasa(form, "toolStripMenuItem_SelecteazaTot");
                        Apasa(form, "toolStripMenuItemCustomText_TopFGO");
                        AsteaptaWorker(form, "bgwUploadFGO");
                        Assert.Equal(new[] { "FGO 1 / 2", "FGO 2 / 2" }, progres);
                        Assert.StartsWith("Factura F-1 a furnizorului RO111 a fost importata", Interfata.Rand(form, "f1.xml")["declaratie_stare"].ToString());
                        Assert.StartsWith("Factura F-2 a furnizorului RO111 a fost importata", Interfata.Rand(form, "f2.xml")["declaratie_stare"].ToString());
                        // The D112 row keeps a state unrelated to invoices.
                        Assert.DoesNotContain("Factura", Interfata.Rand(form, "d112.xml")["declaratie_stare"].ToString());
                        form.Close();
                    });
                }
                finally
                {
                    // Killing in finally stops the server even when an assertion inside fails.
                    server.Kill();
                }
            }
            // Saved files are named RO plus the supplier code and the invoice number, and their
            // text must equal the uploaded source files.
            Assert.Equal(File.ReadAllText(Path.Combine(folder, "f1.xml")), File.ReadAllText(Path.Combine(date, "RO111_F-1.xml")));
            Assert.Equal(File.ReadAllText(Path.Combine(folder, "f2.xml")), File.ReadAllText(Path.Combine(date, "RO111_F-2.xml")));
        }
    }
}
