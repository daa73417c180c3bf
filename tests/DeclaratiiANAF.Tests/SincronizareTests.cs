/*
 * Exercises the main window's folder synchronisation end to end. Each test empties the database
 * through Interfata.GolesteBaza, builds declaration, receipt and unrelated files on disk with
 * Fisiere, then opens Form_MAIN inside Interfata.Ruleaza and checks the rows of
 * ds_Main.declaratii. Rows persist in the database between openings of the window. The second and
 * third tests therefore delete files and then reopen or resynchronise, to check which rows
 * survive. A row is looked up by its file name with Interfata.Rand, which yields null when no row
 * has that file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Forms;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    public class SincronizareTests
    {
        [Fact]
        public void PornireaArataListaDeclaratiilorCuFiltrele()
        {
            // Starting from an empty database makes the expected "0 documente" count independent
            // of earlier tests.
            Interfata.GolesteBaza();
            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = Interfata.Deschide(Fisiere.FolderNou());
                Assert.StartsWith("Declaratii ANAF - ", form.Text);
                Assert.True(form.extendedDataGridView_Declaratii.Visible);
                Assert.Equal("0 documente", form.Controls.Find("statusStrip1", true).Cast<System.Windows.Forms.StatusStrip>().Single().Items["toolStripStatusLabel_Count"].Text);
                // The last sync label already carries today's date in dd.MM.yyyy form right after
                // opening, so opening the window counts as a synchronisation.
                Assert.Equal("Ultima sincronizare: " + DateTime.Now.ToString("dd.MM.yyyy"), form.toolStripDropDownButton_LastSync.Text);
                form.Close();
            });
        }

        [Fact]
        public void SincronizareaCitesteFolderulPastreazaRandurileSiScoateFisiereleSterse()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou();
            // Declarations inside a subfolder are expected in the list too, so the scan has to
            // descend into subdirectories.
            string sub = Directory.CreateDirectory(Path.Combine(folder, "alfa")).FullName;
            Fisiere.Xml(sub, "d112_ian.xml", Fisiere.D112("111", "Alfa SRL", 1, 2024));
            Fisiere.PdfDeclaratie(sub, "d112_feb.pdf", Fisiere.D112("111", "Alfa SRL", 2, 2024), semnat: true);
            Fisiere.Recipisa(sub, "recipisa_feb.pdf", "INTERNT-500", "111", "D112", 2, 2024);
            // Inserting d_rec="1" before the tip_decont attribute marks this D300 as rectifying;
            // the grid later shows that as a true is_rectificativa cell.
            Fisiere.Xml(folder, "d300_ian_rect.xml", Fisiere.D300("222", "Beta SA", 1, 2024).Replace("tip_decont", "d_rec=\"1\" tip_decont"));
            // This XML is not a declaration and must produce no row, and the receipt PDF is
            // attached to its declaration rather than listed, which is why five files give three
            // rows.
            File.WriteAllText(Path.Combine(folder, "notite.xml"), "<note>nu este declaratie</note>");

            Interfata.Ruleaza(() =>
            {
                Form_MAIN form = Interfata.Deschide(folder);
                Assert.Equal(3, form.ds_Main.declaratii.Rows.Count);
                DataRow ian = Interfata.Rand(form, "d112_ian.xml"), feb = Interfata.Rand(form, "d112_feb.pdf"), d300 = Interfata.Rand(form, "d300_ian_rect.xml");
                // Year and month are stored as text, with the month zero-padded: month 1 becomes
                // "01".
                Assert.Equal(new object[] { "Alfa SRL", "D112", "2024", "01", "xml" }, new[] { ian["firma"], ian["declaratie_tip"], ian["an"], ian["luna"], ian["fileType"] });
                Assert.Equal(new object[] { "Beta SA", "D300", "01", true }, new[] { d300["firma"], d300["declaratie_tip"], d300["luna"], form.extendedDataGridView_Declaratii.Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                    .Single(rand => ((DataRowView)rand.DataBoundItem).Row == d300).Cells["is_rectificativa"].FormattedValue });
                Assert.Equal("INTERNT-500", feb["recipisa_id"]);
                Assert.EndsWith("recipisa_feb.pdf", feb["recipisa_fisier"].ToString());
                Assert.Equal("Declaratia a fost depusa", feb["declaratie_stare"]);
                // Both flags are stored as short values, here 1 for the signed February PDF that
                // has a receipt.
                Assert.Equal((short)1, feb["is_online"]);
                Assert.Equal((short)1, feb["is_signed"]);
                // Assert.Same checks that the row holds the shared bitmap instance itself, not an
                // equal image.
                Assert.Same(@global.bmp_Anaf, feb["imagine"]);
                form.Close();
                // Waiting for disposal makes sure the first window is fully gone before a second
                // one opens on the same database.
                Interfata.Asteapta(() => form.IsDisposed);

                // Only this file is deleted between the two openings; reopening must drop its row
                // while keeping the receipt data stored for d112_feb.pdf.
                File.Delete(Path.Combine(folder, "d300_ian_rect.xml"));
                Form_MAIN dupaRepornire = Interfata.Deschide(folder);
                Assert.Equal(2, dupaRepornire.ds_Main.declaratii.Rows.Count);
                Assert.Null(Interfata.Rand(dupaRepornire, "d300_ian_rect.xml"));
                Assert.Equal("INTERNT-500", Interfata.Rand(dupaRepornire, "d112_feb.pdf")["recipisa_id"]);
                dupaRepornire.Close();
            });
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SincronizareaAsociazaRecipiseleSiPastreazaUnSingurDuplicat()
        {
            Interfata.GolesteBaza();
            string folder = Fisiere.FolderNou();
            // Aceeasi D112 ca XML si, mai tarziu, ca PDF semnat: ramane PDF-ul, care primeste recipisa.
            File.SetLastWriteTime(Fisiere.Xml(folder, "d112.xml", Fisiere.D112("111", "Alfa SRL", 5, 2024)), System.DateTime.Now.AddHours(-1));
            Fisiere.PdfDeclaratie(folder, "d112.pdf", Fisiere.D112("111", "Alfa SRL", 5, 2024), semnat: true);
            Fisiere.Recipisa(folder, "rec_d112.pdf", "INTERNT-1", "111", "D112", 5, 2024);
            // Doua A4200 din aceeasi luna se deosebesc prin idM; recipisa merge la cea cu acelasi ID unic.
            Fisiere.PdfDeclaratie(folder, "a4200_x.pdf", Fisiere.A4200("111", "Alfa SRL", 5, 2024, "M-1"), semnat: true);
            Fisiere.PdfDeclaratie(folder, "a4200_y.pdf", Fisiere.A4200("111", "Alfa SRL", 5, 2024, "M-2"), semnat: true);
            Fisiere.Recipisa(folder, "rec_a4200.pdf", "INTERNT-2", "111", "A4200", 5, 2024, idUnic: "M-2");
            // Recipisa unei declaratii rectificative nu se leaga de declaratia initiala nesemnata.
            Fisiere.PdfDeclaratie(folder, "d300.pdf", Fisiere.D300("111", "Alfa SRL", 5, 2024), semnat: false);
            Fisiere.Recipisa(folder, "rec_d300.pdf", "INTERNT-3", "111", "D300", 5, 2024, rectificativa: true);
            // Acelasi D300 ca XML si, cu aceeasi data, ca PDF nesemnat: ramane PDF-ul.
            DateTime dataIunie = DateTime.Today.AddHours(-2);
            File.SetLastWriteTime(Fisiere.Xml(folder, "d300_iun.xml", Fisiere.D300("111", "Alfa SRL", 6, 2024)), dataIunie);

            Interfata.Ruleaza(() =>
            {
                var form = Interfata.Deschide(folder);
                Assert.Null(Interfata.Rand(form, "d112.xml"));
                Assert.Equal("INTERNT-1", Interfata.Rand(form, "d112.pdf")["recipisa_id"]);
                // An empty string, not null, is the recipisa_id value when no receipt matched; the
                // M-1 copy gets none because the receipt names M-2.
                Assert.Equal("", Interfata.Rand(form, "a4200_x.pdf")["recipisa_id"]);
                Assert.Equal("INTERNT-2", Interfata.Rand(form, "a4200_y.pdf")["recipisa_id"]);
                // Still empty, even though code, type, month and year all match the rectifying
                // receipt.
                Assert.Equal("", Interfata.Rand(form, "d300.pdf")["recipisa_id"]);

                // O declaratie depusa ramane in lista cand fisierul ei dispare; celelalte ies.
                File.Delete(Path.Combine(folder, "d112.pdf"));
                File.Delete(Path.Combine(folder, "d300.pdf"));
                File.SetLastWriteTime(Fisiere.PdfDeclaratie(folder, "d300_iun.pdf", Fisiere.D300("111", "Alfa SRL", 6, 2024), semnat: false), dataIunie);
                // Resynchronising in the open window, without reopening, must apply both deletions
                // and pick up the new PDF.
                Interfata.Sincronizeaza(form);
                Assert.Null(Interfata.Rand(form, "d300_iun.xml"));
                Assert.NotNull(Interfata.Rand(form, "d300_iun.pdf"));
                // The kept row is flagged through its declaratie_stare text instead of being
                // removed.
                Assert.Equal("Fisierul nu mai exista pe disc!", Interfata.Rand(form, "d112.pdf")["declaratie_stare"]);
                Assert.Null(Interfata.Rand(form, "d300.pdf"));
                form.Close();
            });
            Directory.Delete(folder, true);
        }
    }
}
