/*
 * Variant of the RM4010 with identical images, buttons and key tables; only the default user id
 * differs.
 */
using interop.SoltaRel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using RecMicConfigurationTool.Properties;

namespace RecMicConfigurationTool
{
    class RecMicInfoRM4010N : RecMicInfoRM4010
    {
        public RecMicInfoRM4010N()
            :base()
        {
            this.strDefaultUserId = "RM_4010N";
        }
    }

}
