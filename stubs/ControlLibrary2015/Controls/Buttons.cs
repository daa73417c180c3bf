// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary2015.SVG;

namespace ControlLibrary2015.Buttons
{
    /// <summary>
    /// Which sides of a button get a border.
    /// </summary>
    public enum EDrawBorder
    {
        /// <summary>All four sides: the default, which the designer never writes.</summary>
        All,
        TopBottom,
        LeftTopRight,
        LeftBottomRight,
        BottomLeftRight,
        OnMouseOver
    }

    /// <summary>
    /// The shape or color of a button's border.
    /// </summary>
    public enum BorderStyles
    {
        /// <summary>The plain border: the default, which the designer never writes.</summary>
        Default,
        ControlDark,
        RoundAll,
        LeftBottom,
        RightBottom
    }

    /// <summary>
    /// The look of a VistaButton or a TabButton, set through the button's LookAndFeel property.
    /// ButtonColor becomes the button's BackColor and PreventFocus hides the focus rectangle;
    /// the border settings are kept only, since the stand-in draws the standard button.
    /// </summary>
    public class LookAndFeel
    {
        private readonly ButtonBase owner;
        private Color buttonColor;

        public LookAndFeel(ButtonBase owner)
        {
            this.owner = owner;
        }

        public Color ButtonColor
        {
            get { return buttonColor; }
            set
            {
                buttonColor = value;
                if (!value.IsEmpty)
                    owner.BackColor = value;
            }
        }

        public Color BorderColor { get; set; }

        public EDrawBorder DrawBorder { get; set; }

        public BorderStyles BorderStyle { get; set; }

        /// <summary>When true the button does not show that it has the focus.</summary>
        public bool PreventFocus { get; set; }
    }

    /// <summary>
    /// A Button with the maker's extra settings: an SVG image, an image size, a transparent
    /// color for the image and a LookAndFeel.
    /// </summary>
    public class VistaButton : Button
    {
        public VistaButton()
        {
            LookAndFeel = new LookAndFeel(this);
            SVGImage = new SVGImageSettings();
        }

        public LookAndFeel LookAndFeel { get; }

        public SVGImageSettings SVGImage { get; }

        /// <summary>The size the button's image is shown at.</summary>
        public Size ImageSize { get; set; }

        /// <summary>The color of the image that is drawn as transparent.</summary>
        public Color ImageTransparentColor { get; set; }

        protected override bool ShowFocusCues
        {
            get { return !LookAndFeel.PreventFocus && base.ShowFocusCues; }
        }
    }
}
