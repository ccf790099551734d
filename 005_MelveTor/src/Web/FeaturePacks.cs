/*
 * Gives feature pack metadata from two sources: title, description and application type come first
 * from the class-based pack that GetFeaturePack finds, and only when none matches from switch
 * tables keyed on FeaturePackType. FeaturePackCategories rebuilds on every read a map from service
 * category to allowed type numbers, merging fixed lists with the class-based packs' types, while
 * FeaturePacksInMultipleCategories lists type numbers that belong to two categories. Other helpers
 * turn category names and attachment descriptions back into enum values. Unmatched input yields
 * empty strings or None, and for GetApplication it yields Assessing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace MelveTor.Web
{
    /// <summary>
    ///     Class that represents all FeaturePacks
    /// </summary>
    public partial class FeaturePacks
    {
        #region Constructors

        #endregion

        #region Properties

        /// <summary>
        ///     List of categories that certain featurepacks are restricted to
        /// </summary>
        public static Dictionary<OnlineServiceCategory, List<int>> FeaturePackCategories { 
            // A new dictionary is built on every read, so changes to a returned dictionary do not
            // carry into the next read, but each read also runs two GetFeaturePacks scans.
            // FeaturePacksInMultipleCategories below is instead one shared dictionary created
            // once, and its keys 5, 12 and 14 are absent from every fixed list here.
            get {
                // There is no entry for ISandBD or None, so indexing with them throws
                // KeyNotFoundException. Union keeps the fixed numbers first and appends each
                // pack's type number only if it is not already there; with {20, 23, 10} and packs
                // whose types cast to 10 and 31, the list becomes {20, 23, 10, 31}. ToList turns
                // the lazy Union into the List<int> the dictionary holds.
                return new Dictionary<OnlineServiceCategory, List<int>>() {
                    { OnlineServiceCategory.InternetServices, new List<int>() {1,2,3,4,6,7,8,9,11,13,15,29} },
                    { OnlineServiceCategory.BuildingDepartment, 
                            new List<int>() {20,23, 10 }
                                .Union(GetFeaturePacks(OnlineServiceCategory.BuildingDepartment)
                                .Select(featurePack => (int)featurePack.FeaturePackType))
                                .ToList<int>() 
                    },
                    { OnlineServiceCategory.EmployeeSelfService, new List<int>() {22,24, 28} },
                    { OnlineServiceCategory.FinancialServices, new List<int>() {16,17,18,19, 26} },
                    { OnlineServiceCategory.BusinessLicensing, 
                            new List<int>() {25,27}
                                .Union(GetFeaturePacks(OnlineServiceCategory.BusinessLicensing)
                                .Select(featurePack => (int)featurePack.FeaturePackType))
                                .ToList<int>()
                    },
                    { OnlineServiceCategory.CitizensRequests, new List<int>() {21} }
                };
            }
        }

        /// <summary>
        ///     Dictionary of FeaturePackTypes keyed to the OnlineServiceCategories they can be
        /// </summary>
        public static Dictionary<Int32, List<OnlineServiceCategory>> FeaturePacksInMultipleCategories =
            new Dictionary<int, List<OnlineServiceCategory>>()
            {
                { 5 , new List<OnlineServiceCategory>()
                    {
                        OnlineServiceCategory.InternetServices,
                        OnlineServiceCategory.BuildingDepartment
                    } 
                },
                { 12 , new List<OnlineServiceCategory>()
                    {
                        OnlineServiceCategory.InternetServices,
                        OnlineServiceCategory.BuildingDepartment
                    } 
                },
                { 14 , new List<OnlineServiceCategory>()
                    {
                        OnlineServiceCategory.InternetServices,
                        OnlineServiceCategory.BuildingDepartment
                    } 
                }
            };

        /// <summary>
        /// There is one static instance for each of the ten class-based pack types, created when
        /// FeaturePacks is first used. Each holds only the readonly FeaturePackType set by its
        /// constructor.
        /// </summary>
        public static CloudManageBusinessesFeaturePack CloudManageBusinessesFeaturePack = new CloudManageBusinessesFeaturePack();
        public static EditBusinessInformationFeaturePack EditBusinessInfoFeaturePack = new EditBusinessInformationFeaturePack();
        public static LinkBdAccountsFeaturePack LinkBdAccountsFeaturePack = new LinkBdAccountsFeaturePack();
        public static CloudRenewLicenseFeaturePack CloudRenewLicenseFeaturePack = new CloudRenewLicenseFeaturePack();
        public static RequestAccountLinkageFeaturePack RequestAccountLinkageFeaturePack = new RequestAccountLinkageFeaturePack();
        public static PzeProcessApplicationFeaturePack PzeProcessApplicationFeaturePack = new PzeProcessApplicationFeaturePack();
        public static UpdateCertificateResponsiblePartyFeaturePack UpdateCertificateResponsiblePartyFeaturePack = new UpdateCertificateResponsiblePartyFeaturePack();
        public static UpdateContactInformationFeaturePack UpdateContactInformationFeaturePack = new UpdateContactInformationFeaturePack();
        public static CloudRequestLinkToBusinessFeaturePack CloudRequestLinkToBusinessFeaturePack = new CloudRequestLinkToBusinessFeaturePack();
        public static CloudEditBusinessRequestFeaturePack CloudEditBusinessRequestFeaturePack = new CloudEditBusinessRequestFeaturePack();

        #endregion

        #region Methods

        /// <summary>
        ///     Gets the service category by the category name
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public static OnlineServiceCategory GetServiceCategory(string categoryName)
        {
            // Each check uses string.Equals against the description from GetEnumDescription, which
            // is ordinal and case-sensitive, so a name that differs only in letter case fails. A
            // null categoryName throws NullReferenceException on this first check.
            if (categoryName.Equals(MelveTor.Tools.StringTools.GetEnumDescription(OnlineServiceCategory.InternetServices))) return OnlineServiceCategory.InternetServices;
            // Checks run in this order and the first match returns. A name equal to
            // BusinessLicensing's description fails the first two checks and returns at the third.
            if (categoryName.Equals(MelveTor.Tools.StringTools.GetEnumDescription(OnlineServiceCategory.BuildingDepartment))) return OnlineServiceCategory.BuildingDepartment;
            if (categoryName.Equals(MelveTor.Tools.StringTools.GetEnumDescription(OnlineServiceCategory.BusinessLicensing))) return OnlineServiceCategory.BusinessLicensing;
            if (categoryName.Equals(MelveTor.Tools.StringTools.GetEnumDescription(OnlineServiceCategory.CitizensRequests))) return OnlineServiceCategory.CitizensRequests;
            if (categoryName.Equals(MelveTor.Tools.StringTools.GetEnumDescription(OnlineServiceCategory.EmployeeSelfService))) return OnlineServiceCategory.EmployeeSelfService;
            if (categoryName.Equals(MelveTor.Tools.StringTools.GetEnumDescription(OnlineServiceCategory.FinancialServices))) return OnlineServiceCategory.FinancialServices;
            // ISandBD can be returned here although FeaturePackCategories has no entry for it.
            if (categoryName.Equals(MelveTor.Tools.StringTools.GetEnumDescription(OnlineServiceCategory.ISandBD))) return OnlineServiceCategory.ISandBD;
            // A name that matches no description gives None rather than an error.
            return OnlineServiceCategory.None;
        }

        /// <summary>
        ///     Get title of a feature pack by type  
        /// </summary>
        /// <param name="featurePackType">Type of FeaturePack to get title for</param>
        /// <returns>Title</returns>
        public static string GetTitle(FeaturePackType featurePackType)
        {
            // Class-based packs take precedence, so for a type that has both a pack and a case
            // below, the pack's Title is returned and the case is never reached.
            var featurePack = GetFeaturePack(featurePackType);
            // featurePack is null exactly when no class-based pack has this type.
            if (featurePack != null) return featurePack.Title;

            switch (featurePackType)
            {
                #region Has not been converted to new class yet

                // None gets its own title here, while GetDescription gives it an empty string.
                case FeaturePackType.None:
                    return "None";
                case FeaturePackType.Assessing_Search:
                    return "Property and Land Search";
                case FeaturePackType.Assessing_Comparables:
                    return "Property Sale Search";
                case FeaturePackType.Tax_Search:
                    return "Tax Search";
                case FeaturePackType.UtilityBilling_Search:
                    return "Utility Billing Search";
                case FeaturePackType.CommDev_NumericSearch:
                    return "Permit, Certificate, Enforcement Search";
                case FeaturePackType.CommDev_InspectorsEntry:
                    return "Inspectors Entry";
                case FeaturePackType.AnimalLicense_Search:
                    return "Animal Search";
                case FeaturePackType.MiscReceivables_Search:
                    return "Miscellaneous Receivables Search";
                case FeaturePackType.SpAssessment_Search:
                    return "Special Assessment Search";
                case FeaturePackType.CommDev_ContractorView:
                    return "Contractor View";
                case FeaturePackType.DelinquentTax_Search:
                    return "Delinquent Tax Search";
                case FeaturePackType.CommDev_PropertySearch:
                    return "Community Development Property Search";
                case FeaturePackType.DelinquentPP_Search:
                    return "Delinquent Personal Property Search";
                case FeaturePackType.CommDev_RentalSearch:
                    return "Community Development Rental Search";
                case FeaturePackType.Cemetery_Search:
                    return "Cemetery Management Search";
                case FeaturePackType.GeneralLedger_Internal:
                    return "General Ledger Employee Features";
                case FeaturePackType.GeneralLedger_All:
                    return "General Ledger All Access Features";
                case FeaturePackType.PurchaseOrder_Internal:
                    return "Purchase Order Features ";
                case FeaturePackType.AccountsPayable_Internal:
                    return "Accounts Payable Features";
                case FeaturePackType.WorkOrder_Internal:
                    return "Work Order Features";
                case FeaturePackType.CommDev_PermitApplication:
                    return "Community Development Permit Application";
                case FeaturePackType.CRA_All:
                    return "Citizens Request for Action Features";
                case FeaturePackType.PayrollSelfService:
                    return "Payroll Self Service";
                case FeaturePackType.CommDev_InspectionRequests:
                    return "Community Development Inspection Requests";
                case FeaturePackType.HR_WebPostings:
                    return "Human Resources Job Posting Features";
                case FeaturePackType.BL_LicenseApplication:
                    return "Business Licensing License Application";
                case FeaturePackType.BL_LicenseRenewal:
                    return "Business Licensing License Renewal";
                case FeaturePackType.TimesheetsSelfService:
                    return "Timesheets Self Service";
                case FeaturePackType.BL_Search:
                    return "Business Licensing Search";
                #endregion

                // A type with neither a pack nor a case, such as a newly added enum value, gets an
                // empty title rather than an exception.
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        ///     Get page name of a feature pack custom attachment type  
        /// </summary>
        /// <param name="fpcAttachmentType">Type of FeaturePackCustomAttachmentType to get the PageName for</param>
        /// <returns>Page name</returns>
        public static string GetFeaturePackPageName(FeaturePackCustomAttachmentType fpcAttachmentType)
        {
            // A plain switch with no class-based lookup; only None and the four listed attachment
            // types have page names.
            switch (fpcAttachmentType)
            {
                // None maps to the text "None" while unlisted values map to an empty string, so
                // callers can tell the two apart.
                case FeaturePackCustomAttachmentType.None:
                    return "None";
                case FeaturePackCustomAttachmentType.CheckHistory_22:
                    return "Check History";
                case FeaturePackCustomAttachmentType.DirectDeposit_22:
                    return "Direct Deposit";
                case FeaturePackCustomAttachmentType.TaxW4Info_22:
                    return "Tax/ W-4 Info";
                case FeaturePackCustomAttachmentType.W2_22:
                    return "W-2's";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        ///     Returns the FeaturePackCustomAttachmentType given its description
        /// </summary>
        /// <param name="attachmentTypeDesc">The description or enum name of the FeaturePackCustomAttachmentType</param>
        /// <returns></returns>
        public static FeaturePackCustomAttachmentType GetAttachmentTypeFromDescription(string attachmentTypeDesc)
        {
            // Reflects over the enum's public fields, so the match follows the declared members
            // and their Description attributes without a hand-kept table, and it falls back to
            // None.
            Type t = typeof(FeaturePackCustomAttachmentType);

            //run through fields for FeaturePackCustomAttachmentType
            foreach (var fieldInfo in t.GetFields())
            {
                // GetCustomAttribute returns null for a member without DescriptionAttribute, and
                // that null selects the name comparison below.
                DescriptionAttribute descAttribute = Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute)) as DescriptionAttribute;
                //if attachmentTypeDesc has a matching description match, return it
                if (descAttribute != null)
                {
                    // A member that has a description is matched only by it, never by its enum
                    // name. The comparison is ordinal and case-sensitive, and a null input matches
                    // nothing here or below.
                    if (descAttribute.Description.Equals(attachmentTypeDesc))
                        return (FeaturePackCustomAttachmentType)fieldInfo.GetValue(null);
                }
                //if attachmentTypeDesc has a matching enum name match return it
                else if (fieldInfo.Name.Equals(attachmentTypeDesc))
                {
                    // A member without a description matches on its exact declared name;
                    // GetValue(null) reads the static enum member's value.
                    return (FeaturePackCustomAttachmentType)fieldInfo.GetValue(null);
                }
            }
            //no results found, return none
            return FeaturePackCustomAttachmentType.None;
        }

        /// <summary>
        ///     Get description of a feature pack by type
        /// </summary>
        /// <param name="featurePackType">Type of FeaturePack to get description for</param>
        /// <returns>Description</returns>
        public static string GetDescription(FeaturePackType featurePackType)
        {
            // As in GetTitle, a class-based pack's Description wins over the switch.
            var featurePack = GetFeaturePack(featurePackType);
            if (featurePack != null) return featurePack.Description;

            // The builder stays empty unless a case appends text. Types with no pack and no case,
            // including None and the general ledger, purchase order, accounts payable, work order,
            // payroll self service and timesheets types, therefore return an empty string.
            StringBuilder description = new StringBuilder();

            // Every case appends once and then breaks, so the builder ends with a single
            // description or nothing.
            switch (featurePackType)
            {
                // AppendLine adds Environment.NewLine after the text, so each result from this
                // case through Cemetery_Search ends in a line break.
                case FeaturePackType.Assessing_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Assessing Program using various search types including Name, Address, and Parcel Number as well as viewing detailed data for the property.");
                    break;
                case FeaturePackType.Assessing_Comparables:
                    description.AppendLine(
                        "This includes the ability to perform advanced sales searches within the Assessing Program using various search criteria such as date sold range, sale price range, neighborhood filters, property class filters, year built range, sq. ft. range.");
                    break;
                case FeaturePackType.Tax_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Tax Program using various search types including Name, Address, and Parcel Number as well as viewing the current and any previous Tax bills.");
                    break;
                case FeaturePackType.UtilityBilling_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Utility Billing Program using various search types including Name, Address, Parcel Number, and Account Number as well as viewing the current and any previous Utility bills.");
                    break;
                case FeaturePackType.CommDev_NumericSearch:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Community Development Program to view permit, certificate, and enforcement data.");
                    break;
                case FeaturePackType.CommDev_InspectorsEntry:
                    description.AppendLine(
                        "This includes the ability to view, edit, and add new inspections within the Community Development Program.");
                    break;
                case FeaturePackType.AnimalLicense_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Animal License Program using various search types including Name, Address, Parcel Number, and Account Number.");
                    break;
                case FeaturePackType.MiscReceivables_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Miscellaneous Receivables Program using various search types including Customer Name, Customer ID, Address, Parcel Number as well as viewing the current and any previous invoices.");
                    break;
                case FeaturePackType.SpAssessment_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Special Assessment Program using various search types including Name, Address, and Parcel Number as well as viewing the current and any previous special assessments.");
                    break;
                case FeaturePackType.CommDev_ContractorView:
                    description.AppendLine(
                        "This includes the ability to allow for contractors to view Permit Records, Violations, and request new Inspections on a Permit within the Community Development Application");
                    break;
                case FeaturePackType.DelinquentTax_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Delinquent Tax Program using various search types including Name, Address, and Parcel Number as well as viewing the current and any previous delinquent taxes.");
                    break;
                case FeaturePackType.CommDev_PropertySearch:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Community Development Program using various search types including Name, Address, and Parcel Number as well as viewing detailed property and land information data.");
                    break;
                case FeaturePackType.DelinquentPP_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Delinquent Personal Property Program using various search types including Name, Address, and Parcel Number as well as viewing the current and any previous delinquent personal property taxes.");
                    break;
                case FeaturePackType.CommDev_RentalSearch:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Community Development Program using various search types including Address and Agent Name as well as viewing the rental property information.");
                    break;
                case FeaturePackType.Cemetery_Search:
                    description.AppendLine(
                        "This includes the ability to perform basic searches within the Cemetery Program using various search types including Name and Occupant.");
                    break;
                // From this case on, Append is used, so these descriptions have no trailing line
                // break.
                case FeaturePackType.CommDev_PermitApplication:
                    description.Append(
                        "This includes the ability to apply for permit applications online through the Community Development Program.");
                    break;
                case FeaturePackType.CRA_All:
                    description.Append(
                        "This includes the ability for citizens to request action online.");
                    break;
                case FeaturePackType.CommDev_InspectionRequests:
                    description.Append(
                        "This includes the ability to request for inspections on a given permit online through the Community Development Program.");
                    break;
                case FeaturePackType.HR_WebPostings:
                    description.Append(
                        "This includes the ability to post job listings from the HR Desktop app to the Northwind Online website.");
                    break;
                case FeaturePackType.BL_LicenseApplication:
                    description.Append(
                        "This includes the ability to request a Business License online through the Business Licensing Program.");
                    break;
                case FeaturePackType.BL_LicenseRenewal:
                    description.Append(
                        "This includes the ability to renew eligible Business Licenses Online through the Business Licensing Program.");
                    break;
                case FeaturePackType.BL_Search:
                    description.Append(
                        "This includes the ability to perform basic searches within the Business Licensing Program using various search types including Name, Address, Parcel Number, and License Number.");
                    break;
            }
            return description.ToString();
        }

        /// <summary>
        ///     Gets feature pack types by application type
        /// </summary>
        /// <param name="appType">Application type to get featurepacks by</param>
        /// <returns></returns>
        public static IEnumerable<FeaturePackType> GetApplicationFeaturePacks(IsApplicationType appType)
        {

            // Tests every FeaturePackType value except None through GetApplication, so each value
            // costs one GetFeaturePack scan. ToList runs the whole filter now rather than on each
            // enumeration of the result. For BusinessLicensing the result holds
            // BL_LicenseApplication, BL_LicenseRenewal and BL_Search from the switch, plus the
            // class-based business license pack types, whose base reports BusinessLicensing.
            return Enum.GetValues(typeof(FeaturePackType)).Cast<FeaturePackType>()
                .Where(fp => fp != FeaturePackType.None && GetApplication(fp) == appType).ToList();
        }

        /// <summary>
        ///     Returns the specified type of IsApplication to the FeaturePack
        /// </summary>
        /// <param name="featurePackType">FeaturePackType to retrieve which Application to</param>
        /// <returns>IsApplicationType for the FeaturePack</returns>
        public static IsApplicationType GetApplication(FeaturePackType featurePackType)
        {
            // Class-based packs answer first through their IsApplicationType override, so the
            // Community Development and Business Licensing packs report their group's value.
            var featurePack = GetFeaturePack(featurePackType);
            if (featurePack != null) return featurePack.IsApplicationType;

            switch (featurePackType)
            {
                // Assessing_Search and Assessing_Comparables both map to Assessing, so
                // GetApplicationFeaturePacks(Assessing) returns both.
                case FeaturePackType.Assessing_Search:
                    return IsApplicationType.Assessing;
                case FeaturePackType.Assessing_Comparables:
                    return IsApplicationType.Assessing;
                case FeaturePackType.Tax_Search:
                    return IsApplicationType.Tax;
                case FeaturePackType.UtilityBilling_Search:
                    return IsApplicationType.UtilityBilling;
                // Several CommDev types map to CommunityDevelopment here, and the class-based
                // Building Department packs report the same value, so
                // GetApplicationFeaturePacks(CommunityDevelopment) mixes both sources.
                case FeaturePackType.CommDev_NumericSearch:
                    return IsApplicationType.CommunityDevelopment;
                case FeaturePackType.CommDev_InspectorsEntry:
                    return IsApplicationType.CommunityDevelopment;
                case FeaturePackType.AnimalLicense_Search:
                    return IsApplicationType.AnimalLicense;
                case FeaturePackType.MiscReceivables_Search:
                    return IsApplicationType.MiscellaneousReceivables;
                case FeaturePackType.SpAssessment_Search:
                    return IsApplicationType.SpecialAssessment;
                case FeaturePackType.CommDev_ContractorView:
                    return IsApplicationType.CommunityDevelopment;
                case FeaturePackType.DelinquentTax_Search:
                    return IsApplicationType.DelinquentTax;
                case FeaturePackType.CommDev_PropertySearch:
                    return IsApplicationType.CommunityDevelopment;
                // DelinquentPP_Search maps to DlqPPTax, a value apart from the DelinquentTax that
                // DelinquentTax_Search gets.
                case FeaturePackType.DelinquentPP_Search:
                    return IsApplicationType.DlqPPTax;
                case FeaturePackType.CommDev_RentalSearch:
                    return IsApplicationType.CommunityDevelopment;
                case FeaturePackType.Cemetery_Search:
                    return IsApplicationType.CemeteryManagement;
                case FeaturePackType.GeneralLedger_Internal:
                    return IsApplicationType.GeneralLedger;
                case FeaturePackType.GeneralLedger_All:
                    return IsApplicationType.GeneralLedger;
                case FeaturePackType.PurchaseOrder_Internal:
                    return IsApplicationType.PurchaseOrder;
                case FeaturePackType.AccountsPayable_Internal:
                    return IsApplicationType.AccountsPayable;
                case FeaturePackType.WorkOrder_Internal:
                    return IsApplicationType.WorkOrder;
                case FeaturePackType.CommDev_PermitApplication:
                    return IsApplicationType.CommunityDevelopment;
                case FeaturePackType.CRA_All:
                    return IsApplicationType.RequestForAction;
                case FeaturePackType.PayrollSelfService:
                    return IsApplicationType.Payroll;
                case FeaturePackType.CommDev_InspectionRequests:
                    return IsApplicationType.CommunityDevelopment;
                case FeaturePackType.HR_WebPostings:
                    return IsApplicationType.HR;
                // Both license cases share one return by falling through.
                case FeaturePackType.BL_LicenseApplication:
                case FeaturePackType.BL_LicenseRenewal:
                    return IsApplicationType.BusinessLicensing;
                case FeaturePackType.TimesheetsSelfService:
                    return IsApplicationType.Timesheets;
                case FeaturePackType.BL_Search:
                    return IsApplicationType.BusinessLicensing;
                // A type with neither a pack nor a case, None included, is classed as Assessing.
                // GetApplicationFeaturePacks skips None but still lists any other such type under
                // Assessing.
                default:
                    return IsApplicationType.Assessing;
            }
        }
        #endregion
    }
}
