namespace MelveTor
{
    /// <summary>
    /// The application whose database an application uses: the ones that share a database (as the
    /// database prefixes D015 and D034 show) map to the owner of that database.
    /// </summary>
    public static class ApplicationTypeDatabaseHelper
    {
        public static ApplicationType GetDatabaseApplicationType(ApplicationType applicationType)
        {
            switch (applicationType)
            {
                case ApplicationType.Timesheets:
                case ApplicationType.HRPostBeta:
                    return ApplicationType.Payroll;
                case ApplicationType.WorkOrder:
                case ApplicationType.FleetManagement:
                    return ApplicationType.InventoryManagement;
                default:
                    return applicationType;
            }
        }
    }
}
