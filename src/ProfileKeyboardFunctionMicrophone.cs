/*
 * Keyboard function that holds one microphone event code and maps it to the event attribute of a
 * Microphone element.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileKeyboardFunctionMicrophone : ProfileKeyboardFunction
{
	public static readonly string ELEMENT_ROOT = "Microphone";
	private readonly string ATTRIBUTE_EVENT = "event";

	public int micEvent = 0x00;

	public ProfileKeyboardFunctionMicrophone() : base()
	{
		this.functionType = ProfileKeyboardFunction.FunctionType.Microphone;
	}

	/// <summary>
	/// Returns false unless the reader is on a Microphone element. A missing event attribute keeps
	/// the current value, which is 0 on a new instance, and the reader is left on the last
	/// attribute.
	/// </summary>
	public override bool Load(XmlTextReader reader)
	{
		if (reader.Name != ProfileKeyboardFunctionMicrophone.ELEMENT_ROOT) {
			return false;
		}

		if (reader.MoveToFirstAttribute()) {
			do {
				if (reader.Name == ATTRIBUTE_EVENT) {
					this.micEvent = int.Parse(reader.Value);
				}
			} while (reader.MoveToNextAttribute());
		}
		return true;
	}

	public override bool Save(XmlTextWriter xmlWriter)
	{
		xmlWriter.WriteStartElement(ProfileKeyboardFunctionMicrophone.ELEMENT_ROOT);
		xmlWriter.WriteAttributeString(this.ATTRIBUTE_EVENT, this.micEvent.ToString());
		xmlWriter.WriteEndElement();
		return true;
	}

	/// <summary>
	/// The source must be a ProfileKeyboardFunctionMicrophone, or the cast throws
	/// InvalidCastException.
	/// </summary>
	public override void Copy(ProfileKeyboardFunction srcFunction)
	{
		this.micEvent = ((ProfileKeyboardFunctionMicrophone)srcFunction).micEvent;
	}

	public override bool Equal(ProfileKeyboardFunction srcFunction)
	{
		if (this.micEvent != ((ProfileKeyboardFunctionMicrophone)srcFunction).micEvent) {
			return false;
		}
		return true;
	}
}
}
