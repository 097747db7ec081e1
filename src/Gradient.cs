/*
 * Fills an area with a linear color blend by painting one-pixel strips, each in a color stepped
 * from start toward end. Direction 0 paints rows from top to bottom, and any other value paints
 * columns from left to right. Shape 0 fills each strip as a rectangle and any other value as an
 * ellipse.
 */
using System.Drawing;
namespace NORSALIO {
	internal class Gradient {
		#region Gradient paint
		
		internal static void Draw(Graphics g, Rectangle r, Color start, Color end, int direction, int shape) {
			if(direction == 0)
				DrawVertical(g, r, start, end, shape);
			else
				DrawHorizontal(g, r, start, end, shape);
		}
		
		private static void DrawVertical(Graphics g, Rectangle r, Color start, Color end, int shape) {
			int height = r.Height;
			// A zero height returns at once, which also keeps the divisions below from dividing by
			// zero.
			if(height == 0) return;
			int step = r.Height / height;
			
			float rb = start.R;
			// The per-row change for each channel: red going from 255 to 0 over 20 rows moves by
			// -12.75 per row, and FromArgb gets the truncated value, so the second row's red is
			// 242.
			float rt = (float) (end.R - start.R) / height;
			float gb = start.G;
			float gt = (float) (end.G - start.G) / height;
			float bb = start.B;
			float bt = (float) (end.B - start.B) / height;
			
			for(int i = 0; i < r.Height; i+=step) {
				using(SolidBrush brush = new SolidBrush(Color.FromArgb((int) rb, (int) gb, (int) bb)))
					if(shape == 0)
						g.FillRectangle(brush, 0, i, r.Width, step);
					else
						g.FillEllipse(brush, 0, i, r.Width, step);
				// Each channel stops advancing once it reaches or passes its end value.
				if((rt > 0 && rb < end.R) || (rt < 0 && rb > end.R)) rb += rt;
				if((gt > 0 && gb < end.G) || (gt < 0 && gb > end.G)) gb += gt;
				if((bt > 0 && bb < end.B) || (bt < 0 && bb > end.B)) bb += bt;
			}
		}
		
		private static void DrawHorizontal(Graphics g, Rectangle r, Color start, Color end, int shape) {
			int width = r.Width;
			if(width == 0) return;
			int step = r.Width / width;
			
			float rb = start.R;
			float rt = (float) (end.R - start.R) / width;
			float gb = start.G;
			float gt = (float) (end.G - start.G) / width;
			float bb = start.B;
			float bt = (float) (end.B - start.B) / width;
			
			for(int i = 0; i < r.Width; i+=step) {
				using(SolidBrush brush = new SolidBrush(Color.FromArgb((int) rb, (int) gb, (int) bb)))
					if(shape == 0)
						g.FillRectangle(brush, i, 0, step, r.Height);
					else
						g.FillEllipse(brush, i, 0, step, r.Height);
				if((rt > 0 && rb < end.R) || (rt < 0 && rb > end.R)) rb += rt;
				if((gt > 0 && gb < end.G) || (gt < 0 && gb > end.G)) gb += gt;
				if((bt > 0 && bb < end.B) || (bt < 0 && bb > end.B)) bb += bt;
			}
		}
		#endregion
	}
}
