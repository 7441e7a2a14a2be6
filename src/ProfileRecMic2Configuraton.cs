/*
 * Configuration for generation 2 devices: it holds general, pointing device and button settings
 * and adds microphone settings. It maps to a RecMicConfiguraton element with generation 2. Save
 * writes General, Microphone, PointingDevice and Buttons in that order. Copy and Equal cover every
 * part, and Merge replaces everything except the buttons, which are merged by type and id.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileRecMic2Configuraton : ProfileRecMicConfiguraton
{
	public ProfileMicrophone microphone = new ProfileMicrophone();
	public ProfileDeviceButtons deviceButtons = new ProfileDeviceButtons();

	public ProfileRecMic2Configuraton() : base()
	{
		this.generation = 2;
	}

	/// <summary>
	/// Starts where ProfileDeviceConfigurations.Load leaves the reader, on the element's last
	/// attribute, and reads children until the RecMicConfiguraton end element. Children may come in
	/// any order because each is matched by name.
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
				if (reader.Name == ProfileMicrophone.ELEMENT_ROOT) {
					this.microphone.Load(reader);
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
		// A generation of 2 makes ProfileDeviceConfigurations.Load route this element back to
		// recMic2Configuraton on reload.
		xmlWriter.WriteAttributeString(ProfileRecMicConfiguraton.ATTRIBUTE_GENERATION, this.generation.ToString());
		this.general.Save(xmlWriter);
		this.microphone.Save(xmlWriter);
		this.pointingDevice.Save(xmlWriter);
		this.deviceButtons.Save(xmlWriter);
		xmlWriter.WriteEndElement();

		return true;
	}

	/// <summary>
	/// The source must be a ProfileRecMic2Configuraton, or the cast throws InvalidCastException.
	/// </summary>
	public override void Copy(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
		this.generation = ((ProfileRecMic2Configuraton)srcRecMicConfiguraton).generation;
		this.general.Copy(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).general);
		this.microphone.Copy(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).microphone);
		this.pointingDevice.Copy(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).pointingDevice);
		this.deviceButtons.Copy(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).deviceButtons);
	}

	public override bool Equal(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
		if (this.generation != ((ProfileRecMic2Configuraton)srcRecMicConfiguraton).generation) {
			return false;
		}
		if (!this.general.Equal(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).general)) {
			return false;
		}
		if (!this.microphone.Equal(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).microphone)) {
			return false;
		}
		if (!this.pointingDevice.Equal(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).pointingDevice)) {
			return false;
		}
		if (!this.deviceButtons.Equal(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).deviceButtons)) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Buttons present on only one side are neither added nor removed, because
	/// ProfileDeviceButtons.Merge updates only type and id matches.
	/// </summary>
	public override void Merge(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
		this.generation = ((ProfileRecMic2Configuraton)srcRecMicConfiguraton).generation;
		this.general.Copy(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).general);
		this.microphone.Copy(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).microphone);
		this.pointingDevice.Copy(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).pointingDevice);
		this.deviceButtons.Merge(((ProfileRecMic2Configuraton)srcRecMicConfiguraton).deviceButtons);
	}
}
}
