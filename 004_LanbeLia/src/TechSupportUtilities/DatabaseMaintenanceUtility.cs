/*
 * Tech-support utility whose Run opens DatabaseMaintenanceUtilityForm as a modal dialog. The using
 * block disposes the form after ShowDialog returns, so each run creates a new form.
 */
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class DatabaseMaintenanceUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Database Maintenance";
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
            using (var form = new DatabaseMaintenanceUtilityForm()) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
