/*
 * A modal settings dialog whose controls are built in code. It is filled from Settings.Default
 * when created, and the printer list comes from Form_MAIN.GetImprimante. OK writes and saves the
 * values only if the declarations folder exists; Renunta closes without writing anything.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Properties;

namespace DeclaratiiANAF.Forms
{
    /// <summary>
    /// Setarile pe care le citeste programul: folderul declaratiilor, folderul DUKIntegrator,
    /// imprimanta recipiselor, descarcarea automata a recipiselor, coloana ID ghiseu si OAuth2
    /// pentru e-Factura. OK le salveaza cu Settings.Default.Save().
    /// </summary>
    public class Form_Setari : Form
    {
        private TextBox txt_CaleFolderDeclaratii;
        private TextBox txt_CaleFolderDukIntegrator;
        private ComboBox cbo_ImprimantaRecipisa;
        private CheckBox chk_DescarcareAutomataRecipise;
        private CheckBox chk_ShowIDGhiseu;
        private CheckBox chk_UseOauth2;

        public Form_Setari()
        {
            InitializeComponent();
            txt_CaleFolderDeclaratii.Text = Settings.Default.CaleFolderDeclaratii;
            txt_CaleFolderDukIntegrator.Text = Settings.Default.CaleFolderDukIntegrator;
            // Items are added before Text is set. The combo is DropDown, so a stored printer name
            // is shown and can be typed even when it is not in the list.
            cbo_ImprimantaRecipisa.Items.AddRange(Form_MAIN.GetImprimante());
            cbo_ImprimantaRecipisa.Text = Settings.Default.ImprimantaRecipisa;
            chk_DescarcareAutomataRecipise.Checked = Settings.Default.DescarcareAutomataRecipise;
            chk_ShowIDGhiseu.Checked = Settings.Default.ShowIDGhiseu;
            chk_UseOauth2.Checked = Settings.Default.UseOauth2;
        }

        private void InitializeComponent()
        {
            Text = "Setari";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 230);

            txt_CaleFolderDeclaratii = AdaugaCale("txt_CaleFolderDeclaratii", "Folder declaratii:", 15);
            txt_CaleFolderDukIntegrator = AdaugaCale("txt_CaleFolderDukIntegrator", "Folder DUKIntegrator:", 45);
            Controls.Add(new Label { Text = "Imprimanta recipise:", Location = new Point(12, 79), AutoSize = true });
            cbo_ImprimantaRecipisa = new ComboBox { Name = "cbo_ImprimantaRecipisa", Location = new Point(160, 75), Width = 310, DropDownStyle = ComboBoxStyle.DropDown };
            chk_DescarcareAutomataRecipise = new CheckBox { Name = "chk_DescarcareAutomataRecipise", Text = "Descarca automat recipisele dupa sincronizare", Location = new Point(12, 110), AutoSize = true };
            chk_ShowIDGhiseu = new CheckBox { Name = "chk_ShowIDGhiseu", Text = "Afiseaza coloana ID ghiseu", Location = new Point(12, 135), AutoSize = true };
            chk_UseOauth2 = new CheckBox { Name = "chk_UseOauth2", Text = "e-Factura prin OAuth2 (token) in loc de certificat", Location = new Point(12, 160), AutoSize = true };
            Button btn_OK = new Button { Name = "btn_OK", Text = "OK", Location = new Point(352, 195) };
            Button btn_Renunta = new Button { Name = "btn_Renunta", Text = "Renunta", Location = new Point(433, 195), DialogResult = DialogResult.Cancel };
            btn_OK.Click += btn_OK_Click;
            Controls.AddRange(new Control[] { cbo_ImprimantaRecipisa, chk_DescarcareAutomataRecipise, chk_ShowIDGhiseu, chk_UseOauth2, btn_OK, btn_Renunta });
            AcceptButton = btn_OK;
            CancelButton = btn_Renunta;
        }

        /// <summary>
        /// O eticheta, caseta cu calea si butonul "..." care alege folderul.
        /// </summary>
        private TextBox AdaugaCale(string nume, string eticheta, int y)
        {
            // The label sits 4 pixels lower and the button 1 pixel higher than the box so they
            // line up. The click handler captures its own box and opens the folder dialog at that
            // box's current path.
            TextBox caseta = new TextBox { Name = nume, Location = new Point(160, y), Width = 310 };
            Button buton = new Button { Text = "...", Location = new Point(476, y - 1), Size = new Size(32, 23) };
            buton.Click += (s, e) =>
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = caseta.Text })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        caseta.Text = dialog.SelectedPath;
            };
            Controls.AddRange(new Control[] { new Label { Text = eticheta, Location = new Point(12, y + 4), AutoSize = true }, caseta, buton });
            return caseta;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Only the declarations folder is checked; the DUKIntegrator path is saved unchecked.
            // When the check fails, nothing is saved and the dialog stays open.
            if (!Directory.Exists(txt_CaleFolderDeclaratii.Text.Trim()))
            {
                Form_MessageBox.Show("Folderul declaratiilor nu exista!", ESVGImage.Warning);
                return;
            }
            Settings.Default.CaleFolderDeclaratii = txt_CaleFolderDeclaratii.Text.Trim();
            Settings.Default.CaleFolderDukIntegrator = txt_CaleFolderDukIntegrator.Text.Trim();
            Settings.Default.ImprimantaRecipisa = cbo_ImprimantaRecipisa.Text.Trim();
            Settings.Default.DescarcareAutomataRecipise = chk_DescarcareAutomataRecipise.Checked;
            Settings.Default.ShowIDGhiseu = chk_ShowIDGhiseu.Checked;
            Settings.Default.UseOauth2 = chk_UseOauth2.Checked;
            // Save persists the user-scoped values; the application-scoped connection string is
            // not among them.
            Settings.Default.Save();
            // btn_OK has no DialogResult of its own, so only this line closes the form, and a
            // failed check never closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
