/*
 * Keyboard function that holds a multimedia key code and an output type, and maps both to
 * attributes of a Multimedia element. Copy and Equal copy or compare the two values field by
 * field.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileKeyboardFunctionMultimedia : ProfileKeyboardFunction
{
	public static readonly string ELEMENT_ROOT = "Multimedia";
	private readonly string ATTRIBUTE_MULTIMEDIAKEY = "multimediaKey";
	private readonly string ATTRIBUTE_OUTPUTTYPE = "outputType";

	public int multimediaKey = 0x00;
	public int outputType = 0x00;

	public ProfileKeyboardFunctionMultimedia() : base()
	{
		this.functionType = ProfileKeyboardFunction.FunctionType.Multimedia;
	}

	/// <summary>
	/// Returns false and reads nothing unless the reader is on a Multimedia element. Absent
	/// attributes keep their current values, and the reader ends on the last attribute it read.
	/// </summary>
	public override bool Load(XmlTextReader reader)
	{
		if (reader.Name != ProfileKeyboardFunctionMultimedia.ELEMENT_ROOT) {
			return false;
		}

		if (reader.MoveToFirstAttribute()) {
			do {
				if (reader.Name == ATTRIBUTE_MULTIMEDIAKEY) {
					this.multimediaKey = int.Parse(reader.Value);
				}
				if (reader.Name == ATTRIBUTE_OUTPUTTYPE) {
					this.outputType = int.Parse(reader.Value);
				}
			} while (reader.MoveToNextAttribute());
		}
		return true;
	}

	public override bool Save(XmlTextWriter xmlWriter)
	{
		xmlWriter.WriteStartElement(ProfileKeyboardFunctionMultimedia.ELEMENT_ROOT);
		xmlWriter.WriteAttributeString(this.ATTRIBUTE_MULTIMEDIAKEY, this.multimediaKey.ToString());
		xmlWriter.WriteAttributeString(this.ATTRIBUTE_OUTPUTTYPE, this.outputType.ToString());
		xmlWriter.WriteEndElement();
		return true;
	}

	/// <summary>
	/// The source must be a ProfileKeyboardFunctionMultimedia, or the cast throws
	/// InvalidCastException.
	/// </summary>
	public override void Copy(ProfileKeyboardFunction srcFunction)
	{
		this.multimediaKey = ((ProfileKeyboardFunctionMultimedia)srcFunction).multimediaKey;
		this.outputType = ((ProfileKeyboardFunctionMultimedia)srcFunction).outputType;
	}

	public override bool Equal(ProfileKeyboardFunction srcFunction)
	{
		if (this.multimediaKey != ((ProfileKeyboardFunctionMultimedia)srcFunction).multimediaKey) {
			return false;
		}
		if (this.outputType != ((ProfileKeyboardFunctionMultimedia)srcFunction).outputType) {
			return false;
		}
		return true;
	}
}
}
