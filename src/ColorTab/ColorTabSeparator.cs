/*
 * Draws a small vertical bar at the right edge of a tab area owned by a ColorTab, in one of three
 * styles: a flat fill, two halves in the start and end colours, or a gradient between them. Each
 * setter stores its value, applies its clamps and then asks the parent to invalidate its tabs, so
 * changes appear on the next paint. Draw needs ParentTabArea set for the tab being drawn. It
 * scales the logical width and height to the device DPI and stores them in the scale fields, which
 * the style methods read along with the parent's Spacing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NORSALIO.ColorTab
{
    public class ColorTabSeparator
    {
        //============================================
        #region Private Variables
        //============================================
        private int _Width = 1;
        private int _Height = 14;
        private bool _Visible = true;
        /// <summary>
        /// Rectangle of the tab this bar follows. Only its Right and Height are read, so the bar is
        /// centred over a span measured from y = 0.
        /// </summary>
        internal System.Drawing.Rectangle ParentTabArea = new System.Drawing.Rectangle();
        internal ColorTab Parent;

        private System.Drawing.Color _StartColor = System.Drawing.Color.Gray;
        private System.Drawing.Color _EndColor = System.Drawing.Color.Silver;

        private ColorTabSeparatorStyle _Style;
        /// <summary>
        /// Device-pixel sizes recomputed by every Draw call and read by the private draw methods.
        /// </summary>
        private int _ScaleHeight;
        private int _ScaleWidth;
        #endregion

        //============================================
        #region Constructor , Desctructor
        //============================================
        internal ColorTabSeparator(ColorTab parent)
        {
            Parent = parent;
        }
        /// <summary>
        /// Without a parent, setters skip invalidation and Draw returns without drawing.
        /// </summary>
        internal ColorTabSeparator()
        { }
        #endregion

        //============================================
        #region Public Properties
        //============================================
        public Color StartColor
        {
            get
            {
                return _StartColor;
            }
            set
            {
                _StartColor = value;
                if (HasParent())
                    Parent.InvalidateTabs();
            }
        }
        public Color EndColor
        {
            get
            {
                return _EndColor;
            }
            set
            {
                _EndColor = value;
                if (HasParent())
                    Parent.InvalidateTabs();
            }
        }
        public ColorTabSeparatorStyle Style
        {
            get
            {
                return _Style;
            }
            set
            {
                _Style = value;
                // Style3D splits the width into two halves, so a width of 1 or less is raised to
                // 2, giving each half at least one logical pixel.
                if (_Style.Equals(ColorTabSeparatorStyle.Style3D))
                {
                    if (Width <= 1)
                        Width = 2;
                }
                if (HasParent())
                    Parent.InvalidateTabs();
            }
        }
        public int Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
                // A negative height becomes 1, while zero is kept as is.
                if (_Height < 0)
                    _Height = 1;
                if (HasParent())
                    Parent.InvalidateTabs();
            }
        }
        public int Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
                // Assigning Width here re-enters this setter with 2, which invalidates, so one
                // assignment invalidates the parent twice.
                if (_Width <= 1 && _Style.Equals(ColorTabSeparatorStyle.Style3D))
                    Width = 2;
                if (HasParent())
                    Parent.InvalidateTabs();
            }
        }
        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                _Visible = value;
                if (HasParent())
                    Parent.InvalidateTabs();
            }
        }
        #endregion

        //============================================
        #region Internal Methods
        //============================================
        internal void Draw(Graphics g)
        {
            if (!Visible || !HasParent())
                return;

            // Example: at 120 dpi a Height of 14 becomes 14 * 120 / 96 = 17.5, truncated to 17,
            // and a Width of 2 becomes 2.5, truncated to 2.
            _ScaleHeight = ManualScale.Height(g, _Height);
            _ScaleWidth = ManualScale.Width(g, _Width);

            switch (Style)
            {
                case ColorTabSeparatorStyle.StyleFlat:
                    DrawFlatSeparator(g);
                    break;
                case ColorTabSeparatorStyle.Style3D:
                    Draw3DSeparator(g);
                    break;
                case ColorTabSeparatorStyle.StyleGradient:
                    DrawGradientSeparator(g);
                    break;
            }

        }
        #endregion

        //============================================
        #region Private Methods
        //============================================

        private void DrawFlatSeparator(Graphics g)
        {
            Rectangle rect;

            rect = new Rectangle();
            // Centres the bar vertically: with a tab area 20 high and a scaled height of 14, Y is
            // (20 - 14) / 2 = 3.
            rect.Y = (ParentTabArea.Height - _ScaleHeight) / 2;

            rect.X = ParentTabArea.Right - 1;
            // Spacing 0 leaves the bar starting one pixel left of the tab's right edge. Spacing 6
            // moves it 6 / 2 + 1 = 4 pixels right.
            rect.X = rect.X + (Parent.ColorTabStyle.Spacing == 0 ? 0 : (Parent.ColorTabStyle.Spacing / 2) + 1);
            rect.Height = _ScaleHeight;
            rect.Width = _ScaleWidth;
            using (SolidBrush brush = new SolidBrush(_StartColor))
                g.FillRectangle(brush, rect);
        }
        private void Draw3DSeparator(Graphics g)
        {
            Rectangle rect;

            rect = new Rectangle();
            rect.Y = (ParentTabArea.Height - _ScaleHeight) / 2;

            // Starts half the scaled width left of the tab edge (moved by the spacing offset) so the
            // start-colour half sits left of that edge and the end-colour half starts at it.
            rect.X = ParentTabArea.Right - (_ScaleWidth / 2);
            rect.X = rect.X + (Parent.ColorTabStyle.Spacing == 0 ? 0 : (Parent.ColorTabStyle.Spacing / 2) + 1);
            rect.Height = _ScaleHeight;
            // Integer halving drops a pixel on odd widths: a scaled width of 3 gives two 1-pixel
            // halves, 2 pixels in all.
            rect.Width = _ScaleWidth / 2;
            using (SolidBrush brush = new SolidBrush(_StartColor))
                g.FillRectangle(brush, rect);

            // The second half starts where the first ends, so the halves abut at any Spacing.
            rect.X = rect.X + rect.Width;
            using (SolidBrush brush = new SolidBrush(_EndColor))
                g.FillRectangle(brush, rect);
        }
        private void DrawGradientSeparator(Graphics g)
        {
            Rectangle rect;

            rect = new Rectangle();
            rect.Y = (ParentTabArea.Height - _ScaleHeight) / 2;

            rect.X = ParentTabArea.Right - 1;
            rect.X = rect.X + (Parent.ColorTabStyle.Spacing == 0 ? 0 : (Parent.ColorTabStyle.Spacing / 2) + 1);
            rect.Height = _ScaleHeight;
            rect.Width = _ScaleWidth;
            // Uses the same position and size as the flat style, filled by the Gradient helper
            // from start to end colour with its Automatic direction.
            Gradient.FillRectangle(g, rect, _StartColor, _EndColor, Gradient.Style.Automatic);
        }
        private bool HasParent()
        {
            return !(Parent == null);
        }
        #endregion
    }

}
