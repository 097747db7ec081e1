/*
 * Holds the appearance settings for a ColorTab strip: fonts, text, back, gradient and border
 * colours, tab size, spacing, alignment, edge style, and the scroll and hot-track flags. Setters
 * report changes through two internal events, and each property raises exactly one of them. The
 * constructor is internal, so instances are created only within this assembly. A few setters
 * return early when the value is unchanged, while the rest raise their event on every assignment.
 * ManualScale, at the end, converts logical pixel sizes to device pixels using a Graphics object's
 * DPI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.ColorTab
{
    public class ColorTabStyle
    {
        //============================================
        #region Private Variables
        //============================================
        private System.Drawing.Font _Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Regular);
        private System.Drawing.Font _FontSelected = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Regular);

        private System.Drawing.Color _ForeColor = System.Drawing.Color.Black;
        private System.Drawing.Color _ForeColorSelected = System.Drawing.Color.Black;
        /// <summary>
        /// _ShowBorder defaults to true while _ShowBorderNonSelected defaults to false, and the two
        /// are reported through different events.
        /// </summary>
        private bool _ShowBorder = true;

        private System.Drawing.Color _GradientStartColor = System.Drawing.Color.SteelBlue;
        private System.Drawing.Color _GradientEndColor = System.Drawing.Color.WhiteSmoke;

        /// <summary>
        /// The selected defaults reverse the unselected ones: SteelBlue to WhiteSmoke becomes
        /// WhiteSmoke to SteelBlue, so a selected tab's gradient runs the other way.
        /// </summary>
        private System.Drawing.Color _GradientEndColorSelected = System.Drawing.Color.SteelBlue;
        private System.Drawing.Color _GradientStartColorSelected = System.Drawing.Color.WhiteSmoke;

        private System.Drawing.Color _BackColor = System.Drawing.Color.White;
        private System.Drawing.Color _BackColorSelected = System.Drawing.Color.WhiteSmoke;
        /// <summary>
        /// TabStripBackColor and BackColor both default to White but are separate settings reported
        /// through different events.
        /// </summary>
        private System.Drawing.Color _TabStripBackColor = System.Drawing.Color.White;

        private System.Drawing.Color _BorderColor = System.Drawing.Color.Black;

        private bool _ShowGradient;
        private bool _ShowBorderNonSelected;
        private bool _TabStripShowGradient;
        /// <summary>
        /// Zero by default and never clamped. ColorTabSeparator shifts its bar by Spacing / 2 + 1
        /// pixels whenever this is non-zero, so -4 gives a shift of -1.
        /// </summary>
        private int _Spacing;
        private bool _HotTrack;
        private int _Height = 20;
        private ColorTabEdgeStyle _EdgeStyle;
        private ColorTabAlign _Align;
        /// <summary>
        /// Width defaults to 0 while Height defaults to 20; both setters turn negative values into
        /// 0.
        /// </summary>
        private int _Width;
        private bool _LockScroll;

        #endregion

        //============================================
        #region Events
        //============================================
        internal event EventHandler ColorTabStripStyleChanged;
        /// <summary>
        /// Raised by the setters for TabStripShowGradient, TabStripBackColor,
        /// ShowBorderNonSelected, Spacing, LockScroll, Height, Width, Align and BorderColor.
        /// </summary>
        internal event EventHandler ColorTabStyleChanged;

        #endregion

        //============================================
        #region Constructor , Desctructor
        //============================================
        internal ColorTabStyle()
        { }

        #endregion

        //============================================
        #region Properties
        //============================================
        public bool HotTrack
        {
            get
            {
                return _HotTrack;
            }
            set
            {
                // Returns before raising when the value is unchanged. TabStripShowGradient,
                // TabStripBackColor, ShowBorderNonSelected and Spacing use the same guard; every
                // other setter raises its event even for a repeated value.
                if (_HotTrack == value)
                    return;
                _HotTrack = value;
                // The null check skips raising when no handler is attached. Each setter follows
                // this pattern, passing this style as sender and EventArgs.Empty.
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public bool TabStripShowGradient
        {
            get
            {
                return _TabStripShowGradient;
            }
            set
            {
                if (_TabStripShowGradient == value)
                    return;
                _TabStripShowGradient = value;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color TabStripBackColor
        {
            get
            {
                return _TabStripBackColor;
            }
            set
            {
                if (_TabStripBackColor == value)
                    return;
                _TabStripBackColor = value;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);

            }
        }
        public bool ShowBorderNonSelected
        {
            get
            {
                return _ShowBorderNonSelected;
            }
            set
            {
                if (_ShowBorderNonSelected == value)
                    return;
                _ShowBorderNonSelected = value;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);
            }
        }
        public int Spacing
        {
            get
            {
                return _Spacing;
            }
            set
            {
                if (_Spacing == value)
                    return;
                _Spacing = value;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);
            }
        }
        public ColorTabEdgeStyle EdgeStyle
        {
            get
            {
                return _EdgeStyle;
            }
            set
            {
                _EdgeStyle = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public bool LockScroll
        {
            get
            {
                return _LockScroll;
            }
            set
            {
                _LockScroll = value;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);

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
                // A negative height is stored as 0, so -5 becomes 0. The event is raised after
                // clamping, so handlers read the clamped value.
                _Height = value;
                if (_Height < 0)
                    _Height = 0;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);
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
                if (_Width < 0)
                    _Width = 0;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);
            }
        }

        public ColorTabAlign Align
        {
            get
            {
                return _Align;
            }
            set
            {
                _Align = value;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The new font reference is stored as given, null included, and the event fires whether or
        /// not it differs from the current one.
        /// </summary>
        public System.Drawing.Font Font
        {
            get
            {
                return _Font;
            }
            set
            {
                _Font = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Font FontSelected
        {
            get
            {
                return _FontSelected;
            }
            set
            {
                _FontSelected = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        /// <summary>
        /// ShowGradient and the gradient colours are independent settings; turning ShowGradient off
        /// leaves the stored colours unchanged.
        /// </summary>
        public bool ShowGradient
        {
            get
            {
                return _ShowGradient;
            }
            set
            {
                _ShowGradient = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public bool ShowBorder
        {
            get
            {
                return _ShowBorder;
            }

            set
            {
                _ShowBorder = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color GradientStartColor
        {
            get
            {
                return _GradientStartColor;
            }
            set
            {
                _GradientStartColor = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color GradientEndColor
        {
            get
            {
                return _GradientEndColor;
            }
            set
            {
                _GradientEndColor = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color GradientStartColorSelected
        {
            get
            {
                return _GradientStartColorSelected;
            }
            set
            {
                _GradientStartColorSelected = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color GradientEndColorSelected
        {
            get
            {
                return _GradientEndColorSelected;
            }
            set
            {
                _GradientEndColorSelected = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color ForeColor
        {
            get
            {
                return _ForeColor;
            }
            set
            {
                _ForeColor = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color ForeColorSelected
        {
            get
            {
                return _ForeColorSelected;
            }
            set
            {
                _ForeColorSelected = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        public System.Drawing.Color BackColorSelected
        {
            get
            {
                return _BackColorSelected;
            }
            set
            {
                _BackColorSelected = value;
                if (ColorTabStripStyleChanged != null)
                    ColorTabStripStyleChanged(this, EventArgs.Empty);

            }
        }
        /// <summary>
        /// Among the colour properties, only BorderColor and TabStripBackColor raise
        /// ColorTabStyleChanged; all the others raise ColorTabStripStyleChanged.
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
                if (ColorTabStyleChanged != null)
                    ColorTabStyleChanged(this, EventArgs.Empty);

            }
        }
        #endregion    
    }
    //============================================
    #region ManualScale
    //============================================
    internal static class ManualScale
    {
        //On high screen resolutions the forms and controls differ of size compared to their designtime sizes.
        //Whit these functions whe can convert a given width to the scaled var.
        internal static int Height(Graphics g, int height)
        {
            //96f is normal screenresolution but canchange to 120f
            return (int)(height * g.DpiY / 96f);
        }
        /// <summary>
        /// Uses DpiX where Height uses DpiY. Example: a width of 100 at 120 dpi gives 100 * 120 /
        /// 96 = 125, and the cast truncates fractions, so 1 at 120 dpi stays 1.
        /// </summary>
        internal static int Width(Graphics g, int width)
        {
            //96 is normaldpi but can change to 120
            return (int)(width * g.DpiX / 96f);
        }
    }
    #endregion
}
