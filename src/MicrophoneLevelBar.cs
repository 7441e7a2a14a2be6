/*
 * A fixed-size image meter that shows a microphone level from 0 to 3. The Load handler loads the
 * background and level images and sizes the control to the background. SetLevel stores the level
 * and invalidates the control, and OnPaint composes both images into an offscreen bitmap and
 * copies it to the screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


namespace RecMicConfigurationTool
{
	public class MicrophoneLevelBar : UserControl
	{
		private static readonly string className = "MicrophoneLevelBar";

		private Image imgBackground;
		private Image imgLevel;
		private int level;
		private IContainer components;

		public MicrophoneLevelBar()
		{
			InitializeComponent();
		}
		private void MicrophoneLevelBar_Load(object sender, EventArgs e)
		{
			DebugLog.TraceDbg($"({className}:{MethodBase.GetCurrentMethod().Name})");

			imgBackground = global::RecMicConfigurationTool.Properties.Resources.Mic_LevelBar;
			imgLevel = global::RecMicConfigurationTool.Properties.Resources.Mic_LevelActive;

			// Replaces the 175 by 188 size set in InitializeComponent with the size of the
			// background image.
			this.Size = imgBackground.Size;

			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			string sProcess = $"({className}:{System.Reflection.MethodBase.GetCurrentMethod().Name})";

			base.OnPaint(e);

			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			Bitmap buffer = new Bitmap(rect.Width, rect.Height);
			Graphics g2 = Graphics.FromImage(buffer);

			g2.DrawImage(imgBackground, 0, 0, imgBackground.Width, imgBackground.Height);

			int levelOffset = 0;
			// Each level shifts the level image 30 pixels to the right, so level 2 draws it at
			// x=60; any value outside 0–3 leaves it at 0.
			switch (level)
			{
				case 0: levelOffset = 0; break;
				case 1: levelOffset = 30; break;
				case 2: levelOffset = 60; break;
				case 3: levelOffset = 90; break;
			}

			g2.DrawImage(imgLevel, levelOffset, 0, imgLevel.Width, imgLevel.Height);

			g.DrawImage(buffer, 0, 0);
			g2.Dispose();
			buffer.Dispose();
		}

		public void SetLevel(int level)
		{

			string sProcess = $"({className}:{MethodBase.GetCurrentMethod().Name})";
			DebugLog.TraceDbg($"{sProcess}, level: {level}");

			this.level = level;
			// Invalidate schedules a repaint, which picks up the new level in OnPaint.
			Invalidate();
		}


		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(3, 4, 3, 4);
			this.Name = "MicrophoneLevelBar";
			this.Size = new Size(175, 188);
			this.Load += new EventHandler(this.MicrophoneLevelBar_Load);
			this.ResumeLayout(false);
		}
	}
}
