// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using ControlLibrary2015.SVG;

namespace ControlLibrary2015.ToolStripCustomItems
{
    /// <summary>
    /// A ToolStripButton with SVG image settings.
    /// </summary>
    public class ToolStripButtonEx : System.Windows.Forms.ToolStripButton
    {
        public ToolStripButtonEx()
        {
            SVGImage = new SVGImageSettings();
        }

        public SVGImageSettings SVGImage { get; }
    }

    /// <summary>
    /// The maker's separator; it behaves as a ToolStripSeparator.
    /// </summary>
    public class ToolStripSeparator : System.Windows.Forms.ToolStripSeparator
    {
    }
}
