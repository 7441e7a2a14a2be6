/*
 * Describes the RM4110N variant, identical to RM4110 except its default user ID.
 */
namespace RecMicConfigurationTool
{
	internal class RecMicInfoRM4110N : RecMicInfoRM4110
	{
		/// <summary>
		/// constructor
		/// </summary>
		public RecMicInfoRM4110N()
		{
			strDefaultUserId = "RM_4110N";
		}
	}
}
