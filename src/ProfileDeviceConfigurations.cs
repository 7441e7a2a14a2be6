/*
 * Holds the two per-generation device configurations and maps them to a DeviceConfigurations XML
 * element. Load reads the generation attribute of each RecMicConfiguraton child to choose which
 * configuration object reads it. Save always writes both, generation 1 first, and Copy, Equal and
 * Merge delegate to both.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileDeviceConfigurations
{
	public static readonly string ELEMENT_ROOT = "DeviceConfigurations";

	public ProfileRecMic1Configuraton recMic1Configuraton = new ProfileRecMic1Configuraton();
	public ProfileRecMic2Configuraton recMic2Configuraton = new ProfileRecMic2Configuraton();

	/// <summary>
	/// Expects the reader on the DeviceConfigurations element and runs until that element's end
	/// element.
	/// </summary>
	public bool Load(XmlTextReader reader)
	{
		bool elemRoot = false;
		bool elemConfiguraton = false;

		do {
			switch (reader.NodeType) {
			case XmlNodeType.Element:
				if (reader.Name == ELEMENT_ROOT) {
					elemRoot = true;
				}
				if (reader.Name == ProfileRecMicConfiguraton.ELEMENT_ROOT) {
					elemConfiguraton = true;
				}
				if (reader.MoveToFirstAttribute()) {
					bool flagRm1 = false;
					bool flagRm2 = false;
					do {
						// A generation of 1 routes the element to recMic1Configuraton and a
						// generation of 2 routes it to recMic2Configuraton; any other value loads
						// nothing for that element.
						if (elemConfiguraton && reader.Name == ProfileRecMicConfiguraton.ATTRIBUTE_GENERATION) {
							if (int.Parse(reader.Value) == 1) {
								flagRm1 = true;
							}
							if (int.Parse(reader.Value) == 2) {
								flagRm2 = true;
							}
						}
					} while (reader.MoveToNextAttribute());
					// The sub-Load starts with the reader on the last attribute, which it skips
					// before reading on into the children. It returns on the RecMicConfiguraton
					// end element.
					if (flagRm1) {
						this.recMic1Configuraton.Load(reader);
					}
					if (flagRm2) {
						this.recMic2Configuraton.Load(reader);
					}
				}
				break;

			case XmlNodeType.EndElement:
				if (reader.Name == ELEMENT_ROOT) {
					elemRoot = false;
				}
				if (reader.Name == ProfileRecMicConfiguraton.ELEMENT_ROOT) {
					elemConfiguraton = false;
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
		xmlWriter.WriteStartElement(ELEMENT_ROOT);
		this.recMic1Configuraton.Save(xmlWriter);
		this.recMic2Configuraton.Save(xmlWriter);
		xmlWriter.WriteEndElement();

		return true;
	}

	public void Copy(ProfileDeviceConfigurations srcDeviceConfigurations)
	{
		this.recMic1Configuraton.Copy(srcDeviceConfigurations.recMic1Configuraton);
		this.recMic2Configuraton.Copy(srcDeviceConfigurations.recMic2Configuraton);
	}

	public bool Equal(ProfileDeviceConfigurations srcDeviceConfigurations)
	{
		if (!this.recMic1Configuraton.Equal(srcDeviceConfigurations.recMic1Configuraton)) {
			return false;
		}
		if (!this.recMic2Configuraton.Equal(srcDeviceConfigurations.recMic2Configuraton)) {
			return false;
		}

		return true;
	}

	public void Merge(ProfileDeviceConfigurations srcDeviceConfigurations)
	{
		this.recMic1Configuraton.Merge(srcDeviceConfigurations.recMic1Configuraton);
		this.recMic2Configuraton.Merge(srcDeviceConfigurations.recMic2Configuraton);
	}
}
}
