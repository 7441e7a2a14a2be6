/*
 * Draws a category entry as an icon centred above a title. It has a normal look and a selected
 * look, and the selected look is drawn over a background image. The constructor stores the title
 * and both icons and turns on transparent, double-buffered user painting. The Load handler loads
 * the background and font, sizes the control, and computes the icon and title positions once.
 * OnPaint draws at those stored positions, and SetSelected triggers a repaint only when the state
 * actually changes.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RecMicConfigurationTool.Properties;

namespace RecMicConfigurationTool
{
	public partial class CategoryButton : UserControl
	{
		/// <summary>
		/// Pixel gap between the bottom of the icon and the top of the title, used both when
		/// centring the block and when placing the title.
		/// </summary>
		const int MARGIN_ICON_TITLE = 2;

		static readonly string className = "CategoryButton";

		String title = "";

		Image normalIconImg = null;
		Image selectedIconImg = null;
		Image selectedBgImg = null;

		Point pointIcon;
		Point pointTitle;

		Font titleFont = null;

		ToolTip toolTip = new ToolTip();

		bool selected = false;

		public CategoryButton(String title, Image normalIconImg, Image selectedIconImg)
		{
			InitializeComponent();

			this.title = title;
			this.normalIconImg = normalIconImg;
			this.selectedIconImg = selectedIconImg;

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;

			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		private void CategoryButton_Load(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name));

			selectedBgImg = Resources.BG_CategorySelected;

			titleFont = new Font("Segoe UI", 10);

			// Taking the size from the background lets the selected background fill the control;
			// the extra width added next is covered because OnPaint stretches the background to
			// Width.
			this.Size = selectedBgImg.Size;
			this.Width += DeviceConfigurationTab.EXPAND_CATEGORY_WIDTH;

			// Must run after the size and font are set, because it centres on Width and Height and
			// reads titleFont.Height.
			InitControlPoint();

			toolTip.SetToolTip(this, title);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			String msg = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);

			base.OnPaint(e);

			Graphics g = e.Graphics;

			if (selected) {
				// Only the selected state needs the background image, so only this branch checks
				// it.
				if (selectedBgImg == null || selectedIconImg == null || normalIconImg == null) {
					return;
				}

				// draw the background image
				g.DrawImage(selectedBgImg, 0, 0, this.Width, this.Height);

				// draw the selected content
				g.DrawImage(selectedIconImg, pointIcon.X, pointIcon.Y, selectedIconImg.Width, selectedIconImg.Height);
				g.DrawString(title, titleFont, Brushes.White, pointTitle.X, pointTitle.Y);
			}
			else {
				if (selectedIconImg == null || normalIconImg == null) {
					return;
				}

				// draw the normal state content
				g.DrawImage(normalIconImg, pointIcon.X, pointIcon.Y, normalIconImg.Width, normalIconImg.Height);
				g.DrawString(title, titleFont, Brushes.Black, pointTitle.X, pointTitle.Y);
			}
		}

		private void InitControlPoint()
		{
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name));

			// With an empty title or a missing icon, both points keep their default of (0,0).
			if (title.Length <= 0 || selectedIconImg == null || normalIconImg == null) {
				return;
			}

			// The selected icon's size positions the icon in both states.
			Size sizeImg = selectedIconImg.Size;
			int x = (this.Width - sizeImg.Width) / 2;
			// Centres icon, gap and title as one block: Height 100, icon 48, font height 17 gives
			// (100-48-17-2)/2 = 16, and the title then starts at 16+48+2 = 66.
			int y = (this.Height - sizeImg.Height - titleFont.Height - MARGIN_ICON_TITLE) / 2;

			// initialize the point of the icon
			pointIcon = new Point(x, y);

			x = (this.Width - Utility.MeasureStringWidth(title, titleFont)) / 2;
			y = pointIcon.Y + sizeImg.Height + MARGIN_ICON_TITLE;

			// initialize the point of the title
			pointTitle = new Point(x, y);
		}

		public void SetSelected(bool selected)
		{
			// Skipping unchanged states avoids needless repaints.
			if (selected != this.selected) {
				this.selected = selected;
				this.Invalidate();
			}
		}
	}
}
