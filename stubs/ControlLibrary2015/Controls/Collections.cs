// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlLibrary2015.Collections
{
    /// <summary>
    /// The maker's binding source; it behaves as a BindingSource. A sort set while the data
    /// source cannot sort yet (during the designer's BeginInit) is applied once the list is bound.
    /// </summary>
    public class BindingSourceEx : BindingSource
    {
        private string _sortInAsteptare;

        public BindingSourceEx(IContainer container) : base(container)
        {
            ListChanged += (sender, e) =>
            {
                if (_sortInAsteptare != null && e.ListChangedType == ListChangedType.Reset)
                    Sort = _sortInAsteptare;
            };
        }

        public new string Sort
        {
            get { return base.Sort; }
            set
            {
                try
                {
                    base.Sort = value;
                    _sortInAsteptare = null;
                }
                catch (ArgumentException)
                {
                    _sortInAsteptare = value;
                }
            }
        }

        /// <summary>
        /// Set by the designer. The stand-in keeps the value only: BindingSource has no
        /// sort-changed event of its own for it to hold back.
        /// </summary>
        public bool SuspendSortChangedEvent { get; set; }
    }
}
