using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// Drives controls the way the message loop does: mouse and key messages go through
	/// PreProcessMessage and WndProc, so focus moves as it does for a real click or key.
	/// </summary>
	static class Ui
	{
		const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;
		static readonly MethodInfo Proc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

		internal static Form Show(params Control[] controls)
		{
			var form = new Form { ClientSize = new Size(320, 320) };
			form.Controls.AddRange(controls);
			form.Show();
			Settle();
			return form;
		}

		static void Send(Control c, int msg, IntPtr w, IntPtr l)
		{
			var m = Message.Create(c.Handle, msg, w, l);
			if (msg == WM_KEYDOWN && c.PreProcessMessage(ref m))
				return;
			Proc.Invoke(c, new object[] { m });
			Settle();
		}

		/// <summary>Lets the paints that the X server sends back arrive, as they do between a user's clicks.</summary>
		internal static void Settle()
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(20);
			Application.DoEvents();
		}

		internal static void Press(Control c, int x, int y) { Send(c, WM_LBUTTONDOWN, (IntPtr)1, (IntPtr)((y << 16) | x)); }
		internal static void Release(Control c, int x, int y) { Send(c, WM_LBUTTONUP, IntPtr.Zero, (IntPtr)((y << 16) | x)); }
		internal static void Click(Control c, int x, int y) { Press(c, x, y); Release(c, x, y); }
		internal static void Drag(Control c, int x, int y) { Send(c, WM_MOUSEMOVE, (IntPtr)1, (IntPtr)((y << 16) | x)); }

		/// <summary>A key goes down and up at whichever control has the focus at that moment.</summary>
		internal static void Key(Control top, Keys key)
		{
			KeyDown(Focused(top), key);
			KeyUp(Focused(top), key);
		}

		internal static void KeyDown(Control c, Keys key) { Send(c, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero); }
		internal static void KeyUp(Control c, Keys key) { Send(c, WM_KEYUP, (IntPtr)key, IntPtr.Zero); }

		static Control Focused(Control c)
		{
			return c.Focused ? c : c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(f => f != null);
		}

		/// <summary>What the control paints through OnPaint.</summary>
		internal static Bitmap Paint(Control c)
		{
			var bmp = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
			return bmp;
		}

		/// <summary>What is on the screen over the control, for drawing done through CreateGraphics.</summary>
		internal static Bitmap Screen(Control c)
		{
			Application.DoEvents();
			var bmp = new Bitmap(c.Width, c.Height);
			using (var g = Graphics.FromImage(bmp))
				g.CopyFromScreen(c.PointToScreen(Point.Empty), Point.Empty, c.Size);
			return bmp;
		}

		/// <summary>A bitmap of one colour whose corner, the transparent key, is another.</summary>
		internal static Bitmap Solid(Color color, int width, int height)
		{
			var bmp = new Bitmap(width, height);
			using (var g = Graphics.FromImage(bmp))
				g.Clear(color);
			bmp.SetPixel(0, 0, Color.Magenta);
			return bmp;
		}

		internal static T Find<T>(Control top, string name) where T : Control
		{
			return (T)top.Controls.Find(name, true).Single();
		}
	}
}
