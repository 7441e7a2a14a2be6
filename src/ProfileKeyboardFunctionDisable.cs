/*
 * Marks a keyboard action as disabled and carries no data, so Load, Save, Copy and Equal do
 * nothing and succeed; an empty Keyboard element stands for it.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
public class ProfileKeyboardFunctionDisable : ProfileKeyboardFunction
{
	public ProfileKeyboardFunctionDisable() : base()
	{
		this.functionType = ProfileKeyboardFunction.FunctionType.Disable;
	}

	public override bool Load(XmlTextReader reader)
	{
		return true;
	}

	public override bool Save(XmlTextWriter xmlWriter)
	{
		return true;
	}

	public override void Copy(ProfileKeyboardFunction srcFunction)
	{
	}

	public override bool Equal(ProfileKeyboardFunction srcFunction)
	{
		return true;
	}
}
}
