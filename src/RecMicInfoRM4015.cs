/*
 * Describes the RM4015 by reusing all RM4010 settings and replacing only the default user id.
 */
using interop.SoltaRel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using RecMicConfigurationTool.Properties;

namespace RecMicConfigurationTool
{
    class RecMicInfoRM4015 : RecMicInfoRM4010
    {
        public RecMicInfoRM4015()
            :base()
        {
            this.strDefaultUserId = "RM_4015P";
        }
    }
}
