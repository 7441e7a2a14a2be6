/*
 * Keeps one shared, lazily built table of display names and button lists for the
 * recorder-microphone models, keyed by the interop button, function and motion-event enums. The
 * private constructor fills three name dictionaries and three ordered lists once, when the static
 * instance field is initialized on first use of the type. After that the code only reads those
 * tables: the static GetButtonName and GetFunctionName forward to the instance, and the other
 * accessors need GetInstance() first. Lookups use the dictionary indexer, so an enum value with no
 * entry throws KeyNotFoundException rather than returning a default name.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RecMicConfigurationTool
{
	internal class RecMicConstant
	{
		/// <summary>
		/// Device generation numbers, the values RecMic.Generation and GetButtonIdList use.
		/// </summary>
		public enum DeviceGeneration
		{
			/// <summary>
			/// Generation_1 and Generation_2 match the threshold in GetButtonIdList, where anything
			/// at or above 2 counts as the second generation.
			/// </summary>
			Generation_1 = 1,
			Generation_2 = 2
		}

		/// <summary>
		/// Button-to-caption map filled in the constructor; any oaButtonID missing here makes
		/// GetButtonNameProc throw.
		/// </summary>
		Dictionary<interop.SoltaRel.oaButtonID, String>		dicButtonName = new Dictionary<interop.SoltaRel.oaButtonID, String>();
		/// <summary>
		/// Function-to-caption map; some captions are localized and others are fixed English
		/// literals, so only the localized ones follow the resource language.
		/// </summary>
		Dictionary<interop.SoltaRel.oaFunctionID, String>		dicFunctionName = new Dictionary<interop.SoltaRel.oaFunctionID, String>();
		/// <summary>
		/// Captions for the two motion events; only LAIDDOWN and PICKEDUP are present.
		/// </summary>
		Dictionary<interop.SoltaRel.oaMotionEvent, String> 	dicMotionEventName = new Dictionary<interop.SoltaRel.oaMotionEvent, String>();
		/// <summary>
		/// Buttons listed for generation-1 devices, in the order they were added, which is the
		/// order callers receive.
		/// </summary>
		List<interop.SoltaRel.oaButtonID>					lstButtonId_RecMic1 = new List<interop.SoltaRel.oaButtonID>();
		/// <summary>
		/// Buttons listed for generation-2 devices; compared with the generation-1 list it adds
		/// INDEX, MOUSE_C and FUNC_F to FUNC_H and drops the two volume buttons.
		/// </summary>
		List<interop.SoltaRel.oaButtonID>					lstButtonId_RecMic2 = new List<interop.SoltaRel.oaButtonID>();
		/// <summary>
		/// Motion events in a fixed order, returned as-is by GetMotionEventList.
		/// </summary>
		List<interop.SoltaRel.oaMotionEvent>				lstMotionEvent = new List<interop.SoltaRel.oaMotionEvent>();

		/// <summary>
		/// Created by the static initializer, so the constructor and every Localize.GetString call
		/// in it run once, before the first member of this type is used, and are never refreshed
		/// afterward.
		/// </summary>
		private static RecMicConstant instance = new RecMicConstant();

		//--------------------

		private RecMicConstant()
		{
			// Indexer assignment rather than Add, so assigning the same key twice would keep the
			// later value instead of throwing.
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP]			= Localize.GetString("IDS_RecMic_Btn_Stop");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY]			= Localize.GetString("IDS_RecMic_Btn_Play");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_REW]				= Localize.GetString("IDS_RecMic_Btn_Rew");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FF]				= Localize.GetString("IDS_RecMic_Btn_FF");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_REC]				= Localize.GetString("IDS_RecMic_Btn_Rec");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_ERASE]			= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX]			= Localize.GetString("IDS_RecMic_Btn_Index");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_MENU]			= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FOLDER]			= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_DISPLAY]			= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW]				= Localize.GetString("IDS_RecMic_Btn_New");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_REV]				= Localize.GetString("IDS_RecMic_Btn_Rev");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEDOWN]		= Localize.GetString("IDS_RecMic_Btn_VolumeDown");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEUP]		= Localize.GetString("IDS_RecMic_Btn_VolumeUp");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A]			= Localize.GetString("IDS_RecMic_Btn_F1");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B]			= Localize.GetString("IDS_RecMic_Btn_F2");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FS_REW]			= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FS_LISTEN]		= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FS_FF]			= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C]			= Localize.GetString("IDS_RecMic_Btn_F3");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L]			= Localize.GetString("IDS_RecMic_Btn_LeftMouse");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R]			= Localize.GetString("IDS_RecMic_Btn_RightMouse");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D]			= Localize.GetString("IDS_RecMic_Btn_F4");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E]			= Localize.GetString("IDS_RecMic_Btn_Back");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT]			= Localize.GetString("IDS_RecMic_Btn_Insert");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FS_TOP]			= "";
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_F]			= Localize.GetString("IDS_RecMic_Btn_Fa");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_G]			= Localize.GetString("IDS_RecMic_Btn_Fb");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_H]			= Localize.GetString("IDS_RecMic_Btn_Fc");
			dicButtonName[interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C]			= Localize.GetString("IDS_RecMic_Btn_CenterMouse");

			// Every function caption is resolved here once; changing a literal below to a
			// localized key only takes effect at the next process start.
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE]	    = Localize.GetString("IDS_RecMic_Func_Disabled");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FOLDER]		= "Folder";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INDEX]		    = Localize.GetString("IDS_RecMic_Func_Index");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISPLAY]		= "Display";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PRIORITY] 	    = Localize.GetString("IDS_RecMic_Func_Priority");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_RECORDINGMODE] = "Rec Mode";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MICSENSE]		= "Mic Sense";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VCVA]	 		= "VCVA";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INSERT]	  	= Localize.GetString("IDS_RecMic_Func_Insert");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REV]		    = Localize.GetString("IDS_RecMic_Func_Review");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PLAY]		    = Localize.GetString("IDS_RecMic_Func_Play");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FF]		 	    = Localize.GetString("IDS_RecMic_Func_Forward");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REC]		    = Localize.GetString("IDS_RecMic_Func_Record");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_STOP]		    = Localize.GetString("IDS_RecMic_Func_Stop");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_NEW] 		    = Localize.GetString("IDS_RecMic_Func_New");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REW] 		    = Localize.GetString("IDS_RecMic_Func_Rewind");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN]  	= Localize.GetString("IDS_RecMic_Func_VolumeDown");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEUP]	    = Localize.GetString("IDS_RecMic_Func_VolumeUp");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MUTE]		    = Localize.GetString("IDS_RecMic_Func_Mute");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FS_REW] 		= "FS Rew";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FS_LISTEN] 	= "FS Listen";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FS_FF] 		= "FS FF";
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L]		= Localize.GetString("IDS_RecMic_Func_LeftMouse");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R]		= Localize.GetString("IDS_RecMic_Func_RightMouse");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL]	= Localize.GetString("IDS_RecMic_Func_ScrollWheel");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN]	= Localize.GetString("IDS_RecMic_Func_ScrollDown");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLUP]	 	= Localize.GetString("IDS_RecMic_Func_ScrollUp");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_BARCODE]		= Localize.GetString("IDS_RecMic_Func_Scan");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_APPLICATION]	= Localize.GetString("IDS_RecMic_Func_App");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A]		= Localize.GetString("IDS_RecMic_Func_F1");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B]		= Localize.GetString("IDS_RecMic_Func_F2");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C]		= Localize.GetString("IDS_RecMic_Func_F3");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_D]		= Localize.GetString("IDS_RecMic_Func_F4");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_E]		= Localize.GetString("IDS_RecMic_Func_Back");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_F]		= Localize.GetString("IDS_RecMic_Func_Fa");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_G]		= Localize.GetString("IDS_RecMic_Func_Fb");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_H]		= Localize.GetString("IDS_RecMic_Func_Fc");
			dicFunctionName[interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FS_TOP]		= "FS Top";

			// Only these two events have names; GetMotionEventName throws for any other
			// oaMotionEvent value.
			dicMotionEventName[interop.SoltaRel.oaMotionEvent.OA_EVENT_MOTION_LAIDDOWN] = Localize.GetString("IDS_MotionEvent_LaidDown");
			dicMotionEventName[interop.SoltaRel.oaMotionEvent.OA_EVENT_MOTION_PICKEDUP] = Localize.GetString("IDS_MotionEvent_PickedUp");

			// Seventeen entries for generation 1, with FUNC_E last after FUNC_A to FUNC_D.
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REC);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REV);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REW);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FF);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEDOWN);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEUP);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D);
			lstButtonId_RecMic1.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E);

			// Twenty entries for generation 2; FUNC_E is placed after FUNC_F to FUNC_H, so its
			// position differs from the generation-1 list.
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REC);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REV);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REW);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FF);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_F);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_G);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_H);
			lstButtonId_RecMic2.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E);

			// Same order as GetMotionEventList returns: laid down first, then picked up.
			lstMotionEvent.Add(interop.SoltaRel.oaMotionEvent.OA_EVENT_MOTION_LAIDDOWN);
			lstMotionEvent.Add(interop.SoltaRel.oaMotionEvent.OA_EVENT_MOTION_PICKEDUP);
		}

		//--------------------
		
		public String GetButtonNameProc(interop.SoltaRel.oaButtonID id)
		{
			// Throws KeyNotFoundException for IDs not filled in the constructor, such as any
			// NONE-style value.
			return dicButtonName[id];
		}

		public String GetFunctionNameProc(interop.SoltaRel.oaFunctionID id)
		{
			return dicFunctionName[id];
		}

		//--------------------

		public static String GetButtonName(interop.SoltaRel.oaButtonID id)
		{
			// Static shortcut over the singleton so callers need no GetInstance() call; it throws
			// in the same cases as the instance method.
			return instance.GetButtonNameProc(id);
		}

		public static String GetFunctionName (interop.SoltaRel.oaFunctionID id)
		{
			return instance.GetFunctionNameProc(id);
		}

		/// <summary>
		/// Instance-only, unlike the button and function lookups, so reach it through
		/// GetInstance().
		/// </summary>
		public String GetMotionEventName(interop.SoltaRel.oaMotionEvent motionEvent)
		{
			return dicMotionEventName[motionEvent];
		}

		//--------------------

		public List<interop.SoltaRel.oaButtonID> GetButtonIdList(int generation)
		{
			// Any value of 2 or more selects the generation-2 list, and everything else, including
			// 0 and negatives, falls back to generation 1. For example, 3 returns the generation-2
			// list and 0 returns the generation-1 list.
			if(generation >= 2)
			{
				// Returns the shared field itself, not a copy, so a caller that adds or removes
				// items changes the list for every later caller.
				return lstButtonId_RecMic2;
			}
			else
			{
				return lstButtonId_RecMic1;
			}
		}

		public List<interop.SoltaRel.oaMotionEvent> GetMotionEventList()
		{
			// Also the shared list instance, so changes made by one caller are seen by all.
			return lstMotionEvent;
		}

		//-------------------

		public bool IsSliderButton(interop.SoltaRel.oaButtonID buttonId)
		{
			// True for exactly PLAY, REC, STOP and REV; every other button ID, including ones not
			// in either list, gives false.
			if((buttonId == interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY)
			|| (buttonId == interop.SoltaRel.oaButtonID.OA_BUTTONID_REC)
			|| (buttonId == interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP)
			|| (buttonId == interop.SoltaRel.oaButtonID.OA_BUTTONID_REV)){
				return true;
			}
			return false;
		}

		//---------------

		public static RecMicConstant GetInstance()
		{
			// Always the same object built by the static initializer; there is no reset or second
			// instance.
			return instance;
		}
	}
}
