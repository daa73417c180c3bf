// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary2015.ProgressBars
{
    /// <summary>
    /// The border of a ProgressBarEx.
    /// </summary>
    public enum BorderStyle
    {
        /// <summary>No border: the default.</summary>
        None,
        FixedSingle,
        Flat
    }

    /// <summary>
    /// A progress bar with float Value and Maximum, drawn in FillColor as blocks BlockWidth wide
    /// with BlockSpaceWidth between them (one continuous bar when BlockSpaceWidth is 0).
    /// Value is kept as it is set, also past Maximum; only the drawing stops at Maximum.
    /// </summary>
    public class ProgressBarEx : Control
    {
        private float value;
        private float maximum = 100F;
        private int blockWidth = 1;
        private int blockSpaceWidth;
        private BorderStyle borderStyle;
        private Color fillColor = SystemColors.Highlight;
        private bool showPercent;

        public ProgressBarEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw, true);
        }

        public float Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        public float Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                Invalidate();
            }
        }

        public int BlockWidth
        {
            get { return blockWidth; }
            set
            {
                blockWidth = value;
                Invalidate();
            }
        }

        public int BlockSpaceWidth
        {
            get { return blockSpaceWidth; }
            set
            {
                blockSpaceWidth = value;
                Invalidate();
            }
        }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                Invalidate();
            }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set
            {
                fillColor = value;
                Invalidate();
            }
        }

        /// <summary>When true the percentage is written in the middle of the bar.</summary>
        public bool ShowPercent
        {
            get { return showPercent; }
            set
            {
                showPercent = value;
                Invalidate();
            }
        }

        /// <summary>Kept only: the program always sets it to false, so no marquee is drawn.</summary>
        public bool Marquee { get; set; }

        /// <summary>Kept only, with Marquee.</summary>
        public int MargueeSpeed { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle barArea = ClientRectangle;
            if (borderStyle != BorderStyle.None)
                barArea.Inflate(-1, -1);

            float fraction = maximum > 0 ? Math.Max(0F, Math.Min(1F, value / maximum)) : 0F;
            int filledWidth = (int)(barArea.Width * fraction);

            using (SolidBrush brush = new SolidBrush(fillColor))
            {
                if (blockSpaceWidth <= 0)
                {
                    e.Graphics.FillRectangle(brush, barArea.X, barArea.Y, filledWidth, barArea.Height);
                }
                else
                {
                    int step = Math.Max(1, blockWidth) + blockSpaceWidth;
                    for (int x = 0; x < filledWidth; x += step)
                    {
                        int width = Math.Min(Math.Max(1, blockWidth), filledWidth - x);
                        e.Graphics.FillRectangle(brush, barArea.X + x, barArea.Y, width, barArea.Height);
                    }
                }
            }

            if (borderStyle == BorderStyle.FixedSingle)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            else if (borderStyle == BorderStyle.Flat)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlLight, ButtonBorderStyle.Solid);

            if (showPercent)
            {
                TextRenderer.DrawText(e.Graphics, (int)(fraction * 100) + "%", Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
