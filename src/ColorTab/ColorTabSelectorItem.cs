using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace NORSALIO.ColorTab
{
	/// <summary>
	/// This class represnts an item of the ColorTabSelector control.
	/// For each column in the data table, there are an item associted that 
	/// represent it in the Header Row.
	/// For example if the authors table has the 'Id', 'Name', and 'Email' 
	/// fields, the ColorTabSelector has three items, and in the header 
	/// row are the column captions. Also, each time a row is added to the 
	/// data table, the ColorTabSelector adds a new row showing the data 
	/// in each field.
	/// </summary>
	internal class ColorTabSelectorItem
	{
		private Rectangle bounds;
		private System.String headerText;
		private System.String dataMember;
	
		internal ColorTabSelectorItem()
		{
		}
	
		internal ColorTabSelectorItem(System.String headerText, Rectangle bounds, System.String dataMember)
		{
			this.HeaderText = headerText;
			this.Bounds = bounds;
			this.DataMember = dataMember;
		}
	
		internal virtual Rectangle Bounds
		{
			set
			{
				bounds = value;
			}
			get
			{
				return bounds;
			}
		}
		internal virtual System.String HeaderText
		{
			set
			{
				headerText = value;
			}
			get
			{
				return headerText;
			}
		}
		internal virtual System.String DataMember
		{
			set
			{
				dataMember = value;
			}
			get
			{
				return dataMember;
			}
		}

		/// <summary>
		/// How to draw the item (normal status)
		/// </summary>
		internal virtual void  OnPaint(ColorTabSelector list, DataRow row, PaintEventArgs e, Rectangle bounds)
		{
			// Brushes come from the list so cells follow the control's BackColor; only the
			// selected cell uses a configurable fore colour, normal text is always black.
			using (SolidBrush brush = new SolidBrush(list.BackColor))
				e.Graphics.FillRectangle(brush,bounds);
			// Shrinks the text area by 2 px on each side and 1 px top and bottom so text does not
			// touch the cell edges; bounds is a copy, so the caller's rectangle is unchanged.
			bounds.Inflate(-2,-1);
			// Indexes the row by dataMember, so the name must be a column of the bound table; a
			// DBNull value draws as an empty string.
			e.Graphics.DrawString(row[this.dataMember].ToString(),list.Font, Brushes.Black, bounds);
		}

		/// <summary>
		/// How to draw the item (selected status)
		/// </summary>
		internal virtual void  OnPaintSelected(ColorTabSelector list, DataRow row, PaintEventArgs e, Rectangle bounds)
		{
			using (SolidBrush brush = new SolidBrush(list.BackColorSelected))
				e.Graphics.FillRectangle(brush,bounds);
			bounds.Inflate(-2,-1);
			using (SolidBrush brush = new SolidBrush(list.ForeColorSelected))
				e.Graphics.DrawString(row[this.dataMember].ToString(),list.Font, brush, bounds);
		}
	}

	#region Other utility classes

	/// <summary>
	/// Gradient fill rectangles
	/// </summary>
	internal static class Gradient
	{
		/// <summary>
		/// Gradient direction; Automatic runs the colours along the longer side of the rectangle
		/// </summary>
		internal enum Style { Vertical, Horizontal, Automatic }

		/// <summary>
		/// Fill rectangle with gradient in the given style
		/// </summary>
		internal static void FillRectangle(Graphics g, Rectangle rect, Color start, Color end, Style style)
		{
			if (style == Style.Automatic)
				style = rect.Height > rect.Width ? Style.Vertical : Style.Horizontal;
			FillRectangle(g, rect, start, end, (int)style);
		}

		/// <summary>
		/// Fill rectangle with gradient
		/// </summary>
		/// <param name="g">graphics sheet</param>
		/// <param name="rect">rectangle to fill</param>
		/// <param name="start">starting color</param>
		/// <param name="end">ending color</param>
		/// <param name="direction">direction (0=vertical,1=horizontal)</param>
		internal static void FillRectangle(Graphics g, Rectangle rect, Color start, Color end, int direction)
		{
			// Any value other than 0 gives a horizontal gradient, not just 1.
			if (direction == 0)
				DrawVertical(g, rect, start, end);
			else
				DrawHorizontal(g, rect, start, end);
		}

		/// <summary>
		/// Draws gradient vertically
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		private static void DrawVertical(Graphics g, Rectangle rect, Color start, Color end)
		{
			// One band per pixel row: incr equals the height, so the band thickness below is
			// always 1 for a non-zero height.
			int incr = rect.Height;
			// A zero height would give a zero step and divide by zero; nothing is drawn instead.
			if (incr == 0)
				return;
			// Band thickness: Height / Height is 1, so the loop runs Height times.
			int width = rect.Height / incr;

			float sR = start.R;
			// Per-band change of each channel, e.g. R 245 to 70 over 10 rows gives -17.5 per band.
			float eR = ((float)end.R - (float)start.R) / incr;
			float sG = start.G;
			float eG = ((float)end.G - (float)start.G) / incr;
			float sB = start.B;
			float eB = ((float)end.B - (float)start.B) / incr;

			for (int i = 0; i < rect.Height; i += width)
			{
				using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)sR, (int)sG, (int)sB)))
					g.FillRectangle(brush, rect.Left, i + rect.Top, rect.Width, width);

				// A channel only moves while it has not yet reached the end value, so float
				// rounding cannot push it past end or out of the 0..255 range.
				if ((eR > 0 && sR < end.R) || (eR < 0 && sR > end.R))
					sR += eR;
				if ((eG > 0 && sG < end.G) || (eG < 0 && sG > end.G))
					sG += eG;
				if ((eB > 0 && sB < end.B) || (eB < 0 && sB > end.B))
					sB += eB;
			}
		}

		/// <summary>
		/// Draws gradient horizontally
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		private static void DrawHorizontal(Graphics g, Rectangle rect, Color start, Color end)
		{
			// Same scheme as the vertical case, with one band per pixel column.
			int incr = rect.Width;
			if (incr == 0)
				return;
			int width = rect.Width / incr;

			float sR = start.R;
			float eR = ((float)end.R - (float)start.R) / incr;
			float sG = start.G;
			float eG = ((float)end.G - (float)start.G) / incr;
			float sB = start.B;
			float eB = ((float)end.B - (float)start.B) / incr;

			for (int i = 0; i < rect.Width; i += width)
			{
				using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)sR, (int)sG, (int)sB)))
					g.FillRectangle(brush, i + rect.Left, rect.Top, width, rect.Height);


				if ((eR > 0 && sR < end.R) || (eR < 0 && sR > end.R))
					sR += eR;
				if ((eG > 0 && sG < end.G) || (eG < 0 && sG > end.G))
					sG += eG;
				if ((eB > 0 && sB < end.B) || (eB < 0 && sB > end.B))
					sB += eB;
			}
		}
	}
	#endregion
}
