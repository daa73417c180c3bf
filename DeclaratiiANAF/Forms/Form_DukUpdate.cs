/*
 * Lists the declarations from a DukIntegrator that are new or not yet installed and lets the user
 * tick which ones to install. The constructor binds a filtered list to the grid. The click and
 * menu handlers flip the Use flag on those bound objects, and the color handler paints rows from
 * that flag. The download button reads the same flags back: it fetches library files and then
 * documents through Form_Download, and rewrites versiuniCurente.txt with the chosen versions. It
 * closes the form with OK only when every step succeeds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using ControlLibrary2015.Datagrids;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Properties;
using System.IO;
using System.Drawing;
namespace DeclaratiiANAF.Forms
{
    public partial class Form_DukUpdate : Form
    {
        #region Variabile
        DukIntegrator _dukNou;
        #endregion

        #region Constructor
        public Form_DukUpdate(DukIntegrator dukNou)
        {
            InitializeComponent();
            _dukNou = dukNou;

            // Sorting by Use descending puts already ticked entries first (true sorts above
            // false), then by name. The result must stay a List<DeclaratieDuk>, because
            // btn_Descarca_Click casts DataSource back to that type.
            extendedDataGridView1.DataSource = _dukNou.Declaratii
                .Where(a => a.IsNew || !a.IsInstalled)
                .OrderByDescending(a => a.Use)
                .ThenBy(a => a.Nume)
                .ToList();

            lbl_VersiuneCurenta.Text = $"Versiune curenta DukIntegrator: {_dukNou.VersiuneVeche}";
            lbl_VersiuneNoua.Text = $"Versiune noua DukIntegrator: {_dukNou.Versiune}";
            // Matching versions turn the label from its designer crimson back to black, so it only
            // stands out when the version really changes.
            if (dukNou.VersiuneVeche == dukNou.Versiune)
                lbl_VersiuneNoua.ForeColor = Color.Black;
        }
        #endregion

        #region Events
        private void extendedDataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header arrives with RowIndex -1 and has no bound item.
            if (e.RowIndex < 0)
                return;
            var decl = extendedDataGridView1.Rows[e.RowIndex].DataBoundItem as DeclaratieDuk;
            // The grid is read-only, so a click does not change the checkbox by itself. The
            // handler flips Use on the bound object and repaints the row, which also updates the
            // row colors.
            if (e.ColumnIndex == Column_Use.Index)
            {
                decl.Use = !decl.Use;
                extendedDataGridView1.InvalidateRow(e.RowIndex);
                return;
            }
        }

        /// <summary>
        /// Use decides the background, while IsNew or IsInstalled decide the text color. IsNew is
        /// tested first, so an entry that is both new and uninstalled is drawn blue, not red.
        /// </summary>
        private void extendedDataGridView1_RequestCustomColor(CustomColorEventArgs e)
        {
            var decl = e.Data as DeclaratieDuk;
            if (decl.Use)
            {
                e.DrawColor = Color.LightCyan;
                e.SelectionColor = Color.SkyBlue;
                e.CurrentCellSelectionColor = e.SelectionColor;
            }
            if (decl.IsNew)
            {
                e.DrawMode = ControlLibrary2015.Datagrids.DrawingMode.DrawColor;
                e.ForeColor = Color.Blue;
                e.SelectionForeColor = Color.Blue;
            }
            else if (!decl.IsInstalled)
            {
                e.DrawMode = ControlLibrary2015.Datagrids.DrawingMode.DrawColor;
                e.ForeColor = Color.Red;
                e.SelectionForeColor = Color.Red;
            }
        }

        private void vistaButton_Select_Click(object sender, EventArgs e)
        {
            // Opens the menu just under the button's bottom edge.
            contextMenuStrip_Select.Show(vistaButton_Select, 0, vistaButton_Select.Height + 1);
        }

        private void toolStripMenuItem_SelecteazaTot_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rand in extendedDataGridView1.Rows)
                (rand.DataBoundItem as DeclaratieDuk).Use = true;
            // The list is a plain List, so changes to its items raise no notification; Refresh
            // redraws every row with the new flags.
            extendedDataGridView1.Refresh();
        }

        private void toolStripMenuItem_Deselecteaza_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rand in extendedDataGridView1.Rows)
                (rand.DataBoundItem as DeclaratieDuk).Use = false;
            extendedDataGridView1.Refresh();
        }

        private void btn_Descarca_Click(object sender, EventArgs e)
        {
            List<DeclaratieDuk> selectedDeclaratii = (extendedDataGridView1.DataSource as List<DeclaratieDuk>).Where(a => a.Use).ToList();
            if (selectedDeclaratii.Count == 0)
            {
                MessageBox.Show("Nu ati selectat nicio declaratie din lista!",
                        @global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            List<string> biblioteci = new List<string>();
            List<string> documentatii = new List<string>();

            List<string> declaratiiInVechiiConfig;
            string[] lineDeclaratie;

            foreach (DeclaratieDuk declaratie in selectedDeclaratii)
            {
                biblioteci.Add(declaratie.JURL);
                biblioteci.Add(declaratie.PURL);
                documentatii.Add(declaratie.DURL);
            }

            string CaleFolderDukIntegrator = Path.GetFullPath(Settings.Default.CaleFolderDukIntegrator);

            // Each selected entry contributes two library URLs (J then P) but only one document
            // URL.
            // A cancelled or failed download leaves the config as it was, so the entries are
            // offered again.
            using (Form_Download form_Download = new Form_Download(biblioteci, CaleFolderDukIntegrator + @"\lib"))
                if (form_Download.ShowDialog(this) != DialogResult.OK)
                    return;
            // Documents are downloaded only when a doc folder already exists.
            if (Directory.Exists(CaleFolderDukIntegrator + @"\doc"))
            {
                using (Form_Download form_Download = new Form_Download(documentatii, CaleFolderDukIntegrator + @"\doc"))
                    if (form_Download.ShowDialog(this) != DialogResult.OK)
                        return;
            }

            declaratiiInVechiiConfig = File.ReadAllText(CaleFolderDukIntegrator + @"\config\versiuniCurente.txt")
                .Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // The loop starts at 1, so the first line of the file is never rewritten. Each other
            // line reads name;J version;P version. If a selected entry has the same name, the line
            // is replaced with the new versions, so "X;1;1" becomes "X;2;3" when X now has J
            // version 2 and P version 3. Two selected entries with the same name would make
            // SingleOrDefault throw.
            for (int i = 1; i < declaratiiInVechiiConfig.Count; i++)
            {
                lineDeclaratie = declaratiiInVechiiConfig[i]
                    .Split(new string[] { ";" },
                    System.StringSplitOptions.RemoveEmptyEntries);
                var declaratieNoua = selectedDeclaratii.Where(a => a.Nume == lineDeclaratie[0]).SingleOrDefault();
                if (declaratieNoua != null)
                {
                    declaratiiInVechiiConfig[i] = $"{declaratieNoua.Nume};{declaratieNoua.VersiuneJ};{declaratieNoua.VersiuneP}";
                }
            }

            // Entries that are not installed have no line to replace, so they are added at the
            // end.
            foreach (DeclaratieDuk declaratie in selectedDeclaratii.Where(d => !d.IsInstalled))
            {
                declaratiiInVechiiConfig.Add($"{declaratie.Nume};{declaratie.VersiuneJ};{declaratie.VersiuneP}");
            }

            // Lines are joined without a trailing newline.
            File.WriteAllText(CaleFolderDukIntegrator + @"\config\versiuniCurente.txt", string.Join(Environment.NewLine, declaratiiInVechiiConfig));

            // Setting DialogResult closes the modal form and reports success to its caller.
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
