/*
 * Opens the FTP settings dialog modally when this utility is run, and the using block disposes the
 * dialog once ShowDialog returns, whatever result the user closed it with.
 */
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Settings;
using LanbeLia.Tools;
using MelveTor.Settings;

namespace LanbeLia.TechSupportUtilities
{
    public class ChangeFTPSettingsUtility : Utility
    {
        public override string Name
        {
            get { return "Change FTP/Program Update Settings"; }
        }

        public ChangeFTPSettingsUtility()
        {
        }

        public override void Run()
        {
            using (FtpSettings fs = new FtpSettings())
            {
                fs.ShowDialog();
            }
        }
    }
}
