/*
 * Holds the per-model data for a recorder microphone: its generation, its picture and hit-mask
 * images, a colour-keyed drawing record for each button, and default keyboard-mode button
 * settings. Derived classes are expected to fill these through the protected AddButtonDrawInfo and
 * AddKeyboardSettings helpers, since the fields are protected and the public side only reads them.
 * GetButtonId maps a sampled mask colour back to a button, and the GetParts methods then give that
 * button's overlay position and images. SetDefaultSettings writes factory defaults into a Profile,
 * choosing the generation-1 or generation-2 configuration with the same generation at or above 2
 * threshold used by RecMicConstant.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace RecMicConfigurationTool
{
	internal class RecMicInfo
	{
		/// <summary>
		/// Drawing record for one button: the mask colour that identifies it in the hit mask, where
		/// its overlay is drawn, and the pushed and slider images. It has no setters, so an entry
		/// is changed by replacing it.
		/// </summary>
		public class ButtonDrawInfo
		{
			private Color 		clrMask;
			private Point		locParts;
			private Image		imgPushedParts;
			private Image		imgSliderParts;

			public ButtonDrawInfo(Color clrMask, Point locParts, Image imgPushedParts, Image imgSliderParts)
			{
				this.clrMask         	= clrMask;
				this.locParts        	= locParts;
				this.imgPushedParts  	= imgPushedParts;
				this.imgSliderParts  	= imgSliderParts;
			}

			public Color MaskColor
			{
				get{ return clrMask; }
			}

			public Point PartsLocation
			{
				get{ return locParts; }
			}

			public Image PushedPartsImage
			{
				get{ return imgPushedParts; }
			}

			public Image SliderPartsImage
			{
				get{ return imgSliderParts; }
			}
		};

		/// <summary>
		/// Defaults to 1, which selects every generation-1 branch until a derived class assigns a
		/// higher value.
		/// </summary>
		protected int generation = 1;
		protected Image imgRecMic;
		protected Image imgHitMask;
		/// <summary>
		/// One entry per button ID; its enumeration order decides which button wins in GetButtonId
		/// if two share a mask colour.
		/// </summary>
		protected Dictionary<interop.SoltaRel.oaButtonID, ButtonDrawInfo> dicButtonDrawInfo = new Dictionary<interop.SoltaRel.oaButtonID,ButtonDrawInfo>();
		protected string strDefaultUserId = string.Empty;
		protected interop.SoltaRel.oaButtonType buttonType;
		protected bool mouseAvailable = false;
		/// <summary>
		/// Left unassigned in this class, so this property and SupportedFunctionIdList return null
		/// unless a derived class sets them.
		/// </summary>
		protected List<interop.SoltaRel.oaButtonID> lstSupportedButtonIds;
		protected List<interop.SoltaRel.oaFunctionID> lstSupportedFunctionIds;
		/// <summary>
		/// Prebuilt default button mappings, one list per target, filled through
		/// AddKeyboardSettings.
		/// </summary>
		protected List<ProfileDeviceButton> lstKeyboardModeSettings_Dragon = new List<ProfileDeviceButton>();
		protected List<ProfileDeviceButton> lstKeyboardModeSettings_Windows = new List<ProfileDeviceButton>();

		public int Generation
		{
			get{return generation;}
		}

		public Image RecMicImage
		{
			get{return imgRecMic;}
		}

		public Image MaskImage
		{
			get{return imgHitMask;}
		}

		public string DefaultUserId
		{
			get{return strDefaultUserId;}
		}

		public interop.SoltaRel.oaButtonType ButtonType
		{
			get{return buttonType;}
		}

		public bool MouseAvailable
		{
			get{return mouseAvailable;}
		}

		public List<interop.SoltaRel.oaButtonID> SupportedButtonIdList
		{
			get{return lstSupportedButtonIds;}
		}

		public List<interop.SoltaRel.oaFunctionID> SupportedFunctionIdList
		{
			get{return lstSupportedFunctionIds;}
		}

		public List<ProfileDeviceButton> KeyboardModeSettingList_Dragon
		{
			get{return lstKeyboardModeSettings_Dragon;}
		}

		public List<ProfileDeviceButton> KeyboardModeSettingList_Windows
		{
			get{return lstKeyboardModeSettings_Windows;}
		}

		//--------------------

		protected void AddButtonDrawInfo(interop.SoltaRel.oaButtonID buttonId, Color clrMask, Point locParts, Image imgPushedParts, Image imgSliderParts)
		{
			ButtonDrawInfo info = new ButtonDrawInfo(clrMask, locParts, imgPushedParts, imgSliderParts);
			// Replaces any earlier entry for the same button instead of throwing.
			dicButtonDrawInfo[buttonId] = info;
		}

		protected void AddButtonDrawInfo(interop.SoltaRel.oaButtonID buttonId, Color clrMask, Point locParts, Image imgPushedParts)
		{
			// For buttons without a slider image; GetPartsSliderImage then returns null for them.
			AddButtonDrawInfo(buttonId, clrMask, locParts, imgPushedParts, null);
		}

		protected void AddKeyboardSettings(List<ProfileDeviceButton> lstKeyboardModeSettings, interop.SoltaRel.oaButtonID buttonId, int buttonType, byte modifierKeys, List<int> keyCodeList, interop.SoltaRel.oaSignalOutputMethod outputType)
		{
			ProfileDeviceButton newSetting = new ProfileDeviceButton();
			// The enum is stored as its int value, and the caller's buttonType int is stored
			// unchanged.
			newSetting.id = (int)buttonId;
			newSetting.type = buttonType;
			newSetting.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
			ProfileKeyboardFunctionShortcut function = new ProfileKeyboardFunctionShortcut();
			function.modifierKeys = modifierKeys;
			// The key codes are copied, so the caller can reuse or clear its list afterwards; a
			// null list throws ArgumentNullException here.
			function.keyCodeList = new List<int>(keyCodeList);
			function.outputType = (int)outputType;
			newSetting.keyboard.function = function;
			lstKeyboardModeSettings.Add(newSetting);
		}

		protected void AddKeyboardSettings(List<ProfileDeviceButton> lstKeyboardModeSettings, interop.SoltaRel.oaButtonID buttonId, int buttonType, interop.SoltaRel.oaMouseEvent mouseEvent)
		{
			ProfileDeviceButton newSetting = new ProfileDeviceButton();
			newSetting.id = (int)buttonId;
			newSetting.type = buttonType;
			// Same record shape as the shortcut overload, but tagged MOUSE and carrying only the
			// mouse event as an int.
			newSetting.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
			ProfileKeyboardFunctionMouse function = new ProfileKeyboardFunctionMouse();
			function.mouseEvent = (int)mouseEvent;
			newSetting.keyboard.function = function;
			lstKeyboardModeSettings.Add(newSetting);
		}

		protected void AddKeyboardSettings(List<ProfileDeviceButton> lstKeyboardModeSettings, interop.SoltaRel.oaButtonID buttonId, int buttonType)
		{
			ProfileDeviceButton newSetting = new ProfileDeviceButton();
			newSetting.id = (int)buttonId;
			newSetting.type = buttonType;
			// Tagged DISABLE with an empty function object, so the button gets an entry that maps
			// to nothing.
			newSetting.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
			ProfileKeyboardFunctionDisable function = new ProfileKeyboardFunctionDisable();
			newSetting.keyboard.function = function;
			lstKeyboardModeSettings.Add(newSetting);
		}

		//--------------------

		public void SetDefaultSettings(Profile profile)
		{
			// Uses whatever default user ID the derived class set; otherwise it is an empty
			// string.
			profile.idInformation.activeDevice.userId = strDefaultUserId;

			ProfileGeneral defaultGeneral;
			ProfilePointingDevice defaultPointingDevice;
			
			// Selects the configuration block with the same rule as GetButtonIdList: generation 2
			// or more means recMic2, anything else means recMic1.
			if(this.generation >= 2)
			{
				defaultGeneral = profile.deviceConfigurations.recMic2Configuraton.general;
				defaultPointingDevice = profile.deviceConfigurations.recMic2Configuraton.pointingDevice;
			}
			else
			{
				defaultGeneral = profile.deviceConfigurations.recMic1Configuraton.general;
				defaultPointingDevice = profile.deviceConfigurations.recMic1Configuraton.pointingDevice;
			}

			// These shared defaults apply to both generations; volumeControl is set again below
			// for generation 2.
			defaultGeneral.buttonClickSuppression = (int)(interop.SoltaRel.oaButtonClickSuppression.OA_BUTTONCLICKSUPPRESSION_ON);
			defaultGeneral.beepSound              = (int)(interop.SoltaRel.oaBeepSounds.OA_BEEPSOUND_ON);
			defaultGeneral.powerMode              = (int)(interop.SoltaRel.oaPowerMode.OA_POWERMODE_STANDARD);
			defaultGeneral.volumeControl          = (int)(interop.SoltaRel.oaVolumeControl.OA_VOLUMECONTROL_RECMIC);
			defaultPointingDevice.clickLock       = (int)(interop.SoltaRel.oaPointingDeviceClickLock.OA_POINTINGDEVICECLICKLOCK_OFF);
			defaultPointingDevice.trackballEnable = (int)(interop.SoltaRel.oaFunctionState.OA_FUNCTIONSTATE_ENABLE);
			defaultPointingDevice.trackballSpeed  = (int)(interop.SoltaRel.oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD);
			// Generation-2-only overrides run after the shared defaults, so they win where both
			// set the same field.
			if(this.generation >= 2)
			{
				// Replaces the RECMIC value set above, so generation 2 ends with HOST and
				// generation 1 keeps RECMIC.
				defaultGeneral.volumeControl = (int)(interop.SoltaRel.oaVolumeControl.OA_VOLUMECONTROL_HOST);

				ProfileMicrophone microphone		 = profile.deviceConfigurations.recMic2Configuraton.microphone;
				microphone.activeMode				 = (int)interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO;
				microphone.autoMuteMode				 = false;
				microphone.handsFreeMode			 = true;

				// Button mode is set only in the recMic2 block; the generation-1 configuration is
				// not touched here.
				profile.deviceConfigurations.recMic2Configuraton.deviceButtons.buttonMode = (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_EVENT;
			}
		}

		//--------------------

		public interop.SoltaRel.oaButtonID GetButtonId(Color color)
		{
			// Returned unchanged when no button's mask colour matches.
			interop.SoltaRel.oaButtonID ret = interop.SoltaRel.oaButtonID.OA_BUTTONID_NONE;
			foreach(KeyValuePair<interop.SoltaRel.oaButtonID, ButtonDrawInfo> pair in dicButtonDrawInfo)
			{
				// Compares only R, G and B, so alpha in the sampled colour is ignored; a pixel
				// with any other colour returns NONE.
				if(pair.Value.MaskColor.R == color.R)
				{
					if(pair.Value.MaskColor.G == color.G)
					{
						if(pair.Value.MaskColor.B == color.B)
						{
							ret = pair.Key;
							// Stops at the first match in dictionary order, so each button needs a
							// distinct mask colour for the result to be predictable.
							break;
						}
					}
				}
			}
			return ret;
		}

		public Point GetPartsLocation(interop.SoltaRel.oaButtonID buttonId)
		{
			// An unknown button gives Point(0,0) instead of throwing, which cannot be told apart
			// from an overlay placed at the origin.
			if(!dicButtonDrawInfo.ContainsKey(buttonId))
			{
				return new Point();
			}
			return dicButtonDrawInfo[buttonId].PartsLocation;
		}

		public Image GetPartsPushedImage(interop.SoltaRel.oaButtonID buttonId)
		{
			// An unknown button gives null, the same result as a known button registered with no
			// pushed image.
			if(!dicButtonDrawInfo.ContainsKey(buttonId))
			{
				return null;
			}
			return dicButtonDrawInfo[buttonId].PushedPartsImage;
		}

		public Image GetPartsSliderImage(interop.SoltaRel.oaButtonID buttonId)
		{
			// Null here can mean either an unknown button or one added through the four-argument
			// AddButtonDrawInfo.
			if(!dicButtonDrawInfo.ContainsKey(buttonId))
			{
				return null;
			}
			return dicButtonDrawInfo[buttonId].SliderPartsImage;
		}
	}
}
