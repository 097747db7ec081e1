/*
 * A Windows Forms control that hosts ColorTabPage children and paints a strip of tabs above or
 * below them. The pages live in the control's own Controls collection, which
 * ColorTabPageCollection wraps. Each OnPaint recomputes the scaled metrics and draws every tab
 * into an off-screen bitmap the size of the strip. It also rebuilds _BoundingBoxes with each tab's
 * and each selector button's clickable rectangle, then copies the bitmap onto the control.
 * OnMouseDown hit-tests those boxes, so clicks always act on the layout of the latest paint.
 * ShowTabs keeps only the selected page sized and enabled, and _TabOffset scrolls the strip
 * horizontally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using NORSALIO.ColorTab;

namespace NORSALIO.ColorTab
{
	public class ColorTab : Control
	{
		/// <summary>
		/// -1 means no page is selected; SelectedTab then returns null.
		/// </summary>
		private int _SelectedIndex = -1;										// Selected Tab Index

		#region Attributes
		/// <summary>
		/// The unscaled paddings are static, so every instance shares them; OnPaint converts them
		/// into the _Scale fields for the current Graphics.
		/// </summary>
		private static int			 _TabPadLeft = 5;							// Left Padding
		private static int			 _TabPadRight = 5;							// Right Padding
		private static int			 _TabPadCenter = 3;							// Center Padding
		/// <summary>
		/// A horizontal scroll amount in pixels. OnPaint starts the first tab at x = -_TabOffset;
		/// the scroll buttons and ScrollIntoView change it, and neither lets it go below 0 when
		/// moving left.
		/// </summary>
		private int					 _TabOffset;								// tab positioning

		private ColorTabPageCollection _ColorTabPages;							// list of contained colorTabPages
		private ColorTabPosition	 _TabPosition;								// Position of the Tabs
		/// <summary>
		/// Rebuilt on every paint. Tags are either a ColorTabPage or one of the selector-button
		/// strings that HandleClick compares. Rectangles are in control coordinates, with the
		/// strip's top already added.
		/// </summary>
		private BoundingBoxCollection _BoundingBoxes;							// list of the clickable areas within the tab
		/// <summary>
		/// Sums tab widths only, without _ScaleTabPadSpacing. OnPaint sets it, so ScrollIntoView,
		/// HandleClick and the selector-button test all see the value from the last paint.
		/// </summary>
		private int					 _TotalTabWidth;							// Total horizontal space that the tabs need
		private int					 _ScaleTabPadLeft;							// Scaled Left Padding
		private int					 _ScaleTabPadCenter;						// Scaled Center Padding
		private int					 _ScaleTabPadRight;							// Scaled Right Padding
		private int					 _ScaleTabPadSpacing;						// Scaled Spacing
		/// <summary>
		/// Stays 0 until the first OnPaint, so ShowTabs and InvalidateTabs called earlier lay out
		/// with a zero-height strip.
		/// </summary>
		private int					 _ScaleTabHeight;							// Scaled Tab Height
		private int					 _ScaleIconWidth;							// Scaled Icon Width
		private int					 _ScaleIconHeight;							// Scaled Icon Height
		/// <summary>
		/// Draws into _OffScreenBitmap. CreateOffScreenBitmap recreates the two together, so the
		/// private Draw helpers that use this field only work inside OnPaint, after that call.
		/// </summary>
		private Graphics			 _Graphics;									// Graphic
		private Bitmap				 _OffScreenBitmap;							// OSB

		#endregion

		#region Public Properties
		
		public ColorTabPosition ColorTabPosition
		{ 
			get { return _TabPosition; }
			// Moving the strip changes where the page sits, so the selected page is laid out again
			// and the whole control is repainted, not just the strip.
			set
			{
				_TabPosition = value;
				ShowTabs();
				this.Invalidate();
			}
		}

		/// <summary>
		/// A live view over Controls, not a separate list.
		/// </summary>
		public ColorTabPageCollection ColorTabPages
		{
			get { return _ColorTabPages; }
		}


		public ColorTabPage SelectedTab
		{
			get
			{
				// Controls[-1], or any index past the end, throws; the catch turns that into null.
				try
				{
					return (ColorTabPage)this.Controls[_SelectedIndex];
				}
				catch
				{
					return null;
				}
			}
			set { this.SelectTab(value); }
		}


		public int SelectedIndex
		{
			get { return _SelectedIndex; }
			// Values outside 0..Count-1 are ignored, so the selection cannot be cleared this way.
			// Setting the current value again does nothing and raises no event. For example, with
			// 3 pages, setting 3 or -1 leaves the selection as it was.
			set
			{ 
				if(value >= 0 && value <= _ColorTabPages.Count - 1)
				{
					if(_SelectedIndex != value)
					{
						_SelectedIndex = value;

						// ShowTabs disables every page but the selected one, so the new page is
						// enabled here before it takes focus.
						_ColorTabPages[_SelectedIndex].Enabled = true;
						_ColorTabPages[_SelectedIndex].Focus();

						ShowTabs();
						InvalidateTabs();
						// Runs before the repaint, using the bounding boxes and _TotalTabWidth
						// from the previous paint.
						this.ScrollIntoView();
						OnSelectedTabChanged(EventArgs.Empty);
					}
				}
			}
		}

		// CustomizedParts
		private ColorTabStyle			_TabStyle					= new ColorTabStyle();
		public ColorTabStyle ColorTabStyle
		{
			get { return this._TabStyle; }
			set
			{
				this._TabStyle = value;
				// Subscribes to the new style, so its later changes reach this control.
				_TabStyle.ColorTabStyleChanged +=new EventHandler(this.ColorTabStyleChanged);
				_TabStyle.ColorTabStripStyleChanged +=new EventHandler(this.ColorTabStripStyleChanged);
				this.InvalidateTabs();
			}
		}

		private ColorTabSeparator _ColorTabSeparator = new ColorTabSeparator();
		public ColorTabSeparator ColorTabSeparator
		{
			get { return _ColorTabSeparator; }
			set { _ColorTabSeparator = value; InvalidateTabs(); }
		}

		private ColorTabSelector _ColorTabSelector = new ColorTabSelector();
		public ColorTabSelector ColorTabSelector
		{
			get { return _ColorTabSelector; }
			set
			{
				_ColorTabSelector = value;
				// A replaced selector starts hidden like the default one; only DrawTabSelectorList
				// shows it.
				_ColorTabSelector.Visible = false;
				_ColorTabSelector.Click +=new EventHandler(TabSelectorList_Click);
				_ColorTabSelector.LostFocus +=new EventHandler(TabSelectorList_LostFocus);
				_ColorTabSelector.Changed +=new EventHandler(TabSelector_Changed);
				InvalidateTabs();
			}
		}

		#endregion	
		#region Events

		public event EventHandler SelectedTabChanged;

		/// <summary>
		/// Raised only by the SelectedIndex setter, after layout and scrolling, so handlers see the
		/// new page already placed.
		/// </summary>
		internal void OnSelectedTabChanged(EventArgs e)
		{
			if (SelectedTabChanged != null)
				SelectedTabChanged(this, e);
		}
		
		#endregion

		#region Constructors

		/// <summary>
		/// The selector and style report their changes through the handlers wired here and in
		/// their property setters.
		/// </summary>
		public ColorTab()
		{
			// Keyboard focus goes to the pages rather than to the strip itself.
			TabStop = false;

			SelectedTabChanged = null;

			_ColorTabSeparator.Parent = this;
			_ColorTabSelector.Visible = false;
			_ColorTabSelector.Click +=new EventHandler(TabSelectorList_Click);
			_ColorTabSelector.LostFocus +=new EventHandler(TabSelectorList_LostFocus);
			_ColorTabSelector.Changed +=new EventHandler(TabSelector_Changed);
			_TabStyle.ColorTabStyleChanged +=new EventHandler(this.ColorTabStyleChanged);
			_TabStyle.ColorTabStripStyleChanged +=new EventHandler(this.ColorTabStripStyleChanged);

			// _ColorTabPages needs the owner, because it reads and writes this control's Controls.
			_BoundingBoxes				= new BoundingBoxCollection();
			_ColorTabPages				= new ColorTabPageCollection(this);

			_SelectedIndex = -1;
		}

		#endregion	
		#region Public Methods
		

		/// <summary>
		/// This function selects a colorTabPage
		/// </summary>
		/// <param name="colorTabPage">colorTabPage to select</param>
		public void SelectTab(ColorTabPage colorTabPage)
		{
			// IndexOf returns -1 for a page that is not a child of this control, and the
			// SelectedIndex setter ignores -1, so such a call changes nothing.
			this.SelectedIndex = this.Controls.IndexOf(colorTabPage);
		}

		#endregion	
		#region Private Methods

		// Event Handling
		internal void ColorTabStyleChanged(Object sender, EventArgs e)
		{
			// A style change may alter the tab height, which moves the page as well as the strip,
			// so the whole control is invalidated. ShowTabs here uses the old height; the ShowTabs
			// at the end of OnPaint applies the new one.
			this.Invalidate();
			this.ShowTabs();
		}

		internal void ColorTabStripStyleChanged(Object sender, EventArgs e)
		{
			// A strip style change only affects the strip area.
			this.InvalidateTabs();
		}
		
		// Utilities
		internal void ShowTabs()
		{
			// Every child except the selected one is collapsed to width 0 and disabled. The
			// selected child fills the area beside the strip with a 2-pixel inset. For example,
			// Width 200, Height 150 and a strip height of 20 give (2, 21, 196, 127) on top, or (2,
			// 2, 196, 127) at the bottom.
			foreach (Control o in Controls)
			{
				int i = Controls.IndexOf(o);
				
				if (i != this.SelectedIndex)
				{
					o.Width		= 0;
					o.Enabled	= false;
				}
				else
				{
					switch(_TabPosition)
					{
						case ColorTabPosition.Top:
							o.Bounds = new Rectangle(2, this._ScaleTabHeight + 1, Width - 4, Height - (this._ScaleTabHeight + 3));
							break;
						case ColorTabPosition.Bottom:
							o.Bounds = new Rectangle(2, 2, Width - 4, Height - (this._ScaleTabHeight + 3));
							break;
					}
				}
			}
		}

		internal void InvalidateTabs()
		{
			// Invalidates only the strip's rectangle, using the strip height from the last paint.
			switch(_TabPosition)
			{
				case ColorTabPosition.Top:
					Invalidate(new Rectangle(0, 0, Width, _ScaleTabHeight));
					break;
				case ColorTabPosition.Bottom:
					Invalidate(new Rectangle(0, Height - _ScaleTabHeight, Width, _ScaleTabHeight));
					break;
			}
		}

		/// <summary>
		/// Counts the rows needed if the tabs wrapped at the control width. When a tab overflows,
		/// q-- measures it again on a fresh row; a single tab wider than Width keeps a row alone.
		/// </summary>
		private int NumberOfTabRows()
		{
			int i		  = 1;
			int tabsWidth = 0;
			Graphics g = this.CreateGraphics();

			for (int q = 0; q < _ColorTabPages.Count; q++)
			{
				ColorTabPage _tab = _ColorTabPages[q];
				SizeF sz;

				if (_tab.IsSelected)
					sz = g.MeasureString(_tab.TabText, _TabStyle.FontSelected);
				else
					sz = g.MeasureString(_tab.TabText, _TabStyle.Font);

				// Measures text only, without padding, icons or spacing. With Width 100 and widths
				// 60 then 50, the second tab brings the sum to 110. Tab 1 then starts row 2 and is
				// counted there with 50.
				tabsWidth += (int)sz.Width;

				if (tabsWidth > Width && tabsWidth > (int)sz.Width)
				{
					tabsWidth = 0;
					i++;
					q--;
				}
			}

			// The Graphics from CreateGraphics is owned here and released before returning.
			g.Dispose();
			return i;
		}

		private void DrawSeparators()
		{
			// Separators are drawn from the bounding boxes, so this must run after the tab loop in
			// OnPaint has filled them.
			if(_ColorTabSeparator.Equals(null))
				return;
			
			for(int i=0;i<_BoundingBoxes.Count;i++)
			{
				object o = _BoundingBoxes[i].Tag;
				// Draws a separator after an unselected tab only when the next box is also an
				// unselected tab. No separator touches the selected tab or precedes a selector
				// button, whose tag is a string. The full type name is compared, so only an exact
				// ColorTabPage counts.
				if((o is ColorTabPage) && (! ((ColorTabPage)o).IsSelected) && (i<_BoundingBoxes.Count-1) && (_BoundingBoxes[i+1].Tag.GetType().ToString().Equals("NORSALIO.ColorTab.ColorTabPage")) && (! ((ColorTabPage)_BoundingBoxes[i+1].Tag).IsSelected))
				{
					_ColorTabSeparator.ParentTabArea = _BoundingBoxes[i].Bounds;
					_ColorTabSeparator.Draw(_Graphics);
				}
			}
		}

		private void DrawTabContent(Rectangle tabArea, ColorTabPage tabPage)
		{
			Rectangle iconArea = new Rectangle(0,0,0,0);
			Rectangle textArea = new Rectangle(0,0,0,0);

			// Matches the 1-pixel left shift of the gradient background. Unselected tabs on top
			// are 1 pixel shorter, so their content moves down 1 to stay centred.
			tabArea.Offset(-1, 0);
			SizeF sz;
			if (! tabPage.IsSelected)
			{
				if (_TabPosition.Equals(ColorTabPosition.Top))
					tabArea.Offset(0, 1);
				sz = _Graphics.MeasureString(tabPage.TabText, _TabStyle.Font);
			}
			else
				sz = _Graphics.MeasureString(tabPage.TabText, _TabStyle.FontSelected);

			// The text rectangle always spans the full tab width. Only its X changes with
			// alignment, and the text is vertically centred on the measured height.
			switch(_TabStyle.Align)
			{
				case ColorTabAlign.Left:
				{
					textArea = new Rectangle(tabArea.Left + _ScaleTabPadLeft, 
						tabArea.Top + tabArea.Height / 2 - (int)((float)sz.Height / 2), 
						tabArea.Width, 
						(int)sz.Height);

					if(tabPage.Icon != null)
					{
						// Left alignment: the text moves right by the icon width plus the centre
						// pad, and the icon takes the text's original start. The icon's Y is
						// centred on the whole strip height, not on tabArea.
						textArea.X    += _ScaleIconWidth + _ScaleTabPadCenter;

						iconArea = new Rectangle(textArea.X - _ScaleIconWidth - _ScaleTabPadCenter , 
							_ScaleTabHeight / 2 - _ScaleIconHeight / 2 , 
							_ScaleIconWidth , 
							_ScaleIconHeight );
					}
					break;
					}
				case ColorTabAlign.Center:
				{
					textArea = new Rectangle(tabArea.Left + tabArea.Width / 2 - (int)((float)sz.Width / 2), 
						tabArea.Top + tabArea.Height / 2 - (int)((float)sz.Height / 2), 
						tabArea.Width, 
						(int)sz.Height);

					if(tabPage.Icon != null)
					{
						// Centre alignment moves the text by half of the icon plus pad, so icon
						// and text stay centred together. A tab at x 0, 100 wide, with 40-pixel
						// text gives text X 30. With a 16-pixel icon and pad 3, the text moves to
						// 39 and the icon sits at 20.
						textArea.X    += (_ScaleIconWidth + _ScaleTabPadCenter) / 2;

						iconArea = new Rectangle(textArea.X - _ScaleIconWidth - _ScaleTabPadCenter , 
							_ScaleTabHeight / 2 - _ScaleIconHeight / 2 , 
							_ScaleIconWidth , 
							_ScaleIconHeight );
					}
					break;
					}
				case ColorTabAlign.Right:
					// Right alignment ends the text _ScaleTabPadRight before the right edge; an
					// icon is placed left of the text without moving it.
					textArea = new Rectangle(tabArea.Right - _ScaleTabPadRight - (int)sz.Width, 
						tabArea.Top + tabArea.Height / 2 - (int)((float)sz.Height / 2), 
						tabArea.Width, 
						(int)sz.Height);

					if(tabPage.Icon != null)
						iconArea = new Rectangle(textArea.X - _ScaleIconWidth - _ScaleTabPadCenter , 
							_ScaleTabHeight / 2 - _ScaleIconHeight / 2 , 
							_ScaleIconWidth , 
							_ScaleIconHeight );
					break;
			}
            
			// Tab-Page Icons
			if(tabPage.Icon != null)
				DrawTabIcon(iconArea, tabPage.Icon, true);

			if (tabPage.IsSelected)
				using (SolidBrush brush = new SolidBrush(_TabStyle.ForeColorSelected))
					_Graphics.DrawString(tabPage.TabText, 
						_TabStyle.FontSelected, 
						brush, 
						textArea);
			else
				using (SolidBrush brush = new SolidBrush(_TabStyle.ForeColor))
					_Graphics.DrawString(tabPage.TabText, 
						_TabStyle.Font, 
						brush, 
						textArea);
		}

		private void DrawSelectedTabBackground(Rectangle r)
		{
			if (_TabStyle.ShowGradient)
			{
				// The start and end colours swap for bottom placement, so the gradient mirrors the
				// top layout. The 1-pixel left shift applies only in the gradient branch.
				r.Offset(-1, 0);
				if (_TabPosition == ColorTabPosition.Top)
					Gradient.FillRectangle(_Graphics, r, _TabStyle.GradientStartColorSelected, _TabStyle.GradientEndColorSelected, 0);
				else
					Gradient.FillRectangle(_Graphics, r, _TabStyle.GradientEndColorSelected, _TabStyle.GradientStartColorSelected, 0);
			}
			else
				using (SolidBrush brush = new SolidBrush(_TabStyle.BackColorSelected))
					_Graphics.FillRectangle(brush, r);
		}

		private void DrawNonSelectedTabBackground(Rectangle r)
		{
			if (_TabStyle.ShowGradient)
			{
				r.Offset(-1, 0);				
				if (_TabPosition == ColorTabPosition.Top)
					Gradient.FillRectangle(_Graphics, r, _TabStyle.GradientStartColor, _TabStyle.GradientEndColor, 0);
				else
					Gradient.FillRectangle(_Graphics, r, _TabStyle.GradientEndColor, _TabStyle.GradientStartColor, 0);
			}
			else
				using (SolidBrush brush = new SolidBrush(_TabStyle.BackColor))
					_Graphics.FillRectangle(brush, r);
		}

		private void DrawTabBorder(Rectangle r, ColorTabPage ctp)
		{
			// Edges are filled as thin rectangles. They are 2 pixels thick when the page has focus
			// and HotTrack is on, and 1 pixel otherwise.
			using (SolidBrush blackPen	= new SolidBrush(_TabStyle.BorderColor))
			{
				int wid = (ctp.Focused && _TabStyle.HotTrack) ? 2 : 1;
				if (this.ColorTabPosition == ColorTabPosition.Top)
				{
					_Graphics.FillRectangle(blackPen, r.Left, r.Top, wid, r.Height);
					_Graphics.FillRectangle(blackPen, r.Right - wid, r.Top, wid, r.Height);
					_Graphics.FillRectangle(blackPen, r.Left, r.Top, r.Width, wid);
					// Unselected top tabs get only the left, right and top edges.
					if (! ctp.IsSelected)
						return;
									  
					_Graphics.FillRectangle(blackPen, r.Top, r.Height - 1, r.Left, 1 );
					_Graphics.FillRectangle(blackPen, r.Right, r.Height - 1, Width - r.Right, 1 );
				}
				else
				{
					// Bottom placement draws the left, right and bottom edges of the tab.
					_Graphics.FillRectangle(blackPen, r.Left, r.Top, wid, r.Height - 0);
					_Graphics.FillRectangle(blackPen, r.Right - wid, r.Top, wid, r.Height - 0);
					_Graphics.FillRectangle(blackPen, r.Left, r.Bottom - wid, r.Width, wid);
					if (ctp.IsSelected)
					{	
						// Runs only for the selected tab: lines along the top row from 0 to the
						// tab's left and from its right to Width leave a gap, so the tab opens
						// into the page.
						_Graphics.FillRectangle(blackPen, 0, r.Top, r.Left, 1 );
						_Graphics.FillRectangle(blackPen, r.Right, r.Top, Width - r.Right, 1 );
					}
				}
			}
		}

		private void DrawTabEdges(Rectangle r, bool isSelected)
		{
			// clipColor is what shows outside the rounded corner: the strip background or the
			// gradient start. fillColor is the border colour when borders are shown, and the tab's
			// own background otherwise.
			Color clipColor = Color.Empty;
			Color fillColor = Color.Empty;
			if (!_TabStyle.ShowBorder)
				if (isSelected)
					if (_TabStyle.TabStripShowGradient)
					{
						fillColor = _TabStyle.GradientEndColor;
						clipColor = _TabStyle.GradientStartColor;
					}
					else
					{
						fillColor = _TabStyle.BackColorSelected;
						clipColor = _TabStyle.TabStripBackColor;
					}
				else if (_TabStyle.TabStripShowGradient)
				{
					fillColor = _TabStyle.GradientStartColor;
					clipColor = _TabStyle.GradientStartColor;
				}
				else
				{
					fillColor = _TabStyle.BackColor;
					clipColor = _TabStyle.TabStripBackColor;
				}
			else
				if (isSelected)
					if (_TabStyle.TabStripShowGradient)
					{
						fillColor = _TabStyle.BorderColor;
						clipColor = _TabStyle.GradientStartColor;
					}
					else
					{
						fillColor = _TabStyle.BorderColor;
						clipColor = _TabStyle.TabStripBackColor;
					}
				else if	(_TabStyle.TabStripShowGradient)
				{
					fillColor = _TabStyle.BorderColor;
					clipColor = _TabStyle.GradientStartColor;
				}
				else
				{
					fillColor = _TabStyle.BorderColor;
					clipColor = _TabStyle.TabStripBackColor;
				}
			// Unselected tabs without their own border use their background colour, so no
			// border-coloured corner appears.
			if (!isSelected && !_TabStyle.ShowBorderNonSelected)
				if (_TabStyle.ShowGradient)
					fillColor = _TabStyle.GradientStartColor;
				else
					fillColor = _TabStyle.BackColor;

			// The four flags passed to Draw.RoundEdge are the first two for Top and the last two
			// for Bottom, which rounds only the corners on the tab's free side.
			if (this.ColorTabPosition == ColorTabPosition.Top)
				Draw.RoundEdge(_Graphics, r, clipColor, fillColor, true, true, false, false);
			else
				Draw.RoundEdge(_Graphics, r,  clipColor, fillColor, false, false, true, true);
		}
		
		// Draw page border
		private void DrawTabPageBorder(Graphics g)
		{
			// Draws on the control's Graphics, not the bitmap. Only the three page sides away from
			// the strip are drawn, leaving the side that meets the tabs open.
			if (!_TabStyle.ShowBorder)
				return;

			using (Pen pen = new Pen(_TabStyle.BorderColor))
			switch (this.ColorTabPosition)
			{
				case ColorTabPosition.Top:
					g.DrawLine(pen, 0, _ScaleTabHeight, 0, Height-1);
					g.DrawLine(pen, 0, Height-1, Width-1, Height-1);
					g.DrawLine(pen, Width-1, Height-1, Width-1, _ScaleTabHeight);
					break;
				case ColorTabPosition.Bottom:
					g.DrawLine(pen, 0, 0, 0, Height - _ScaleTabHeight);
					g.DrawLine(pen, 0, 0, Width-1, 0);
					g.DrawLine(pen, Width-1, 0, Width-1, Height - _ScaleTabHeight);
					break;
			}
		}

		/// Draw Bitmaps
		private void DrawTabIcon(Rectangle destRect, Bitmap bmp, bool transparent)
		{
			// SetColorKey with the top-left pixel as both low and high bound makes exactly that
			// colour transparent.
			ImageAttributes ia = new ImageAttributes();

			// set the "transparent" color
			if(transparent)
				ia.SetColorKey(bmp.GetPixel(0,0),bmp.GetPixel(0,0));
				
			try
			{
				// draw the image, and scale it to the size of the bound rect
				_Graphics.DrawImage(
					bmp,
					destRect, 
					0, 0, bmp.Width, bmp.Height,
					GraphicsUnit.Pixel,
					ia);
			}
			catch(Exception)
			{
				// If drawing with the colour key throws, the icon is drawn again without
				// ImageAttributes, so it appears without transparency instead of not at all.
				_Graphics.DrawImage(bmp,
					destRect, 
					new Rectangle(0, 0, bmp.Width, bmp.Height),
					GraphicsUnit.Pixel);
			}
			ia.Dispose();
		}

		/// Draw Bitmaps
		private void DrawTabImage(System.Drawing.Rectangle destRect, Bitmap bmp, bool transparent)
		{
			ImageAttributes ia = new ImageAttributes();

			// set the "transparent" color
			if(transparent)
				ia.SetColorKey(bmp.GetPixel(0,0),bmp.GetPixel(0,0));
				
			// Stretches the whole bitmap over destRect, replacing the drawn background and border
			// for that tab.
			_Graphics.DrawImage(bmp,destRect, 0,0, bmp.Width, bmp.Height,GraphicsUnit.Pixel, ia);
			ia.Dispose();
		}

		private void DrawTabSelectorButton(int y)
		{
			// Drawn in bitmap coordinates at the strip's right end: 22 scaled units from the
			// right, 18 wide. Each bounding box is shifted by y, the strip top, into control
			// coordinates.
			Rectangle r = new Rectangle(this.Width - ManualScale.Width(_Graphics, 22), ManualScale.Height(_Graphics, 2), ManualScale.Width(_Graphics, 18), _ScaleTabHeight - ManualScale.Height(_Graphics, 5));
			if (_TabPosition.Equals(ColorTabPosition.Bottom))
				r.Y++;
			Rectangle rr;
			if (_ColorTabSelector.Style == ColorTabSelectorStyle.DropDownList)
			{
				_ColorTabSelector.DrawTabSelectorListButton(r, _Graphics, (int)_TabPosition);
				rr = new Rectangle(r.X, r.Y + y, r.Width, r.Height);
				_BoundingBoxes.Add(new BoundingBox("TabSelectorList", rr));
			}
			else
			{
				// Inflate adds 6 on each side, and the Offset moves it 6 left, so the right edge
				// stays put and the width grows by 12. With Width 300, the unscaled 278..296
				// becomes 266..296. That splits into a left scroll half at 266..281 and a right
				// half at 281..296.
				r.Inflate(6, 0);
				r.Offset(-6, 0);
				rr = new Rectangle(r.X, r.Y, r.Width / 2, r.Height);
				_ColorTabSelector.DrawTabSelectorScrollButton(rr, _Graphics, 0);
				rr.Offset(0, y);
				_BoundingBoxes.Add(new BoundingBox("TabSelectorScrollLeft", rr));
				rr = new Rectangle(r.X + r.Width / 2, r.Y, r.Width / 2, r.Height);
				_ColorTabSelector.DrawTabSelectorScrollButton(rr, _Graphics, 1);
				rr.Offset(0, y);
				_BoundingBoxes.Add(new BoundingBox("TabSelectorScrollRight", rr));
			}
		}

		private void TabSelectorList_Click(object	s,  EventArgs e)
		{
			// A negative row means nothing was chosen. The list's row order matches the page order
			// built in DrawTabSelectorList, so the row is used directly as the page index.
			if (this._ColorTabSelector.SelectedRow >= 0)
			{
				this.SelectedIndex = this._ColorTabSelector.SelectedRow;
				this._ColorTabSelector.Visible = false;
				this.Invalidate();
			}
		}

		private void TabSelectorList_LostFocus(object	s,  EventArgs e)
		{
			// Focus leaving the list closes it; DrawTabSelectorList gives it focus when it opens.
			this._ColorTabSelector.Visible = false;
			this.Invalidate();
		}

		private void TabSelector_Changed(object s, EventArgs e)
		{
			this.ShowTabs();
			this.InvalidateTabs();
		}

		/// <summary>
		/// x and y are in control coordinates and are tested against the boxes from the last paint.
		/// </summary>
		public void HandleClick(int x, int y)
		{
			BoundingBox bb = _BoundingBoxes.HitTest(x, y);
			if (bb == null)
				return;
			if (bb.Tag == null)
				return;
			if (bb.Tag is ColorTabPage)
			{
				// Tab Selection:
				this.SelectTab((ColorTabPage)bb.Tag);
				this._ColorTabSelector.Visible = false;
				SelectedTab.Focus();
			}
			else
			{
				if ((bb.Tag is string) && ((string)bb.Tag == "TabSelectorList"))
				{
					// The list button toggles the selector: it hides the list when open, otherwise
					// it builds and shows it.
					if (_ColorTabSelector.Visible)
					{
						this._ColorTabSelector.Visible = false;
						this.Invalidate();
					}
					else
					{
						DrawTabSelectorList();
					}
				}
				if ((bb.Tag is string) && ((string)bb.Tag == "TabSelectorScrollRight"))
				{
					// Scrolls right by 30 only while the space left after the remaining tabs,
					// Width - (_TotalTabWidth - _TabOffset), is under 50. With Width 300 and total
					// 500, it steps from 0 up to 270. At 270 the remaining space is 70, and it
					// stops.
					if (this.Width - (_TotalTabWidth - _TabOffset) < 50)
						_TabOffset += 30;
					InvalidateTabs();
				}
				if ((bb.Tag is string) && ((string)bb.Tag == "TabSelectorScrollLeft"))
				{
					// Scrolls left by 30 but stops at 0: an offset of 20 becomes 0.
					if (_TabOffset - 30 < 0)
						_TabOffset -= _TabOffset;
					else
						_TabOffset -= 30;
					InvalidateTabs();
				}
			}
		}

		private void DrawTabSelectorList()
		{
			// compose datasource for scontrol from tab list
			System.Data.DataTable dt = new System.Data.DataTable();
			// One row per page, in page order, so the row index equals the page index that
			// TabSelectorList_Click passes to SelectedIndex.
			dt.Columns.Add("TabName", typeof(string));
			int width = ManualScale.Width(_Graphics, 100);
			int rowHeight = 17;

			foreach (ColorTabPage tab in _ColorTabPages)
			{
				dt.Rows.Add(new object[] {tab.TabText});
			}
			
			// setup clipped table
			if (this.ColorTabPosition == ColorTabPosition.Top)
				_ColorTabSelector.Bounds = new Rectangle(Right-width-2, Top+_ScaleTabHeight, width, Math.Min(Parent.Height-Top, (dt.Rows.Count+1) * ManualScale.Height(_Graphics, rowHeight)) + 2);
			else
			{
				// For bottom placement the list opens upward, its bottom edge on the top of the
				// strip.
				int h = Math.Min(Parent.Height-Top, (dt.Rows.Count+1) * ManualScale.Height(_Graphics, rowHeight));
				_ColorTabSelector.Bounds = new Rectangle(Right-width-2, Bottom-_ScaleTabHeight-h, width, h);
			}
			// The header item and the data source are set between BeginInit and EndInit.
			this._ColorTabSelector.BeginInit();
			_ColorTabSelector.ColorTabList.Add(new ColorTabSelectorItem("Select Tab", new Rectangle(0, 0, width, ManualScale.Height(_Graphics, rowHeight)), "TabName"));
			_ColorTabSelector.DataSource = dt;
			this._ColorTabSelector.EndInit();
			// Preselects the current page's row; with no selection this is -1.
			_ColorTabSelector.SelectedRow = this.SelectedIndex;
			_ColorTabSelector.Parent = Parent; /* workaround as Drawing a control in winforms does not clip very well to the parent window... */
			_ColorTabSelector.BringToFront();
			_ColorTabSelector.Visible = true;
			// Taking focus lets TabSelectorList_LostFocus close the list when the user clicks
			// elsewhere.
			_ColorTabSelector.Focus();
			this.Invalidate();
		}

		private void ScrollIntoView()
		{
			// Does nothing when scrolling is locked or when the tabs from the last paint fit in
			// Width.
			if (_TabStyle.LockScroll)
				return;

			if (_TotalTabWidth < Width)
				return;

			foreach(BoundingBox	b in _BoundingBoxes)
			{
				if (b.Tag == SelectedTab)
				{
					Rectangle	r = b.Bounds;
					// The rightmost 30 pixels are reserved for the selector buttons. With Width
					// 300 and the tab ending at 320, x is 50 and the offset grows by 80, so the
					// tab then ends at 240.
					if (r.Right > Width - 30)
					{
						int	x = r.Right - (Width - 30);
						_TabOffset += (x + 30);
						InvalidateTabs();
					}
					else if (r.Left < 0)
					{
						// A tab cut off on the left scrolls so it starts 30 pixels in. With offset
						// 100 and left -40, the offset becomes 30, and it is clamped at 0.
						_TabOffset = _TabOffset + r.Left - 30;
						if (_TabOffset < 0) _TabOffset = 0;
						InvalidateTabs();
					}
					break;
				}
			}
		}

		private void CreateOffScreenBitmap()
		{
			// A new bitmap is made only when the control width or strip height changes. It covers
			// the strip alone, Width × _ScaleTabHeight, and the old Graphics is released before
			// its bitmap.
			if (_OffScreenBitmap == null || _OffScreenBitmap.Width != Width || _OffScreenBitmap.Height != _ScaleTabHeight)
			{
				_Graphics?.Dispose();
				_OffScreenBitmap?.Dispose();
				_OffScreenBitmap = new Bitmap(Width, _ScaleTabHeight);
				_Graphics        = Graphics.FromImage(_OffScreenBitmap);
			}
		}
		
		#endregion
		#region Overridden Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The bitmap and its Graphics are owned by this control and released with it.
				_Graphics?.Dispose();
				_OffScreenBitmap?.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The selected page is resized to the new client area before repainting.
			ShowTabs();
			this.Invalidate();
		}

		/// <summary>
		/// Left empty because OnPaint covers the whole client area: the strip from the bitmap and
		/// the page area with a fill. Erasing the background first would only add flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{ }

		protected override void OnPaint(PaintEventArgs e)
		{
			// Compute values that depend on the current graphics object
			_ScaleTabHeight				= ManualScale.Height(e.Graphics, _TabStyle.Height);
			_ScaleTabPadLeft			= ManualScale.Width(e.Graphics, _TabPadLeft);
			_ScaleTabPadCenter			= ManualScale.Width(e.Graphics, _TabPadCenter);
			_ScaleTabPadRight			= ManualScale.Width(e.Graphics, _TabPadRight);
			_ScaleTabPadSpacing			= ManualScale.Width(e.Graphics, _TabStyle.Spacing);
			_ColorTabSeparator.Parent = this;
			// The strip's Y in control coordinates, used both for bounding boxes and for placing
			// the bitmap.
			int tabStripTop				= (this.ColorTabPosition == ColorTabPosition.Top) ? 0 : Height - _ScaleTabHeight;

			CreateOffScreenBitmap();

			// Draw background
			_Graphics.Clear(_TabStyle.TabStripBackColor);
			// The click map is rebuilt from scratch, so boxes from the previous offset or layout
			// never stay behind.
			this._BoundingBoxes.Clear();

			int x = -_TabOffset;

			_TotalTabWidth = 0;

			// Draw Strip
			if (_TabStyle.TabStripShowGradient)
			{
				if (this.ColorTabPosition == ColorTabPosition.Top)
					Gradient.FillRectangle(_Graphics, new Rectangle(0, 0, this.Width, _ScaleTabHeight), _TabStyle.GradientStartColor, _TabStyle.GradientEndColor, 0);
				else
					Gradient.FillRectangle(_Graphics, new Rectangle(0, 1, this.Width, _ScaleTabHeight - 1), _TabStyle.GradientEndColor, _TabStyle.GradientStartColor, 0);
			}
			// continue painting
			for (int q = 0; q < _ColorTabPages.Count; q++)
			{
				ColorTabPage _tab = _ColorTabPages[q];
				// read Icon width and height
				if(_tab.Icon != null)
				{
					// Icon metrics are updated per tab and read only for tabs that have an icon.
					_ScaleIconHeight = ManualScale.Height(e.Graphics, _tab.Icon.Height);
					_ScaleIconWidth  = ManualScale.Width(e.Graphics, _tab.Icon.Width);
				}

				int tabWidth;
				// A Width of 0 means auto-size: the text width measured with the unselected font
				// plus both pads, and the icon plus centre pad when present. For example, 40 + 5 +
				// 5 = 50, or 69 with a 16-pixel icon.
				if (_TabStyle.Width == 0)
				{
					SizeF sz;
					sz = _Graphics.MeasureString(_tab.TabText, _TabStyle.Font);
					tabWidth = (int)sz.Width + _ScaleTabPadLeft + _ScaleTabPadRight;

					if(_tab.Icon != null)
						tabWidth+= _ScaleIconWidth + _ScaleTabPadCenter;
				}
				else
					tabWidth = _TabStyle.Width;

				_TotalTabWidth += tabWidth;

				Rectangle tabArea;
				
				if (_tab.IsSelected)
				{
					// The selected tab uses the full strip height. Unselected tabs are 1 pixel
					// shorter on the page side, so only the selected tab appears joined to the
					// page.
					tabArea = new Rectangle(x, 0, tabWidth, _ScaleTabHeight);
					if (_tab.TabImageSelected != null)
						this.DrawTabImage(tabArea, _tab.TabImageSelected, true);
					else
					{
						DrawSelectedTabBackground(tabArea);
						if (_TabStyle.ShowBorder)
							DrawTabBorder(tabArea, _tab);
					}
				}
				else
				{
					if (this.ColorTabPosition == ColorTabPosition.Top)
						tabArea = new Rectangle(x, 0, tabWidth, _ScaleTabHeight - 1);
					else
						tabArea = new Rectangle(x, 1, tabWidth, _ScaleTabHeight - 1);
					// A tab image, when set, replaces both background and border.
					if (_tab.TabImage != null)
						this.DrawTabImage(tabArea, _tab.TabImage, true);
					else
					{
						DrawNonSelectedTabBackground(tabArea);
						if (_TabStyle.ShowBorder && _TabStyle.ShowBorderNonSelected)
							DrawTabBorder(tabArea, _tab);
					}
				}
				if (_TabStyle.EdgeStyle.Equals(ColorTabEdgeStyle.Round))
					DrawTabEdges(tabArea, _tab.IsSelected);

				DrawTabContent(tabArea, _tab);
				// The box always spans the full strip height at the strip's control Y, whether or
				// not the tab is selected.
				_BoundingBoxes.Add(new BoundingBox(_tab, new Rectangle(tabArea.X, tabStripTop, tabWidth, _ScaleTabHeight)));
				// Spacing goes between tabs here but is not added to _TotalTabWidth.
				x += tabWidth + _ScaleTabPadSpacing;
			}

			// The page area is filled directly on the control with the selected tab's colour, so
			// the page continues the selected tab.
			if (this.ColorTabPosition == ColorTabPosition.Top)
				if (_TabStyle.ShowGradient)
					using (SolidBrush brush = new SolidBrush(_TabStyle.GradientEndColorSelected))
						e.Graphics.FillRectangle(brush, 0, _ScaleTabHeight, Width, Height - _ScaleTabHeight);
				else
					using (SolidBrush brush = new SolidBrush(_TabStyle.BackColorSelected))
						e.Graphics.FillRectangle(brush, 0, _ScaleTabHeight, Width, Height - _ScaleTabHeight);
			else
				if (_TabStyle.ShowGradient)
					using (SolidBrush brush = new SolidBrush(_TabStyle.GradientEndColorSelected))
						e.Graphics.FillRectangle(brush, 0, 0, Width, Height - _ScaleTabHeight);
				else
					using (SolidBrush brush = new SolidBrush(_TabStyle.BackColorSelected))
						e.Graphics.FillRectangle(brush, 0, 0, Width, Height - _ScaleTabHeight);
			DrawSeparators();
			DrawTabPageBorder(e.Graphics);
			// Never hides the selector button. Always shows it. Any other mode shows it only when
			// the tabs from this paint are wider than the control.
			if (_ColorTabSelector.ShowTabSelector != ColorTabSelectorShowMode.Never)
				if (_ColorTabSelector.ShowTabSelector == ColorTabSelectorShowMode.Always || _TotalTabWidth > this.Width)
					DrawTabSelectorButton(tabStripTop);

			// The button is drawn into the bitmap last, so it covers any tabs beneath it before
			// the strip is copied out.
			e.Graphics.DrawImage(_OffScreenBitmap, 0, tabStripTop);

			// Runs after the strip height has been recomputed, so the selected page fits the
			// current strip.
			ShowTabs();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// base runs first so MouseDown handlers fire before the click changes the selection.
			HandleClick(e.X, e.Y);
		}

		#endregion
	}

	/// <summary>
	/// Every operation goes to the owner's Controls, so adding a page makes it a child control. The
	/// CollectionBase inner list and its OnInsert/OnValidate hooks are bypassed by these members.
	/// </summary>
	public class ColorTabPageCollection : System.Collections.CollectionBase
	{
		private ColorTab _ColorTab;

		public ColorTabPageCollection(ColorTab owner)
		{
			this._ColorTab = owner;
		}

		private System.Collections.IList List
		{
			get { return _ColorTab.Controls as System.Collections.IList; }
		}

		public ColorTabPage this[int index]
		{
			// The as cast returns null for a child control that is not a ColorTabPage.
			get { return List[index] as ColorTabPage;}
			set { List[index] = value; }
		}

		/// <summary>
		/// Gets a value indicating whether or not the <see cref="System.Collections.IList"/> is read-only. 
		/// </summary>
		/// <value><see langword="true"/> if the <see cref="System.Collections.IList"/> if read-only; otherwise, <see langword="false"/>.</value>
		public virtual bool IsReadOnly
		{
			get { return List.IsReadOnly; }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="System.Collections.IList"/> has a fixed size. 
		/// </summary>
		/// <value><see langword="true"/> if the <see cref="System.Collections.IList"/> has a fixed size; otherwise, <see langword="false"/>.</value>
		public virtual bool IsFixedSize
		{
			get { return List.IsFixedSize; }
		}

		public virtual bool IsSynchronized
		{
			get { return List.IsSynchronized; }
		}

		public virtual int Count
		{
			get { return List.Count; }
		}

		public virtual object SyncRoot
		{
			get { return List.SyncRoot; }
		}

		public virtual int Add(ColorTabPage colorTabPage)
		{
			return List.Add(colorTabPage);
		}

		public virtual void Remove(ColorTabPage colorTabPage)
		{
			List.Remove(colorTabPage);
		}

		public virtual void RemoveAt(int index)
		{
			List.RemoveAt(index);
		}

		public virtual void Insert(int index, ColorTabPage colorTabPage)
		{
			List.Insert(index, colorTabPage);
		}

		public virtual void Remove(object colorTabPage)
		{
			List.Remove(colorTabPage);
		}

		public virtual bool Contains(object colorTabPage)
		{
			return List.Contains(colorTabPage);
		}

		public virtual void Clear()
		{
			List.Clear();
		}

		public virtual int IndexOf(object colorTabPage)
		{
			return List.IndexOf(colorTabPage);
		}

		public virtual int Add(object value)
		{
			return List.Add(value);
		}


        public virtual void CopyTo(Array array, int index)
        {
            List.CopyTo(array, index);
        }

        public virtual IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

		protected override void OnInsert(int index, object value)
		{
		}

		protected override void OnValidate(object value)
		{
		}

		protected override void OnInsertComplete(int index, object value)
		{

		}
	}
}
