using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// Event callback invoked when a button event occurs.
	/// </summary>
	/// <param name="buttonID">
	/// Button identifier for which the event occurred.
	/// </param>
	/// <param name="functionID">
	/// Function identifier for which the event occurred.
	/// </param>
	/// <param name="buttonEvent">
	/// Button event forwarded to the application.
	/// </param>
	[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.IOAButtonEvent_OnButtonNotifyEventHandler")]
	public delegate void IOAButtonEvent_OnButtonNotifyEventHandler([In] oaButtonID buttonID, [In] oaFunctionID functionID, [In] oaButtonEvent buttonEvent);

	/// <summary>
	/// Event callback invoked when a motion event occurs.
	/// </summary>
	/// <param name="motionEvent">
	/// Motion event data.
	/// </param>
	[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.IOAButtonEvent_OnMotionNotifyEventHandler")]
	public delegate void IOAButtonEvent_OnMotionNotifyEventHandler([In] oaMotionEvent motionEvent);
}
