/*
 * ColorButton that opens a color-selection popup below itself when clicked and re-raises the
 * popup's color and close events with itself as the sender. The popup is a separate control held
 * in one field. Color and CustomColors read and write straight through to it, while changing
 * Palette or AllowFullOpen disposes it and builds a new one. On its first display the popup is
 * added to the top-level control's Controls, then placed under the button in that control's client
 * coordinates and moved to stay within its client area. Clicking the button toggles the popup, and
 * losing focus closes it.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace NORSALIO.ColorPicker
{
    public class ColorPicker : ColorButton
    {
        #region Event handler

        public event EventHandler ColorChanged;

        public event EventHandler CloseUp;

        #endregion
        #region Properties

        /// <summary>
        /// CustomColors and Color are stored on the popup, not here. The new popup built after a
        /// Palette or AllowFullOpen change gets only the palette and AllowFullOpen, so values set
        /// on the old popup are not carried over.
        /// </summary>
        public int[] CustomColors
        {
            get { return m_colorPickerPopup.CustomColors; }
            set { m_colorPickerPopup.CustomColors = value; }
        }

        /// <summary>
        /// Rebuilds the popup on every set, even when the value is unchanged; Palette rebuilds only
        /// on a real change.
        /// </summary>
        public bool AllowFullOpen
        {
            get { return m_AllowFullOpen; }
            set
            {
                m_AllowFullOpen = value;
                CreateNewColorPickerPopup();
            }
        }

        public System.Drawing.Color Color
        {
            get { return m_colorPickerPopup.Color; }
            set { m_colorPickerPopup.Color = value; }
        }

        public ColorPalette Palette
        {
            get { return m_paletteEnumSelected; }
            set
            {
                if (m_paletteEnumSelected != value)
                {
                    m_paletteEnumSelected = value;
                    CreateNewColorPickerPopup();
                }
            }
        }

        #endregion
        #region Variables

        private bool m_AllowFullOpen = true;
        private ColorPickerPopup m_colorPickerPopup = null;
        private ColorPalette m_paletteEnumSelected;

        #endregion
        #region Constructor / Destructor

        /// <summary>
        /// The popup is created first because the forwarding properties read the field directly.
        /// </summary>
        public ColorPicker()
        {
            CreateNewColorPickerPopup();
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Methods

        public void ClosePopUp()
        {
            if (m_colorPickerPopup.Visible)
                ShowHidePopUp();
        }

        public void OpenPopUp()
        {
            if (!m_colorPickerPopup.Visible)
                ShowHidePopUp();
        }

        /// <summary>
        /// Each rebuild passes the static RGB table of the selected palette and the current
        /// AllowFullOpen to the new popup, hides it, and subscribes this control's forwarding
        /// handlers.
        /// </summary>
        private void CreateNewColorPickerPopup()
        {
            // The old popup is disposed, which also takes it off the form.
            m_colorPickerPopup?.Dispose();
            switch (m_paletteEnumSelected)
            {
                case ColorPalette.Office:
                    m_colorPickerPopup = new ColorPickerPopup(OfficeColors, m_AllowFullOpen);
                    break;
                case ColorPalette.Basic:
                    m_colorPickerPopup = new ColorPickerPopup(BasicColors, m_AllowFullOpen);
                    break;
            }
            m_colorPickerPopup.Visible = false;
            m_colorPickerPopup.ColorChanged += new EventHandler(OnColorPickerColorChanged);
            m_colorPickerPopup.CloseUp += new EventHandler(OnColorPickerCloseUp);
        }


        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowHidePopUp();
        }

        private void ShowHidePopUp()
        {
            if (m_colorPickerPopup.Parent == null)
                TopLevelControl.Controls.Add(m_colorPickerPopup);

            // Starts one pixel below the button in the parent's coordinates. It is then shifted by
            // the offset of the parent's client area within the top-level client area:
            // Parent.Location is mapped to the screen once through each control, and the
            // difference converts pos into top-level coordinates.
            System.Drawing.Point pos = new System.Drawing.Point(Left, Bottom + 1);
            System.Drawing.Point loc = Parent.PointToScreen(Parent.Location);
            System.Drawing.Point loc2 = TopLevelControl.PointToScreen(Parent.Location);
            pos.Offset(loc.X - loc2.X, loc.Y - loc2.Y);

            // If the popup would run past the bottom, it flips above the button and ends 1 pixel
            // above the button's top. With no parent offset, Bottom 200, height 20 and a 150-pixel
            // popup in a 300-high client, pos.Y goes from 201 to 201 - 172 = 29. If the flipped
            // position is negative, the popup is pinned to the bottom of the client area instead.
            if (pos.Y + m_colorPickerPopup.Size.Height > TopLevelControl.ClientRectangle.Height)
            {
                pos.Y = pos.Y - (Height + m_colorPickerPopup.Size.Height + 2);
                if (pos.Y < 0)
                    pos.Y = TopLevelControl.ClientRectangle.Height - m_colorPickerPopup.Size.Height;
            }

            // Moved left so its right edge meets the right edge of the client area.
            if (pos.X + m_colorPickerPopup.Size.Width > TopLevelControl.ClientRectangle.Width)
                pos.X = TopLevelControl.ClientRectangle.Width - m_colorPickerPopup.Size.Width;

            // Passes the opposite of the current visibility, so each call toggles the popup at the
            // computed position.
            m_colorPickerPopup.Display(!m_colorPickerPopup.Visible, pos.X, pos.Y);
        }

        /// <summary>
        /// Closes the popup whenever the button loses focus.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            ClosePopUp();
        }

        /// <summary>
        /// Re-raised with this control as the sender, so subscribers see the picker rather than the
        /// internal popup.
        /// </summary>
        private void OnColorPickerColorChanged(object sender, EventArgs e)
        {
            if (ColorChanged != null)
                ColorChanged(this, e);
        }

        private void OnColorPickerCloseUp(object sender, EventArgs e)
        {
            if (CloseUp != null)
                CloseUp(this, e);
        }

        #endregion

        #region Component initialization

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #region ColorPalette holder: officePalette and basicPalette

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each row is one color given as red, green and blue components from 0 to 255; this table
        /// has 40 rows and BasicColors has 48.
        /// </summary>
        private static int[,] OfficeColors = new int[,]
            {
                {0, 0, 0}, {153, 51, 0}, {51, 51, 0}, {0, 51, 0}, {0, 51, 102}, {0, 0, 128}, {51, 51, 153}, {51, 51, 51}
                , {128, 0, 0}, {255, 102, 0}, {128, 128, 0}, {0, 128, 0}, {0, 128, 128}, {0, 0, 255}, {102, 102, 153},
                {128, 128, 128}
                , {255, 0, 0}, {255, 153, 0}, {153, 204, 0}, {51, 153, 102}, {51, 204, 204}, {51, 102, 255},
                {128, 0, 128}, {153, 153, 153}
                , {255, 0, 255}, {255, 204, 0}, {255, 255, 0}, {0, 255, 0}, {0, 255, 255}, {0, 204, 255}, {153, 51, 102},
                {192, 192, 192}
                , {255, 153, 204}, {255, 204, 153}, {255, 255, 153}, {204, 255, 204}, {204, 255, 255}, {153, 204, 255},
                {204, 153, 255}, {255, 255, 255}
            };


        private static int[,] BasicColors = new int[,]
            {
                {255, 128, 128}, {255, 255, 128}, {128, 255, 128}, {0, 255, 128}, {128, 255, 255}, {0, 128, 255},
                {255, 128, 192}, {255, 128, 255}
                , {255, 0, 0}, {255, 255, 0}, {128, 255, 0}, {0, 255, 64}, {0, 255, 255}, {0, 128, 192}, {128, 128, 192},
                {255, 0, 255}
                , {128, 64, 64}, {255, 128, 64}, {0, 255, 0}, {0, 128, 128}, {0, 64, 128}, {128, 128, 255},
                {128, 0, 64}, {255, 0, 128}
                , {128, 0, 0}, {255, 128, 0}, {0, 128, 0}, {0, 128, 64}, {0, 0, 255}, {0, 0, 160}, {128, 0, 128},
                {128, 0, 255}
                , {64, 0, 0}, {128, 64, 0}, {0, 64, 0}, {0, 64, 64}, {0, 0, 128}, {0, 0, 64}, {64, 0, 64}, {64, 0, 128},
                {0, 0, 0}
                , {128, 128, 0}, {128, 128, 64}, {128, 128, 128}, {64, 128, 128}, {192, 192, 192}, {64, 0, 64},
                {255, 255, 255}
            };

        #endregion
    }
}
