using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

namespace NORSALIO.ColorTab
{
	#region ColorTabSelectorControl helper classes

	/// <summary>
	/// Tab selector control
	/// </summary>
	public class ColorTabSelector : Control
	{
		/// <summary>
		/// The attribute is on the bool field; the scrollbar below is a child in Controls.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "By design")]
		private bool _IsInit = false;
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "By design")]
		private VScrollBar _ScrollBar;
		/// <summary>
		/// Set in EndInit to the largest item Bottom; zero until then.
		/// </summary>
		private int _RowHeight;
		/// <summary>
		/// -1 means no row is selected; HitTest returns -1 for header or empty-space clicks.
		/// </summary>
		private int _SelectedRow = -1;
		private IList _ColorTabList;
		private DataTable _DataSource;
		private Color _BorderColor = Color.Black;
		private Font _HeaderFont = new Font("Tahoma", 9, FontStyle.Regular);
		private Color _HeaderBackColor = Color.WhiteSmoke;
		private Color _HeaderForeColor = Color.Black;
		private Color _SelectionBackColor = Color.WhiteSmoke;
		private Color _SelectionForeColor = Color.Black;
		private Color _SelectionBorderColor = Color.Black;
		private Color _RowSeparatorColor = Color.WhiteSmoke;
		private bool _ShowGradient = false;
		private Color _GradientStartColor = Color.WhiteSmoke;
		private Color _GradientEndColor = Color.SteelBlue;
		private ColorTabSelectorStyle _Style;
		private Color _ForeColor = Color.Black;
		private Color _BackColor = Color.White;
		private ColorTabSelectorShowMode _ShowTabSelector;
		private bool _ShowBorder = true;

		/// <summary>
		/// Border size inner the control
		/// </summary>
		private int BorderSize
		{
			// Fixed at one pixel; row layout and hit testing both offset by this amount.
			get { return 1; }
		}

		/// <summary>
		/// Raised when an appearance property changes
		/// </summary>
		internal event EventHandler Changed;

		/// <summary>
		/// The scrollbar is a child control, so it sits on top of the painted rows at the right
		/// edge; OnResize positions it.
		/// </summary>
		internal ColorTabSelector()
		{
			this._ScrollBar = new VScrollBar();
			this._ScrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
			Controls.Add(this._ScrollBar);
			this._ColorTabList = new ArrayList();
		}

		/// <summary>
		/// Control's predefined styles
		/// </summary>
		public ColorTabSelectorStyle Style
		{
			set
			{
				this._Style = value;
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._Style; }
		}

		/// <summary>
		/// Border color
		/// </summary>
		public virtual Color BorderColor
		{
			set { this._BorderColor = value; }
			get { return this._BorderColor; }
		}

		/// <summary>
		/// Selected row
		/// </summary>
		internal virtual int SelectedRow
		{
			set
			{
				this._SelectedRow = value;
				// Every assignment repaints, including a click on the row already selected.
				Refresh();
			}
			get { return this._SelectedRow; }
		}
	
		/// <summary>
		/// Columns to show in the header
		/// </summary>
		internal virtual IList ColorTabList
		{
			get { return this._ColorTabList; }
		}
	
		/// <summary>
		/// Gets or sets the data souce
		/// </summary>
		internal virtual DataTable DataSource
		{
			set
			{
				this._DataSource = value;
				OnDataSourceChanged();
			}
			get { return this._DataSource; }
		}
	
		/// <summary>
		/// Gets or sets the top row index
		/// </summary>
		internal virtual int TopRowIndex
		{
			set
			{
				// VScrollBar throws if the value is outside Minimum..Maximum.
				this._ScrollBar.Value = value;
				Refresh();
			}
			get { return this._ScrollBar.Value; }
		}
		
		/// <summary>
		/// Gets the row count
		/// </summary>
		internal virtual int RowCount
		{
			get
			{
				if (DataSource != null)
					return DataSource.Rows.Count;
				else
					return 0;
			}
		}
	
		/// <summary>
		/// Header row font
		/// </summary>
		public virtual Font HeaderFont
		{
			set { this._HeaderFont = value; }
			get { return this._HeaderFont; }
		}
	
		/// <summary>
		/// Header row back color
		/// </summary>
		public virtual Color HeaderBackColor
		{
			set { this._HeaderBackColor = value; }
			get { return this._HeaderBackColor; }
		}
	
		/// <summary>
		/// Header row fore color
		/// </summary>
		public virtual Color HeaderForeColor
		{
			set { this._HeaderForeColor = value; }
			get { return this._HeaderForeColor; }
		}
		
		/// <summary>
		/// Background color of the selected row
		/// </summary>
		public virtual Color BackColorSelected
		{
			set { this._SelectionBackColor = value; }
			get { return this._SelectionBackColor; }
		}
	
		/// <summary>
		/// Forecolor of the selected row
		/// </summary>
		public virtual Color ForeColorSelected
		{
			set { this._SelectionForeColor = value; }
			get { return this._SelectionForeColor; }
		}
		
		/// <summary>
		/// Border color of the selected row
		/// </summary>
		public virtual Color BorderColorSelected
		{
			set { this._SelectionBorderColor = value; }
			get { return this._SelectionBorderColor; }
		}
	
		/// <summary>
		/// Color of the row separator
		/// </summary>
		public virtual Color RowSeparatorColor
		{
			set { this._RowSeparatorColor = value; }
			get { return this._RowSeparatorColor; }
		}

		/// <summary>
		/// Start color in gradient filling of the header row
		/// </summary>
		public virtual Color GradientStartColor
		{
			set 
			{
				this._GradientStartColor = value; 
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._GradientStartColor; }
		}

		/// <summary>
		/// End color in gradient filling of the header row
		/// </summary>
		public virtual Color GradientEndColor
		{
			set 
			{
				this._GradientEndColor = value;
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._GradientEndColor; }
		}

		/// <summary>
		/// Show gradient or not
		/// </summary>
		public virtual bool ShowGradient
		{
			set 
			{
				this._ShowGradient = value;
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._ShowGradient; }
		}

		/// <summary>
		/// ForeColor
		/// </summary>
		public override Color ForeColor
		{
			set 
			{
				this._ForeColor = value;
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._ForeColor; }
		}

		/// <summary>
		/// BackColor
		/// </summary>
		public override Color BackColor
		{
			set 
			{
				this._BackColor = value;
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._BackColor ; }
		}
		
		/// <summary>
		/// Show the tab selector over 4-scrollbar button or not
		/// </summary>
		public ColorTabSelectorShowMode ShowTabSelector
		{
			set 
			{
				this._ShowTabSelector = value; 
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._ShowTabSelector; }
		}

		/// <summary>
		/// Show the form border or not
		/// </summary>
		public bool ShowBorder
		{
			set 
			{
				this._ShowBorder = value; 
				if (this.Changed != null)
					this.Changed(this, EventArgs.Empty);
			}
			get { return this._ShowBorder; }
		}

		/// <summary>
		/// Called when the data source has been changed.
		/// </summary>
		internal virtual void OnDataSourceChanged()
		{
			// With no data, scrollbar settings are kept as they were.
			if (DataSource == null)
				return;

			// Rows plus one header row; if they all fit in the height, scrolling is turned off.
			// Example: 5 rows of 20 px need 120 px.
			if (((DataSource.Rows.Count + 1) * this._RowHeight) <= Height)
			{
				this._ScrollBar.Visible = false;
				this._ScrollBar.Value = 0;
				this._SelectedRow = -1;
				return;
			}
			this._ScrollBar.Visible = true;
			this._ScrollBar.Value = 0;
			// A LargeChange of 1 with Maximum RowCount-1 lets Value reach the last row, so the
			// last row can be scrolled to the top.
			this._ScrollBar.LargeChange = 1;
			this._ScrollBar.Maximum = this.RowCount-1;

			// Selection is reset with or without the scrollbar.
			this._SelectedRow = -1;
		}
	
		/// <summary>
		/// Start iniziatization
		/// </summary>
		internal virtual void BeginInit()
		{
			// While this flag is set, Refresh does nothing, so columns can be added without
			// repainting each time.
			this._IsInit = true;
			this.ColorTabList.Clear();
		}
	
		/// <summary>
		/// End iniziatization
		/// </summary>
		internal virtual void EndInit()
		{
			/* The row height is equal to the largest column height
			 */
			this._RowHeight = 0;

			// Update row height
			foreach (ColorTabSelectorItem o in this._ColorTabList)
			{
				Rectangle rect = o.Bounds;
				// Uses Bottom, not Height, so an item placed lower makes the row taller; the
				// header and data rows share this height.
				this._RowHeight = Math.Max(this._RowHeight,rect.Bottom);
			}

			this._IsInit = false;
			// Scrollbar visibility depends on _RowHeight, so it has to be recomputed after the
			// height is known.
			OnDataSourceChanged();
			Refresh();
		}
	
		/// <summary>
		/// Refresh control
		/// </summary>
		public override void Refresh()
		{
			// Skips invalidation during BeginInit/EndInit; EndInit calls Refresh itself
			// afterwards.
			if (this._IsInit)
				return;

			Invalidate();
		}
	
		/// <summary>
		/// Control background, do not paint
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{}
	
	
		/// <summary>
		/// Control drawing routine
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Rows are painted from _RowHeight downward and the background is not erased, so every
			// pixel must be covered here to avoid leftover drawing.
			if (DataSource == null)
				e.Graphics.Clear(Color.White);
			else
			{
				OnPaintColumns(e);
				OnPaintRows(e);
			}
			// Width-1 and Height-1 because DrawRectangle covers one more pixel than the size,
			// which keeps the frame inside the control.
			using (Pen pen = new Pen(this._BorderColor))
				e.Graphics.DrawRectangle(pen,
					new Rectangle(0 , 0,  this.Width - 1, this.Height - 1));
		}
	
		/// <summary>
		/// Paint header row
		/// </summary>
		/// <param name="e"></param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Drawing.Graphics.DrawString(System.String,System.Drawing.Font,System.Drawing.Brush,System.Drawing.RectangleF,System.Drawing.StringFormat)", Justification = "By design")]
		internal virtual void OnPaintColumns(PaintEventArgs e)
		{
			foreach (ColorTabSelectorItem o in this._ColorTabList)
			{
				Rectangle r = o.Bounds;
				// Adds one scaled pixel so the header cell overlaps the first row's top edge.
				r.Height = r.Height + ManualScale.Height(e.Graphics,1);
			
				// Gradient fill
				if (this._ShowGradient)
					Gradient.FillRectangle(e.Graphics, r , this._GradientStartColor, this._GradientEndColor,1);
				else
					using (SolidBrush brush = new SolidBrush(_HeaderBackColor))
						e.Graphics.FillRectangle(brush, r);
				
				// Draw caption centered
				using (SolidBrush brush = new SolidBrush(this.HeaderForeColor))
					StringTools.DrawCenteredText(
						o.HeaderText ,
						brush, 
						this.HeaderFont , 
						e.Graphics,
						r);
				
				// Draw column border
				using (Pen pen = new Pen(_BorderColor))
					e.Graphics.DrawRectangle(pen,r);
			}
		}
	
		/// <summary>
		/// Paint each row
		/// </summary>
		/// <param name="e"></param>
		internal virtual void OnPaintRows(PaintEventArgs e)
		{
			// Rows start just below the header, whose height is the same _RowHeight.
			int yCurrent = this._RowHeight + this.BorderSize;

			// Starts from the scrollbar value, so rows above the top one are not drawn.
			for (int rowIndex = this.TopRowIndex; rowIndex < this.RowCount; rowIndex++)
			{
				DataRow row = this.DataSource.Rows[rowIndex];

				foreach (ColorTabSelectorItem o in this._ColorTabList)
				{
					Rectangle r = o.Bounds;
					// Item bounds keep their header X, so data cells line up under their column
					// captions.
					r.Offset(this.BorderSize, yCurrent + this.BorderSize);

					// Draw row item
					if (rowIndex == this.SelectedRow)
						o.OnPaintSelected(this, row, e, r);
					else
						o.OnPaint(this, row, e, r);
				}

				// Draw row border or separator
				if (rowIndex == this.SelectedRow)
				{
					Rectangle r;
					if(this._ScrollBar.Visible)
					{
						// When the scrollbar is visible the width is immediately overwritten, so
						// the frame spans the control minus the two borders.
						r = new Rectangle(0,yCurrent , Width - _ScrollBar.Width  , _RowHeight);
						r.Width= Width - BorderSize * 2;
					}
					else
					{
						r = new Rectangle(0,yCurrent , Width   , _RowHeight);
					}
					using (Pen pen = new Pen(this.BorderColorSelected))
						e.Graphics.DrawRectangle(pen, r);

				}
				else
					using (SolidBrush brush = new SolidBrush(this.RowSeparatorColor))
						e.Graphics.FillRectangle(brush, 0, yCurrent + this._RowHeight - 1, Width, 1);

				yCurrent = yCurrent + this._RowHeight;
				// Stops once the next row would start past the bottom border; the area below the
				// last row is then left unfilled.
				if (yCurrent > Height - BorderSize)
					return;
			}

			// Draw empty space after rows
			e.Graphics.FillRectangle(SystemBrushes.ControlDark, new Rectangle(0, yCurrent, Width, this.Height - yCurrent));
		}

		/// <summary>
		/// Paint list when scrollbar value changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void scrollBar_ValueChanged(object sender, EventArgs e)
		{
			Refresh();
		}
	
		/// <summary>
		/// On control resizing, change the scrollbar bounds too
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Keeps the scrollbar flush with the right edge and full height after every resize.
			this._ScrollBar.Bounds = new Rectangle(this.Width - this._ScrollBar.Width  , 0, this._ScrollBar.Width, this.Height);
		}
	
		/// <summary>
		/// Mouse event, select a row on mouse down
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A click on the header or below the last row sets -1 and clears the selection.
			this.SelectedRow = this.HitTest(e.Y);
		}
	
		/// <summary>
		/// Get the row index for the specified y coordinate
		/// </summary>
		/// <param name="yPixel">y coordinate</param>
		internal virtual int HitTest(int yPixel)
		{
			// Clicks on the header return -1, as do clicks when _RowHeight is 0.
			if (yPixel <= _RowHeight)
				return -1;

			int yCurrent = _RowHeight + BorderSize;
			for (int rowIndex = TopRowIndex; rowIndex < this.RowCount; rowIndex++)
			{
				// Both ends are inclusive, so a y on the boundary between rows hits the upper one;
				// this matches the layout in OnPaintRows.
				if (yPixel >= yCurrent && yPixel <= yCurrent + _RowHeight)
					return rowIndex;

				yCurrent = yCurrent + _RowHeight;
				// Same stop condition as painting, so rows that are not drawn cannot be hit.
				if (yCurrent > Height - BorderSize)
					break;
			}
			return -1;
		}

		/// <summary>
		/// Draw the 4 scroll buttons
		/// </summary>
		/// <param name="r">Rectangle to fill</param>
		/// <param name="g">Graphics sheet</param>
		/// <param name="pos">Position (0=right,1=left)</param>
		internal void DrawTabSelectorListButton(Rectangle r, Graphics g, int pos)
		{
			// Fill
			if (this._ShowGradient)
				Gradient.FillRectangle(g, r , this.GradientStartColor, this.GradientEndColor,0);
			else
				using (SolidBrush brush = new SolidBrush(this.BackColor))
					g.FillRectangle(brush, r);
			
			// Draw border
			if (this._ShowBorder)
				using (Pen pen = new Pen(this.BorderColor))
					g.DrawRectangle(pen, r);
			
			// Margin is a fifth of the width on every side, e.g. a 20 px button draws its triangle
			// in a 12 px square.
			int m = r.Width / 5;
			r.Inflate(-m, -m);
			
			// Position 0 gives Triangle direction 4 and any other value direction 3.
			if(pos.Equals(0))
				Draw.Triangle(g, r , this.ForeColor, 4);
			else
				Draw.Triangle(g, r , this.ForeColor, 3);
		}

		/// <summary>
		/// Draw the 4 scroll button
		/// </summary>
		/// <param name="r">Rectangle to fill</param>
		/// <param name="g">Graphics sheet</param>
		/// <param name="dir">Direction (0=right,1=left)</param>
		internal void DrawTabSelectorScrollButton(Rectangle r, Graphics g, int dir)
		{
			// Fill
			if (this._ShowGradient)
				Gradient.FillRectangle(g, r , this.GradientStartColor, this.GradientEndColor,0);
			else
				using (SolidBrush brush = new SolidBrush(this.BackColor))
					g.FillRectangle(brush, r);
			
			// Draw border
			if (this._ShowBorder)
				using (Pen pen = new Pen(this.BorderColor))
					g.DrawRectangle(pen, r);
			
			int m = r.Width / 5;
			r.Inflate(-m, -m);

			// Direction 0 gives Triangle direction 2 and any other value direction 1.
			if(dir.Equals(0))
				Draw.Triangle(g, r , this.ForeColor, 2);
			else
				Draw.Triangle(g, r , this.ForeColor, 1);
		}
	}
	#endregion
	#region Other helper classes
	/// <summary>
	/// Some string utility classes
	/// </summary>
	internal static class StringTools
	{
		/// <summary>
		/// Draw centered text
		/// </summary>
		/// <param name="text">text to print</param>
		/// <param name="fgBrush">text color</param>
		/// <param name="font">font</param>
		/// <param name="g">graphics sheet</param>
		/// <param name="bounds">rectangle to center the text in</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "By design")]
		internal static void DrawCenteredText(string text, Brush fgBrush, Font font,  Graphics g, Rectangle bounds)
		{
			int h = 0;
			int v = 0;

			// Measure text
			SizeF proportion = g.MeasureString(text, font);

			// Calc horizontal centering
			h = (bounds.Width  / 2) - ((int)(proportion.Width/2)) + bounds.X;
				// Calc vertical centering
			v = (bounds.Height / 2) - ((int)(proportion.Height/2)) + bounds.Y;

			// Draw centered text
			g.DrawString(text, font, fgBrush, h, v);
		}
	}

	/// <summary>
	/// Draw several shapes
	/// </summary>
	internal static class Draw
	{
		#region Diamond

		/// <summary>
		/// Draw a diamond in the exact center of the rect
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rct"></param>
		/// <param name="color"></param>
		/// <param name="showBorder"></param>
		/// <param name="borderColor"></param>
		internal static void Diamond(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor)
		{
			// Calc center
			int x = rct.Left + (int)((rct.Right - rct.Left) / 2);
			int y = rct.Top + (int)((rct.Bottom - rct.Top) / 2);

			// The shape spans the whole rectangle size around that point.
			DiamondAtPoint(g, new Point(x,y), new Size(rct.Width, rct.Height), color,showBorder, borderColor);
		}
		
		/// <summary>
		/// Draw a diamond in the specified point
		/// </summary>
		/// <param name="g"></param>
		/// <param name="p"></param>
		/// <param name="s"></param>
		/// <param name="color"></param>
		/// <param name="showBorder"></param>
		/// <param name="borderColor"></param>
		internal static void DiamondAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{
			// Top and left edges are computed from the centre; odd sizes put the extra pixel on
			// the bottom and right.
			int t = (point.Y - (size.Height / 2));
			int l = (point.X - (size.Width / 2));
			int r = (l + size.Width);
			int b = (t + size.Height);

			Point[] points = new Point[4];
			points[0] = new Point(point.X, t);
			points[1] = new Point(r, point.Y);
			points[2] = new Point(point.X, b);
			points[3] = new Point(l, point.Y);

			using (SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, points);
			if (showBorder)
				using (Pen pen = new Pen(borderColor))
					g.DrawPolygon(pen,points);
		}

		/// <summary>
		/// Draw a square in the exact center of rect
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rct"></param>
		/// <param name="color"></param>
		/// <param name="showBorder"></param>
		/// <param name="borderColor"></param>
		internal static void Square(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor)
		{
			// Calc center
			int x = rct.Left + (int)((rct.Right - rct.Left) / 2);
			int y = rct.Top + (int)((rct.Bottom - rct.Top) / 2);
			
			SquareAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}

		/// <summary>
		/// Draw a square in the specified point
		/// </summary>
		/// <param name="g"></param>
		/// <param name="p"></param>
		/// <param name="s"></param>
		/// <param name="color"></param>
		/// <param name="showBorder"></param>
		/// <param name="borderColor"></param>
		internal static void SquareAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{
			Rectangle r = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2,  size.Width, size.Height);
			using (SolidBrush brush = new SolidBrush(color))
				g.FillRectangle(brush, r);
			if (showBorder)
				using (Pen pen = new Pen(borderColor))
					g.DrawRectangle(pen, r);
		}

		/// <summary>
		/// Draw a cricle in the exact centred od rect
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rct"></param>
		/// <param name="color"></param>
		/// <param name="showBorder"></param>
		/// <param name="borderColor"></param>
		internal static void Circle(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor)
		{
			// Calc center
			int x = rct.Left + (int)((rct.Right - rct.Left) / 2);
			int y = rct.Top + (int)((rct.Bottom - rct.Top) / 2);
			
			CircleAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}
		
		/// <summary>
		/// Draw a circle in the specified point
		/// </summary>
		/// <param name="g"></param>
		/// <param name="p"></param>
		/// <param name="s"></param>
		/// <param name="color"></param>
		/// <param name="showBorder"></param>
		/// <param name="borderColor"></param>
		internal static void CircleAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{
			Rectangle r = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2,  size.Width, size.Height);
			using (SolidBrush brush = new SolidBrush(color))
				g.FillEllipse(brush, r);
			if (showBorder)
				using (Pen pen = new Pen(borderColor))
					g.DrawEllipse(pen, r);
		}

		#endregion

		#region Triangle
	
		/// <summary>
		/// Draws a triangle
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="color"></param>
		/// <param name="drawDirection"></param>
		internal static void Triangle(Graphics g, Rectangle rct, Color color, int drawDirection)
		{
			Point[] points = new Point[3];
	
			// Any direction outside 1..4 leaves all three points at (0,0), so nothing visible is
			// drawn.
			switch (drawDirection)
			{
				case 1: // left
					points[0] = new Point(rct.X, rct.Y);
					points[1] = new Point(rct.X+rct.Width, rct.Y+rct.Height/2);
					points[2] = new Point(rct.X, rct.Y+rct.Height);
					break;
	
				case 2: // right
					points[0] = new Point(rct.X+rct.Width, rct.Y);
					points[1] = new Point(rct.X, rct.Y+rct.Height/2);
					points[2] = new Point(rct.X+rct.Width, rct.Y+rct.Height);
					break;
				case 3: // up
					points[0] = new Point(rct.X+rct.Width/2, rct.Y);
					points[1] = new Point(rct.X, rct.Y+rct.Height);
					points[2] = new Point(rct.X+rct.Width, rct.Y+rct.Height);
					break;
				case 4: // down
					points[0] = new Point(rct.X+rct.Width, rct.Y);
					points[1] = new Point(rct.X, rct.Y);
					points[2] = new Point(rct.X+rct.Width/2, rct.Y+rct.Height);
					break;
			}
	
			using (SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, points);
		}
	
		/// <summary>
		/// Draw a triangle in the specified point
		/// </summary>
		/// <param name="g"></param>
		/// <param name="p"></param>
		/// <param name="s"></param>
		/// <param name="color"></param>
		/// <param name="showBorder"></param>
		/// <param name="borderColor"></param>
		internal static void TriangleAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{
			int t = (point.Y - (size.Height / 2));
			int l = (point.X - (size.Width / 2));
			int r = (l + size.Width);
			int b = (t + size.Height);

			Point[] points = new Point[3];
			points[0] = new Point(point.X, t);
			points[1] = new Point(l, b);
			points[2] = new Point(r, b);

			using (SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, points);
			if (showBorder)
				using (Pen pen = new Pen(borderColor))
					g.DrawPolygon(pen,points);
		}
		#endregion
		
		#region Arrow

		/// <summary>
		/// Draw an arrow
		/// </summary>
		/// <param name="g">Graphics surface</param>
		/// <param name="r">Rectangle</param>
		/// <param name="c">Color</param>
		/// <param name="drawDirection">Direction (1=left,2=right,3=up,4=down)</param>
		internal static void Arrow(Graphics g, Rectangle rct, Color color,int drawDirection)
		{
			Point[] points = new System.Drawing.Point[8];
			
			// Only 2 and 4 are handled; other values leave all eight points at (0,0).
			switch(drawDirection)
			{
				case 2: // Right
					points[0] = new Point(rct.X, rct.Y+rct.Height/2);
					points[1] = new Point(rct.X+rct.Width/3, rct.Y);
					points[2] = new Point(rct.X+rct.Width/3, rct.Y+rct.Height/3);
					points[3] = new Point(rct.X+rct.Width, rct.Y+rct.Height/3);
					// Height/3*2 uses integer division first, e.g. height 10 gives 6, not 6.67.
					points[4] = new Point(rct.X+rct.Width, rct.Y+rct.Height/3*2);
					points[5] = new Point(rct.X+rct.Width/3, rct.Y+rct.Height/3*2);
					points[6] = new Point(rct.X+rct.Width/3, rct.Y+rct.Height);
					points[7] = new Point(rct.X, rct.Y+rct.Height/2);
					break;
				case 4: // down
					points[0] = new Point(rct.X+rct.Width/3, rct.Y);
					points[1] = new Point(rct.X+rct.Width/3*2, rct.Y);
					points[2] = new Point(rct.X+rct.Width/3*2, rct.Y+rct.Height/3*2);
					points[3] = new Point(rct.X+rct.Width, rct.Y+rct.Height/3*2);
					points[4] = new Point(rct.X+rct.Width/2, rct.Y+rct.Height);
					points[5] = new Point(rct.X, rct.Y+rct.Height/3*2);
					points[6] = new Point(rct.X+rct.Width/3, rct.Y+rct.Height/3*2);
					points[7] = new Point(rct.X+rct.Width/3, rct.Y);
					break;
			}
			using (SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, points);
		}

		#endregion
		
		#region RoundEdge
		/// <summary>
		/// Draw a rounded border at the corners
		/// </summary>
		/// <param name="g">Graphics surface</param>
		/// <param name="r">Rectangle</param>
		/// <param name="backColor">Back color</param>
		/// <param name="borderColor">Border color</param>
		/// <param name="leftTop">Perform the operation on top left corner</param>
		/// <param name="rightTop">Perform the operation on top right corner</param>
		/// <param name="leftBottom">Perform the operation on bottom left corner</param>
		/// <param name="rightBottom">Perform the operation on bottom right corner</param>
		internal static void RoundEdge(Graphics g, Rectangle rct, Color backColor, Color borderColor, bool leftTop, bool rightTop, bool leftBottom, bool rightBottom)
		{
			// The pen uses backColor and the brush borderColor, so the corner pixels are cleared
			// in the back colour and one inner pixel is filled in the border colour.
			Pen p = new Pen(backColor);
			SolidBrush s = new SolidBrush(borderColor);
			
			// Left top
			if (leftTop)
			{
				g.DrawLine(p, rct.Left, rct.Top, rct.Left+1, rct.Top);
				g.DrawLine(p, rct.Left, rct.Top, rct.Left, rct.Top+1);
				g.FillRectangle(s,rct.Left+1,rct.Top+1,1,1);
			}
			// Right top
			if (rightTop)
			{
				g.DrawLine(p, rct.Right-2, rct.Top, rct.Right-1, rct.Top);
				g.DrawLine(p, rct.Right-1, rct.Top, rct.Right-1, rct.Top+1);
				g.FillRectangle(s,rct.Right-2,rct.Top+1,1,1);

			}
			// Left bottom
			if (leftBottom)
			{
				g.DrawLine(p, rct.Left, rct.Bottom-1, rct.Left+1, rct.Bottom-1);
				g.DrawLine(p, rct.Left, rct.Bottom-2, rct.Left, rct.Bottom-1);
				g.FillRectangle(s,rct.Left+1,rct.Bottom-2,1,1);
			}
			// Right bottom
			if (rightBottom)
			{
				g.DrawLine(p, rct.Right-2, rct.Bottom-1, rct.Right-1, rct.Bottom-1);
				g.DrawLine(p, rct.Right-1, rct.Bottom-2, rct.Right-1, rct.Bottom-1);
				g.FillRectangle(s,rct.Right-2,rct.Bottom-2,1,1);
			}
			p.Dispose();
			s.Dispose();
		}
		#endregion

		#region CenteredImage

		/// <summary>
		/// Draw an image in the center of its parent
		/// </summary>
		/// <param name="bmp">Image to draw</param>
		/// <param name="parentBounds">Parent rectangle</param>
		/// <param name="g">Graphics surface</param>
		internal static void CenteredImage(Bitmap bmp, Rectangle parentBounds, Graphics g)
		{
			Rectangle srcR,destR;
			srcR = new Rectangle();
			destR = new Rectangle();

			srcR.Width = parentBounds.Width;
			srcR.Height = parentBounds.Height;
			// For a wider image the crop window starts at the image's centre less half the parent
			// width, and the destination starts at the parent's left edge.
			if(bmp.Width > parentBounds.Width)
				srcR.X = bmp.Width / 2 - parentBounds.Width / 2;
			else 
				srcR.X = 0;

			destR.X = parentBounds.Left + (parentBounds.Width / 2) - bmp.Width / 2 + srcR.X;
			destR.Width = srcR.Width;

			if(bmp.Height > parentBounds.Height)
				srcR.Y = bmp.Height / 2 - parentBounds.Height / 2;
			else
				srcR.Y = 0;
				
			destR.Y = parentBounds.Top + (parentBounds.Height / 2) - bmp.Height / 2 + srcR.Y;
			destR.Height = srcR.Height;

			g.DrawImage(bmp, destR, srcR, GraphicsUnit.Pixel);
		}
		#endregion
	}
	#endregion

	#region Area collection helper class
	
	/// <summary>
	/// Area collection class
	/// </summary>
	internal class BoundingBoxCollection : System.Collections.CollectionBase
	{
		internal BoundingBoxCollection()
		{
		}
		internal virtual BoundingBox this[int index]
		{
			get
			{
				return List[index] as BoundingBox;
			}
		}

		internal virtual int Add(BoundingBox boundingBox)
		{
			return List.Add(boundingBox); 
		}

		internal virtual BoundingBox HitTest(Point p)
		{
			return HitTest(p.X,p.Y);
		}

		internal virtual BoundingBox HitTest(int x , int y)
		{
			// Searches from the last item added, so the latest box wins where boxes overlap.
			for(int i=Count-1 ; i>=0 ; i--)
			{
				BoundingBox item = this[i];
				if (item.Bounds.Contains(x,y)) 
					return item;
			}
			return null;
		}
	}
	#endregion
}
