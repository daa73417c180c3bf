// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System.Drawing;

namespace ControlLibrary2015.SVG
{
    /// <summary>
    /// The SVG image settings of a button or menu item, as the designer sets them
    /// (SVGImage.SVGPath, SVGImage.FillColor, SVGImage.ImageSize).
    /// The stand-in keeps the settings only: it does not load or draw the SVG file.
    /// </summary>
    public class SVGImageSettings
    {
        /// <summary>The embedded resource name of the SVG file, for example "DeclaratiiANAF.Resources.SVG.pdf.svg".</summary>
        public string SVGPath { get; set; }

        /// <summary>The color the image is filled with; Color.Empty keeps the file's own colors.</summary>
        public Color FillColor { get; set; }

        /// <summary>The size the image is drawn at.</summary>
        public Size ImageSize { get; set; }
    }
}
