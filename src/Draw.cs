/*
 * Static GDI+ helpers that paint into a Graphics supplied by the caller: banded color gradients,
 * pixel-level corner rounding, clipped borders, and filled diamond, triangle, square, circle and
 * arrow polygons. Each helper creates its own pens and brushes and disposes them before it
 * returns. The rectangle-based shape overloads find the rectangle's center and pass it to the
 * AtPoint versions, which rebuild a box of the same size around that point. Shape and direction
 * arrive as plain integers, and only the values each method tests change what is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace NORSALIO {
	internal class Draw {

		#region Gradient Draw

		/// <summary>
		/// Direction 0 stacks horizontal bands from top to bottom; any other value places vertical
		/// bands from left to right. Shape 0 fills rectangles, and any other value fills ellipses.
		/// </summary>
		internal static void Gradient(Graphics g, Rectangle r, Color start, Color end, int direction, int shape) {

			if(direction == 0)
				VerticalGradient(g, r, start, end, shape);
			else 
				HorizontalGradient(g, r, start, end, shape);
		}

		private static void VerticalGradient(Graphics g, Rectangle r, Color start, Color end, int shape) {
			// The step count equals the height, so block is always 1 and each pixel row gets its
			// own band; for example, 20 rows from red 255 to 0 step by -12.75 per row.
			int height = r.Height;
			if(height == 0)
				return;
			int block  = r.Height / height;
			float red   = start.R;
			// The per-row change of each channel is kept as a float, so fractional steps
			// accumulate, and it is truncated to int only when the color is built.
			float rstep = (((float)end.R - (float)start.R)/height);
			float green = start.G;
			float gstep = (((float)end.G - (float)start.G)/height);
			float blue  = start.B;
			float bstep = (((float)end.B - (float)start.B)/height);

			for(int i = 0; i < r.Height; i += block) {
				using(SolidBrush brush = new SolidBrush(Color.FromArgb((int)red,(int)green,(int)blue)))
					if(shape == 0)
						g.FillRectangle(brush,r.X,r.Y + i,r.Width,block);
					else 
						g.FillEllipse(brush,r.X,r.Y + i,r.Width,block);
				// A channel advances only while it has not reached the end value in its step
				// direction; once it reaches or passes that value it stops changing.
				if((rstep > 0 && red < end.R) || (rstep < 0 && red > end.R))
					red += rstep;
				if((gstep > 0 && green < end.G) || (gstep < 0 && green > end.G))
					green += gstep;
				if((bstep > 0 && blue < end.B) || (bstep < 0 && blue > end.B))
					blue += bstep;
			}
		}

		private static void HorizontalGradient(Graphics g, Rectangle r, Color start, Color end, int shape) {
			// Same as VerticalGradient but for columns; the local named height holds the
			// rectangle's width here.
			int height = r.Width;
			if(height == 0)
				return;
			int block  = r.Width / height;
			float red   = start.R;
			float rstep = (((float)end.R - (float)start.R)/height);
			float green = start.G;
			float gstep = (((float)end.G - (float)start.G)/height);
			float blue  = start.B;
			float bstep = (((float)end.B - (float)start.B)/height);

			for(int i = 0; i < r.Width; i += block) {
				using(SolidBrush brush = new SolidBrush(Color.FromArgb((int)red,(int)green,(int)blue)))
					if(shape == 0)
						g.FillRectangle(brush,r.X + i,r.Y,block,r.Height);
					else
						g.FillEllipse(brush,r.X + i,r.Y,block,r.Height);
				if((rstep > 0 && red < end.R) || (rstep < 0 && red > end.R))
					red += rstep;
				if((gstep > 0 && green < end.G) || (gstep < 0 && green > end.G))
					green += gstep;
				if((bstep > 0 && blue < end.B) || (bstep < 0 && blue > end.B))
					blue += bstep;
			}
		}

		#endregion

		#region Round Edge
		/// <summary>
		/// For each chosen corner, the two pixels along the edges are repainted in the background
		/// color and the diagonal pixel just inside gets the border color. Right and Bottom are
		/// exclusive, so the last column and row are Right-1 and Bottom-1.
		/// </summary>
		internal static void RoundEdge(Graphics g, Rectangle rct, Color backColor, Color borderColor, bool leftTop, bool rightTop, bool leftBottom, bool rightBottom) {
			Pen backPen = new Pen(backColor);
			SolidBrush borderBrush = new SolidBrush(borderColor);

			if(leftTop) {
				g.DrawLine(backPen,rct.Left, rct.Top, rct.Left + 1, rct.Top);
				g.DrawLine(backPen,rct.Left, rct.Top, rct.Left, rct.Top + 1);
				g.FillRectangle(borderBrush, rct.Left + 1, rct.Top + 1, 1, 1);
			}

			if(rightTop){
				g.DrawLine(backPen,rct.Right - 2, rct.Top, rct.Right - 1, rct.Top);
				g.DrawLine(backPen,rct.Right - 1, rct.Top, rct.Right - 1, rct.Top + 1);
				g.FillRectangle(borderBrush, rct.Right - 2, rct.Top + 1 ,1 ,1);
			}

			if(leftBottom) {
				g.DrawLine(backPen,rct.Left, rct.Bottom - 1, rct.Left + 1, rct.Bottom - 1);
				g.DrawLine(backPen,rct.Left, rct.Bottom - 2, rct.Left, rct.Bottom - 1);
				g.FillRectangle(borderBrush, rct.Left + 1, rct.Bottom - 2 , 1 ,1);
			}

			if(rightBottom){
				g.DrawLine(backPen,rct.Right -2 , rct.Bottom - 1, rct.Right - 1, rct.Bottom - 1);
				g.DrawLine(backPen,rct.Right - 1, rct.Bottom - 2, rct.Right - 1, rct.Bottom - 1);
				g.FillRectangle(borderBrush, rct.Right - 2 , rct.Bottom - 2 ,1 ,1);
			}
			backPen.Dispose();
			borderBrush.Dispose();
		}
		#endregion Round Edge

		#region Draw Clipped Edge 

		/// <summary>
		/// Draws the four sides, each one pixel short at both ends, so the corner pixels are left
		/// untouched.
		/// </summary>
		internal static void ClippedEdge(Graphics g, Rectangle rct, Color color) {
			Pen shadow = new Pen(color);

			g.DrawLine(shadow,rct.Left + 1,rct.Top,rct.Right - 2,rct.Top);
			g.DrawLine(shadow,rct.Left,rct.Top + 1,rct.Left,rct.Bottom - 2);
			g.DrawLine(shadow,rct.Left + 1,rct.Bottom - 1,rct.Right -2,rct.Bottom - 1);
			g.DrawLine(shadow,rct.Right - 1,rct.Top+ 1, rct.Right - 1,rct.Bottom - 2);
			shadow.Dispose();
		}

		#endregion

		#region Shape
		
		/// <summary>
		/// The center uses integer division; for example, Left 0 and Right 11 give x = 5.
		/// </summary>
		internal static void Diamond(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor) {
			int x = rct.Left + (rct.Right - rct.Left) / 2;
			int y = rct.Top + (rct.Bottom - rct.Top) / 2;
			Draw.DiamondAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}

		/// <summary>
		/// The vertices are the midpoints of the four sides of a size-sized box around point,
		/// listed clockwise from the top.
		/// </summary>
		internal static void DiamondAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor) {
			int top = point.Y - size.Height / 2;
			int left = point.X - size.Width / 2;
			int right = left + size.Width;
			int bottom = top + size.Height;
			Point[] ps = new Point[4];
			ps[0] = new Point(point.X, top);
			ps[1] = new Point(right, point.Y);
			ps[2] = new Point(point.X, bottom);
			ps[3] = new Point(left, point.Y);
			
			using(SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, ps);
			if(showBorder)
				using(Pen pen = new Pen(borderColor))
					g.DrawPolygon(pen, ps);
		}

		/// <summary>
		/// Each handled direction puts one vertex at the middle of one side and the other two at
		/// the ends of the opposite side.
		/// </summary>
		internal static void Triangle(Graphics g, Rectangle rct, Color color, int drawDirection) {
			Point[] ps = new Point[3];
			
			switch(drawDirection) {
				//Left
				case 1:
					ps[0] = new Point(rct.X, rct.Y);
					ps[1] = new Point(rct.X + rct.Width, rct.Y + rct.Height / 2);
					ps[2] = new Point(rct.X, rct.Y + rct.Height);
					break;
				//Right
				case 2:
					ps[0] = new Point(rct.X + rct.Width, rct.Y);
					ps[1] = new Point(rct.X, rct.Y + rct.Height / 2);
					ps[2] = new Point(rct.X + rct.Width , rct.Y + rct.Height);
					break;
				//Up
				case 3:
					ps[0] = new Point(rct.X + rct.Width / 2, rct.Y);
					ps[1] = new Point(rct.X, rct.Y + rct.Height);
					ps[2] = new Point(rct.X + rct.Width, rct.Y + rct.Height);
					break;
				//Down
				case 4:
					ps[0] = new Point(rct.X + rct.Width, rct.Y);
					ps[1] = new Point(rct.X, rct.Y);
					ps[2] = new Point(rct.X + rct.Width/ 2, rct.Y + rct.Height);
					break;
			}
			
			using(SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, ps);
		}

		/// <summary>
		/// Upward triangle: the tip is at the top center of a size-sized box around point and the
		/// base runs along the bottom.
		/// </summary>
		internal static void TriangleAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor) {
			int top = point.Y - size.Height / 2;
			int left = point.X - size.Width / 2;
			int right = left + size.Width;
			int bottom = top + size.Height;
			Point[] ps = new Point[3];
			ps[0] = new Point(point.X, top);
			ps[1] = new Point(left, bottom);
			ps[2] = new Point(right, bottom);
			
			using(SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, ps);
			if(showBorder)
				using(Pen pen = new Pen(borderColor))
					g.DrawPolygon(pen, ps);
		}

		internal static void Square(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor) {
			int x = rct.Left + (rct.Right - rct.Left) / 2;
			int y = rct.Top + (rct.Bottom - rct.Top) / 2;
			Draw.SquareAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}

		internal static void SquareAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor) {
			// The box is rebuilt from the center; for example, (0,0,11,11) gives center (5,5) and
			// left 5 - 11/2 = 0, which is the same box again.
			Rectangle rct = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
			
			using(SolidBrush brush = new SolidBrush(color))
				g.FillRectangle(brush, rct);
			if(showBorder)
				using(Pen pen = new Pen(borderColor))
					g.DrawRectangle(pen, rct);
		}

		internal static void Circle(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor) {
			int x = rct.Left + (rct.Right - rct.Left) / 2;
			int y = rct.Top + (rct.Bottom - rct.Top) / 2;
			Draw.CircleAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}

		internal static void CircleAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor) {
			// Same center-based box as SquareAtPoint, filled and outlined as an ellipse.
			Rectangle rct = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
			
			using(SolidBrush brush = new SolidBrush(color))
				g.FillEllipse(brush, rct);
			if(showBorder)
				using(Pen pen = new Pen(borderColor))
					g.DrawEllipse(pen, rct);
		}

		internal static void Arrow(Graphics g, Rectangle rct, Color color, int drawDirection) {
			Point[] ps = new Point[8];

			switch(drawDirection) {
				//Left
				case 2:
					// Left-pointing outline: the head spans the first third of the width, and the
					// shaft runs from there to the right edge between Height/3 and 2*Height/3.
					ps[0] = new Point(rct.X, rct.Y + rct.Height / 2);
					ps[1] = new Point(rct.X + rct.Width / 3, rct.Y);
					ps[2] = new Point(rct.X + rct.Width / 3, rct.Y + rct.Height / 3);
					ps[3] = new Point(rct.X + rct.Width, rct.Y + rct.Height / 3);
					ps[4] = new Point(rct.X + rct.Width, rct.Y + rct.Height / 3 * 2);
					ps[5] = new Point(rct.X + rct.Width / 3, rct.Y + rct.Height / 3 * 2);
					ps[6] = new Point(rct.X + rct.Width / 3, rct.Y + rct.Height);
					ps[7] = new Point(rct.X, rct.Y + rct.Height / 2);
					break;
				//Right
				case 1:
					break;
				//Up
				case 3:
					break;
				//Down
				case 4:
					// Downward outline: the shaft covers the middle third of the width down to two
					// thirds of the height, then the head widens to full width and meets at the
					// bottom center.
					ps[0] = new Point(rct.X + rct.Width / 3, rct.Y);
					ps[1] = new Point(rct.X + rct.Width / 3 * 2, rct.Y);
					ps[2] = new Point(rct.X + rct.Width / 3 * 2, rct.Y + rct.Height / 3 * 2);
					ps[3] = new Point(rct.X + rct.Width, rct.Y + rct.Height / 3 * 2);
					ps[4] = new Point(rct.X + rct.Width / 2, rct.Y + rct.Height);
					ps[5] = new Point(rct.X, rct.Y + rct.Height / 3 * 2);
					ps[6] = new Point(rct.X + rct.Width / 3, rct.Y + rct.Height / 3 * 2);
					ps[7] = new Point(rct.X + rct.Width / 3, rct.Y);
					break;
			}

			using(SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, ps);
		}

		#endregion
	}
}
