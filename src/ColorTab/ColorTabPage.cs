/*
 * A tab page control hosted inside a ColorTab parent. It stores the text and bitmaps for its tab
 * and derives its index and selected state from its position among the parent's controls. It
 * paints an optional centred background image and moves the parent's selection with the Left and
 * Right keys. Whenever focus arrives or leaves, it asks the parent to repaint its tabs. Several
 * members cast Parent to ColorTab, so the page must be hosted by one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORSALIO.ColorTab
{
    public class ColorTabPage : Control
    {
        private string _TabText = "";
        private Bitmap _Icon;
        private Bitmap _TabImage;
        private Bitmap _TabImageSelected;
        private Bitmap _BackgroundImage;

        public ColorTabPage()
        {
        }

        public string TabText
        {
            get
            {
                return _TabText;
            }
            set
            {
                _TabText = value;
            }
        }

        public Bitmap Icon
        {
            get
            {
                return _Icon;
            }
            set
            {
                _Icon = value;
            }
        }

        /// <summary>
        /// Stored in its own field, separate from the base Control's BackgroundImage. Assigning the
        /// same bitmap again returns early. No setter in this class repaints, so a change shows on
        /// the next paint.
        /// </summary>
        public Bitmap BackgroundImage
        {
            get
            {
                return _BackgroundImage;
            }
            set
            {
                if (_BackgroundImage == value)
                    return;
                _BackgroundImage = value;
            }
        }

        public Bitmap TabImage
        {
            get
            {
                return _TabImage;
            }
            set
            {
                _TabImage = value;
            }
        }

        public Bitmap TabImageSelected
        {
            get
            {
                return _TabImageSelected;
            }
            set
            {
                _TabImageSelected = value;
            }
        }
        /// <summary>
        /// Position in the parent's Controls collection, or -1 when there is no parent. It is
        /// recomputed on every read, so adding or removing sibling controls shifts it.
        /// </summary>
        public int Index
        {
            get
            {
                if (Parent != null)
                    return Parent.Controls.IndexOf(this);
                else
                    return -1;
            }
        }
        /// <summary>
        /// The parent's SelectedIndex is compared with Index, so it is read as a position in the
        /// parent's Controls collection.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                if (Parent != null)
                    return ((ColorTab)Parent).SelectedIndex == Index;
                else
                    return false;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Base painting fills the back colour first, so the image is drawn over it, centred in
            // the client area.
            if (_BackgroundImage != null)
                Draw.CenteredImage(_BackgroundImage, ClientRectangle, e.Graphics);
        }
        /// <summary>
        /// Left and Right reach OnKeyUp instead of moving the focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (Parent.Equals(null)) return;
            // Right adds one to the parent's SelectedIndex and Left subtracts one, passing the new
            // value straight to the parent's setter. Up and every other key do nothing.
            switch (e.KeyData)
            {
                case Keys.Right:
                    ((ColorTab)Parent).SelectedIndex = ((ColorTab)Parent).SelectedIndex + 1;
                    break;
                case Keys.Left:
                    ((ColorTab)Parent).SelectedIndex = ((ColorTab)Parent).SelectedIndex - 1;
                    break;
                case Keys.Up:
                    break;

            }


        }
        /// <summary>
        /// Both focus handlers ask the parent to invalidate its tabs, so the strip is redrawn when
        /// this page gains or loses focus.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            ((ColorTab)Parent).InvalidateTabs();

        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            ((ColorTab)Parent).InvalidateTabs();

        }
    }


}
