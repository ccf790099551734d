/*
 * Tech-support utility that reloads the shared application database settings and then opens the
 * integration settings form modally on that same object.
 */
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ConfigureFalconIntegrationSettingsUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Configure Web Integration";
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
			// Load runs before the form is built, so the form receives the values just read from
			// storage into the shared settings object.
			MelveTor.Settings.BaseSettingsManager.Load(Settings.ApplicationGlobal.ApplicationDatabaseSettings);

            using (var form = new FalconIntegrationSettingsForm(Settings.ApplicationGlobal.ApplicationDatabaseSettings)) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
