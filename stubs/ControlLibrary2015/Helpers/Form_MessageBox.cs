// Stand-in for ControlLibrary2015.Forms.Form_MessageBox and ESVGImage from the maker's library
// ControlLibrary2015 (which we do not have), written from the program's calls: a modal message box
// with an icon.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary2015.Forms
{
    /// <summary>The icon shown by <see cref="Form_MessageBox"/>.</summary>
    public enum ESVGImage
    {
        Error,
        Warning
    }

    /// <summary>
    /// A modal message box: an icon, the text and an OK button. Also used by
    /// <see cref="MessageBoxEx"/>.
    /// </summary>
    public class Form_MessageBox : Form
    {
        private const int MaximumTextWidth = 480;

        internal Form_MessageBox(string text, string caption, Icon icon)
        {
            Text = string.IsNullOrEmpty(caption) ? Application.ProductName : caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var layout = new TableLayoutPanel
            {
                ColumnCount = 2,
                RowCount = 2,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Dock = DockStyle.Fill
            };
            var picture = new PictureBox
            {
                Image = icon.ToBitmap(),
                SizeMode = PictureBoxSizeMode.AutoSize,
                Margin = new Padding(0, 0, 12, 12)
            };
            var message = new Label
            {
                Name = "label_Message",
                Text = text ?? string.Empty,
                AutoSize = true,
                MaximumSize = new Size(MaximumTextWidth, 0),
                Margin = new Padding(0, 8, 0, 12)
            };
            var okButton = new Button
            {
                Text = "OK",
                DialogResult = DialogResult.OK,
                Anchor = AnchorStyles.Right
            };
            layout.Controls.Add(picture, 0, 0);
            layout.Controls.Add(message, 1, 0);
            layout.Controls.Add(okButton, 1, 1);
            Controls.Add(layout);
            AcceptButton = okButton;
            CancelButton = okButton;
        }

        public static DialogResult Show(string text, ESVGImage image)
        {
            return Show(text, null, image);
        }

        public static DialogResult Show(string text, string caption, ESVGImage image)
        {
            return ShowDialogWithIcon(text, caption, image == ESVGImage.Error ? SystemIcons.Error : SystemIcons.Warning);
        }

        internal static DialogResult ShowDialogWithIcon(string text, string caption, Icon icon)
        {
            using (var box = new Form_MessageBox(text, caption, icon))
            {
                Form owner = Form.ActiveForm;
                return owner != null && !owner.InvokeRequired ? box.ShowDialog(owner) : box.ShowDialog();
            }
        }
    }
}
