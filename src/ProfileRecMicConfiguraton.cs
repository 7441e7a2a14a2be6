/*
 * Base for the per-generation device configurations: it holds the generation number and the
 * general and pointing device settings they share. Its virtual defaults do nothing, returning
 * false where a result is needed, until a subclass overrides them.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileRecMicConfiguraton
{
	public static readonly string ELEMENT_ROOT = "RecMicConfiguraton";
	public static readonly string ATTRIBUTE_GENERATION = "generation";

	public int generation = 0;
	public ProfileGeneral general = new ProfileGeneral();
	public ProfilePointingDevice pointingDevice = new ProfilePointingDevice();

	public virtual bool Load(XmlTextReader reader)
	{
		return false;
	}

	public virtual bool Save(XmlTextWriter xmlWriter)
	{
		return false;
	}

	public virtual void Copy(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
	}

	public virtual bool Equal(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
		return false;
	}

	public virtual void Merge(ProfileRecMicConfiguraton srcRecMicConfiguraton)
	{
	}
}
}
