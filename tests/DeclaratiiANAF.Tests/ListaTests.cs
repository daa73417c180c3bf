/*
 * Drives the main window over a small folder of declarations. It checks combined filters, row
 * ticking, the watched folder, re-reading a file, opening files, folders and pages through the
 * system, the row context menu, and the last-sync date. Each test clears the database and opens
 * Form_MAIN on the shared UI thread. Private controls and handlers are reached by name through
 * reflection, so renaming a designer field or handler breaks these tests. Filters are applied by
 * Alege, read back through Afisate and Numar, and opening actions are checked through the
 * OPENER_LOG file that Deschis reads and deletes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Forms;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    /// <summary>
    /// Lucrul in lista declaratiilor, prin handlerele ferestrei asa cum le leaga designerul.
    /// </summary>
    public class ListaTests
    {
        private static void Alege(Form_MAIN form, string combo, object valoare)
        {
            // Setting SelectedValue in code does not raise SelectionChangeCommitted, so the form's
            // shared handler is invoked explicitly with the combo as sender.
            var cbo = Interfata.Camp<ComboBox>(form, combo);
            cbo.SelectedValue = valoare;
            typeof(Form_MAIN).GetMethod("comboBox_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { cbo, EventArgs.Empty });
        }

        private static string[] Afisate(Form_MAIN form)
        {
            // Backslashes become slashes before GetFileName so that a stored Windows-style path
            // still reduces to the bare file name. The result is sorted so that comparisons ignore
            // grid order.
            return form.extendedDataGridView_Declaratii.Rows.Cast<DataGridViewRow>().Select(r => Path.GetFileName(((DataRowView)r.DataBoundItem)["declaratie_fisier"].ToString().Replace('\\', '/'))).OrderBy(n => n).ToArray();
        }

        private static string Numar(Form_MAIN form)
        {
            return Interfata.Camp<ToolStripStatusLabel>(form, "toolStripStatusLabel_Count").Text;
        }

        private static string FolderCuDeclaratii()
        {
            // Three documents: a_ian.xml (unsigned D112, Jan 2024), a_feb.pdf (signed D112, Feb
            // 2024) and b_ian.xml (D300, Jan 2023). rec_a_feb.pdf is a receipt for firm 111's Feb
            // 2024 D112.
            string folder = Fisiere.FolderNou();
            Fisiere.Xml(folder, "a_ian.xml", Fisiere.D112("111", "Alfa SRL", 1, 2024));
            Fisiere.PdfDeclaratie(folder, "a_feb.pdf", Fisiere.D112("111", "Alfa SRL", 2, 2024), semnat: true);
            Fisiere.Recipisa(folder, "rec_a_feb.pdf", "INTERNT-7", "111", "D112", 2, 2024);
            Fisiere.Xml(folder, "b_ian.xml", Fisiere.D300("222", "Beta SA", 1, 2023));
            return folder;
        }

        [Fact]
        public void FiltreleSeCombinaSiNumaraDocumentele()
        {
            Interfata.GolesteBaza();
            string folder = FolderCuDeclaratii();
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                // Four files give three documents, so the receipt is not counted as a document of
                // its own.
                Assert.Equal("3 documente", Numar(form));
                Alege(form, "cbo_FiltruFirma", "111");
                Assert.Equal(new[] { "a_feb.pdf", "a_ian.xml" }, Afisate(form));
                // Month values are two-digit strings, for example "01".
                Alege(form, "cbo_FiltruLuna", "01");
                Assert.Equal(new[] { "a_ian.xml" }, Afisate(form));
                // A count of 1 uses the singular "document".
                Assert.Equal("1 document", Numar(form));
                // An empty value clears that filter; the month filter is still active here.
                Alege(form, "cbo_FiltruFirma", "");
                Alege(form, "cbo_FiltruAn", "2023");
                Assert.Equal(new[] { "b_ian.xml" }, Afisate(form));
                Alege(form, "cbo_FiltruAn", "");
                Alege(form, "cbo_FiltruLuna", "");
                // Declaration, submitted, signed, type and validation filters take row-filter
                // expressions as their values.
                Alege(form, "cbo_FiltruDeclaratie", "declaratie_tip='D300'");
                Assert.Equal(new[] { "b_ian.xml" }, Afisate(form));
                Alege(form, "cbo_FiltruDeclaratie", "");
                // Only a_feb.pdf has a matching receipt, and it is the only row counted as
                // submitted.
                Alege(form, "cbo_FiltruDepus", "is_online=1");
                Assert.Equal(new[] { "a_feb.pdf" }, Afisate(form));
                Alege(form, "cbo_FiltruDepus", "");
                Alege(form, "cbo_FiltruSemnatura", "is_signed=0");
                Alege(form, "cbo_FiltruTipDocument", "fileType='xml'");
                Alege(form, "cbo_FiltruValidat", "is_valid=0");
                // Unsigned, XML and not validated together match both XML files.
                Assert.Equal(new[] { "a_ian.xml", "b_ian.xml" }, Afisate(form));
                form.Close();
            });
        }

        [Fact]
        public void MeniulDeSelectieBifeazaRandurileCerute()
        {
            Interfata.GolesteBaza();
            string folder = FolderCuDeclaratii();
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                // Reads the use column of all table rows, not only the visible ones, and returns
                // sorted file names.
                Func<string[]> bifate = () => form.ds_Main.declaratii.Rows.Cast<DataRow>().Where(r => (bool)r["use"]).Select(r => Path.GetFileName(r["declaratie_fisier"].ToString().Replace('\\', '/'))).OrderBy(n => n).ToArray();
                // Un clic pe bifa unui rand o pune, al doilea o scoate.
                DataGridView grila = form.extendedDataGridView_Declaratii;
                // Calls the grid's protected OnCellClick so that the form's CellClick subscribers
                // run for grid row 0 and the Column_Use column.
                Action clic = () => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grila, new object[] { new DataGridViewCellEventArgs(Interfata.Camp<DataGridViewColumn>(form, "Column_Use").Index, 0) });
                clic();
                Assert.True((bool)((DataRowView)grila.Rows[0].DataBoundItem)["use"]);
                Assert.Single(bifate());
                clic();
                Assert.Empty(bifate());
                // Nedepuse ticks the rows without a receipt.
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItem_Nedepuse").PerformClick();
                Assert.Equal(new[] { "a_ian.xml", "b_ian.xml" }, bifate());
                // Depuse replaces the ticked set instead of adding to it: a_ian and b_ian end up
                // unticked.
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItem_Depuse").PerformClick();
                Assert.Equal(new[] { "a_feb.pdf" }, bifate());
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItem_SelecteazaTot").PerformClick();
                Assert.Equal(3, bifate().Length);
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItem_Deselecteaza").PerformClick();
                Assert.Empty(bifate());
                // Setting Checked in code raises CheckedChanged, which ticks every row.
                Interfata.Camp<CheckBox>(form, "chk_SelectAll").Checked = true;
                Assert.Equal(3, bifate().Length);
                form.Close();
            });
        }

        [Fact]
        public void FolderulUrmaritAdaugaSiScoateFisiereleFaraSincronizare()
        {
            Interfata.GolesteBaza();
            string folder = FolderCuDeclaratii();
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                // The file is written after the window is open, so only the folder watcher can add
                // it. Polling lasts up to 20 seconds.
                Fisiere.Xml(folder, "c_mar.xml", Fisiere.D112("111", "Alfa SRL", 3, 2024));
                Interfata.Asteapta(() => Interfata.Rand(form, "c_mar.xml") != null, 20);
                // A rename must update the row in place: the old name disappears and the new one
                // appears.
                File.Move(Path.Combine(folder, "b_ian.xml"), Path.Combine(folder, "b_ian2.xml"));
                Interfata.Asteapta(() => Interfata.Rand(form, "b_ian.xml") == null && Interfata.Rand(form, "b_ian2.xml") != null, 20);
                File.Delete(Path.Combine(folder, "b_ian2.xml"));
                Interfata.Asteapta(() => Interfata.Rand(form, "b_ian2.xml") == null, 20);
                // Unlike the deleted XML, a_feb.pdf keeps its row and is marked as missing from
                // disk.
                File.Delete(Path.Combine(folder, "a_feb.pdf"));
                Interfata.Asteapta(() => Interfata.Rand(form, "a_feb.pdf")["declaratie_stare"].ToString() == "Fisierul nu mai exista pe disc!", 20);
                // After a full sync there are three rows: a_ian, c_mar and the missing a_feb.
                Interfata.Sincronizeaza(form);
                Assert.Equal(3, form.ds_Main.declaratii.Rows.Count);
                form.Close();
            });
        }

        [Fact]
        public void ReanalizareaCitesteDinNouFisierulRanduluiCurent()
        {
            Interfata.GolesteBaza();
            string folder = FolderCuDeclaratii();
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                // These two filters leave only b_ian.xml visible, so it becomes the current row
                // that re-analysis works on.
                Alege(form, "cbo_FiltruDepus", "is_online=0");
                Alege(form, "cbo_FiltruFirma", "222");
                // The same file is rewritten with month 6 without any sync. The menu action alone
                // must pick up the change, which is stored as "06".
                Fisiere.Xml(folder, "b_ian.xml", Fisiere.D300("222", "Beta SA", 6, 2023));
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_ReanalizeazaFisier").PerformClick();
                Assert.Equal("06", Interfata.Rand(form, "b_ian.xml")["luna"]);
                form.Close();
            });
        }
    
        private static void Pozitioneaza(Form_MAIN form, string numeFisier)
        {
            var bs = Interfata.Camp<BindingSource>(form, "bs_Declaratii");
            // Moves the binding source to the row of the given file within the filtered list.
            bs.Position = bs.List.Cast<DataRowView>().ToList().FindIndex(r => r.Row == Interfata.Rand(form, numeFisier));
        }

        /// <summary>Butoanele ascunse de designer nu raspund la PerformClick: se cheama handlerul lor.</summary>
        private static void Clic(Form_MAIN form, string buton)
        {
            // Hidden designer buttons ignore PerformClick, so the handler is called with the
            // button as sender.
            typeof(Form_MAIN).GetMethod(buton + "_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { Interfata.Camp<Button>(form, buton), EventArgs.Empty });
        }

        /// <summary>Ce a primit inlocuitorul xdg-open (un singur apel); jurnalul se goleste.</summary>
        private static string Deschis()
        {
            string jurnal = Environment.GetEnvironmentVariable("OPENER_LOG");
            // Waits until the log exists and ends with a newline, so a half-written line is never
            // read.
            Interfata.Asteapta(() => File.Exists(jurnal) && File.ReadAllText(jurnal).EndsWith("\n"), 20);
            string[] linii = File.ReadAllLines(jurnal);
            // Deleting the log makes the next call wait for a fresh entry. Assert.Single fails if
            // more than one line was written.
            File.Delete(jurnal);
            return Assert.Single(linii);
        }

        [Fact]
        public void DeschidereaDaSistemuluiFisierulFolderulRecipisaSiPagina()
        {
            Interfata.GolesteBaza();
            string folder = FolderCuDeclaratii();
            // A leftover log from an earlier run would otherwise be read as this test's first
            // entry.
            File.Delete(Environment.GetEnvironmentVariable("OPENER_LOG"));
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                // Expected paths are built from the full path so they match what the window passes
                // on.
                string radacina = Path.GetFullPath(folder);
                Pozitioneaza(form, "a_feb.pdf");
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItem_DeschideFisier").PerformClick();
                Assert.Equal(Path.Combine(radacina, "a_feb.pdf"), Deschis());
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_DeschideFolderDeclaratie").PerformClick();
                Assert.Equal(radacina, Deschis());
                Interfata.Camp<Button>(form, "vistaButton_Recipisa").PerformClick();
                Assert.Equal(Path.Combine(radacina, "rec_a_feb.pdf"), Deschis());
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_DeschideFolderRecipisa").PerformClick();
                Assert.Equal(radacina, Deschis());
                Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_DeschidePaginaRecipisa").PerformClick();
                // The receipt page opens the fixed download address Anaf.UrlDescarcaRecipisa.
                Assert.Equal(Anaf.UrlDescarcaRecipisa, Deschis());
                // The browse button opens the declarations root folder.
                Clic(form, "vistaButton_BrowseFolder");
                Assert.Equal(radacina, Deschis());

                Pozitioneaza(form, "a_ian.xml");
                // a_ian.xml has no receipt, so both receipt actions only show a message; the log
                // is not expected to receive an entry.
                var mesaje = Interfata.Mesaje(() => Interfata.Camp<Button>(form, "vistaButton_Recipisa").PerformClick());
                Assert.Equal(new[] { "Declaratia nu are recipisa descarcata!" }, mesaje);
                mesaje = Interfata.Mesaje(() => Interfata.Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_DeschidePaginaRecipisa").PerformClick());
                Assert.Equal(new[] { "Declaratia nu are numar de inregistrare!" }, mesaje);
                Clic(form, "vistaButton_OpenFile");
                Assert.Equal(Path.Combine(radacina, "a_ian.xml"), Deschis());
                form.Close();
            });
        }

        [Fact]
        public void MeniulRanduluiActiveazaCeSePotriveste()
        {
            Interfata.GolesteBaza();
            string folder = FolderCuDeclaratii();
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                var meniu = Interfata.Camp<ContextMenuStrip>(form, "contextMenuStrip_OperatiiDeclaratie");
                Func<string, bool> activ = nume => Interfata.Camp<ToolStripMenuItem>(form, nume).Enabled;
                // Invokes the Opening handler directly, which sets each item's Enabled state
                // without showing the menu.
                Action deschide = () => typeof(Form_MAIN).GetMethod("contextMenuStrip_Declaratie_Opening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { meniu, new System.ComponentModel.CancelEventArgs() });
                Pozitioneaza(form, "a_feb.pdf");
                deschide();
                Assert.True(activ("toolStripMenuItemCustomText_DeschideRecipisa") && activ("toolStripMenuItemCustomText_DeschidePaginaRecipisa"));
                // A submitted PDF with a receipt enables the receipt items and disables validation
                // and online submission.
                Assert.False(activ("toolStripMenuItem_Validare") || activ("toolStripMenuItem_DepuneOnline"));
                Pozitioneaza(form, "a_ian.xml");
                deschide();
                Assert.False(activ("toolStripMenuItemCustomText_DeschideRecipisa") || activ("toolStripMenuItemCustomText_DeschidePaginaRecipisa") || activ("toolStripMenuItem_DepuneOnline"));
                // An unsubmitted XML enables validation and opening but disables the receipt items
                // and online submission.
                Assert.True(activ("toolStripMenuItem_Validare") && activ("toolStripMenuItem_DeschideFisier"));
                form.Close();
            });
        }

        [Fact]
        public void DataUltimeiSincronizariSchimbaCeCitesteSincronizarea()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou();
            string vechi = Path.Combine(folder, "vechi");
            // Opening and closing an empty folder runs the startup sync and records its date
            // before the old file exists.
            Interfata.Ruleaza(() => Interfata.Deschide(folder).Close());
            Directory.CreateDirectory(vechi);
            Fisiere.Xml(vechi, "v_ian.xml", Fisiere.D112("111", "Alfa SRL", 1, 2024));
            // The file and its folder are dated 10 days back, before that recorded sync, so the
            // next startup sync is expected to skip them.
            File.SetLastWriteTime(Path.Combine(vechi, "v_ian.xml"), DateTime.Now.AddDays(-10));
            Directory.SetLastWriteTime(vechi, DateTime.Now.AddDays(-10));
            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                Assert.Null(Interfata.Rand(form, "v_ian.xml"));
                var alegere = Interfata.Camp<DateTimePicker>(form, "dateTimePicker_LastSync");
                // Raises the picker's protected event methods by name.
                Action<string> eveniment = nume => typeof(DateTimePicker).GetMethod(nume, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(alegere, new object[] { EventArgs.Empty });
                // Ca sub Mono: calendarul se deschide (DropDown), ziua aleasa il inchide si da focusul inapoi alegerii.
                Action<DateTime> alege = zi =>
                {
                    // Each pick opens the picker from the status-bar button, sets the day and
                    // returns focus. After that the picker must be hidden.
                    Interfata.Camp<ToolStripItem>(form, "toolStripDropDownButton_LastSync").PerformClick();
                    eveniment("OnDropDown");
                    alegere.Value = zi;
                    eveniment("OnGotFocus");
                    Assert.False(alegere.Visible);
                };
                // Opening the picker shows today's date.
                Interfata.Camp<ToolStripItem>(form, "toolStripDropDownButton_LastSync").PerformClick();
                Assert.Equal(DateTime.Now.Date, alegere.Value.Date);
                // A future day (tomorrow) is not accepted: LastSync stays today.
                alege(DateTime.Now.Date.AddDays(1));
                Assert.Equal(DateTime.Now.Date, Config.LastSync);
                // A day 20 days back is kept and shown in the button text as dd.MM.yyyy.
                alege(DateTime.Now.Date.AddDays(-20));
                Assert.Equal(DateTime.Now.Date.AddDays(-20), Config.LastSync);
                Assert.Contains(DateTime.Now.Date.AddDays(-20).ToString("dd.MM.yyyy"), Interfata.Camp<ToolStripItem>(form, "toolStripDropDownButton_LastSync").Text);
                // With LastSync now before the file's date, a new sync picks up v_ian.xml.
                Interfata.Sincronizeaza(form);
                Assert.NotNull(Interfata.Rand(form, "v_ian.xml"));
                form.Close();
            });
        }
    }
}
