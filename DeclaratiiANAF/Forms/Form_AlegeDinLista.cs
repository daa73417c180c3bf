/*
 * Lets the user pick one string from a fixed-size modal list and reports the pick as its position
 * in the sequence given. Alege builds the dialog, shows it modally, and returns the selected index
 * on OK or -1 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DeclaratiiANAF.Forms
{
    /// <summary>
    /// Alegerea unui element dintr-o lista (certificatul digital, imprimanta): OK sau dublu clic
    /// pe element il alege. Inlocuieste X509Certificate2UI, care nu exista sub Mono.
    /// </summary>
    public class Form_AlegeDinLista : Form
    {
        private readonly ListBox listBox_Optiuni;

        public Form_AlegeDinLista(string titlu, IEnumerable<string> optiuni)
        {
            Text = titlu;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 260);

            listBox_Optiuni = new ListBox { Name = "listBox_Optiuni", Location = new Point(12, 12), Size = new Size(496, 200), HorizontalScrollbar = true };
            // The options are enumerated once, in order, so the returned index matches their
            // position in optiuni.
            listBox_Optiuni.Items.AddRange(optiuni.Cast<object>().ToArray());
            // The first item is preselected, so an immediate OK returns 0. With no items, OK
            // returns -1 just like cancelling.
            if (listBox_Optiuni.Items.Count > 0)
                listBox_Optiuni.SelectedIndex = 0;
            // Setting DialogResult on a modal form closes it. A double click while nothing is
            // selected does nothing.
            listBox_Optiuni.DoubleClick += (s, e) => { if (listBox_Optiuni.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
            Button btn_OK = new Button { Name = "btn_OK", Text = "OK", Location = new Point(352, 222), DialogResult = DialogResult.OK };
            Button btn_Renunta = new Button { Name = "btn_Renunta", Text = "Renunta", Location = new Point(433, 222), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { listBox_Optiuni, btn_OK, btn_Renunta });
            AcceptButton = btn_OK;
            CancelButton = btn_Renunta;
        }

        /// <summary>
        /// Indexul elementului ales, sau -1 cand utilizatorul renunta.
        /// </summary>
        public static int Alege(IWin32Window owner, string titlu, IEnumerable<string> optiuni)
        {
            // The index is read inside the using block, before the form is disposed.
            using (Form_AlegeDinLista form = new Form_AlegeDinLista(titlu, optiuni))
                return form.ShowDialog(owner) == DialogResult.OK ? form.listBox_Optiuni.SelectedIndex : -1;
        }
    }
}
