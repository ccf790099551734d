/*
 * Converts values between the IsApplicationType and ApplicationType enums, using one switch for
 * each direction. Most members pair one to one, and some pair under different names, such as
 * CommunityDevelopment with BuildingDepartment. The two methods are not exact inverses:
 * ApplicationType.HumanResources and ApplicationType.HRPostBeta both become IsApplicationType.HR,
 * while HR converts back only to HRPostBeta. Any value that has no case falls through to the None
 * member of the target enum. The class keeps no state, so the methods can be called in any order.
 */
using System.Data.SqlClient;

namespace MelveTor.Web
{
    /// <summary>
    /// A member added to either enum needs a case in both methods, or it converts to None in at
    /// least one direction.
    /// </summary>
    public static class IsApplicationTypeHelper
    {
        /// <summary>
        /// Every case returns directly, so there is no fall-through between cases.
        /// IsApplicationType.None has no case of its own, so it reaches the default and gives
        /// ApplicationType.None.
        /// </summary>
        public static ApplicationType ConvertToApplicationType(IsApplicationType isApplicationType)
        {
            switch(isApplicationType)
            {
                case IsApplicationType.Assessing:
                    return ApplicationType.Assessing;
                case IsApplicationType.Tax:
                    return ApplicationType.Tax;
                case IsApplicationType.CommunityDevelopment:
                    return ApplicationType.BuildingDepartment;
                case IsApplicationType.UtilityBilling:
                    return ApplicationType.UtilityBilling;
                case IsApplicationType.DelinquentTax:
                    return ApplicationType.DelinquentTax;
                // DlqPPTax pairs with DelinquentPersonalProperty, and ConvertToIsApplicationType
                // maps it back the same way.
                case IsApplicationType.DlqPPTax:
                    return ApplicationType.DelinquentPersonalProperty;
                case IsApplicationType.SpecialAssessment:
                    return ApplicationType.SpecialAssessment;
                case IsApplicationType.MiscellaneousReceivables:
                    return ApplicationType.MiscellaneousReceivables;
                case IsApplicationType.AnimalLicense:
                    return ApplicationType.AnimalLicense;
                case IsApplicationType.RequestForAction:
                    return ApplicationType.CitizenRequestForAction;
                case IsApplicationType.BusinessLicensing:
                    return ApplicationType.BusinessLicensing;
                case IsApplicationType.CemeteryManagement:
                    return ApplicationType.CemeteryManagement;
                case IsApplicationType.GeneralLedger:
                    return ApplicationType.GeneralLedger;
                case IsApplicationType.PurchaseOrder:
                    return ApplicationType.PurchaseOrder;
                case IsApplicationType.WorkOrder:
                    return ApplicationType.WorkOrder;
                case IsApplicationType.Payroll:
                    return ApplicationType.Payroll;
                // HR goes to HRPostBeta, not HumanResources. A round trip that starts from
                // ApplicationType.HumanResources therefore ends at HRPostBeta.
                case IsApplicationType.HR:
                    return ApplicationType.HRPostBeta;
                case IsApplicationType.PREAudit:
                    return ApplicationType.PREAudit;
                case IsApplicationType.AccountsPayable:
                    return ApplicationType.AccountsPayable;
                case IsApplicationType.Timesheets:
                    return ApplicationType.Timesheets;
                // Values without a case end here, including integers cast to the enum that match
                // no named member.
                default:
                    return ApplicationType.None;
            }
        }

        /// <summary>
        /// This mirrors ConvertToApplicationType case by case, except for the shared HR mapping
        /// below.
        /// </summary>
        public static IsApplicationType ConvertToIsApplicationType(ApplicationType applicationType)
        {
            switch(applicationType)
            {
                case ApplicationType.Assessing:
                    return IsApplicationType.Assessing;
                case ApplicationType.Tax:
                    return IsApplicationType.Tax;
                case ApplicationType.BuildingDepartment:
                    return IsApplicationType.CommunityDevelopment;
                case ApplicationType.UtilityBilling:
                    return IsApplicationType.UtilityBilling;
                case ApplicationType.DelinquentTax:
                    return IsApplicationType.DelinquentTax;
                case ApplicationType.DelinquentPersonalProperty:
                    return IsApplicationType.DlqPPTax;
                case ApplicationType.SpecialAssessment:
                    return IsApplicationType.SpecialAssessment;
                case ApplicationType.MiscellaneousReceivables:
                    return IsApplicationType.MiscellaneousReceivables;
                case ApplicationType.AnimalLicense:
                    return IsApplicationType.AnimalLicense;
                case ApplicationType.CitizenRequestForAction:
                    return IsApplicationType.RequestForAction;
                case ApplicationType.BusinessLicensing:
                    return IsApplicationType.BusinessLicensing;
                case ApplicationType.CemeteryManagement:
                    return IsApplicationType.CemeteryManagement;
                case ApplicationType.GeneralLedger:
                    return IsApplicationType.GeneralLedger;
                case ApplicationType.PurchaseOrder:
                    return IsApplicationType.PurchaseOrder;
                case ApplicationType.WorkOrder:
                    return IsApplicationType.WorkOrder;
                case ApplicationType.Payroll:
                    return IsApplicationType.Payroll;
                // The two stacked labels share one return. This is the only many-to-one mapping in
                // either method.
                case ApplicationType.HumanResources:
                case ApplicationType.HRPostBeta:
                    return IsApplicationType.HR;
                case ApplicationType.PREAudit:
                    return IsApplicationType.PREAudit;
                case ApplicationType.AccountsPayable:
                    return IsApplicationType.AccountsPayable;
                case ApplicationType.Timesheets:
                    return IsApplicationType.Timesheets;
                // ApplicationType.None has no case, so it arrives here and gives
                // IsApplicationType.None.
                default:
                    return IsApplicationType.None;
            }
        }
    }
}
