/*
 * Maps an application type to the support mailbox address for its product family, and returns an
 * empty string for types with no mapping. The public method groups enum values in a switch and
 * passes each group to one private getter per family. The HR, FM, community-development and
 * utility-billing getters consult a shared flag method to choose between two addresses. The
 * optional settings argument is stored in a static field that every call overwrites, null
 * included.
 */
namespace MelveTor.Tools.Email
{
    public static class ApplicationSupportEmail
    {
        private static Settings.AdministrationSettings _adminSettings = null;
        /// <summary>
        /// Callers get an empty string, not null, for AdminDatabase, PropertyManagement and any
        /// value not listed, so a caller must check for empty before using the result. Several
        /// labels fall through to one getter; for example Payroll, Timesheets, HumanResources and
        /// HRPostBeta all resolve through the HR getter.
        /// </summary>
        public static string GetApplicationSupportEmail(ApplicationType appType, Settings.AdministrationSettings adminSettings = null)
        {
            // Assigned before the switch, so the field holds this call's settings, or null when
            // the argument is omitted. Because the field is static, concurrent calls share it and
            // overwrite each other's value.
            _adminSettings = adminSettings;
            switch (appType)
            {
                case ApplicationType.AccountsPayable:
                case ApplicationType.CashReceipting:
                case ApplicationType.MiscellaneousReceivables:
                case ApplicationType.GeneralLedger:
                case ApplicationType.FixedAssets:
                case ApplicationType.PurchaseOrder:
                    return GetFmSupportEmail();
                case ApplicationType.Payroll:
                case ApplicationType.Timesheets:
                case ApplicationType.HumanResources:
                case ApplicationType.HRPostBeta:
                    return GetHrmsSupportEmail();
                case ApplicationType.CemeteryManagement:
                case ApplicationType.UtilityBilling:
                case ApplicationType.InventoryManagement:
                case ApplicationType.WorkOrder:
                    return GetUtilityBillingSupportEmail();
                case ApplicationType.Assessing:
                    return GetAssessingSupportEmail();
                case ApplicationType.SpecialAssessment:
                case ApplicationType.Tax:
                case ApplicationType.DelinquentTax:
                case ApplicationType.DelinquentPersonalProperty:
                case ApplicationType.AnimalLicense:
                case ApplicationType.PREAudit:
                    return GetTaxSupportEmail();
                // Drain types are listed apart from the tax group but call the same tax getter, so
                // they return the same address.
                case ApplicationType.DrainAssessment:
                case ApplicationType.DrainLedger:
                    return GetTaxSupportEmail();
                case ApplicationType.BuildingDepartment:
                case ApplicationType.BusinessLicensing:
                case ApplicationType.CitizenRequestForAction:
                case ApplicationType.InspectorsCompanion:
                case ApplicationType.FieldInspection:
                    return GetComDevSupportEmail();
                // These two labels share the default branch, so they yield an empty string just as
                // an unlisted enum value would.
                case ApplicationType.AdminDatabase:
                case ApplicationType.PropertyManagement:
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns one of two addresses depending on ShouldUseCrm2016; the HR address comes back
        /// when the flag is true.
        /// </summary>
        private static string GetHrmsSupportEmail()
        {
            if (!ShouldUseCrm2016())
            {
                return "fundsupport@vendor.example";
            }
            return "hrmssupport@vendor.example";
        }

        private static string GetFmSupportEmail()
        {
            if (!ShouldUseCrm2016())
            {
                return "fundsupport@vendor.example";
            }
            return "fmsupport@vendor.example";
        }

        private static string GetComDevSupportEmail()
        {
            if (!ShouldUseCrm2016())
            {
                return "permitsupport@vendor.example";
            }
            return "cdsupport@vendor.example";
        }

        /// <summary>
        /// The tax and assessing getters have no flag check, so their address does not depend on
        /// ShouldUseCrm2016.
        /// </summary>
        private static string GetTaxSupportEmail()
        {
            return "taxsupport@vendor.example";
        }

        private static string GetUtilityBillingSupportEmail()
        {
            if (!ShouldUseCrm2016())
            {
                return "fundsupport@vendor.example";
            }
            return "ubsupport@vendor.example";
        }

        private static string GetAssessingSupportEmail()
        {
            return "assessing@vendor.example";
        }

        /// <summary>
        /// Single switch point read by the HR, FM, community-development and utility-billing
        /// getters. It returns true unconditionally, so each of those getters returns the address
        /// after its if block.
        /// </summary>
        private static bool ShouldUseCrm2016()
        {
            return true;
        }
    }
}
