/*
 * Holds one device button entry (type, id, function code and an optional keyboard action) and maps
 * it to a Button XML element. Load and Save mirror each other, and Copy and Equal work field by
 * field. The nested keyboard is written and compared only when its function type is not None.
 */
using System.Windows.Forms;
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileDeviceButton
{
	public static readonly string ELEMENT_ROOT = "Button";
	private readonly string ATTRIBUTE_TYPE = "type";
	private readonly string ATTRIBUTE_ID = "id";
	private readonly string ATTRIBUTE_FUNCTION = "function";

	/// <summary>
	/// type values (oaButtonWheelType): a key of its own is a button entry.
	/// </summary>
	public static class TrackButtonType
	{
		public const int DIY_KEY = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON;
	}

	public int type = -1;
	public int id = -1;
	public int function = 0;
	public ProfileKeyboard keyboard = new ProfileKeyboard();

	/// <summary>
	/// Expects the reader on the Button element and hands a Keyboard child to ProfileKeyboard.Load.
	/// It stops on the Button end element, or at once for an empty Button, and leaves the reader
	/// there for the caller.
	/// </summary>
	public bool Load(XmlTextReader reader)
	{
		bool elemRoot = false;
		bool isEmptyElem = false;

		do {
			switch (reader.NodeType) {
			case XmlNodeType.Element:
				bool elemKeyboard = false;

				if (reader.Name == ProfileDeviceButton.ELEMENT_ROOT) {
					elemRoot = true;
				}
				if (reader.Name == ProfileKeyboard.ELEMENT_ROOT) {
					elemKeyboard = true;
					this.keyboard.Load(reader);
				}
				if (reader.IsEmptyElement) {
					isEmptyElem = true;
				}
				// Skipped after a Keyboard child, so that element's own type attribute cannot
				// overwrite this.type.
				if (!elemKeyboard) {
					if (reader.MoveToFirstAttribute()) {
						do {
							if (elemRoot && reader.Name == ATTRIBUTE_TYPE) {
								// int.Parse throws FormatException on a non-numeric value, so a
								// malformed attribute aborts the load.
								this.type = int.Parse(reader.Value);
							}
							if (elemRoot && reader.Name == ATTRIBUTE_ID) {
								this.id = int.Parse(reader.Value);
							}
							if (elemRoot && reader.Name == ATTRIBUTE_FUNCTION) {
								this.function = int.Parse(reader.Value);
							}
						} while (reader.MoveToNextAttribute());
					}
				}
				if (isEmptyElem) {
					elemRoot = false;
				}
				break;

			case XmlNodeType.EndElement:
				if (reader.Name == ProfileDeviceButton.ELEMENT_ROOT) {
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
		xmlWriter.WriteStartElement(ProfileDeviceButton.ELEMENT_ROOT);
		xmlWriter.WriteAttributeString(ATTRIBUTE_TYPE, this.type.ToString());
		xmlWriter.WriteAttributeString(ATTRIBUTE_ID, this.id.ToString());
		xmlWriter.WriteAttributeString(ATTRIBUTE_FUNCTION, this.function.ToString());
		// With function type None no Keyboard child is written, so the button saves as its three
		// attributes only.
		if (this.keyboard.function.functionType != ProfileKeyboardFunction.FunctionType.None) {
			keyboard.Save(xmlWriter);
		}
		xmlWriter.WriteEndElement();

		return true;
	}

	/// <summary>
	/// The keyboard goes through ProfileKeyboard.Copy, which builds a new function of the source's
	/// kind rather than sharing the source's instance.
	/// </summary>
	public void Copy(ProfileDeviceButton srcDeviceButton)
	{
		this.type = srcDeviceButton.type;
		this.id = srcDeviceButton.id;
		this.function = srcDeviceButton.function;
		this.keyboard.Copy(srcDeviceButton.keyboard);
	}

	public bool Equal(ProfileDeviceButton srcDeviceButton)
	{
		if (this.type != srcDeviceButton.type) {
			return false;
		}
		if (this.id != srcDeviceButton.id) {
			return false;
		}
		if (this.function != srcDeviceButton.function) {
			return false;
		}
		// The keyboards are compared only when this button's keyboard function is not None, which
		// matches Save skipping the keyboard in that case.
		if (this.keyboard.function.functionType != ProfileKeyboardFunction.FunctionType.None) {
			if (!this.keyboard.Equal(srcDeviceButton.keyboard)) {
				return false;
			}
		}

		return true;
	}
}
}
