// Stand-in for ControlLibrary2015.Forms.MessageBoxEx from the maker's library ControlLibrary2015
// (which we do not have), written from the program's calls: a message box with any icon.
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary2015.Forms
{
    public static class MessageBoxEx
    {
        /// <summary>Shows the text with the given icon (e.g. SystemIcons.Information) and an OK button.</summary>
        public static DialogResult Show(string text, Icon icon)
        {
            return Form_MessageBox.ShowDialogWithIcon(text, null, icon);
        }
    }
}
