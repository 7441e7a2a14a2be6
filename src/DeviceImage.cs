/*
 * Shows the current RecMic device picture from RecMicList and lets the user pick a button by
 * clicking it. It highlights the pushed button and, on slide-type devices, the slider position.
 * Images are loaded from the current device's RecMicInfo at Load and again in ResetRecMic. A click
 * reads the colour of a hit-mask image at the click point and maps that colour to a button id,
 * while NotifyRecMicButtonEvent feeds in ids from outside. Both paths store the id through
 * ResetPushedButtonId, which invalidates the control. OnPaint then layers the device, slider and
 * pushed-button images in an off-screen bitmap, and only clicks raise PushedButtonChanged.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
	public partial class DeviceImage : UserControl
	{
		static readonly string className = "DeviceImage";

		/// <summary>
		/// Raised from the mouse handler when a click selects a button other than NONE that differs
		/// from the one already pushed.
		/// </summary>
		public delegate void PushedButtonChangedEventHandler(oaButtonID buttonId);
		public event PushedButtonChangedEventHandler PushedButtonChanged;

		Image imgRecMic;
		/// <summary>
		/// Colour-coded image read pixel by pixel at click coordinates; the colour found there
		/// identifies the button.
		/// </summary>
		Image imgHitMask;

		oaButtonID pushedButtonId = oaButtonID.OA_BUTTONID_NONE;
		/// <summary>
		/// Last slide position; pushing a non-slide button does not clear it, so the slider stays
		/// drawn.
		/// </summary>
		oaButtonID sliderButtonId = oaButtonID.OA_BUTTONID_NONE;
		
		public DeviceImage()
		{
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			String msg = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);

			base.OnPaint(e);

			System.Drawing.Graphics backG = e.Graphics;

			Rectangle clientRect = this.ClientRectangle;

			// A Bitmap cannot be created with a zero width or height, so an empty client area is
			// not painted.
			if (clientRect.Width <= 0 || clientRect.Height <= 0) {
				return;
			}

			// Everything is composed here first and copied to the screen in one DrawImage call.
			Bitmap bmp = new Bitmap(clientRect.Width, clientRect.Height);
			Graphics g = Graphics.FromImage(bmp);
			
			Point buttonLocation = new Point();

			Image buttonImage = null, sliderImage = null;

			// 레코더 이미지 그리기
			if (imgRecMic != null) {
				g.DrawImage(imgRecMic, 0, 0, imgRecMic.Width, imgRecMic.Height);
			}

			RecMic recMic = null;
			RecMicInfo recMicInfo = null;

			recMic = RecMicList.GetInstance().CurrentRecMic;

			if (recMic != null) {
				recMicInfo = recMic.RecMicInfo;
			}

			// 슬라이더 이미지 그리기
			if (recMicInfo != null && sliderButtonId != oaButtonID.OA_BUTTONID_NONE) {
				// The slider is drawn before the pushed button, so the pushed-button image ends up
				// on top.
				buttonLocation = recMicInfo.GetPartsLocation(sliderButtonId);
				sliderImage = recMicInfo.GetPartsSliderImage(sliderButtonId);
			}

			if (sliderImage != null) {
				g.DrawImage(sliderImage, buttonLocation.X, buttonLocation.Y, sliderImage.Width, sliderImage.Height);
			}

			// 버튼 이미지 그리기
			if (recMicInfo != null && pushedButtonId != oaButtonID.OA_BUTTONID_NONE) {
				buttonLocation = recMicInfo.GetPartsLocation(pushedButtonId);
				buttonImage = recMicInfo.GetPartsPushedImage(pushedButtonId);
			}

			if (buttonImage != null) {
				g.DrawImage(buttonImage, buttonLocation.X, buttonLocation.Y, buttonImage.Width, buttonImage.Height);
			}

			backG.DrawImage(bmp, 0, 0);

			g.Dispose();
			bmp.Dispose();
		}

		private void DeviceImage_Load(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name));

			RecMic recMic = RecMicList.GetInstance().CurrentRecMic;

			if (recMic != null) {
				imgRecMic = recMic.RecMicInfo.RecMicImage;
				imgHitMask = recMic.RecMicInfo.MaskImage;

				// Sizing the control to the device image makes click coordinates match image
				// pixels.
				this.Size = imgRecMic.Size;
			}

			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		private void DeviceImage_MouseDown(object sender, MouseEventArgs e)
		{
			string strFunctionName = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);

			if (imgHitMask == null) {
				DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strFunctionName));
				return;
			}

			// The click position is used directly as the pixel coordinate in the mask.
			Color color = ((Bitmap)imgHitMask).GetPixel(e.X, e.Y);

			DebugLog.TraceDbg(String.Format("RGB: ({0}, {1}, {2})", color.R, color.G, color.B));
			DebugLog.TraceDbg(String.Format("Location: ({0}, {1})", e.X, e.Y));

			RecMic recMic = RecMicList.GetInstance().CurrentRecMic;

			if (recMic == null) {
				DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strFunctionName));
				return;
			}

			oaButtonID buttonId = recMic.RecMicInfo.GetButtonId(color);

			// Kept so that the event fires only when the pushed button actually changes.
			oaButtonID oldButtonId = pushedButtonId;

			ResetPushedButtonId(buttonId);

			// Clicking the already pushed button, or an area that maps to NONE, raises nothing.
			if (buttonId != oaButtonID.OA_BUTTONID_NONE && pushedButtonId != oldButtonId) {
				if (PushedButtonChanged != null) {
					PushedButtonChanged(pushedButtonId);
				}
			}
		}

		private void ResetPushedButtonId(oaButtonID buttonId)
		{
			string strFunctionName = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
			DebugLog.TraceDbg(String.Format("{0}, buttonId: {1}", strFunctionName, buttonId));

			// NONE is ignored, so the previous highlight and slider stay as they were.
			if (buttonId == oaButtonID.OA_BUTTONID_NONE) {
				return;
			}

			RecMic recMic = RecMicList.GetInstance().CurrentRecMic;

			if (recMic == null) {
				DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strFunctionName));
				return;
			}

			pushedButtonId = buttonId;

			// On slide devices, REC, STOP, PLAY and REV also move the slider: pushing PLAY sets
			// both ids to PLAY, and a later non-slide button changes only the pushed id.
			if (recMic.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE) {
				if (buttonId == oaButtonID.OA_BUTTONID_REC ||
					buttonId == oaButtonID.OA_BUTTONID_STOP ||
					buttonId == oaButtonID.OA_BUTTONID_PLAY ||
					buttonId == oaButtonID.OA_BUTTONID_REV) {

					sliderButtonId = buttonId;
				}
			}

			this.Invalidate();
		}

		public void ResetRecMic()
		{
			string strFunctionName = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
			DebugLog.TraceDbg(strFunctionName);

			// Images and ids are cleared first, so the control paints blank if there is no current
			// device.
			imgRecMic = null;
			imgHitMask = null;

			pushedButtonId = oaButtonID.OA_BUTTONID_NONE;
			sliderButtonId = oaButtonID.OA_BUTTONID_NONE;

			RecMic recMic = RecMicList.GetInstance().CurrentRecMic;

			if (recMic == null) {
				DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strFunctionName));
				return;
			}

			imgRecMic = recMic.RecMicInfo.RecMicImage;
			imgHitMask = recMic.RecMicInfo.MaskImage;

			this.Size = imgRecMic.Size;

			this.Invalidate();
		}

		public void NotifyRecMicButtonEvent(oaButtonID buttonId)
		{
			string strFunctionName = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
			DebugLog.TraceDbg(String.Format("{0}, buttonId: {1}", strFunctionName, buttonId));

			// Updates the highlight the same way a click does but never raises
			// PushedButtonChanged.
			ResetPushedButtonId(buttonId);
		}
	}
}
