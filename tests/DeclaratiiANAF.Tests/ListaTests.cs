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
        private static T Camp<T>(Form_MAIN form, string nume)
        {
            return (T)typeof(Form_MAIN).GetField(nume, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private static void Alege(Form_MAIN form, string combo, object valoare)
        {
            var cbo = Camp<ComboBox>(form, combo);
            cbo.SelectedValue = valoare;
            typeof(Form_MAIN).GetMethod("comboBox_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { cbo, EventArgs.Empty });
        }

        private static string[] Afisate(Form_MAIN form)
        {
            return form.extendedDataGridView_Declaratii.Rows.Cast<DataGridViewRow>().Select(r => Path.GetFileName(((DataRowView)r.DataBoundItem)["declaratie_fisier"].ToString().Replace('\\', '/'))).OrderBy(n => n).ToArray();
        }

        private static string Numar(Form_MAIN form)
        {
            return Camp<ToolStripStatusLabel>(form, "toolStripStatusLabel_Count").Text;
        }

        private static string FolderCuDeclaratii()
        {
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
                Assert.Equal("3 documente", Numar(form));
                Alege(form, "cbo_FiltruFirma", "111");
                Assert.Equal(new[] { "a_feb.pdf", "a_ian.xml" }, Afisate(form));
                Alege(form, "cbo_FiltruLuna", "01");
                Assert.Equal(new[] { "a_ian.xml" }, Afisate(form));
                Assert.Equal("1 document", Numar(form));
                Alege(form, "cbo_FiltruFirma", "");
                Alege(form, "cbo_FiltruAn", "2023");
                Assert.Equal(new[] { "b_ian.xml" }, Afisate(form));
                Alege(form, "cbo_FiltruAn", "");
                Alege(form, "cbo_FiltruLuna", "");
                Alege(form, "cbo_FiltruDeclaratie", "declaratie_tip='D300'");
                Assert.Equal(new[] { "b_ian.xml" }, Afisate(form));
                Alege(form, "cbo_FiltruDeclaratie", "");
                Alege(form, "cbo_FiltruDepus", "is_online=1");
                Assert.Equal(new[] { "a_feb.pdf" }, Afisate(form));
                Alege(form, "cbo_FiltruDepus", "");
                Alege(form, "cbo_FiltruSemnatura", "is_signed=0");
                Alege(form, "cbo_FiltruTipDocument", "fileType='xml'");
                Alege(form, "cbo_FiltruValidat", "is_valid=0");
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
                Func<string[]> bifate = () => form.ds_Main.declaratii.Rows.Cast<DataRow>().Where(r => (bool)r["use"]).Select(r => Path.GetFileName(r["declaratie_fisier"].ToString().Replace('\\', '/'))).OrderBy(n => n).ToArray();
                Camp<ToolStripMenuItem>(form, "toolStripMenuItem_Nedepuse").PerformClick();
                Assert.Equal(new[] { "a_ian.xml", "b_ian.xml" }, bifate());
                Camp<ToolStripMenuItem>(form, "toolStripMenuItem_Depuse").PerformClick();
                Assert.Equal(new[] { "a_feb.pdf" }, bifate());
                Camp<ToolStripMenuItem>(form, "toolStripMenuItem_SelecteazaTot").PerformClick();
                Assert.Equal(3, bifate().Length);
                Camp<ToolStripMenuItem>(form, "toolStripMenuItem_Deselecteaza").PerformClick();
                Assert.Empty(bifate());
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
                Fisiere.Xml(folder, "c_mar.xml", Fisiere.D112("111", "Alfa SRL", 3, 2024));
                Interfata.Asteapta(() => Interfata.Rand(form, "c_mar.xml") != null, 20);
                File.Delete(Path.Combine(folder, "b_ian.xml"));
                Interfata.Asteapta(() => Interfata.Rand(form, "b_ian.xml") == null, 20);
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
                Alege(form, "cbo_FiltruDepus", "is_online=0");
                Alege(form, "cbo_FiltruFirma", "222");
                Fisiere.Xml(folder, "b_ian.xml", Fisiere.D300("222", "Beta SA", 6, 2023));
                Camp<ToolStripMenuItem>(form, "toolStripMenuItemCustomText_ReanalizeazaFisier").PerformClick();
                Assert.Equal("06", Interfata.Rand(form, "b_ian.xml")["luna"]);
                form.Close();
            });
        }
    }
}
