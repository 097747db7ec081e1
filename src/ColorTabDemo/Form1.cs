/*
 * Lets the user restyle a tab control live: its first page holds eight color pickers and its
 * second holds check boxes, radio buttons and number boxes, and each control's change event writes
 * one value straight into colorTab1's ColorTabStyle or ColorTabPosition. The form keeps no state
 * of its own, since the controls hold the current choices. InitializeComponent sets the check
 * boxes, radio buttons and number boxes to match the style's starting values before attaching each
 * handler, so none fires during setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace ColorTabDemo
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// The tab control being restyled; it also hosts the three pages that contain the editing
		/// controls.
		/// </summary>
		private NORSALIO.ColorTab.ColorTab colorTab1;
		private NORSALIO.ColorTab.ColorTabPage tabPage2;
		private MainMenu mainMenu1;
		private Panel panel1;
		private RadioButton rbPosBtm;
		private RadioButton rbPosTop;
		private Label label1;
		private NORSALIO.ColorTab.ColorTabPage tabPage3;
		private Panel panel2;
		private Label label6;
		private Label label4;
		private Label label3;
		private Label label2;
		private CheckBox cbShowSelectedBorder;
		private CheckBox cbShowRoundEdges;
		private CheckBox cbShowNonSelectedBorder;
		private CheckBox cbShowGradient;
		private Label label7;
		private NumericUpDown nudSpacing;
		private NumericUpDown nudWidth;
		private Label label9;
		private Label label8;
		private CheckBox cbShowTabStripGradient;
		private NORSALIO.ColorTab.ColorTabPage tabPage1;
		/// <summary>
		/// Pickers pair up by label, not by number: 1 and 2 set the non-selected gradient start and
		/// end, 4 and 3 the selected start and end, 5 and 6 the selected and non-selected back
		/// colors, 8 and 7 the selected and non-selected fore colors.
		/// </summary>
		private NORSALIO.ColorPicker.ColorPicker colorPicker2;
		private NORSALIO.ColorPicker.ColorPicker colorPicker1;
		private NORSALIO.ColorPicker.ColorPicker colorPicker6;
		private Label label12;
		private NORSALIO.ColorPicker.ColorPicker colorPicker5;
		private Label label11;
		private NORSALIO.ColorPicker.ColorPicker colorPicker3;
		private NORSALIO.ColorPicker.ColorPicker colorPicker4;
		private Label label10;
		private NORSALIO.ColorPicker.ColorPicker colorPicker7;
		private Label label13;
		private NORSALIO.ColorPicker.ColorPicker colorPicker8;
		private Label label5;
		private Label label14;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Both radio buttons share this handler and it reads rbPosBtm rather than sender, so a
		/// switch raises it once for each button and both calls set the same position.
		/// </summary>
		private void rbPosTop_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbPosBtm.Checked)
				colorTab1.ColorTabPosition = NORSALIO.ColorTab.ColorTabPosition.Bottom;
			else
				colorTab1.ColorTabPosition = NORSALIO.ColorTab.ColorTabPosition.Top;
			

		}

		private void cbShowSelectedBorder_CheckStateChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.ShowBorder = cbShowSelectedBorder.Checked;
		}

		private void cbShowNonSelectedBorder_CheckStateChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.ShowBorderNonSelected = cbShowNonSelectedBorder.Checked;
		}

		private void cbShowRoundEdges_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (cbShowRoundEdges.Checked)
				colorTab1.ColorTabStyle.EdgeStyle = NORSALIO.ColorTab.ColorTabEdgeStyle.Round;
			else
				colorTab1.ColorTabStyle.EdgeStyle = NORSALIO.ColorTab.ColorTabEdgeStyle.Square;
		}

		private void cbShowGradient_CheckStateChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.ShowGradient = cbShowGradient.Checked;
		}

		private void cbShowTabStripGradient_CheckStateChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.TabStripShowGradient = cbShowTabStripGradient.Checked;
		}

		private void colorPicker1_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.GradientStartColor = colorPicker1.Color;
		}

		private void colorPicker2_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.GradientEndColor = colorPicker2.Color;
		}

		private void colorPicker4_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.GradientStartColorSelected = colorPicker4.Color;

		}

		private void colorPicker3_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.GradientEndColorSelected = colorPicker3.Color;
		}

		private void colorPicker5_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.BackColorSelected = colorPicker5.Color;
		}

		private void colorPicker6_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.BackColor = colorPicker6.Color;

		}

		private void colorPicker8_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.ForeColorSelected = colorPicker8.Color;
		}

		private void colorPicker7_ColorChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.ForeColor = colorPicker7.Color;
		}

		/// <summary>
		/// NumericUpDown.Value is a decimal and the cast drops any fraction, though with the
		/// control's default of no decimal places and a 0 to 100 range it arrives whole, e.g. 12
		/// becomes 12.
		/// </summary>
		private void nudSpacing_ValueChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.Spacing = (int)nudSpacing.Value;
		}

		/// <summary>
		/// The page labels 0 as automatic width, which is also the style's starting Width.
		/// </summary>
		private void nudWidth_ValueChanged(object sender, System.EventArgs e)
		{
			colorTab1.ColorTabStyle.Width = (int)nudWidth.Value;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on an explicit Dispose call, not from the finalizer;
			// the base call then disposes the form's child controls, colorTab1 among them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.colorTab1 = new NORSALIO.ColorTab.ColorTab();
            this.tabPage1 = new NORSALIO.ColorTab.ColorTabPage();
            this.colorPicker7 = new NORSALIO.ColorPicker.ColorPicker();
            this.label13 = new System.Windows.Forms.Label();
            this.colorPicker8 = new NORSALIO.ColorPicker.ColorPicker();
            this.colorPicker6 = new NORSALIO.ColorPicker.ColorPicker();
            this.label12 = new System.Windows.Forms.Label();
            this.colorPicker5 = new NORSALIO.ColorPicker.ColorPicker();
            this.label11 = new System.Windows.Forms.Label();
            this.colorPicker3 = new NORSALIO.ColorPicker.ColorPicker();
            this.colorPicker4 = new NORSALIO.ColorPicker.ColorPicker();
            this.label10 = new System.Windows.Forms.Label();
            this.colorPicker2 = new NORSALIO.ColorPicker.ColorPicker();
            this.colorPicker1 = new NORSALIO.ColorPicker.ColorPicker();
            this.tabPage2 = new NORSALIO.ColorTab.ColorTabPage();
            this.cbShowTabStripGradient = new System.Windows.Forms.CheckBox();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.nudSpacing = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cbShowGradient = new System.Windows.Forms.CheckBox();
            this.cbShowRoundEdges = new System.Windows.Forms.CheckBox();
            this.cbShowNonSelectedBorder = new System.Windows.Forms.CheckBox();
            this.cbShowSelectedBorder = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbPosBtm = new System.Windows.Forms.RadioButton();
            this.rbPosTop = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage3 = new NORSALIO.ColorTab.ColorTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label5 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.colorTab1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorTab1
            // 
            this.colorTab1.ColorTabPosition = NORSALIO.ColorTab.ColorTabPosition.Bottom;
            this.colorTab1.ColorTabSelector.BackColorSelected = System.Drawing.Color.WhiteSmoke;
            this.colorTab1.ColorTabSelector.BorderColor = System.Drawing.Color.Black;
            this.colorTab1.ColorTabSelector.BorderColorSelected = System.Drawing.Color.Black;
            this.colorTab1.ColorTabSelector.ForeColorSelected = System.Drawing.Color.Black;
            this.colorTab1.ColorTabSelector.GradientEndColor = System.Drawing.Color.SteelBlue;
            this.colorTab1.ColorTabSelector.GradientStartColor = System.Drawing.Color.WhiteSmoke;
            this.colorTab1.ColorTabSelector.HeaderBackColor = System.Drawing.Color.WhiteSmoke;
            this.colorTab1.ColorTabSelector.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.colorTab1.ColorTabSelector.HeaderForeColor = System.Drawing.Color.Black;
            this.colorTab1.ColorTabSelector.Location = new System.Drawing.Point(0, 0);
            this.colorTab1.ColorTabSelector.Name = "";
            this.colorTab1.ColorTabSelector.RowSeparatorColor = System.Drawing.Color.WhiteSmoke;
            this.colorTab1.ColorTabSelector.ShowBorder = true;
            this.colorTab1.ColorTabSelector.ShowGradient = false;
            this.colorTab1.ColorTabSelector.ShowTabSelector = NORSALIO.ColorTab.ColorTabSelectorShowMode.Never;
            this.colorTab1.ColorTabSelector.Style = NORSALIO.ColorTab.ColorTabSelectorStyle.Scrollable;
            this.colorTab1.ColorTabSelector.TabIndex = 0;
            this.colorTab1.ColorTabSelector.Visible = false;
            this.colorTab1.ColorTabSeparator.EndColor = System.Drawing.Color.Silver;
            this.colorTab1.ColorTabSeparator.Height = 14;
            this.colorTab1.ColorTabSeparator.StartColor = System.Drawing.Color.Gray;
            this.colorTab1.ColorTabSeparator.Style = NORSALIO.ColorTab.ColorTabSeparatorStyle.StyleFlat;
            this.colorTab1.ColorTabSeparator.Visible = true;
            this.colorTab1.ColorTabSeparator.Width = 1;
            this.colorTab1.ColorTabStyle.Align = NORSALIO.ColorTab.ColorTabAlign.Left;
            this.colorTab1.ColorTabStyle.BackColor = System.Drawing.Color.White;
            this.colorTab1.ColorTabStyle.BackColorSelected = System.Drawing.Color.WhiteSmoke;
            this.colorTab1.ColorTabStyle.BorderColor = System.Drawing.Color.Black;
            this.colorTab1.ColorTabStyle.EdgeStyle = NORSALIO.ColorTab.ColorTabEdgeStyle.Round;
            this.colorTab1.ColorTabStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.colorTab1.ColorTabStyle.FontSelected = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.colorTab1.ColorTabStyle.ForeColor = System.Drawing.Color.Black;
            this.colorTab1.ColorTabStyle.ForeColorSelected = System.Drawing.Color.Black;
            this.colorTab1.ColorTabStyle.GradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.colorTab1.ColorTabStyle.GradientEndColorSelected = System.Drawing.Color.SteelBlue;
            this.colorTab1.ColorTabStyle.GradientStartColor = System.Drawing.Color.SteelBlue;
            this.colorTab1.ColorTabStyle.GradientStartColorSelected = System.Drawing.Color.WhiteSmoke;
            this.colorTab1.ColorTabStyle.Height = 20;
            this.colorTab1.ColorTabStyle.HotTrack = false;
            this.colorTab1.ColorTabStyle.LockScroll = true;
            this.colorTab1.ColorTabStyle.ShowBorder = true;
            this.colorTab1.ColorTabStyle.ShowBorderNonSelected = false;
            this.colorTab1.ColorTabStyle.ShowGradient = true;
            this.colorTab1.ColorTabStyle.Spacing = 0;
            this.colorTab1.ColorTabStyle.TabStripBackColor = System.Drawing.Color.Cornsilk;
            this.colorTab1.ColorTabStyle.TabStripShowGradient = true;
            this.colorTab1.ColorTabStyle.Width = 0;
            this.colorTab1.Controls.Add(this.tabPage1);
            this.colorTab1.Controls.Add(this.tabPage2);
            this.colorTab1.Controls.Add(this.tabPage3);
            this.colorTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorTab1.Location = new System.Drawing.Point(0, 0);
            this.colorTab1.Name = "colorTab1";
            this.colorTab1.SelectedIndex = 1;
            this.colorTab1.SelectedTab = this.tabPage2;
            this.colorTab1.Size = new System.Drawing.Size(240, 268);
            this.colorTab1.TabIndex = 0;
            this.colorTab1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.colorPicker7);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.colorPicker8);
            this.tabPage1.Controls.Add(this.colorPicker6);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.colorPicker5);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.colorPicker3);
            this.tabPage1.Controls.Add(this.colorPicker4);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.colorPicker2);
            this.tabPage1.Controls.Add(this.colorPicker1);
            this.tabPage1.Icon = ((System.Drawing.Bitmap)(resources.GetObject("tabPage1.Icon")));
            this.tabPage1.Location = new System.Drawing.Point(2, 2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(0, 245);
            this.tabPage1.TabImage = null;
            this.tabPage1.TabImageSelected = null;
            this.tabPage1.TabIndex = 3;
            this.tabPage1.TabText = "Colors";
            // 
            // colorPicker7
            // 
            this.colorPicker7.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker7.AllowFullOpen = true;
            this.colorPicker7.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker7.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker7.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker7.DrawGradient = true;
            this.colorPicker7.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker7.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker7.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker7.Icon = null;
            this.colorPicker7.IconMargin = 3;
            this.colorPicker7.IconShift = true;
            this.colorPicker7.IconTextSpace = 3;
            this.colorPicker7.ImageDown = null;
            this.colorPicker7.ImageUp = null;
            this.colorPicker7.Location = new System.Drawing.Point(98, 165);
            this.colorPicker7.Name = "colorPicker7";
            this.colorPicker7.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker7.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker7.Size = new System.Drawing.Size(86, 20);
            this.colorPicker7.TabIndex = 14;
            this.colorPicker7.Text = "Non-Selected";
            this.colorPicker7.TextShift = true;
            this.colorPicker7.TransparentIcon = true;
            this.colorPicker7.TransparentImage = true;
            this.colorPicker7.ColorChanged += new System.EventHandler(this.colorPicker7_ColorChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(6, 146);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(141, 15);
            this.label13.Text = "Fore Color";
            // 
            // colorPicker8
            // 
            this.colorPicker8.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker8.AllowFullOpen = true;
            this.colorPicker8.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker8.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker8.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker8.DrawGradient = true;
            this.colorPicker8.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker8.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker8.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker8.Icon = null;
            this.colorPicker8.IconMargin = 3;
            this.colorPicker8.IconShift = true;
            this.colorPicker8.IconTextSpace = 3;
            this.colorPicker8.ImageDown = null;
            this.colorPicker8.ImageUp = null;
            this.colorPicker8.Location = new System.Drawing.Point(9, 165);
            this.colorPicker8.Name = "colorPicker8";
            this.colorPicker8.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker8.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker8.Size = new System.Drawing.Size(87, 20);
            this.colorPicker8.TabIndex = 13;
            this.colorPicker8.Text = "Selected";
            this.colorPicker8.TextShift = true;
            this.colorPicker8.TransparentIcon = true;
            this.colorPicker8.TransparentImage = true;
            this.colorPicker8.ColorChanged += new System.EventHandler(this.colorPicker8_ColorChanged);
            // 
            // colorPicker6
            // 
            this.colorPicker6.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker6.AllowFullOpen = true;
            this.colorPicker6.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker6.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker6.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker6.DrawGradient = true;
            this.colorPicker6.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker6.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker6.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker6.Icon = null;
            this.colorPicker6.IconMargin = 3;
            this.colorPicker6.IconShift = true;
            this.colorPicker6.IconTextSpace = 3;
            this.colorPicker6.ImageDown = null;
            this.colorPicker6.ImageUp = null;
            this.colorPicker6.Location = new System.Drawing.Point(98, 117);
            this.colorPicker6.Name = "colorPicker6";
            this.colorPicker6.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker6.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker6.Size = new System.Drawing.Size(86, 20);
            this.colorPicker6.TabIndex = 11;
            this.colorPicker6.Text = "Non-Selected";
            this.colorPicker6.TextShift = true;
            this.colorPicker6.TransparentIcon = true;
            this.colorPicker6.TransparentImage = true;
            this.colorPicker6.ColorChanged += new System.EventHandler(this.colorPicker6_ColorChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(5, 98);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(141, 15);
            this.label12.Text = "Back Color";
            // 
            // colorPicker5
            // 
            this.colorPicker5.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker5.AllowFullOpen = true;
            this.colorPicker5.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker5.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker5.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker5.DrawGradient = true;
            this.colorPicker5.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker5.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker5.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker5.Icon = null;
            this.colorPicker5.IconMargin = 3;
            this.colorPicker5.IconShift = true;
            this.colorPicker5.IconTextSpace = 3;
            this.colorPicker5.ImageDown = null;
            this.colorPicker5.ImageUp = null;
            this.colorPicker5.Location = new System.Drawing.Point(9, 117);
            this.colorPicker5.Name = "colorPicker5";
            this.colorPicker5.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker5.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker5.Size = new System.Drawing.Size(87, 20);
            this.colorPicker5.TabIndex = 9;
            this.colorPicker5.Text = "Selected";
            this.colorPicker5.TextShift = true;
            this.colorPicker5.TransparentIcon = true;
            this.colorPicker5.TransparentImage = true;
            this.colorPicker5.ColorChanged += new System.EventHandler(this.colorPicker5_ColorChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(141, 15);
            this.label11.Text = "Selected Colors";
            // 
            // colorPicker3
            // 
            this.colorPicker3.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker3.AllowFullOpen = true;
            this.colorPicker3.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker3.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker3.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker3.DrawGradient = true;
            this.colorPicker3.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker3.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker3.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker3.Icon = null;
            this.colorPicker3.IconMargin = 3;
            this.colorPicker3.IconShift = true;
            this.colorPicker3.IconTextSpace = 3;
            this.colorPicker3.ImageDown = null;
            this.colorPicker3.ImageUp = null;
            this.colorPicker3.Location = new System.Drawing.Point(98, 71);
            this.colorPicker3.Name = "colorPicker3";
            this.colorPicker3.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker3.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker3.Size = new System.Drawing.Size(86, 20);
            this.colorPicker3.TabIndex = 6;
            this.colorPicker3.Text = "End";
            this.colorPicker3.TextShift = true;
            this.colorPicker3.TransparentIcon = true;
            this.colorPicker3.TransparentImage = true;
            this.colorPicker3.ColorChanged += new System.EventHandler(this.colorPicker3_ColorChanged);
            // 
            // colorPicker4
            // 
            this.colorPicker4.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker4.AllowFullOpen = true;
            this.colorPicker4.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker4.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker4.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker4.DrawGradient = true;
            this.colorPicker4.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker4.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker4.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker4.Icon = null;
            this.colorPicker4.IconMargin = 3;
            this.colorPicker4.IconShift = true;
            this.colorPicker4.IconTextSpace = 3;
            this.colorPicker4.ImageDown = null;
            this.colorPicker4.ImageUp = null;
            this.colorPicker4.Location = new System.Drawing.Point(9, 71);
            this.colorPicker4.Name = "colorPicker4";
            this.colorPicker4.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker4.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker4.Size = new System.Drawing.Size(87, 20);
            this.colorPicker4.TabIndex = 5;
            this.colorPicker4.Text = "Start";
            this.colorPicker4.TextShift = true;
            this.colorPicker4.TransparentIcon = true;
            this.colorPicker4.TransparentImage = true;
            this.colorPicker4.ColorChanged += new System.EventHandler(this.colorPicker4_ColorChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(141, 15);
            this.label10.Text = "Non-Selected Colors";
            // 
            // colorPicker2
            // 
            this.colorPicker2.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker2.AllowFullOpen = true;
            this.colorPicker2.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker2.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker2.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker2.DrawGradient = true;
            this.colorPicker2.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker2.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker2.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker2.Icon = null;
            this.colorPicker2.IconMargin = 3;
            this.colorPicker2.IconShift = true;
            this.colorPicker2.IconTextSpace = 3;
            this.colorPicker2.ImageDown = null;
            this.colorPicker2.ImageUp = null;
            this.colorPicker2.Location = new System.Drawing.Point(98, 26);
            this.colorPicker2.Name = "colorPicker2";
            this.colorPicker2.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker2.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker2.Size = new System.Drawing.Size(86, 20);
            this.colorPicker2.TabIndex = 1;
            this.colorPicker2.Text = "End";
            this.colorPicker2.TextShift = true;
            this.colorPicker2.TransparentIcon = true;
            this.colorPicker2.TransparentImage = true;
            this.colorPicker2.ColorChanged += new System.EventHandler(this.colorPicker2_ColorChanged);
            // 
            // colorPicker1
            // 
            this.colorPicker1.Align = NORSALIO.ColorPicker.ButtonAlign.Center;
            this.colorPicker1.AllowFullOpen = true;
            this.colorPicker1.BackColor = System.Drawing.Color.DarkGray;
            this.colorPicker1.BackDownColor = System.Drawing.Color.WhiteSmoke;
            this.colorPicker1.CustomColors = new int[] {
        0,
        0,
        0,
        0,
        0};
            this.colorPicker1.DrawGradient = true;
            this.colorPicker1.ForeColorDisabled = System.Drawing.Color.Gray;
            this.colorPicker1.ForeDownColor = System.Drawing.Color.Gray;
            this.colorPicker1.GradientDirection = NORSALIO.ColorPicker.Direction.Vertical;
            this.colorPicker1.Icon = null;
            this.colorPicker1.IconMargin = 3;
            this.colorPicker1.IconShift = true;
            this.colorPicker1.IconTextSpace = 3;
            this.colorPicker1.ImageDown = null;
            this.colorPicker1.ImageUp = null;
            this.colorPicker1.Location = new System.Drawing.Point(9, 26);
            this.colorPicker1.Name = "colorPicker1";
            this.colorPicker1.Palette = NORSALIO.ColorPicker.ColorPalette.Office;
            this.colorPicker1.Shape = NORSALIO.ColorPicker.ButtonShape.Rectangle;
            this.colorPicker1.Size = new System.Drawing.Size(87, 20);
            this.colorPicker1.TabIndex = 0;
            this.colorPicker1.Text = "Start";
            this.colorPicker1.TextShift = true;
            this.colorPicker1.TransparentIcon = true;
            this.colorPicker1.TransparentImage = true;
            this.colorPicker1.ColorChanged += new System.EventHandler(this.colorPicker1_ColorChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.cbShowTabStripGradient);
            this.tabPage2.Controls.Add(this.nudWidth);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.nudSpacing);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.cbShowGradient);
            this.tabPage2.Controls.Add(this.cbShowRoundEdges);
            this.tabPage2.Controls.Add(this.cbShowNonSelectedBorder);
            this.tabPage2.Controls.Add(this.cbShowSelectedBorder);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Icon = ((System.Drawing.Bitmap)(resources.GetObject("tabPage2.Icon")));
            this.tabPage2.Location = new System.Drawing.Point(2, 2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(236, 245);
            this.tabPage2.TabImage = null;
            this.tabPage2.TabImageSelected = null;
            this.tabPage2.TabIndex = 1;
            this.tabPage2.TabText = "Settings";
            // 
            // cbShowTabStripGradient
            // 
            this.cbShowTabStripGradient.Checked = true;
            this.cbShowTabStripGradient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowTabStripGradient.Location = new System.Drawing.Point(3, 122);
            this.cbShowTabStripGradient.Name = "cbShowTabStripGradient";
            this.cbShowTabStripGradient.Size = new System.Drawing.Size(191, 20);
            this.cbShowTabStripGradient.TabIndex = 19;
            this.cbShowTabStripGradient.Text = "Show Tab Strip Gradient";
            this.cbShowTabStripGradient.CheckStateChanged += new System.EventHandler(this.cbShowTabStripGradient_CheckStateChanged);
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(100, 209);
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(44, 22);
            this.nudWidth.TabIndex = 17;
            this.nudWidth.ValueChanged += new System.EventHandler(this.nudWidth_ValueChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 211);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 15);
            this.label9.Text = "Tab Width";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(153, 209);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 15);
            this.label8.Text = "0 = Auto";
            // 
            // nudSpacing
            // 
            this.nudSpacing.Location = new System.Drawing.Point(100, 181);
            this.nudSpacing.Name = "nudSpacing";
            this.nudSpacing.Size = new System.Drawing.Size(44, 22);
            this.nudSpacing.TabIndex = 11;
            this.nudSpacing.ValueChanged += new System.EventHandler(this.nudSpacing_ValueChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 183);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 15);
            this.label7.Text = "Tab Spacing";
            // 
            // cbShowGradient
            // 
            this.cbShowGradient.Checked = true;
            this.cbShowGradient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowGradient.Location = new System.Drawing.Point(3, 97);
            this.cbShowGradient.Name = "cbShowGradient";
            this.cbShowGradient.Size = new System.Drawing.Size(191, 20);
            this.cbShowGradient.TabIndex = 8;
            this.cbShowGradient.Text = "Show Gradient";
            this.cbShowGradient.CheckStateChanged += new System.EventHandler(this.cbShowGradient_CheckStateChanged);
            // 
            // cbShowRoundEdges
            // 
            this.cbShowRoundEdges.Checked = true;
            this.cbShowRoundEdges.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowRoundEdges.Location = new System.Drawing.Point(3, 74);
            this.cbShowRoundEdges.Name = "cbShowRoundEdges";
            this.cbShowRoundEdges.Size = new System.Drawing.Size(191, 20);
            this.cbShowRoundEdges.TabIndex = 7;
            this.cbShowRoundEdges.Text = "Show Round Edges";
            this.cbShowRoundEdges.CheckStateChanged += new System.EventHandler(this.cbShowRoundEdges_CheckStateChanged);
            // 
            // cbShowNonSelectedBorder
            // 
            this.cbShowNonSelectedBorder.Location = new System.Drawing.Point(3, 52);
            this.cbShowNonSelectedBorder.Name = "cbShowNonSelectedBorder";
            this.cbShowNonSelectedBorder.Size = new System.Drawing.Size(191, 20);
            this.cbShowNonSelectedBorder.TabIndex = 6;
            this.cbShowNonSelectedBorder.Text = "Show NonSelected Border";
            this.cbShowNonSelectedBorder.CheckStateChanged += new System.EventHandler(this.cbShowNonSelectedBorder_CheckStateChanged);
            // 
            // cbShowSelectedBorder
            // 
            this.cbShowSelectedBorder.Checked = true;
            this.cbShowSelectedBorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowSelectedBorder.Location = new System.Drawing.Point(3, 29);
            this.cbShowSelectedBorder.Name = "cbShowSelectedBorder";
            this.cbShowSelectedBorder.Size = new System.Drawing.Size(191, 20);
            this.cbShowSelectedBorder.TabIndex = 5;
            this.cbShowSelectedBorder.Text = "Show Tab Border";
            this.cbShowSelectedBorder.CheckStateChanged += new System.EventHandler(this.cbShowSelectedBorder_CheckStateChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbPosBtm);
            this.panel1.Controls.Add(this.rbPosTop);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 22);
            // 
            // rbPosBtm
            // 
            this.rbPosBtm.Checked = true;
            this.rbPosBtm.Location = new System.Drawing.Point(149, 1);
            this.rbPosBtm.Name = "rbPosBtm";
            this.rbPosBtm.Size = new System.Drawing.Size(78, 20);
            this.rbPosBtm.TabIndex = 2;
            this.rbPosBtm.Text = "Bottom";
            this.rbPosBtm.CheckedChanged += new System.EventHandler(this.rbPosTop_CheckedChanged);
            // 
            // rbPosTop
            // 
            this.rbPosTop.Location = new System.Drawing.Point(85, 1);
            this.rbPosTop.Name = "rbPosTop";
            this.rbPosTop.TabStop = false;
            this.rbPosTop.Size = new System.Drawing.Size(58, 20);
            this.rbPosTop.TabIndex = 1;
            this.rbPosTop.Text = "Top";
            this.rbPosTop.CheckedChanged += new System.EventHandler(this.rbPosTop_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.Text = "Tab Position";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.White;
            this.tabPage3.BackgroundImage = null;
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Icon = ((System.Drawing.Bitmap)(resources.GetObject("tabPage3.Icon")));
            this.tabPage3.Location = new System.Drawing.Point(2, 2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(0, 245);
            this.tabPage3.TabImage = null;
            this.tabPage3.TabImageSelected = null;
            this.tabPage3.TabIndex = 2;
            this.tabPage3.TabText = "About";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(7, 79);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(220, 96);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(34, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(153, 16);
            this.label6.Text = "Developer Controls Demo";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(34, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(153, 16);
            this.label4.Text = "&& ColorPicker";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(34, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(153, 16);
            this.label3.Text = "ColorTab, ColorButton";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(1, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 20);
            this.label2.Text = "Widget Vendor";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(34, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(153, 16);
            this.label5.Text = "June 2007";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(1, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(234, 20);
            this.label14.Text = "www.widget-vendor.example";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.colorTab1);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Form1";
            this.colorTab1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
