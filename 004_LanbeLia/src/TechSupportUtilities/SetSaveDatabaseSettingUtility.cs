/*
 * Shows the form for the 'Save Database' setting modally, and the using block disposes it as soon
 * as the user closes it.
 */
using LanbeLia.Dialog.Internal;

namespace LanbeLia.TechSupportUtilities
{
    public class SetSaveDatabaseSettingUtility : Utility
    {
        public override string Name
        {
            get { return "Modify 'Save Database' Setting"; }
        }

        public SetSaveDatabaseSettingUtility()
        {
        }

        public override void Run()
        {
            using(SetSaveDatabaseSettingForm f = new SetSaveDatabaseSettingForm())
            {
                f.ShowDialog();
            }
        }
    }
}
