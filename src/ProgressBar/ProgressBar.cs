/*
 * Draws a progress bar control whose fill width grows with where Value sits between Minimum and
 * Maximum. Most property setters store the new value and call Invalidate, so the change reaches
 * OnPaint. OnPaint draws into a cached off-screen bitmap and then copies it to the screen in one
 * call. The fill is a gradient, a solid colour, or an ImageList image cut to the filled width,
 * chosen by ImageExists and ShowGradient.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.ProgressBar {
    public class ProgressBar : System.Windows.Forms.Control {

        public int ImageIndex {
            get { return _ImageIndex; }
            set {
                if(_ImageIndex == value) return;
                _ImageIndex = value;
                this.Invalidate();
            }
        }
        public ImageList ImageList {
            get { return _ImageList; }
            set {
                if(_ImageList == value) return;
                // Clearing the list also resets the index to -1, so ImageExists returns false and
                // painting falls back to the drawn bar.
                if(value == null) _ImageIndex = -1;
                _ImageList = value;
            }
        }
        public Color BarColor {
            get { return this._BarColor; }
            set {
                if(this._BarColor == value) return;
                this._BarColor = value;
                this.Invalidate();
            }
        }
        public int Maximum {
            get { return this._Maximum; }
            set {
                // A new maximum at or below Minimum is ignored without error, which keeps the
                // range used as a divisor in OnPaint above zero. The order of calls matters when
                // moving the range: to go from 0–100 to 200–300, set Maximum to 300 first, because
                // setting Minimum to 200 first is dropped (200 >= 100).
                if(this._Maximum == value || value <= this._Minimum) return;
                this._Maximum = value;
                this.Invalidate();
            }
        }
        public int Minimum {
            get { return this._Minimum; }
            set {
                // This is the same rule as for Maximum: a minimum at or above Maximum is silently
                // ignored.
                if(this._Minimum == value || value >= this._Maximum) return;
                this._Minimum = value;
                this.Invalidate();
            }
        }
        public int Value {
            get { return this._Value; }
            set {
                if(this._Value == value) return;
                // Unlike the range setters, this one throws on an out-of-range value, and both
                // bounds are inclusive.
                if(value < this._Minimum || value > this._Maximum)
                    throw new System.Exception("Value is out of range");
                this._Value = value;
                this.Invalidate();
            }
        }
        public bool ShowGradient {
            get { return this._ShowGradient; }
            set {
                if(this._ShowGradient == value) return;
                this._ShowGradient = value;
                this.Invalidate();
            }
        }
        public bool ShowBorder {
            get { return this._ShowBorder; }
            set {
                if(this._ShowBorder == value) return;
                this._ShowBorder = value;
                this.Invalidate();
            }
        }

        public Color GradientEndColor {
            get { return _GradientEndColor; }
            set {
                if(this._GradientEndColor == value) return;
                this._GradientEndColor = value;
                this.Invalidate();
            }
        }
        public Color GradientStartColor {
            get { return _GradientStartColor; }
            set {
                if(this._GradientStartColor == value) return;
                this._GradientStartColor = value;
                this.Invalidate();
            }
        }
        public Direction GradientDirection {
            get { return _GradientDirection; }
            set {
                if(_GradientDirection == value) return;
                _GradientDirection = value;
                this.Invalidate();
            }
        }

        Direction _GradientDirection = Direction.Horizontal;
        Color _GradientStartColor = Color.WhiteSmoke;
        Color _GradientEndColor = Color.SteelBlue;
        bool _ShowGradient = true;
        EdgeStyle _EdgeStyle = EdgeStyle.Round;
        int _Maximum = 100;
        Color _BarColor = Color.SteelBlue;
        bool _ShowBorder = true;
        int _ImageIndex = -1;

        /// <summary>
        /// Only the size is set here; the other defaults come from the field initialisers, and
        /// Minimum and Value start at 0.
        /// </summary>
        public ProgressBar() => this.Size = new Size(160, 16);
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            this.CreateOffScreenBitmap();
            this._Graphics.Clear(this.BackColor);
            // This gives pixels per unit of value. For example, a 160-pixel buffer over 0–100
            // gives 1.6, so a Value of 50 fills 80 pixels starting at x = 1.
            double ratio = this._OffScreenBitmap.Width / ((double)this._Maximum - this._Minimum);
            // Any exception while filling is swallowed, so the border and the final copy below
            // still run.
            try {
                if(!this.ImageExists()) {
                    using(SolidBrush brush = new SolidBrush(this.BackColor))
                        this._Graphics.FillRectangle(brush, new Rectangle(1, 1, this.Width - 2, this.Height - 2));
                    if(this._ShowGradient)
                        Draw.Gradient(this._Graphics, new Rectangle(1, 1, (int)(ratio * (this._Value - this._Minimum)), this._OffScreenBitmap.Height), this._GradientStartColor, this._GradientEndColor, (int)this.GradientDirection, 0);
                    else
                        using(SolidBrush brush = new SolidBrush(this._BarColor))
                            this._Graphics.FillRectangle(brush, new Rectangle(1, 1, (int)(ratio * (this._Value - this._Minimum)), this._OffScreenBitmap.Height));
                } else {
                    // The image is stretched over the whole buffer, and then everything right of
                    // the filled width is painted over with BackColor. With val = 80 in a
                    // 160-pixel buffer, x 80 to 159 is covered and 80 pixels of image stay
                    // visible.
                    Rectangle rect = new Rectangle(1, 1, this._OffScreenBitmap.Width, this._OffScreenBitmap.Height);
                    this._Graphics.DrawImage(this._ImageList.Images[this._ImageIndex], rect, 0, 0, this._ImageList.Images[this._ImageIndex].Width, this._ImageList.Images[this._ImageIndex].Height, GraphicsUnit.Pixel, null);
                    int val = (int)(ratio * (this._Value - this._Minimum));
                    using(SolidBrush brush = new SolidBrush(this.BackColor))
                        this._Graphics.FillRectangle(brush, val, 1, _OffScreenBitmap.Width - val, this._OffScreenBitmap.Height);
                }
            } catch(Exception) {
            }
            // Each of the four lines stops one pixel short of both ends, so the four corner pixels
            // keep the background colour.
            if(this._ShowBorder) {
                Pen borderPen = new Pen(this.ForeColor);
                this._Graphics.DrawLine(borderPen, 1, 0, this.Width - 2, 0);
                this._Graphics.DrawLine(borderPen, 0, 1, 0, this.Height - 2);
                this._Graphics.DrawLine(borderPen, 1, this.Height - 1, this.Width - 2, this.Height - 1);
                this._Graphics.DrawLine(borderPen, this.Width - 1, 1, this.Width - 1, this.Height - 2);
                borderPen.Dispose();
            }
            // The finished buffer is copied in a single call, and OnPaintBackground is empty, so
            // the control is never shown half drawn.
            e.Graphics.DrawImage(this._OffScreenBitmap, 0, 0);

        }
        /// <summary>
        /// This is left empty so the background is not erased first; OnPaint clears its own buffer
        /// with BackColor instead.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {
        }
        /// <summary>
        /// The off-screen buffer and its Graphics are reused across paints and replaced together
        /// when the control size changes.
        /// </summary>
        Bitmap _OffScreenBitmap;
        Graphics _Graphics;
        /// <summary>
        /// Create the off screen bitmap and graphics buffer
        /// </summary>
        private void CreateOffScreenBitmap() {
            // create a new buffer if necessary
            if(this._OffScreenBitmap == null || this._OffScreenBitmap.Width != this.Width ||
                this._OffScreenBitmap.Height != this.Height) {
                // The Graphics is disposed before the bitmap it draws on, and then both are
                // recreated at the new size.
                this._Graphics?.Dispose();
                this._OffScreenBitmap?.Dispose();
                this._OffScreenBitmap = new Bitmap(this.Width, this.Height);
                this._Graphics = Graphics.FromImage(this._OffScreenBitmap);
            }
        }
        int _Value;
        int _Minimum;
        ImageList _ImageList;

        /// <summary>
        /// This probes the image by reading its height. A null ImageList or an out-of-range index
        /// such as -1 throws, and that is reported as false.
        /// </summary>
        private bool ImageExists() {
            try {
                int i = this._ImageList.Images[this._ImageIndex].Height;
                return true;
            } catch(Exception) { return false; }
        }
    }
}
