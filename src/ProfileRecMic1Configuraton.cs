/*
 * Configuration for generation 1 devices: the shared general and pointing device settings plus a
 * button list. It maps to a RecMicConfiguraton element whose generation attribute is 1. Copy and
 * Equal cover every part, while Merge replaces the general and pointing device settings but merges
 * buttons by type and id.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileRecMic1Configuraton : ProfileRecMicConfiguraton
{
	public ProfileDeviceButtons deviceButtons = new ProfileDeviceButtons();

	public ProfileRecMic1Configuraton() : base()
	{
		this.generation = 1;
	}

	/// <summary>
	/// Called by ProfileDeviceConfigurations with the reader on the element's last attribute. It
	/// dispatches General, PointingDevice and Buttons children and stops on the RecMicConfiguraton
	/// end element. The end is tracked by rootEnded because the start element is never seen here.
	/// </summary>
	public override bool Load(XmlTextReader reader)
	{
		bool rootEnded = false;

		do {
			switch (reader.NodeType) {
			case XmlNodeType.Element:
				if (reader.Name == ProfileGeneral.ELEMENT_ROOT) {
					this.general.Load(reader);
				}
				if (reader.Name == ProfilePointingDevice.ELEMENT_ROOT) {
					this.pointingDevice.Load(reader);
				}
				if (reader.Name == ProfileDeviceButtons.ELEMENT_ROOT) {
					this.deviceButtons.Load(reader);
				}
				break;

			case XmlNodeType.EndElement:
				if (reader.Name == ProfileRecMicConfiguraton.ELEMENT_ROOT) {
					rootEnded = true;
				}
				break;

			default:
				break;
			}
		} while (!rootEnded && reader.Read());

		return true;
	}

	public override bool Save(XmlTextWriter xmlWriter)
	{
		xmlWriter.WriteStartElement(ProfileRecMicConfiguraton.ELEMENT_ROOT);
		// ProfileDeviceConfigurations.Load uses this generation attribute to send the element back
		// to a ProfileRecMic1Configuraton on reload.
		xmlWriter.WriteAttributeString(ProfileRecMicConfiguraton.ATTRIBUTE_GENERATION, this.generation.ToString());
		this.general.Save(xmlWriter);
		this.pointingDevice.Save(xmlWriter);
		this.deviceButtons.Save(xmlWriter);
		xmlWriter.WriteEndElement();

		return true;
	}

	/// <summary>
	/// The source must be a ProfileRecMic1Configuraton, or the cast throws InvalidCastException.
	/// </summary>
	public override void Copy(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
		this.generation = ((ProfileRecMic1Configuraton)srcRecMicConfiguraton).generation;
		this.general.Copy(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).general);
		this.pointingDevice.Copy(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).pointingDevice);
		this.deviceButtons.Copy(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).deviceButtons);
	}

	public override bool Equal(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
		if (this.generation != ((ProfileRecMic1Configuraton)srcRecMicConfiguraton).generation) {
			return false;
		}
		if (!this.general.Equal(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).general)) {
			return false;
		}
		if (!this.pointingDevice.Equal(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).pointingDevice)) {
			return false;
		}
		if (!this.deviceButtons.Equal(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).deviceButtons)) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Unlike Copy, buttons go through ProfileDeviceButtons.Merge, so only buttons already here
	/// with a matching type and id take the source's values.
	/// </summary>
	public override void Merge(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
		this.generation = ((ProfileRecMic1Configuraton)srcRecMicConfiguraton).generation;
		this.general.Copy(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).general);
		this.pointingDevice.Copy(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).pointingDevice);
		this.deviceButtons.Merge(((ProfileRecMic1Configuraton)srcRecMicConfiguraton).deviceButtons);
	}
}
}
