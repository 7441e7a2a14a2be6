/*
 * Holds one keyboard action as a type code plus a function object, and maps it to a Keyboard XML
 * element. The function's concrete subclass (mouse, shortcut, multimedia, microphone or disable)
 * carries the details. Load picks the subclass from the child element's name, and Save writes the
 * type and then lets the function write its own child. Copy and Equal dispatch on the function's
 * kind.
 */
using System.Windows.Forms;
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileKeyboard
{
	public static readonly string ELEMENT_ROOT = "Keyboard";
	private readonly string ATTRIBUTE_TYPE = "type";

	public int type = -1;

	public ProfileKeyboardFunction function = new ProfileKeyboardFunction();

	/// <summary>
	/// Expects the reader on the Keyboard element and hands each known child to its own subclass's
	/// Load. The loop stops at the Keyboard end element or right after an empty element.
	/// </summary>
	public bool Load(XmlTextReader reader)
	{
		bool elemRoot = false;
		bool isEmptyElem = false;

		do {
			switch (reader.NodeType) {
			case XmlNodeType.Element:
				ProfileKeyboardFunctionMouse mouse = null;
				ProfileKeyboardFunctionShortcut shortcut = null;
				ProfileKeyboardFunctionMultimedia multimedia = null;
				ProfileKeyboardFunctionMicrophone microphone = null;
				ProfileKeyboardFunctionDisable disable = null;

				if (reader.Name == ProfileKeyboard.ELEMENT_ROOT) {
					elemRoot = true;
				}
				if (reader.Name == ProfileKeyboardFunctionMouse.ELEMENT_ROOT) {
					mouse = new ProfileKeyboardFunctionMouse();
					mouse.Load(reader);
				}
				if (reader.Name == ProfileKeyboardFunctionShortcut.ELEMENT_ROOT) {
					shortcut = new ProfileKeyboardFunctionShortcut();
					shortcut.Load(reader);
				}
				if (reader.Name == ProfileKeyboardFunctionMultimedia.ELEMENT_ROOT) {
					multimedia = new ProfileKeyboardFunctionMultimedia();
					multimedia.Load(reader);
				}
				if (reader.Name == ProfileKeyboardFunctionMicrophone.ELEMENT_ROOT) {
					microphone = new ProfileKeyboardFunctionMicrophone();
					microphone.Load(reader);
				}
				// An empty element yields a Disable function. Disable.Save writes no child, so
				// Save emits an empty Keyboard element, and this branch reads it back as Disable.
				if (reader.IsEmptyElement) {
					disable = new ProfileKeyboardFunctionDisable();
					disable.Load(reader);
					isEmptyElem = true;
				}

				// The type attribute is only read when the element was not a function child, so
				// function attributes never overwrite it; an empty Keyboard root has it too.
				if (mouse == null && shortcut == null && multimedia == null && microphone == null && (disable == null || reader.Name == ProfileKeyboard.ELEMENT_ROOT)) {
					if (reader.MoveToFirstAttribute()) {
						do {
							if (elemRoot && reader.Name == ATTRIBUTE_TYPE) {
								this.type = int.Parse(reader.Value);
							}
						} while (reader.MoveToNextAttribute());
					}
				}

				// Only the last matched function is kept, and it replaces whatever this.function
				// held before.
				if (mouse != null) {
					this.function = mouse;
				}
				if (shortcut != null) {
					this.function = shortcut;
				}
				if (multimedia != null) {
					this.function = multimedia;
				}
				if (microphone != null) {
					this.function = microphone;
				}
				if (disable != null) {
					this.function = disable;
				}

				if (isEmptyElem) {
					elemRoot = false;
				}
				break;

			case XmlNodeType.EndElement:
				if (reader.Name == ProfileKeyboard.ELEMENT_ROOT) {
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
		xmlWriter.WriteStartElement(ProfileKeyboard.ELEMENT_ROOT);
		xmlWriter.WriteAttributeString(ATTRIBUTE_TYPE, this.type.ToString());
		// The function writes its own child element, or none at all for Disable.
		this.function.Save(xmlWriter);
		xmlWriter.WriteEndElement();

		return true;
	}

	public void Copy(ProfileKeyboard srcKeyboard)
	{
		this.type = srcKeyboard.type;
		// A new instance of the source's concrete kind is built first because the shown
		// subclasses' Copy methods cast their argument to their own type. Copying a Shortcut into
		// a Microphone, for example, would throw InvalidCastException.
		switch (srcKeyboard.function.functionType) {
		case ProfileKeyboardFunction.FunctionType.Mouse:
			this.function = new ProfileKeyboardFunctionMouse();
			break;
		case ProfileKeyboardFunction.FunctionType.Shortcut:
			this.function = new ProfileKeyboardFunctionShortcut();
			break;
		case ProfileKeyboardFunction.FunctionType.Multimedia:
			this.function = new ProfileKeyboardFunctionMultimedia();
			break;
		case ProfileKeyboardFunction.FunctionType.Microphone:
			this.function = new ProfileKeyboardFunctionMicrophone();
			break;
		case ProfileKeyboardFunction.FunctionType.Disable:
			this.function = new ProfileKeyboardFunctionDisable();
			break;
		default:
			this.function = new ProfileKeyboardFunction();
			break;
		}
		this.function.Copy(srcKeyboard.function);
	}

	public bool Equal(ProfileKeyboard srcKeyboard)
	{
		if (this.type != srcKeyboard.type) {
			return false;
		}
		// This side's function decides the result. For Disable the result is always true; for
		// Microphone, Multimedia and Shortcut the other function must be of the same kind, or the
		// cast throws InvalidCastException.
		if (!this.function.Equal(srcKeyboard.function)) {
			return false;
		}
		return true;
	}
}
}
