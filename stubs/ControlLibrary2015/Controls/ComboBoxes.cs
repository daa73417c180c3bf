// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System.ComponentModel;
using System.Windows.Forms;
using ControlLibrary2015.Datagrids;

namespace ControlLibrary2015.ComboBoxes
{
    /// <summary>
    /// The maker's multi-column combo box. The stand-in works as a ComboBox: DataSource,
    /// DisplayMember, ValueMember, SelectedValue and SelectedIndex behave as usual, its list
    /// shows the DisplayMember, and a pick by the user raises SelectionChangeCommitted. The
    /// drop-down grid (DataGridViewComboBox) is kept for the designer's settings and is not shown.
    /// </summary>
    public class ComboBoxMultiColumn : ComboBox, ISupportInitialize
    {
        public ComboBoxMultiColumn()
        {
            DataGridViewComboBox = new DataGridViewEx();
        }

        public DataGridViewEx DataGridViewComboBox { get; }

        /// <summary>Kept only: the list is as wide as DropDownWidth.</summary>
        public bool AutoSizePopupWidth { get; set; }

        /// <summary>Kept only: the box is as high as the ComboBox makes it.</summary>
        public int ComboBoxHeight { get; set; }

        /// <summary>Kept only: the list has no sizing grip.</summary>
        public bool ShowSizingGrip { get; set; }

        /// <summary>Part of the designer's initialization; nothing is deferred.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Part of the designer's initialization; nothing is deferred.</summary>
        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DataGridViewComboBox.Dispose();
            base.Dispose(disposing);
        }
    }
}
