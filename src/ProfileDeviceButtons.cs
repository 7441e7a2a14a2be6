/*
 * Holds one configuration's button list plus its buttonMode and keyboardOperationType, and maps
 * them to a Buttons XML element. Each Button child is read and written through
 * ProfileDeviceButton. Copy replaces the whole list with deep copies, and Equal compares the lists
 * without regard to order. Merge only updates buttons that are already present, matched by type
 * and id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileDeviceButtons
{
	public static readonly string ELEMENT_ROOT = "Buttons";
	private readonly string ATTRIBUTE_BUTTONMODE = "buttonMode";
	private readonly string ATTRIBUTE_KEYBOARDOPERATIONTYPE = "keyboardOperationType";

	public int buttonMode = 0;
	public int keyboardOperationType = 0;
	public List<ProfileDeviceButton> deviceButtons = new List<ProfileDeviceButton>();

	/// <summary>
	/// Expects the reader on the Buttons element and ends on its end element, or on the element
	/// itself when it is empty. Each Button child is loaded and appended in document order.
	/// </summary>
	public bool Load(XmlTextReader reader)
	{
		bool elemRoot = false;

		do {
			switch (reader.NodeType) {
			case XmlNodeType.Element:
				ProfileDeviceButton button = null;

				if (reader.Name == ProfileDeviceButtons.ELEMENT_ROOT) {
					elemRoot = true;
				}
				if (reader.Name == ProfileDeviceButton.ELEMENT_ROOT) {
					button = new ProfileDeviceButton();
					// ProfileDeviceButton.Load consumes the child up to its own end element, so
					// the outer loop resumes after it.
					button.Load(reader);
				}

				if (button == null) {
					if (reader.MoveToFirstAttribute()) {
						do {
							if (elemRoot && reader.Name == ATTRIBUTE_BUTTONMODE) {
								this.buttonMode = int.Parse(reader.Value);
							}
							if (elemRoot && reader.Name == ATTRIBUTE_KEYBOARDOPERATIONTYPE) {
								this.keyboardOperationType = int.Parse(reader.Value);
							}
						} while (reader.MoveToNextAttribute());
					}
					// MoveToFirstAttribute leaves the reader on the last attribute, so it must
					// return to the element before Name and IsEmptyElement are checked.
					reader.MoveToElement();
					if (elemRoot && reader.Name == ProfileDeviceButtons.ELEMENT_ROOT && reader.IsEmptyElement) {
						elemRoot = false;
					}
				}

				if (button != null) {
					this.deviceButtons.Add(button);
				}
				break;

			case XmlNodeType.EndElement:
				if (reader.Name == ProfileDeviceButtons.ELEMENT_ROOT) {
					elemRoot = false;
				}
				break;

			default:
				break;
			}
		} while (elemRoot && reader.Read());

		return true;
	}

	public bool Save(XmlTextWriter xmlWriter)
	{
		xmlWriter.WriteStartElement(ProfileDeviceButtons.ELEMENT_ROOT);
		xmlWriter.WriteAttributeString(ATTRIBUTE_BUTTONMODE, this.buttonMode.ToString());
		xmlWriter.WriteAttributeString(ATTRIBUTE_KEYBOARDOPERATIONTYPE, this.keyboardOperationType.ToString());
		foreach (ProfileDeviceButton button in this.deviceButtons) {
			button.Save(xmlWriter);
		}
		xmlWriter.WriteEndElement();

		return true;
	}

	public void Copy(ProfileDeviceButtons srcDeviceButtons)
	{
		this.buttonMode = srcDeviceButtons.buttonMode;
		this.keyboardOperationType = srcDeviceButtons.keyboardOperationType;
		// Clearing first makes Copy a replacement: with 4 existing buttons and 2 in the source,
		// exactly 2 remain.
		this.deviceButtons.Clear();
		foreach (ProfileDeviceButton srcButton in srcDeviceButtons.deviceButtons) {
			ProfileDeviceButton button = new ProfileDeviceButton();
			button.Copy(srcButton);
			this.deviceButtons.Add(button);
		}
	}

	public bool Equal(ProfileDeviceButtons srcDeviceButtons)
	{
		if (this.buttonMode != srcDeviceButtons.buttonMode) {
			return false;
		}
		if (this.keyboardOperationType != srcDeviceButtons.keyboardOperationType) {
			return false;
		}
		if (this.deviceButtons.Count != srcDeviceButtons.deviceButtons.Count) {
			return false;
		}
		// Every source button must have an equal partner somewhere in this list, so order does not
		// matter; for example, [A,B] equals [B,A].
		foreach (ProfileDeviceButton srcButton in srcDeviceButtons.deviceButtons) {
			int i = 0;
			for (; i < this.deviceButtons.Count; i++) {
				if (this.deviceButtons[i].Equal(srcButton)) {
					break;
				}
			}
			if (i >= this.deviceButtons.Count) {
				return false;
			}
		}

		return true;
	}

	public void Merge(ProfileDeviceButtons srcDeviceButtons)
	{
		this.buttonMode = srcDeviceButtons.buttonMode;
		this.keyboardOperationType = srcDeviceButtons.keyboardOperationType;
		// Source buttons with no type and id match here are dropped, and local buttons with no
		// match stay unchanged. For example, merging {(1,2),(1,5)} into {(1,2),(1,3)} updates only
		// (1,2). Only the first match is updated.
		foreach (ProfileDeviceButton srcButton in srcDeviceButtons.deviceButtons) {
			for (int i = 0; i < this.deviceButtons.Count; i++) {
				ProfileDeviceButton button = this.deviceButtons[i];
				if (button.type == srcButton.type && button.id == srcButton.id) {
					button.Copy(srcButton);
					break;
				}
			}
		}
	}
}
}
