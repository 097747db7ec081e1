/*
 * Owner-drawn push button that renders each paint into a cached off-screen bitmap and then copies
 * that bitmap to the screen in one step. Mouse and key handlers switch a two-value up/down state
 * and invalidate. Each repaint picks colors for that state and draws the face: a flat or gradient
 * ellipse or rectangle, or a stretched up/down bitmap when ImageUp is set. Text is drawn next and
 * the optional icon last, because Center and Right icon placement reads the text size measured in
 * the text pass. Every property setter stores its value and invalidates, so the next paint shows
 * the change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NORSALIO.Scaleing;

namespace NORSALIO.ColorButton
{
	public class ColorButton : Control
	{
		/// <summary>
		/// Pressed state: set to Down by mouse down or by a Return/Space key down, and set back to
		/// Up by mouse up or by any key up.
		/// </summary>
		private enum State {Up, Down};

		private State _State;
		private ButtonShape _ButtonShape;
		/// <summary>
		/// Colors used while pressed; _BackDownColor is also the gradient start color and the clear
		/// color when ImageDown is null.
		/// </summary>
		private Color _BackDownColor = Color.White, _ForeDownColor = Color.Black;
		private Color _BackColor = Color.White, _ForeColor = Color.Black, _ForeColorDisabled = Color.Gray;
		/// <summary>
		/// Pixel spacing read only by ButtonAlign.User: the icon sits _ImageLeftMargin from the
		/// left edge, and the text starts _TextGraphicSpace after the icon.
		/// </summary>
		private int _ImageLeftMargin = 3, _TextGraphicSpace = 3;
		private bool _ImageShift = true, _TextShift = true;
		private bool _TransparentIcon = true, _TransparentImage = true;
		private bool _ShowGradient;
		private Direction _GradientDirection;
		private ButtonAlign _ButtonAlign;

		/// <summary>
		/// Rebuilt by CollectColors on every paint; the previous instances are disposed first, so
		/// only the latest set stays alive until Dispose.
		/// </summary>
		private Pen _Pen;
		private SolidBrush _Brush;
		private SolidBrush _TextBrush;
		/// <summary>
		/// Draws into _OffScreenBitmap; CreateOffScreenBitmap recreates both together whenever the
		/// control size changes.
		/// </summary>
		private Graphics _Graphics;
		private Bitmap _OffScreenBitmap;
		private Bitmap _Icon;
		private Bitmap _ImageUp;
		private Bitmap _ImageDown;
		/// <summary>
		/// Written by DrawStringToButton and read by DrawIconToButton later in the same paint, so
		/// it always matches the current text and font.
		/// </summary>
		private SizeF _TextSize; 

		#region Properties

		public ButtonAlign Align
		{
			get{return _ButtonAlign;}
			set 
			{
				this._ButtonAlign = value;
				Invalidate();
			}
		}

		public bool TextShift
		{
			get{return _TextShift;}
			set 
			{
				this._TextShift = value;
				Invalidate();
			}
		}

		public Direction GradientDirection
		{
			get{return _GradientDirection;}
			set 
			{
				this._GradientDirection = value;
				Invalidate();
			}
		}

		public bool DrawGradient
		{
			get{return _ShowGradient;}
			set 
			{
				this._ShowGradient = value;
				Invalidate();
			}
		}

		public bool IconShift
		{
			get{return _ImageShift;}
			set 
			{
				this._ImageShift = value;
				Invalidate();
			}
		}

		public bool TransparentIcon
		{
			get{return _TransparentIcon;}
			set 
			{
				this._TransparentIcon = value;
				Invalidate();
			}
		}

		public bool TransparentImage
		{
			get{return _TransparentImage;}
			set 
			{
			this._TransparentImage = value;
			Invalidate();
			}
		}
		
		public int IconTextSpace
		{
			get{return _TextGraphicSpace;}
			set 
			{
				this._TextGraphicSpace = value;
				Invalidate();
			}
		}
		
		public int IconMargin
		{
			get{return _ImageLeftMargin;}
			set 
			{
				this._ImageLeftMargin = value;
				Invalidate();
			}
		}

		public Bitmap Icon
		{
			get{return _Icon;}
			set 
			{
				_Icon = value;
				Invalidate();
			}
		}

		public Bitmap ImageUp
		{
			get{return _ImageUp;}
			set 
			{
				_ImageUp = value;
				Invalidate();
			}
		}

		public Bitmap ImageDown
		{
			get{return _ImageDown;}
			set 
			{
				_ImageDown = value;
				Invalidate();
			}
		}

		public ButtonShape Shape
		{
			get{return _ButtonShape;}
			set 
			{
				_ButtonShape = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Kept in a private field as well as passed to the base, so the getter returns the stored
		/// value; the gradient end color is read from here.
		/// </summary>
		public override Color BackColor
		{
			get{return _BackColor;}
			set 
			{
				_BackColor = value;
				base.BackColor = value;
				Invalidate();
			}
		}
		
		public override Color ForeColor
		{
			get{return _ForeColor;}
			set 
			{
				_ForeColor = value;
				base.ForeColor = value;
				Invalidate();
			}
		}

		public Color BackDownColor
		{
			get{return _BackDownColor;}
			set 
			{
				_BackDownColor = value;
				Invalidate();
			}
		}

		public Color ForeColorDisabled
		{
			get{return _ForeColorDisabled;}
			set 
			{
				_ForeColorDisabled = value;
				Invalidate();
			}
		}

		public Color ForeDownColor
		{
			get{return _ForeDownColor;}
			set 
			{
				_ForeDownColor = value;
				Invalidate();
			}
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				Invalidate();
			}
		}
		#endregion
		/// <summary>
		/// Default size is 80 by 20 pixels.
		/// </summary>
		public ColorButton()
		{
			Size = new Size(80,20);
		}
		
		private void DrawButton()
		{
			// A non-null ImageUp switches the face to bitmap mode; shape, gradient and the flat
			// fill are then skipped.
			if(_ImageUp == null)
				DrawColorButton();
			else 
				DrawImageButton();
		}

		/// <summary>
		/// Chooses up or down colors for fill, text and border, then swaps the text brush for
		/// ForeColorDisabled if the control is disabled; old brushes and the pen are disposed
		/// before they are replaced.
		/// </summary>
		private void CollectColors()
		{
			_Brush?.Dispose();
			_TextBrush?.Dispose();
			_Pen?.Dispose();
			if(_State == State.Up)
			{
				_Brush = new SolidBrush(_BackColor);
				_TextBrush = new SolidBrush(_ForeColor);
				_Pen = new Pen(_ForeColor);
			}
			else 
			{
				_Brush = new SolidBrush(_BackDownColor);
				_TextBrush = new SolidBrush(_ForeDownColor);
				_Pen = new Pen(_ForeDownColor);
			}
			if(Enabled == false)
			{
				_TextBrush.Dispose();
				_TextBrush = new SolidBrush(_ForeColorDisabled);
			}
		}

		private void DrawColorButton()
		{
			CollectColors();

			switch(_ButtonShape)
			{
				case ButtonShape.Ellipse:
					// The gradient always runs from _BackDownColor to BackColor in either state,
					// so the state-dependent fill brush is unused in gradient mode.
					if(_ShowGradient)
						Draw.Gradient(_Graphics, ClientRectangle, _BackDownColor, BackColor, (int)_GradientDirection, (int)_ButtonShape);
					else 
						_Graphics.FillEllipse(_Brush, 0,0,Width-1,Height-1);
					// The outline uses Width-1 and Height-1 so its right and bottom pixels stay
					// inside the bitmap; a second outline inset by one pixel marks focus.
					_Graphics.DrawEllipse(_Pen, 0,0,Width-1,Height-1); 
					if(Focused)
						_Graphics.DrawEllipse(_Pen, 1,1,Width-3,Height-3);
					break;
				
				case ButtonShape.Rectangle:
					if(_ShowGradient)
						Draw.Gradient(_Graphics, ClientRectangle, _BackDownColor, BackColor, (int)_GradientDirection, (int)_ButtonShape);
					else 
						_Graphics.FillRectangle(_Brush, 0,0,Width,Height);
					// The fill covers the full client size, but the outline is Width-1 by
					// Height-1, because a GDI+ outline of width w also paints pixel column x+w.
					_Graphics.DrawRectangle(_Pen, 0,0,Width-1,Height-1);
					if(Focused)
						_Graphics.DrawRectangle(_Pen, 1,1,Width-3,Height-3);
					break;
			}
			// Must run before DrawIconToButton, which positions the icon from the _TextSize
			// measured here.
			DrawStringToButton();
			DrawIconToButton();
		}

		private void DrawImageButton()
		{	
			CollectColors();
            // With TransparentImage set, color keying makes every pixel equal to the bitmap's
            // top-left pixel transparent.
            ImageAttributes imageAttributes = new ImageAttributes();

			// Draw the Button Up
			if(_State == State.Up)
			{
				// Check if the Bitmap should be transparent
				if(_TransparentImage)
					imageAttributes.SetColorKey(_ImageUp.GetPixel(0, 0), _ImageUp.GetPixel(0, 0));
                    
				// The bitmap is stretched to the full client area, whatever its own size.
				_Graphics.DrawImage(_ImageUp, new Rectangle(0, 0, Width, Height), 0, 0, _ImageUp.Width, _ImageUp.Height, GraphicsUnit.Pixel, imageAttributes);
			}
			else if(_ImageDown != null)
			{
				// Check if the Bitmap should be transparent
				if(_TransparentImage)
					imageAttributes.SetColorKey(_ImageDown.GetPixel(0, 0), _ImageDown.GetPixel(0, 0));
                    
				_Graphics.DrawImage(_ImageDown, new Rectangle(0, 0, Width, Height), 0, 0, _ImageDown.Width, _ImageDown.Height, GraphicsUnit.Pixel, imageAttributes);
			}
			// nor bitmap available, only clear
			else 
				_Graphics.Clear(this._BackDownColor);
			// Text and icon are drawn on top of the bitmap, just as on a colored face.
			imageAttributes.Dispose();
			DrawStringToButton();
			DrawIconToButton();
		}

		private void DrawStringToButton()
		{
			// String
			_TextSize = _Graphics.MeasureString(Text, Font);
			// x depends on alignment and on whether an icon is present; for example, Center on an
			// 80-wide button with a 16-wide icon and 40-wide text gives x = (80+16+3-40)/2 = 29.5.
			float x = 0, y = 0;
			switch (_ButtonAlign)
			{
				// User alignment starts the text right after the icon; with an icon 16 wide,
				// margin 3 and space 3, x = 22.
				case ButtonAlign.User:
					if(_Icon == null)
						x = (Width-_TextSize.Width)/2;
					else 
						x = _Icon.Width + _ImageLeftMargin +
							_TextGraphicSpace;
					break;
				case ButtonAlign.Left:
					if(_Icon == null)
						x = 5;
					else 
						x = 5 + _Icon.Width + 3;
					break;
				case ButtonAlign.Center:
					if(_Icon == null)
						x = (Width-_TextSize.Width)/2;
					else 
						x = (Width + _Icon.Width + 3 - _TextSize.Width)/2;
					break;
				case ButtonAlign.Right:
					if(_Icon == null)
						x = Width - (_TextSize.Width+5);
					else 
						x = Width - (_TextSize.Width+5);
					break;
			}
			// Centers vertically only when the text is shorter than the control, e.g. height 20
			// and text 13 gives y = 3.5; otherwise y stays 0.
			if(_TextSize.Height < Height)
				y = (Height-_TextSize.Height) / 2;
			// Pressed look: the text moves one pixel right and one down.
			if(_TextShift && _State == State.Down)
			{
				x = x +1;
				y = y +1;
			}
			_Graphics.DrawString(Text, 
				this.Font, 
				_TextBrush, x, y);
		}

		private void DrawIconToButton()
		{
			// Image
			if(_Icon != null)
			{
				ImageAttributes imageAttributes = 
					new ImageAttributes();
				// Same top-left-pixel color key as the face bitmap, applied to the icon when
				// TransparentIcon is set.
				if(_TransparentIcon)
					imageAttributes.SetColorKey(_Icon.GetPixel(0, 0), _Icon.GetPixel(0, 0));
				Rectangle destinationRectangle = new Rectangle();
				Rectangle sourceRectangle = 
					new Rectangle(0, 0, _Icon.Width, _Icon.Height);

				// Image
				switch (_ButtonAlign)
				{
					case ButtonAlign.User:
						destinationRectangle = 
							new Rectangle(_ImageLeftMargin, (Height - _Icon.Height)/2, 
							_Icon.Width, _Icon.Height);
						break;
					case ButtonAlign.Left:
						destinationRectangle = 
							new Rectangle(5, (Height - _Icon.Height)/2, 
							_Icon.Width, _Icon.Height);
						break;
					case ButtonAlign.Center:
						// Uses the same 3-pixel gap as the Center text formula, so icon and text
						// are centered as one group; width 80, icon 16 and text 40 give x =
						// (80-16-3-40)/2, truncated to 10.
						destinationRectangle = 
							new Rectangle((int)((Width - _Icon.Width - 3 - _TextSize.Width)/2), (Height - _Icon.Height)/2, 
							_Icon.Width, _Icon.Height);
						break;
					case ButtonAlign.Right:
						// Places the icon to the left of the right-aligned text with a 3-pixel
						// gap, matching the text x of Width - (text width + 5).
						destinationRectangle = 
							new Rectangle((int)(Width - (_Icon.Width + 3 + _TextSize.Width + 5)), (Height - _Icon.Height)/2, 
							_Icon.Width, _Icon.Height);
						break;
				}
				// When pressed, the icon also moves one pixel right and down, if IconShift is set.
				if(_State == State.Down && _ImageShift)
					destinationRectangle.Offset(1, 1);

				// Draw the image with special attributes
				try
				{
					// If drawing with the color-key attributes throws, the catch draws the icon
					// again without transparency, so the paint still finishes.
					_Graphics.DrawImage(_Icon, destinationRectangle, 0, 0, 
						_Icon.Width, _Icon.Height, GraphicsUnit.Pixel, 
						imageAttributes);
				}
				catch(Exception)
				{
					// Catch error if attributes don't work fine
					_Graphics.DrawImage(_Icon, destinationRectangle, sourceRectangle, 
						GraphicsUnit.Pixel);
				}
				imageAttributes.Dispose();
			}
		}

		/// <summary>
		/// Recreates the back buffer only when it is missing or its size differs from the control,
		/// disposing the old Graphics before the bitmap it draws on.
		/// </summary>
		private void CreateOffScreenBitmap()
		{
			if(_OffScreenBitmap == null || _OffScreenBitmap.Width != Width || _OffScreenBitmap.Height != Height)
			{
				_Graphics?.Dispose();
				_OffScreenBitmap?.Dispose();
				_OffScreenBitmap = new Bitmap(Width, Height);
				_Graphics = Graphics.FromImage(this._OffScreenBitmap);
			}
		}
		#region Events

		/// <summary>
		/// Releases the back buffer and the current brushes and pen only on explicit disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				_Graphics?.Dispose();
				_OffScreenBitmap?.Dispose();
				_Brush?.Dispose();
				_TextBrush?.Dispose();
				_Pen?.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// The back buffer is first cleared to the parent's background, so corners outside an
		/// ellipse show the parent color; then the button is composed and copied to the screen in
		/// one call.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			CreateOffScreenBitmap();
			_Graphics.Clear(Parent.BackColor);
			DrawButton();
			e.Graphics.DrawImage(_OffScreenBitmap, 0, 0);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			Invalidate();
		}

		/// <summary>
		/// A press also takes focus, so the focus outline is drawn on the next paint.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			this._State = State.Down;
			this.Focus();
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			try 
			{
				this._State = State.Up;
				Invalidate();
			}
			catch(Exception){}
		}

		/// <summary>
		/// Left empty so the base class does not erase the background; OnPaint covers the whole
		/// client area with the off-screen bitmap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			// Refresh repaints right away, so the disabled text color shows at once.
			this.Refresh();
		}

		/// <summary>
		/// Any key release returns the button to Up; only Return or Space then raise Click through
		/// base.OnClick.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if(_State == State.Down)
			{
				_State = State.Up;
				Invalidate();
			}
			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
				base.OnClick(EventArgs.Empty);
			
			base.OnKeyUp (e);
		}

		/// <summary>
		/// Only Return and Space show the pressed look.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return ||e.KeyCode == Keys.Space)
			{
				_State = State.Down;
				Invalidate();
			}
			base.OnKeyDown (e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
		}

		#endregion
	}
}
