// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary2015.SVG;

namespace ControlLibrary2015.Menus
{
    /// <summary>
    /// The maker's context menu; it behaves as a ContextMenuStrip.
    /// </summary>
    public class ContextMenuStripEx : ContextMenuStrip
    {
        public ContextMenuStripEx(IContainer container) : base(container)
        {
        }
    }

    /// <summary>
    /// A menu item that shows a second, smaller text beside its own text (TextCustom), and has
    /// SVG image settings.
    /// </summary>
    public class ToolStripMenuItemCustomText : ToolStripMenuItem
    {
        public ToolStripMenuItemCustomText()
        {
            TextCustom = new CustomText(this);
            SVGImage = new SVGImageSettings();
        }

        public CustomText TextCustom { get; }

        public SVGImageSettings SVGImage { get; }

        /// <summary>
        /// Under the mouse the item raises DropDownOpening also while it has no drop-down items
        /// yet, so a handler can fill the drop-down (for example the printers) as it opens.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (IsOnDropDown && !HasDropDownItems && Enabled)
                ShowDropDown();
            base.OnMouseEnter(e);
        }
    }

    /// <summary>
    /// The second text of a ToolStripMenuItemCustomText, for example the chosen printer or the
    /// reason an entry is disabled. The stand-in shows it in the item's shortcut column, on the
    /// right of the item's own text, so the menu makes room for it; it is drawn in the item's
    /// font, and Font is kept only.
    /// </summary>
    public class CustomText
    {
        private readonly ToolStripMenuItem owner;
        private string text;

        public CustomText(ToolStripMenuItem owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                owner.ShortcutKeyDisplayString = value;
            }
        }

        public Font Font { get; set; }
    }
}
