/*
 * Keyboard function for a key combination: a modifier bit mask, an output type and an ordered list
 * of key codes. These map to a Shortcut element with modifierKeys and outputType attributes and
 * one KeyCode child per code. Load collects the codes from KeyCode text nodes, and Save writes
 * them back in list order. Equal compares the codes by membership rather than by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileKeyboardFunctionShortcut : ProfileKeyboardFunction
{
	public static readonly string ELEMENT_ROOT = "Shortcut";
	private readonly string ELEMENT_KEYCODE = "KeyCode";
	private readonly string ATTRIBUTE_MODIFIERKEYS = "modifierKeys";
	private readonly string ATTRIBUTE_OUTPUTTYPE = "outputType";

	/// <summary>
	/// These bit flags are combined with OR into modifierKeys; for example, Ctrl+Alt is 0x01 | 0x04
	/// = 5, saved as modifierKeys="5".
	/// </summary>
	public const byte MODIFIERKEYS_CTRL = 0x01;
	public const byte MODIFIERKEYS_SHIFT = 0x02;
	public const byte MODIFIERKEYS_ALT = 0x04;
	public const byte MODIFIERKEYS_WINDOWS = 0x08;

	/// <summary>
	/// outputType values: how the device sends the keys (oaSignalOutputMethod).
	/// </summary>
	public static class OutputType
	{
		public const int KEY_STROKE = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
		public const int INPUT_EVENT = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_SINGLE;
		public const int SHORTCUT_KEY = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE;
	}

	public byte modifierKeys = 0x00;
	public int outputType = 0x00;
	public List<int> keyCodeList = new List<int>();

	public ProfileKeyboardFunctionShortcut() : base()
	{
		this.functionType = ProfileKeyboardFunction.FunctionType.Shortcut;
	}

	/// <summary>
	/// Expects the reader on the Shortcut element and stops on its end element, or at once if
	/// Shortcut is empty. Key codes are appended to keyCodeList, which Load does not clear, so
	/// loading into a new instance gives only the document's codes.
	/// </summary>
	public override bool Load(XmlTextReader reader)
	{
		bool elemRoot = false;
		bool elemKeyCode = false;
		bool isEmptyElem = false;

		do {
			switch (reader.NodeType) {
			case XmlNodeType.Element:
				if (reader.Name == ProfileKeyboardFunctionShortcut.ELEMENT_ROOT) {
					elemRoot = true;
				}
				if (reader.Name == this.ELEMENT_KEYCODE) {
					elemKeyCode = true;
				}
				if (reader.IsEmptyElement) {
					isEmptyElem = true;
				}
				if (reader.MoveToFirstAttribute()) {
					do {
						if (elemRoot && reader.Name == ATTRIBUTE_MODIFIERKEYS) {
							// byte.Parse throws OverflowException for values above 255, which
							// bounds the mask to one byte.
							this.modifierKeys = byte.Parse(reader.Value);
						}
						if (elemRoot && reader.Name == ATTRIBUTE_OUTPUTTYPE) {
							this.outputType = int.Parse(reader.Value);
						}
					} while (reader.MoveToNextAttribute());
				}
				if (isEmptyElem) {
					elemRoot = false;
				}
				break;
			case XmlNodeType.Text:
				// Text is taken only while inside a KeyCode element, so <KeyCode>65</KeyCode>
				// appends 65; non-numeric text throws FormatException.
				if (elemKeyCode) {
					this.keyCodeList.Add(int.Parse(reader.Value));
				}
				break;
			case XmlNodeType.EndElement:
				if (reader.Name == ProfileKeyboardFunctionShortcut.ELEMENT_ROOT) {
					elemRoot = false;
				}
				if (reader.Name == this.ELEMENT_KEYCODE) {
					elemKeyCode = false;
				}
				break;
			default:
				break;
			}
		} while (elemRoot && reader.Read());

		return true;
	}

	public override bool Save(XmlTextWriter xmlWriter)
	{
		xmlWriter.WriteStartElement(ProfileKeyboardFunctionShortcut.ELEMENT_ROOT);
		xmlWriter.WriteAttributeString(this.ATTRIBUTE_MODIFIERKEYS, this.modifierKeys.ToString());
		xmlWriter.WriteAttributeString(this.ATTRIBUTE_OUTPUTTYPE, this.outputType.ToString());
		foreach (int keyCode in this.keyCodeList) {
			xmlWriter.WriteStartElement(this.ELEMENT_KEYCODE);
			xmlWriter.WriteString(keyCode.ToString());
			xmlWriter.WriteEndElement();
		}
		xmlWriter.WriteEndElement();

		return true;
	}

	public override void Copy(ProfileKeyboardFunction srcFunction)
	{
		this.modifierKeys = ((ProfileKeyboardFunctionShortcut)srcFunction).modifierKeys;
		this.outputType = ((ProfileKeyboardFunctionShortcut)srcFunction).outputType;
		// A new list is made so that later edits to either shortcut's codes do not affect the
		// other.
		this.keyCodeList = new List<int>(((ProfileKeyboardFunctionShortcut)srcFunction).keyCodeList);
	}

	public override bool Equal(ProfileKeyboardFunction srcFunction)
	{
		if (this.modifierKeys != ((ProfileKeyboardFunctionShortcut)srcFunction).modifierKeys) {
			return false;
		}
		if (this.outputType != ((ProfileKeyboardFunctionShortcut)srcFunction).outputType) {
			return false;
		}
		// Equal counts plus each source code being present here means order is ignored, so [17,65]
		// equals [65,17]. The presence test does not count repeats, so [65,65,17] also equals
		// [65,17,17].
		if (this.keyCodeList.Count != ((ProfileKeyboardFunctionShortcut)srcFunction).keyCodeList.Count) {
			return false;
		}
		foreach (int keyCode in ((ProfileKeyboardFunctionShortcut)srcFunction).keyCodeList) {
			int t = 0;
			for (; t < this.keyCodeList.Count; t++) {
				if (this.keyCodeList[t] == keyCode) {
					break;
				}
			}
			if (t >= this.keyCodeList.Count) {
				return false;
			}
		}

		return true;
	}
}
}
