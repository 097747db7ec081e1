/*
 * Custom-drawn button control that paints itself either as a filled ellipse or rectangle, in solid
 * or gradient colors, or as a bitmap stretched over the whole control, with optional text and a
 * small icon on top. Every appearance property stores its value and calls Invalidate. OnPaint
 * clears to the parent's background and hands off to DrawButton, which picks the color path or the
 * image path. Both paths first call CollectColors to rebuild the brushes and pen for the current
 * up/down and enabled state, then draw the text and finally the icon. Mouse down and mouse up flip
 * the private state and redraw at once rather than waiting for a paint message.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

#endregion

namespace NORSALIO.ColorPicker
{
    public class ColorButton : Control
    {
        #region Properties

        /// <summary>
        /// Chooses where text and icon sit, and both DrawStringToButton and DrawIconToButton switch
        /// on it. User is the only mode that uses IconMargin and IconTextSpace; the other modes use
        /// fixed 5- and 3-pixel gaps.
        /// </summary>
        public ButtonAlign Align
        {
            get { return m_ButtonAlign; }
            set
            {
                m_ButtonAlign = value;
                Invalidate();
            }
        }

        public bool TextShift
        {
            get { return m_TextShift; }
            set
            {
                m_TextShift = value;
                Invalidate();
            }
        }

        public Direction GradientDirection
        {
            get { return m_GradientDirection; }
            set
            {
                m_GradientDirection = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true, the color path fills the shape with a blend from BackDownColor to BackColor
        /// instead of the state brush, in both the up and down states.
        /// </summary>
        public bool DrawGradient
        {
            get { return m_ShowGradient; }
            set
            {
                m_ShowGradient = value;
                Invalidate();
            }
        }

        public bool IconShift
        {
            get { return m_ImageShift; }
            set
            {
                m_ImageShift = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true, the icon's top-left pixel color becomes a color key, so every pixel of that
        /// exact color is left undrawn. TransparentImage does the same for the two face images.
        /// </summary>
        public bool TransparentIcon
        {
            get { return m_TransparentIcon; }
            set
            {
                m_TransparentIcon = value;
                Invalidate();
            }
        }

        public bool TransparentImage
        {
            get { return m_TransparentImage; }
            set
            {
                m_TransparentImage = value;
                Invalidate();
            }
        }

        public int IconTextSpace
        {
            get { return m_TextGraphicSpace; }
            set
            {
                m_TextGraphicSpace = value;
                Invalidate();
            }
        }

        public int IconMargin
        {
            get { return m_ImageLeftMargin; }
            set
            {
                m_ImageLeftMargin = value;
                Invalidate();
            }
        }

        public Bitmap Icon
        {
            get { return m_Icon; }
            set
            {
                m_Icon = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A non-null ImageUp switches the whole control to the image path in DrawButton, and the
        /// image is stretched to the full client size.
        /// </summary>
        public Bitmap ImageUp
        {
            get { return m_ImageUp; }
            set
            {
                m_ImageUp = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Drawn while the button is pressed; when null, the pressed image button is just cleared
        /// to BackDownColor.
        /// </summary>
        public Bitmap ImageDown
        {
            get { return m_ImageDown; }
            set
            {
                m_ImageDown = value;
                Invalidate();
            }
        }

        public ButtonShape Shape
        {
            get { return m_ButtonShape; }
            set
            {
                m_ButtonShape = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Kept in a private field as well as passed to the base class, because the drawing code
        /// reads the field.
        /// </summary>
        public override Color BackColor
        {
            get { return m_BackColor; }
            set
            {
                m_BackColor = value;
                base.BackColor = value;
                Invalidate();
            }
        }

        public override Color ForeColor
        {
            get { return m_ForeColor; }
            set
            {
                m_ForeColor = value;
                base.ForeColor = value;
                Invalidate();
            }
        }

        public Color BackDownColor
        {
            get { return m_BackDownColor; }
            set
            {
                m_BackDownColor = value;
                Invalidate();
            }
        }

        public Color ForeColorDisabled
        {
            get { return m_ForeColorDisabled; }
            set
            {
                m_ForeColorDisabled = value;
                Invalidate();
            }
        }

        public Color ForeDownColor
        {
            get { return m_ForeDownColor; }
            set
            {
                m_ForeDownColor = value;
                Invalidate();
            }
        }


        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Records only whether the mouse is currently held down on the control; it selects the
        /// colors, the face image and the one-pixel text and icon shift.
        /// </summary>
        private enum State
        {
            Up = 0,
            Down = 1
        }

        #endregion
        #region Variables

        private State m_State;
        private ButtonShape m_ButtonShape;

        private Color m_BackDownColor = Color.White;
        private Color m_ForeDownColor = Color.Black;
        private Color m_BackColor = Color.White;
        private Color m_ForeColor = Color.Black;
        private Color m_ForeColorDisabled = Color.Gray;

        private bool m_ShowGradient;

        private int m_ImageLeftMargin = 3;
        private int m_TextGraphicSpace = 3;

        private bool m_ImageShift = true;
        private bool m_TextShift = true;

        private bool m_TransparentIcon = true;
        private bool m_TransparentImage = true;

        private Direction m_GradientDirection;
        private ButtonAlign m_ButtonAlign;

        /// <summary>
        /// Recreated on every draw by CollectColors and released in Dispose; they match the state
        /// only as of the latest CollectColors call.
        /// </summary>
        private Pen m_pen;
        private SolidBrush m_brush;
        private SolidBrush m_textBrush;

        private Bitmap m_Icon = null;
        private Bitmap m_ImageUp = null;
        private Bitmap m_ImageDown = null;

        /// <summary>
        /// Written by DrawStringToButton and read by DrawIconToButton for the Center and Right
        /// layouts, so within one pass the text must be drawn before the icon.
        /// </summary>
        private SizeF m_TextSize;

        #endregion
        #region Construct

        public ColorButton()
        {
            // Starts at 80 x 20 pixels; OnResize invalidates, so later size changes repaint.
            Size = new Size(80, 20);
        }

        #endregion
        #region Paint

        /// <summary>
        /// Picks the path only by whether ImageUp is set; an ImageDown on its own never switches to
        /// the image path.
        /// </summary>
        private void DrawButton(Graphics g)
        {
            if (m_ImageUp == null)
            {
                DrawColorButton(g);
            }
            else
            {
                DrawImageButton(g);
            }
        }

        #region Color button method

        /// <summary>
        /// Disposes the previous brushes and pen before replacing them, so repeated paints do not
        /// accumulate live brushes. Up uses BackColor and ForeColor, Down uses the Down colors. A
        /// disabled button keeps its state's fill and border and swaps only the text brush for
        /// ForeColorDisabled.
        /// </summary>
        private void CollectColors()
        {
            m_brush?.Dispose();
            m_textBrush?.Dispose();
            m_pen?.Dispose();
            if (m_State == State.Up)
            {
                m_brush = new SolidBrush(m_BackColor);
                m_textBrush = new SolidBrush(m_ForeColor);
                m_pen = new Pen(m_ForeColor);
            }
            else if (m_State == State.Down)
            {
                m_brush = new SolidBrush(m_BackDownColor);
                m_textBrush = new SolidBrush(m_ForeDownColor);
                m_pen = new Pen(m_ForeDownColor);
            }

            if (!Enabled)
            {
                m_textBrush.Dispose();
                m_textBrush = new SolidBrush(m_ForeColorDisabled);
            }
        }

        private void DrawColorButton(Graphics g)
        {
            CollectColors();
            // The outline is drawn after the fill with the state pen, so the border stays on top
            // of a gradient too. Ellipses are filled at Width - 1 by Height - 1 to match their
            // outline, while rectangles are filled at full size and outlined one pixel in.
            switch (m_ButtonShape)
            {
                case ButtonShape.Ellipse:
                    if (m_ShowGradient)
                        Gradient.Draw(g, Bounds, m_BackDownColor, BackColor, (int) m_GradientDirection,
                            (int) m_ButtonShape);
                    else
                        g.FillEllipse(m_brush, 0, 0, Width - 1, Height - 1);
                    g.DrawEllipse(m_pen, 0, 0, Width - 1, Height - 1);
                    break;
                case ButtonShape.Rectangle:
                    if (m_ShowGradient)
                        Gradient.Draw(g, Bounds, m_BackDownColor, BackColor, (int) m_GradientDirection,
                            (int) m_ButtonShape);
                    else
                        g.FillRectangle(m_brush, 0, 0, Width, Height);
                    g.DrawRectangle(m_pen, 0, 0, Width - 1, Height - 1);
                    break;
            }
            DrawStringToButton(g);
            DrawIconToButton(g);
        }

        #endregion
        #region Image button method

        private void DrawImageButton(Graphics g)
        {
            CollectColors();
            ImageAttributes attr = new ImageAttributes();
            if (m_State == State.Up)
            {
                // Setting the same color as both the low and the high key makes only that one
                // exact color transparent.
                if (m_TransparentImage)
                    attr.SetColorKey(m_ImageUp.GetPixel(0, 0), m_ImageUp.GetPixel(0, 0));
                g.DrawImage(m_ImageUp,
                    new Rectangle(0, 0, Width, Height),
                    0, 0,
                    m_ImageUp.Width, m_ImageUp.Height,
                    GraphicsUnit.Pixel, attr);
            }
            else if (m_ImageDown != null)
            {
                if (m_TransparentImage)
                    attr.SetColorKey(m_ImageDown.GetPixel(0, 0), m_ImageDown.GetPixel(0, 0));
                g.DrawImage(m_ImageDown,
                    new Rectangle(0, 0, Width, Height),
                    0, 0,
                    m_ImageDown.Width, m_ImageDown.Height,
                    GraphicsUnit.Pixel, attr);
            }
            else
                g.Clear(m_BackDownColor);
            attr.Dispose();
            DrawStringToButton(g);
            DrawIconToButton(g);
        }

        #endregion

        private void DrawStringToButton(Graphics g)
        {
            m_TextSize = g.MeasureString(Text, Font);
            float left = 0f;
            float top = 0f;
            // Example for an 80-pixel-wide button with text 40 wide: Center with no icon gives (80
            // - 40) / 2 = 20, and with a 16-pixel icon it moves right to (80 + 16 + 3 - 40) / 2 =
            // 29.5 to leave room for the icon. Left starts at 5, or at 5 + icon width + 3. Right
            // ends the text 5 pixels before the edge. User places the text after IconMargin + icon
            // + IconTextSpace, or centers it when there is no icon.
            switch (m_ButtonAlign)
            {
                case ButtonAlign.User:
                    if (m_Icon == null)
                        left = (Width - m_TextSize.Width)/2f;
                    else
                        left = m_Icon.Width + m_ImageLeftMargin + m_TextGraphicSpace;
                    break;
                case ButtonAlign.Left:
                    if (m_Icon == null)
                        left = 5;
                    else
                        left = 5 + m_Icon.Width + 3;
                    break;
                case ButtonAlign.Center:
                    if (m_Icon == null)
                        left = (Width - m_TextSize.Width)/2f;
                    else
                        left = (Width + m_Icon.Width + 3 - m_TextSize.Width)/2f;
                    break;
                case ButtonAlign.Right:
                    if (m_Icon == null)
                        left = Width - (m_TextSize.Width + 5);
                    else
                        left = Width - (m_TextSize.Width + 5f);
                    break;
            }
            // Text is centered vertically only when it is shorter than the control: a height of 20
            // with text 13 high gives top 3.5. Taller text starts at 0 instead of a negative
            // offset.
            if (m_TextSize.Height < Height)
                top = (Height - m_TextSize.Height)/2f;

            // Gives a pressed look by moving the text one pixel down and right, only while the
            // mouse is down and TextShift is on.
            if (m_TextShift && m_State == State.Down)
            {
                left += 1;
                top += 1;
            }

            g.DrawString(Text, Font, m_textBrush, left, top);
        }

        private void DrawIconToButton(Graphics g)
        {
            if (m_Icon != null)
            {
                ImageAttributes attr = new ImageAttributes();

                if (m_TransparentIcon)
                    attr.SetColorKey(m_Icon.GetPixel(0, 0), m_Icon.GetPixel(0, 0));

                Rectangle dst = new Rectangle();

                Rectangle src = new Rectangle(0, 0, m_Icon.Width, m_Icon.Height);

                // The icon is centered vertically with integer division, so a 16-pixel icon in a
                // 20-pixel button sits at y = 2. With text 40 wide in an 80-wide button, Center
                // gives x = (80 - 16 - 3 - 40) / 2 = 10.5, cast to 10, and Right gives x = 80 -
                // (16 + 3 + 40 + 5) = 16.
                switch (m_ButtonAlign)
                {
                    case ButtonAlign.User:
                        dst = new Rectangle(m_ImageLeftMargin, (Height - m_Icon.Height)/2, m_Icon.Width, m_Icon.Height);
                        break;
                    case ButtonAlign.Left:
                        dst = new Rectangle(5, (Height - m_Icon.Height)/2, m_Icon.Width, m_Icon.Height);
                        break;
                    case ButtonAlign.Center:
                        dst = new Rectangle((int) ((Width - m_Icon.Width - 3 - m_TextSize.Width)/2f),
                            (Height - m_Icon.Height)/2, m_Icon.Width, m_Icon.Height);
                        break;
                    case ButtonAlign.Right:
                        dst = new Rectangle((int) (Width - (m_Icon.Width + 3 + m_TextSize.Width + 5f)),
                            (Height - m_Icon.Height)/2, m_Icon.Width, m_Icon.Height);
                        break;
                }

                if (m_State == State.Down && m_ImageShift)
                    dst.Offset(1, 1);

                // If drawing with the color-key attributes throws, the icon is drawn again without
                // them, so it still appears, just without transparency.
                try
                {
                    g.DrawImage(m_Icon, dst, 0, 0, m_Icon.Width, m_Icon.Height, GraphicsUnit.Pixel, attr);
                }
                catch (Exception)
                {
                    g.DrawImage(m_Icon, dst, src, GraphicsUnit.Pixel);
                }
                attr.Dispose();
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Releases the cached brushes and pen only when disposing from code, not on the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_brush?.Dispose();
                m_textBrush?.Dispose();
                m_pen?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clearing to the parent's BackColor makes the corners outside an ellipse show the
        /// parent's color before the button is redrawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = CreateGraphics();
            g.Clear(Parent.BackColor);
            DrawButton(g);
            g.Dispose();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>
        /// Draws the pressed look directly instead of invalidating, so the feedback shows while the
        /// mouse is still held; every draw helper reads the state set here.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_State = State.Down;
            Graphics g = CreateGraphics();
            DrawButton(g);
            g.Dispose();
        }

        /// <summary>
        /// Returns to Up and repaints at once, mirroring OnMouseDown.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            try
            {
                m_State = State.Up;
                Graphics g = CreateGraphics();
                DrawButton(g);
                g.Dispose();
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Left empty so the base class does not erase the background, since OnPaint clears it
        /// itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            ;
        }

        /// <summary>
        /// Refresh repaints synchronously, so the text switches to or from ForeColorDisabled before
        /// handlers of the base event run.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            Refresh();
            base.OnEnabledChanged(e);
        }

        #endregion
    }
}
