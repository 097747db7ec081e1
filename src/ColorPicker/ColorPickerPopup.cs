/*
 * Draws a drop-down colour chooser: a grid of preset boxes built from an R,G,B table and, when
 * full open is allowed, five custom colour slots, an add-to-custom button, a preview box, an
 * open/close triangle and a colour chart image that unfolds below. OnPaint lays out and renders
 * everything into an offscreen bitmap, and it is also what records the custom-slot, button and
 * preview rectangles that the mouse handlers hit-test against. While a mouse button is held,
 * moving updates a highlight and the selected colour and raises ColorChanged. Releasing over a
 * choice commits it and closes the popup through CloseColorPickerPopup, which raises CloseUp.
 * Losing focus only hides the popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Reflection;
#pragma warning disable 1591
namespace NORSALIO.ColorPicker
{
	internal class ColorPickerPopup : System.Windows.Forms.Control
    {
        #region Constants

        /// <summary>
        /// Boxes per grid row; GetCellIndex, the row count and the grid width all depend on it.
        /// </summary>
        internal const int m_numCols = 8;
        /// <summary>
        /// Gap in pixels between boxes and around the grid edge; each box occupies its size plus
        /// this margin in the layout.
        /// </summary>
        internal const int m_boxMargin = 2;

        #endregion

        #region Member variables

        /// <summary>
        /// Colour under the pointer or last picked; hover, chart sampling and clicks all write it
        /// directly.
        /// </summary>
        internal System.Drawing.Color m_SelectedColor;
        /// <summary>
        /// Whether this popup's colour chart is open.
        /// </summary>
        internal bool m_BitmapIsDisplayed;
        /// <summary>
        /// Rows needed for the preset palette, fixed in the constructor.
        /// </summary>
        internal int m_numRows;
        /// <summary>
        /// True only between mouse down and mouse up, so moves without a held button change
        /// nothing.
        /// </summary>
        internal bool m_captureMouse;
        internal bool m_AllowFullOpen;
        /// <summary>
        /// Results of GetCellIndex, kept as fields so UpdateHoverSelection can place the highlight
        /// from them.
        /// </summary>
        internal int m_cellIndex, m_currentRow, m_currentCol;
        /// <summary>
        /// Each row i holds red, green and blue at [i,0], [i,1] and [i,2].
        /// </summary>
        internal int[,] m_CurrentPalette;
        /// <summary>
        /// Heights with the chart folded and unfolded; both equal the grid height when full open is
        /// not allowed.
        /// </summary>
        internal int m_ClosedHeight;
        internal int m_OpenHeight;
        /// <summary>
        /// Slot the add button writes next; -1 means the first empty slot is filled, any other
        /// value writes that slot and then moves on.
        /// </summary>
        internal int m_NextCustomColorBox;

        /// <summary>
        /// Offscreen buffer and its Graphics; CreateMemoryBitmap rebuilds both whenever the control
        /// size changes.
        /// </summary>
        internal System.Drawing.Bitmap m_bmp;
        /// <summary>
        /// Chart image from the embedded resource, loaded on the first full-open paint and kept
        /// until Dispose.
        /// </summary>
        internal System.Drawing.Bitmap m_ColorBitmap;
        internal System.Drawing.Graphics m_graphics;

        #endregion

        #region Events

        /// <summary>
        /// Raised on every hover update while a button is held, not only when the colour actually
        /// differs.
        /// </summary>
        internal event System.EventHandler ColorChanged;
        internal event System.EventHandler CloseUp;

        #endregion

        #region Properties

        internal System.Drawing.Color m_BackColor = System.Drawing.Color.White;
        internal System.Drawing.Color m_BoxBdrColor = System.Drawing.Color.Black;
        internal System.Drawing.Color m_BdrColor = System.Drawing.Color.Black;
        internal System.Drawing.Pen m_HoverSelPen = new System.Drawing.Pen(System.Drawing.Color.White);
        /// <summary>
        /// Colour sampled from the chart; OnPaint resets it to Empty, so it only lives until the
        /// next full repaint.
        /// </summary>
        internal System.Drawing.Color m_CustomColor = new System.Drawing.Color();

        /// <summary>
        /// Highlighted rectangle and the one before it; the current one is redrawn in the box
        /// border colour to erase it before a new highlight is drawn.
        /// </summary>
        internal System.Drawing.Rectangle m_CurrentHoverSel = new System.Drawing.Rectangle();
        internal System.Drawing.Rectangle m_PrevHoverSel = new System.Drawing.Rectangle();
        /// <summary>
        /// Hit-test rectangles of the five custom slots, filled in by OnPaint in step with
        /// m_CustomPalette.
        /// </summary>
        internal System.Drawing.Rectangle[] m_CustomColorRect = new System.Drawing.Rectangle[5];
        /// <summary>
        /// Source area of the chart image; the destination keeps the same size, so chart pixels map
        /// one to one onto the screen.
        /// </summary>
        internal System.Drawing.Rectangle m_ColorImage_Rect = new System.Drawing.Rectangle(0, 0, 116, 63);
        internal System.Drawing.Rectangle m_ColorImage_Dest_Rect = new System.Drawing.Rectangle(0, 0, 116, 63);
        internal System.Drawing.Rectangle m_BoxGrid_Rect = new System.Drawing.Rectangle();
        internal System.Drawing.Rectangle m_CustomColorViewBox = new System.Drawing.Rectangle();
        internal System.Drawing.Color m_CustomColorViewBoxColor = new System.Drawing.Color();

        /// <summary>
        /// Size of one colour box; its X and Y are used as a moving cursor while OnPaint lays out
        /// the boxes.
        /// </summary>
        internal System.Drawing.Rectangle m_ColorBox_Rect = new System.Drawing.Rectangle(0, 0, 13, 9);
        internal System.Drawing.Rectangle m_DropDownTriangle_Rect = new System.Drawing.Rectangle(0, 0, 10, 8);
        internal System.Drawing.Rectangle m_AddToCustomColors_Rect = new System.Drawing.Rectangle(0, 0, 10, 8);
        /// <summary>
        /// Only stores the value; setting it neither repaints nor raises ColorChanged.
        /// </summary>
        internal System.Drawing.Color Color
        {
            get { return m_SelectedColor; }
            set
            {
                if (m_SelectedColor != value)
                {
                    m_SelectedColor = value;
                }
            }
        }
        /// <summary>
        /// Custom colours as ARGB integers; 0 marks an empty slot, which is painted in the
        /// background colour.
        /// </summary>
        internal int[] m_CustomPalette = new int[5];
        /// <summary>
        /// The setter copies into the existing five-slot array, so a longer array throws and a
        /// shorter one leaves the remaining slots unchanged.
        /// </summary>
        internal int[] CustomColors { get => m_CustomPalette; set => value.CopyTo(m_CustomPalette, 0); }
        #endregion

        #region Constructor

        /// <summary>
        /// ColorArray supplies the preset colours; AllowFullOpen adds the custom slots, buttons and
        /// chart.
        /// </summary>
        internal ColorPickerPopup(int[,] ColorArray, bool AllowFullOpen)
        {
            m_CurrentPalette = ColorArray;
            m_AllowFullOpen = AllowFullOpen;

            m_BitmapIsDisplayed = false;
            m_NextCustomColorBox = -1;

            // Rounds the number of palette entries up to whole rows: with 40 entries the upper
            // bound 39 gives 39/8 = 4, and 4*8 = 32 < 40 raises it to 5.
            m_numRows = (int)(Math.Floor((double)(m_CurrentPalette.GetUpperBound(0) / m_numCols)));
            if ((m_numRows * m_numCols) < (m_CurrentPalette.GetUpperBound(0) + 1)) m_numRows++;

            // With 5 rows this gives 5*(9+2)+3 = 58; the width is always 8*(13+2)+3 = 123.
            m_BoxGrid_Rect.Height = (m_numRows * (m_ColorBox_Rect.Height + m_boxMargin)) + 3;  //2 pix on perimiter of grid + 1 pix for bdr
            m_BoxGrid_Rect.Width = (m_numCols * (m_ColorBox_Rect.Width + m_boxMargin)) + 3;

            if (m_AllowFullOpen == true)
            {
                // Closed height leaves room for the triangle row plus 3 pixels; open height adds
                // the 63-pixel chart with its margins, 78 pixels more than the grid in all.
                m_ClosedHeight = m_BoxGrid_Rect.Height + m_DropDownTriangle_Rect.Height + (2 + 1);
                m_OpenHeight = m_BoxGrid_Rect.Height + m_DropDownTriangle_Rect.Height + 6 + m_ColorImage_Dest_Rect.Height + 1;
            }
            else
                m_ClosedHeight = m_OpenHeight = m_BoxGrid_Rect.Height;

            this.Location = new System.Drawing.Point(0, 0);
            Size = new Size(m_BoxGrid_Rect.Width, m_ClosedHeight);
            // A click must not take the focus from the ColorPicker, whose OnLostFocus closes the popup.
            SetStyle(ControlStyles.Selectable, false);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Redraws the whole control each time and copies it to the screen in one step;
        /// OnPaintBackground does nothing, so this draw covers every pixel.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Must run first, since the control may have changed height when the chart was opened
            // or closed.
            CreateMemoryBitmap();
            m_graphics.Clear(m_BackColor);

            m_ColorBox_Rect.X = m_boxMargin;
            m_ColorBox_Rect.Y = m_boxMargin;
            // Color here is the Color property, whose Empty value clears any colour sampled from
            // the chart.
            m_CustomColor = Color.Empty; //Clear out custom color if any

            // Boxes are filled left to right and wrapped by IncrementBoxPosition, which leaves the
            // cursor on the cell after the last preset.
            for (int i = 0; i <= m_CurrentPalette.GetUpperBound(0); i++)
            {
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(
                                        m_CurrentPalette[i, 0], m_CurrentPalette[i, 1], m_CurrentPalette[i, 2])))
                    m_graphics.FillRectangle(brush, m_ColorBox_Rect);
                using (System.Drawing.Pen pen = new System.Drawing.Pen(m_BoxBdrColor))
                    m_graphics.DrawRectangle(pen, m_ColorBox_Rect);
                IncrementBoxPosition();
            }

            if (m_AllowFullOpen == true)
            {
                // Draw custom color boxes
                for (int i = 0; i <= m_CustomPalette.GetUpperBound(0); i++)
                {
                    // A stored 0 counts as empty and is drawn in the background colour rather than
                    // as transparent black.
                    if (m_CustomPalette[i] != 0)
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(m_CustomPalette[i])))
                            m_graphics.FillRectangle(brush, m_ColorBox_Rect);
                    else
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_BackColor))
                            m_graphics.FillRectangle(brush, m_ColorBox_Rect);
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(m_BoxBdrColor))
                        m_graphics.DrawRectangle(pen, m_ColorBox_Rect);
                    // Records where each slot was drawn so later clicks and hovers can find it.
                    m_CustomColorRect[i] = m_ColorBox_Rect;
                    IncrementBoxPosition();
                }

                // Draw triangle button
                m_AddToCustomColors_Rect = m_ColorBox_Rect;
                // The add button follows the last custom slot, drawn as a left-pointing triangle.
                DrawTriangle(m_graphics, m_AddToCustomColors_Rect, 2);
                IncrementBoxPosition();

                // Draw custom color view box (current color)
                m_CustomColorViewBox = m_ColorBox_Rect;
                using (System.Drawing.Pen pen = new System.Drawing.Pen(m_BoxBdrColor))
                    m_graphics.DrawRectangle(pen, m_CustomColorViewBox);

                // Draw open/close triangle
                m_DropDownTriangle_Rect.X = m_BoxGrid_Rect.Width - m_DropDownTriangle_Rect.Width - m_boxMargin - 2;
                m_DropDownTriangle_Rect.Y = m_BoxGrid_Rect.Height;
                DrawTriangle(m_graphics, m_DropDownTriangle_Rect, 4);

                // Draw full color chart
                m_ColorImage_Dest_Rect.X = (Width - m_ColorImage_Rect.Width) / 2;   //center horizontally
                // Places the chart below the triangle row; with the popup closed this lies outside
                // the control and is clipped.
                m_ColorImage_Dest_Rect.Y = m_BoxGrid_Rect.Height + m_DropDownTriangle_Rect.Height + m_boxMargin + 1;    //2 pix margin and 1 pix for bdr
                m_ColorImage_Dest_Rect.Width = m_ColorImage_Rect.Width;
                m_ColorImage_Dest_Rect.Height = m_ColorImage_Rect.Height;

                Assembly assem = Assembly.GetExecutingAssembly();
                string[] s = assem.GetManifestResourceNames();
                // The chart image is loaded once and kept until the popup is disposed.
                if (m_ColorBitmap == null)
                    for (int i1 = 0; i1 <= s.GetUpperBound(0); i1++)
                        if (s[i1].IndexOf("palette") > 0) m_ColorBitmap = new Bitmap(assem.GetManifestResourceStream(s[i1]));
                m_graphics.DrawImage(m_ColorBitmap, m_ColorImage_Dest_Rect, m_ColorImage_Rect, GraphicsUnit.Pixel);
                using (System.Drawing.Pen pen = new System.Drawing.Pen(m_BoxBdrColor))
                    m_graphics.DrawRectangle(pen, m_ColorImage_Dest_Rect);
            }

            //Draw Border
            using (System.Drawing.Pen pen = new System.Drawing.Pen(m_BdrColor))
                m_graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);

            //Flush offscreen image to screen
            e.Graphics.DrawImage(m_bmp, 0, 0);
        }

        /// <summary>
        /// Skipping the background erase avoids flicker, because OnPaint overwrites the full area
        /// anyway.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do nothing
            //This will reduce the flickering
        }

        /// <summary>
        /// Starts tracking so that moves update the highlight until the button is released.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_captureMouse = true;
            UpdateHoverSelection(e);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_captureMouse) UpdateHoverSelection(e);
        }

        /// <summary>
        /// Each region below is tested on its own; a release in the preset grid closes the popup
        /// with the colour set during hovering.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_captureMouse = false;

            if (m_BoxGrid_Rect.Contains(e.X, e.Y)) CloseColorPickerPopup();
            if (m_AllowFullOpen == true)
            {
                System.Drawing.Graphics graphicsObject;
                // Draws straight onto the screen without repainting, so these changes last until
                // the next OnPaint.
                graphicsObject = CreateGraphics();

                if (m_DropDownTriangle_Rect.Contains(e.X, e.Y))
                {
                    // Erases the last highlight by drawing it in the box border colour.
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(m_BoxBdrColor))
                        graphicsObject.DrawRectangle(pen, m_PrevHoverSel);
                    System.Drawing.Color lineColor;
                    // Opening grows the control and points the triangle up; closing shrinks it and
                    // points the triangle down.
                    if (m_BitmapIsDisplayed == false)
                    {
                        lineColor = m_BackColor;
                        this.Height = m_OpenHeight;
                        DrawTriangle(graphicsObject, m_DropDownTriangle_Rect, 3);
                    }
                    else
                    {
                        lineColor = m_BdrColor;
                        this.Height = m_ClosedHeight;
                        DrawTriangle(graphicsObject, m_DropDownTriangle_Rect, 4);
                    }

                    m_BitmapIsDisplayed = (m_BitmapIsDisplayed == true ? false : true);
                    // When opening, the old bottom border line is painted over in the background
                    // colour; when closing, it is drawn again in the border colour.
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor))
                        graphicsObject.DrawLine(pen, 1, m_ClosedHeight - 1, Width - 2, m_ClosedHeight - 1);
                }

                if (m_CustomColorViewBox.Contains(e.X, e.Y))
                {
                    // Commits the colour last sampled from the chart; after a repaint this is
                    // Empty.
                    Color = m_CustomColor;
                    CloseColorPickerPopup();
                }

                if (m_AddToCustomColors_Rect.Contains(e.X, e.Y))
                {
                    // With no empty slot left, the first addition overwrites from the first slot.
                    if (m_NextCustomColorBox == (-1) && Array.IndexOf(m_CustomPalette, 0) < 0)
                        m_NextCustomColorBox = 0;
                    // Fills the first empty slot and then continues from the slot after it,
                    // whether or not that one is empty.
                    if (m_NextCustomColorBox == (-1))
                    {
                        // Fill rectangle with the first empty rectangle in the range
                        for (int i = 0; i <= m_CustomPalette.GetUpperBound(0); i++)
                            if (m_CustomPalette[i] == 0)
                            {
                                // Stored as ARGB, so an opaque colour is never 0 and the slot then
                                // counts as used.
                                m_CustomPalette[i] = m_CustomColor.ToArgb();
                                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_CustomColor))
                                    graphicsObject.FillRectangle(brush, ReduceRectangleSize(m_CustomColorRect[i]));
                                m_NextCustomColorBox = (i + 1);
                                break;
                            }
                    }
                    else
                    {
                        // Fill rectangle with the next increment
                        m_CustomPalette[m_NextCustomColorBox] = m_CustomColor.ToArgb();
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_CustomColor))
                            graphicsObject.FillRectangle(brush, ReduceRectangleSize(m_CustomColorRect[m_NextCustomColorBox]));
                        m_NextCustomColorBox = m_NextCustomColorBox + 1;
                    }
                    // After slot 4 the index wraps to 0, so later additions overwrite from the
                    // start.
                    if (m_NextCustomColorBox == (m_CustomPalette.GetUpperBound(0) + 1))
                        m_NextCustomColorBox = 0; // Switch to overwrite mode
                }

                // User selected a new custom color
                for (int i = 0; i <= m_CustomColorRect.GetUpperBound(0); i++)
                    if (m_CustomColorRect[i].Contains(e.X, e.Y))
                    {
                        // An empty slot gives Color.FromArgb(0), transparent black.
                        Color = System.Drawing.Color.FromArgb(m_CustomPalette[i]);
                        CloseColorPickerPopup();
                        break;
                    }
                graphicsObject.Dispose();
            }

        }

        /// <summary>
        /// Releases the offscreen Graphics before its bitmap, then the chart image and the hover
        /// pen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_graphics?.Dispose();
                m_bmp?.Dispose();
                m_ColorBitmap?.Dispose();
                m_HoverSelPen.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private methods

        /// <summary>
        /// Only hides the control; unlike CloseColorPickerPopup it does not reset the height or
        /// raise CloseUp.
        /// </summary>
        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            Visible = false;
        }

        /// <summary>
        /// Steps the layout cursor one cell: X runs 2, 17, 32, ... 107, and at 107 the test
        /// 107+13+2+1 &gt;= 123 wraps it to X = 2 on the next row down.
        /// </summary>
        private void IncrementBoxPosition()
        {
            if ((m_ColorBox_Rect.X + (m_ColorBox_Rect.Width + m_boxMargin + 1)) >= m_BoxGrid_Rect.Width)
            {    // Reset to leftmost position
                m_ColorBox_Rect.X = m_boxMargin;
                // Go to the next row
                m_ColorBox_Rect.Y = m_ColorBox_Rect.Y + (m_ColorBox_Rect.Height + m_boxMargin);
            }
            else
                m_ColorBox_Rect.X = m_ColorBox_Rect.X + (m_ColorBox_Rect.Width + m_boxMargin);
        }

        /// <summary>
        /// Folds the chart and hides before raising CloseUp, so handlers see the popup already
        /// closed.
        /// </summary>
        internal void CloseColorPickerPopup()
        {
            this.Height = m_ClosedHeight;
            m_BitmapIsDisplayed = false;
            Visible = false;

            if (CloseUp != null) CloseUp(this, EventArgs.Empty);
        }

        internal void OpenColorPickerPopup()
        {
            this.Visible = true;
        }

        /// <summary>
        /// Moves the rectangle one pixel in on the top and left and shrinks it by one, so a fill
        /// stays inside the border DrawRectangle drew around it.
        /// </summary>
        private Rectangle ReduceRectangleSize(Rectangle rectangle)
        {
            rectangle.X += 1;
            rectangle.Y += 1;
            rectangle.Height -= 1;
            rectangle.Width -= 1;
            return rectangle;
        }

        /// <summary>
        /// Showing resets the drag state, moves the popup to x, y and brings it in front of its
        /// siblings; hiding folds the chart without raising CloseUp.
        /// </summary>
        internal void Display(bool visible, int x, int y)
        {
            if (visible == true)
            {
                m_captureMouse = false;
                Left = x;
                Top = y;
                this.BringToFront();
            }
            else
            {
                Height = m_ClosedHeight;
                m_BitmapIsDisplayed = false;
            }
            Visible = visible;
        }

        /// <summary>
        /// Called on mouse down and on moves while a button is held, drawing directly on the
        /// screen.
        /// </summary>
        private void UpdateHoverSelection(System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Graphics graphicsObject;
            graphicsObject = CreateGraphics();
            // Restores the highlight drawn last to the normal box border before a new highlight is
            // drawn.
            using (Pen pen = new Pen(m_BoxBdrColor))
                graphicsObject.DrawRectangle(pen, m_CurrentHoverSel);

            //Update hover selection graphic
            if (m_BoxGrid_Rect.Contains(e.X, e.Y))
            {
                GetCellIndex(e.X, e.Y);
                m_PrevHoverSel = m_CurrentHoverSel;
                // Rebuilds the box position from the cell: column 2, row 2 gives 2*15+2 = 32 and
                // 2*11+2 = 24, the same place OnPaint drew that box.
                m_CurrentHoverSel = new System.Drawing.Rectangle(m_currentCol * (m_ColorBox_Rect.Width + m_boxMargin) + m_boxMargin,
                    m_currentRow * (m_ColorBox_Rect.Height + m_boxMargin) + m_boxMargin, m_ColorBox_Rect.Width, m_ColorBox_Rect.Height);
                graphicsObject.DrawRectangle(m_HoverSelPen, m_CurrentHoverSel);
            }

            if (m_AllowFullOpen == true)
            {
                // Update full color chart
                if ((m_BitmapIsDisplayed == true) && (m_ColorImage_Dest_Rect.Contains(e.X, e.Y)))
                {
                    // Converts the pointer to chart-image coordinates; because source and
                    // destination have the same size, no scaling is needed.
                    m_SelectedColor = m_ColorBitmap.GetPixel(e.X - m_ColorImage_Dest_Rect.X, e.Y - m_ColorImage_Dest_Rect.Y);
                    m_CustomColor = m_SelectedColor;

                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_SelectedColor))
                        graphicsObject.FillRectangle(brush, ReduceRectangleSize(m_CustomColorViewBox));
                }

                // Update custom color (view) box
                if (m_CustomColorViewBox.Contains(e.X, e.Y))
                {
                    // Selecting the preview box restores the chart colour last sampled.
                    m_SelectedColor = m_CustomColor;
                    m_PrevHoverSel = m_CurrentHoverSel;
                    m_CurrentHoverSel = m_CustomColorViewBox;
                    graphicsObject.DrawRectangle(m_HoverSelPen, m_CurrentHoverSel);
                }

                for (int i = 0; i <= m_CustomColorRect.GetUpperBound(0); i++)
                    if (m_CustomColorRect[i].Contains(e.X, e.Y))
                    {
                        m_SelectedColor = System.Drawing.Color.FromArgb(m_CustomPalette[i]);
                        m_PrevHoverSel = m_CurrentHoverSel;
                        m_CurrentHoverSel = m_CustomColorRect[i];
                        graphicsObject.DrawRectangle(m_HoverSelPen, m_CurrentHoverSel);
                        break;
                    }
            }

            // GetCellIndex has already raised this once for a hover in the grid, so that case
            // raises it twice.
            if (ColorChanged != null) ColorChanged(this, EventArgs.Empty);
            graphicsObject.Dispose();
        }

        /// <summary>
        /// Turns a point into column, row and palette index, snapping to the last palette entry
        /// when the point lies past it, then sets the selected colour.
        /// </summary>
        private void GetCellIndex(int x, int y)
        {
            //Figure column count
            m_currentCol = (int)(Math.Floor((double)(x / (m_ColorBox_Rect.Width + m_boxMargin))));
            if (m_currentCol > (m_numCols - 1)) m_currentCol = (m_numCols - 1);

            //Figure Row Count
            m_currentRow = (int)(Math.Floor((double)(y / (m_ColorBox_Rect.Height + m_boxMargin))));
            if (m_currentRow == m_numRows) m_currentRow = (m_numRows - 1);

            // Reduces to row*8 + col, so row 2, column 2 gives index 18.
            m_cellIndex = (m_currentRow * 7) + ((7 - (7 - m_currentCol)) + (m_currentRow));

            if (m_cellIndex > m_CurrentPalette.GetUpperBound(0))
            {
                // Example: with 37 entries (upper bound 36) a point in a blank cell of the last
                // row snaps to column 36 % 8 = 4 of row 5, index 36.
                m_currentCol = m_CurrentPalette.GetUpperBound(0) % m_numCols;
                m_currentRow = m_numRows - 1;
                m_cellIndex = m_CurrentPalette.GetUpperBound(0);
            }

            m_SelectedColor = System.Drawing.Color.FromArgb(m_CurrentPalette[m_cellIndex, 0],
                                                        m_CurrentPalette[m_cellIndex, 1],
                                                        m_CurrentPalette[m_cellIndex, 2]);

            if (ColorChanged != null) ColorChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the buffer only when the size differs, disposing the old Graphics before its
        /// bitmap.
        /// </summary>
        private void CreateMemoryBitmap()
        {
            if (m_bmp == null || m_bmp.Width != this.Width || m_bmp.Height != this.Height)
            {
                m_graphics?.Dispose();
                m_bmp?.Dispose();
                m_bmp = new Bitmap(Width, Height);
                m_graphics = System.Drawing.Graphics.FromImage(m_bmp);
            }
        }

        /// <summary>
        /// Clears the rectangle to the background colour, then fills a black triangle pointing in
        /// drawDirection.
        /// </summary>
        private void DrawTriangle(System.Drawing.Graphics graphicsObject, System.Drawing.Rectangle rectangle, int drawDirection)
        {
            System.Drawing.Point[] points = new Point[3];
            switch (drawDirection) //Triangle Drawing Direction {1 Right, 2 Left, 3 Up, 4 Down}
            {
                
                case 1:
                    points[0] = new Point(rectangle.X, rectangle.Y);
                    points[1] = new Point(rectangle.X + rectangle.Width, rectangle.Y + (rectangle.Height / 2));
                    points[2] = new Point(rectangle.X, rectangle.Y + rectangle.Height);
                    break;
                case 2:
                    points[0] = new Point(rectangle.X + rectangle.Width, rectangle.Y);
                    points[1] = new Point(rectangle.X, rectangle.Y + (rectangle.Height / 2));
                    points[2] = new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
                    break;
                case 3:
                    points[0] = new Point(rectangle.X + (rectangle.Width / 2), rectangle.Y);
                    points[1] = new Point(rectangle.X, rectangle.Y + rectangle.Height);
                    points[2] = new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
                    break;
                case 4:
                    points[0] = new Point(rectangle.X + rectangle.Width, rectangle.Y);
                    points[1] = new Point(rectangle.X, rectangle.Y);
                    points[2] = new Point(rectangle.X + (rectangle.Width / 2), rectangle.Y + rectangle.Height);
                    break;
            }
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_BackColor))
                graphicsObject.FillRectangle(brush, rectangle);
            graphicsObject.FillPolygon(System.Drawing.Brushes.Black, points);
        }

        /// <summary>
        /// Clears the rectangle, then fills a black polygon; case 2 traces a left-pointing arrow
        /// with its head in the left third and a shaft one third as tall.
        /// </summary>
        private void DrawArrow(System.Drawing.Graphics graphicsObject, System.Drawing.Rectangle rectangle, int drawDirection)
        {
            System.Drawing.Point[] points = new Point[8];
            switch (drawDirection) //Arrow Drawing Direction {1 Right, 2 Left, 3 Down, 4 Up}
            {
                case 2:
                    points[0] = new Point(rectangle.X, rectangle.Y + rectangle.Height / 2);
                    points[1] = new Point(rectangle.X + rectangle.Width / 3, rectangle.Y);
                    points[2] = new Point(rectangle.X + rectangle.Width / 3, rectangle.Y + rectangle.Height / 3);
                    points[3] = new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 3);
                    points[4] = new Point(rectangle.X + rectangle.Width, rectangle.Y + (rectangle.Height / 3) * 2);
                    points[5] = new Point(rectangle.X + rectangle.Width / 3, rectangle.Y + (rectangle.Height / 3) * 2);
                    points[6] = new Point(rectangle.X + rectangle.Width / 3, rectangle.Y + rectangle.Height);
                    points[7] = new Point(rectangle.X, rectangle.Y + rectangle.Height / 2);
                    break;
                case 1:
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_BackColor))
                graphicsObject.FillRectangle(brush, rectangle);
            graphicsObject.FillPolygon(System.Drawing.Brushes.Black, points);
        }

        #endregion

        #endregion
    }
}
