/*
 * Numbers the application areas, group membership states, feature packs, custom attachment kinds,
 * custom message slots and message importance levels for web metadata. Several enums start at -1
 * for a none or default entry. Some number their members implicitly, so position decides the
 * value, while others give explicit numbers. Description attributes give display labels that a
 * reflection-based reader can show, and in CustomMessageType these labels repeat across
 * applications, so the member name prefix is what tells them apart.
 */
namespace MelveTor.Web
{
    /// <summary>
    /// Values are implicit from None = -1, so Assessing is 0, Tax is 1 and Timesheets is 19;
    /// inserting a member mid-list shifts every later number.
    /// </summary>
    public enum IsApplicationType
    {
        None = -1,
        Assessing,
        Tax,
        CommunityDevelopment,
        UtilityBilling,
        DelinquentTax,
        DlqPPTax,
        SpecialAssessment,
        MiscellaneousReceivables,
        AnimalLicense,
        RequestForAction,
        BusinessLicensing,
        CemeteryManagement,
        PREAudit,
        HR,
        PurchaseOrder,
        GeneralLedger,
        WorkOrder,
        Payroll,
        AccountsPayable,
        Timesheets
    }

    /// <summary>
    /// Active is 0, the enum's default, so a status field that was never assigned reads as Active;
    /// Pending to ChangeError run from 1 to 6 implicitly.
    /// </summary>
    public enum IsGroupMembershipStatus
    {
        Active = 0,
        Pending,
        Denied,
        PendingError,
        ChangePending,
        ChangeDenied,
        ChangeError
    }

    /// <summary>
    /// Values are implicit from None = 0, so Assessing_Search is 1 and BL_CloudEditBusinessRequest
    /// is 39. Members are not grouped by prefix: BL entries sit at 25, 27, 29, 32 and 36 to 39, so
    /// new members go at the end to keep existing numbers.
    /// </summary>
    public enum FeaturePackType
    {
        None = 0,
        Assessing_Search,
        Assessing_Comparables,
        Tax_Search,
        UtilityBilling_Search,
        CommDev_NumericSearch,
        CommDev_InspectorsEntry,
        AnimalLicense_Search,
        MiscReceivables_Search,
        SpAssessment_Search,
        CommDev_ContractorView,
        DelinquentTax_Search,
        CommDev_PropertySearch,
        DelinquentPP_Search,
        CommDev_RentalSearch,
        Cemetery_Search,
        GeneralLedger_Internal,
        GeneralLedger_All,
        PurchaseOrder_Internal,
        WorkOrder_Internal,
        CommDev_PermitApplication,
        CRA_All,
        PayrollSelfService,
        CommDev_InspectionRequests,
        HR_WebPostings,
        BL_LicenseApplication,
        AccountsPayable_Internal,
        BL_LicenseRenewal,
        TimesheetsSelfService,
        BL_Search,
        CommDev_PzeProcessApplication,
        CommDev_LinkAccounts,
        BL_EditBusinessInformation,
        CommDev_UpdateCertificateResponsibleParty,
        CommDev_UpdateContactInformation,
        CommDev_RequestAccountLinkage,
        BL_CloudManageBusinesses,
        BL_CloudRenewLicense,
        BL_CloudRequestLinkToBusiness,
        BL_CloudEditBusinessRequest,
    }

    /// <summary>
    /// No member has value 0: None is -1 and the attachments are 1 to 4, so
    /// default(FeaturePackCustomAttachmentType), an unset field, is neither None nor an attachment,
    /// and Enum.IsDefined returns false for it.
    /// </summary>
    public enum FeaturePackCustomAttachmentType
    {
        None = -1,
        /// <summary>
        /// Each Description equals its member name, so a description lookup and ToString return the
        /// same text here.
        /// </summary>
        [System.ComponentModel.Description("CheckHistory_22")]
        CheckHistory_22 = 1,

        [System.ComponentModel.Description("DirectDeposit_22")]
        DirectDeposit_22 = 2,

        [System.ComponentModel.Description("TaxW4Info_22")]
        TaxW4Info_22 = 3,

        [System.ComponentModel.Description("W2_22")]
        W2_22 = 4,
    }

    /// <summary>
    /// Values are explicit, from Default = -1 to 81, and are not grouped by application; C# accepts
    /// a repeated value without error, so a new member takes the next free number, 82. The name
    /// prefix identifies the application, because the descriptions repeat.
    /// </summary>
    public enum CustomMessageType
    {
        Default = -1,

        /// <summary>
        /// The text 'Details Page' labels eight members (0, 1, 4, 11, 13, 14, 16 and 18), so a
        /// description alone does not identify one member; a lookup also needs the prefix or the
        /// numeric value.
        /// </summary>
        [System.ComponentModel.Description("Details Page")]
        AnimalLicense_DetailsPage = 0,

        [System.ComponentModel.Description("Details Page")]
        Assessing_DetailsPage = 1,

        [System.ComponentModel.Description("Details Page - Sales")]
        Assessing_DetailsPage_Sales = 2,

        [System.ComponentModel.Description("Details Page - Buildings")]
        Assessing_DetailsPage_Buildings = 3,

        [System.ComponentModel.Description("Details Page")]
        Tax_DetailsPage = 4,

        /// <summary>
        /// Tax at 5 and DlqTax at 12 share this same description text.
        /// </summary>
        [System.ComponentModel.Description("Details Page - Message Above Tax Amounts")]
        Tax_DetailsPage_TaxHistory = 5,

        [System.ComponentModel.Description("Details Page - Delinquent Taxes Message")]
        Tax_DetailsPage_DlqTaxesMessage = 6,

        [System.ComponentModel.Description("Details Page - Delinquent Personal Property Message")]
        Tax_DetailsPage_DlqPPTaxesMessage = 7,

        [System.ComponentModel.Description("Details Page - Payment Not Allowed due to Dlq Balance Message")]
        Tax_DetailsPage_PaymentsNotAllowedDueToDlqBalance = 8,

        /// <summary>
        /// 'Online Payments Page' is also used by UB at 28, and at 63 to 68 for BD, BL, DlqPP,
        /// DlqTax, MR and Specials.
        /// </summary>
        [System.ComponentModel.Description("Online Payments Page")]
        Tax_OnlinePayment = 9,

        [System.ComponentModel.Description("Online Payments Page - Delinquent Real Property Message")]
        Tax_OnlinePayment_DlqRealMessage = 10,

        [System.ComponentModel.Description("Details Page")]
        DlqTax_DetailsPage = 11,

        [System.ComponentModel.Description("Details Page - Message Above Tax Amounts")]
        DlqTax_DetailsPage_TaxHistory = 12,

        [System.ComponentModel.Description("Details Page")]
        DlqPP_DetailsPage = 13,

        [System.ComponentModel.Description("Details Page")]
        MR_DetailsPage = 14,

        /// <summary>
        /// Specials has no plain 'Details Page' entry; its details slot, 15, is labelled as the
        /// message above special assessments.
        /// </summary>
        [System.ComponentModel.Description("Details Page - Above Special Assessments Message")]
        Specials_DetailsPage = 15,

        [System.ComponentModel.Description("Details Page")]
        UB_DetailsPage = 16,

        [System.ComponentModel.Description("Details Page - Above Account History")]
        UB_DetailsPage_AccountHistory = 17,

        [System.ComponentModel.Description("Details Page")]
        BD_DetailsPage = 18,

        [System.ComponentModel.Description("Permit, Certificate, and Enforcement Details Page")]
        BD_Permit_Cert_Enf_DetailsPage = 19,

        [System.ComponentModel.Description("Fees and Payments Details Page")]
        BD_FeesAndPayments = 20,

        [System.ComponentModel.Description("Business Details Page")]
        BL_BusinessDetailsPage = 21,

        [System.ComponentModel.Description("License Details")]
        BL_LicenseDetailsPage = 22,

        /// <summary>
        /// Assessing details pages are 1, 2, 3 and 23, so related members are not contiguous.
        /// </summary>
        [System.ComponentModel.Description("Details Page - Land Information")]
        Assessing_DetailsPage_LandInformation = 23,

        [System.ComponentModel.Description("Year to Date Information")]
        PR_YTD = 24,

        [System.ComponentModel.Description("Personal Employment Information")]
        PR_PersEmployInfo = 25,

        [System.ComponentModel.Description("Personal Financial Information")]
        PR_PersFincInfo = 26,

        [System.ComponentModel.Description("Utility Billing PIN Lookup")]
        UB_PinLookup = 27,

        [System.ComponentModel.Description("Online Payments Page")]
        UB_PaymentPage = 28,

        /// <summary>
        /// The only member besides Default without an application prefix.
        /// </summary>
        [System.ComponentModel.Description("Employee Attachment")]
        EmployeeAttachment = 29,

        /// <summary>
        /// Wizard entry members are Tax, BD, UB and BL at 30 to 33, with MR, DlqPP, DlqTax and
        /// Specials placed at 78 to 81.
        /// </summary>
        [System.ComponentModel.Description("Online Payment Wizard")]
        Tax_OnlinePaymentWizard = 30,

        [System.ComponentModel.Description("Online Payment Wizard")]
        BD_OnlinePaymentWizard = 31,

        [System.ComponentModel.Description("Online Payment Wizard")]
        UB_OnlinePaymentWizard = 32,

        [System.ComponentModel.Description("Online Payment Wizard")]
        BL_OnlinePaymentWizard = 33,

        /// <summary>
        /// Search help comes as a name, address and parcel triple per prefix: Tax 34-36, DlqTax
        /// 37-39, DlqPP 40-42, UB 43-45, BD 46-48, MR 49-51 and Specials 52-54, followed by the UB
        /// account or location help at 55 and four BL helps at 56-59.
        /// </summary>
        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        Tax_OnlinePaymentWizard_NameSearchHelp = 34,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        Tax_OnlinePaymentWizard_AddressSearchHelp = 35,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        Tax_OnlinePaymentWizard_ParcelNumberSearchHelp = 36,

        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        DlqTax_OnlinePaymentWizard_NameSearchHelp = 37,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        DlqTax_OnlinePaymentWizard_AddressSearchHelp = 38,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        DlqTax_OnlinePaymentWizard_ParcelNumberSearchHelp = 39,

        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        DlqPP_OnlinePaymentWizard_NameSearchHelp = 40,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        DlqPP_OnlinePaymentWizard_AddressSearchHelp = 41,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        DlqPP_OnlinePaymentWizard_ParcelNumberSearchHelp = 42,

        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        UB_OnlinePaymentWizard_NameSearchHelp = 43,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        UB_OnlinePaymentWizard_AddressSearchHelp = 44,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        UB_OnlinePaymentWizard_ParcelNumberSearchHelp = 45,

        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        BD_OnlinePaymentWizard_NameSearchHelp = 46,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        BD_OnlinePaymentWizard_AddressSearchHelp = 47,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        BD_OnlinePaymentWizard_ParcelNumberSearchHelp = 48,

        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        MR_OnlinePaymentWizard_NameSearchHelp = 49,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        MR_OnlinePaymentWizard_AddressSearchHelp = 50,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        MR_OnlinePaymentWizard_ParcelNumberSearchHelp = 51,

        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        Specials_OnlinePaymentWizard_NameSearchHelp = 52,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        Specials_OnlinePaymentWizard_AddressSearchHelp = 53,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        Specials_OnlinePaymentWizard_ParcelNumberSearchHelp = 54,

        [System.ComponentModel.Description("Online Payment Wizard - Acct Num or Loc ID Search Help")]
        UB_OnlinePaymentWizard_AcctLocNumSearchHelp = 55,

        [System.ComponentModel.Description("Online Payment Wizard - Name Search Help")]
        BL_OnlinePaymentWizard_NameSearchHelp = 56,

        [System.ComponentModel.Description("Online Payment Wizard - Address Search Help")]
        BL_OnlinePaymentWizard_AddressSearchHelp = 57,

        [System.ComponentModel.Description("Online Payment Wizard - Parcel Number Search Help")]
        BL_OnlinePaymentWizard_ParcelNumberSearchHelp = 58,

        [System.ComponentModel.Description("Online Payment Wizard - License Number Search Help")]
        BL_OnlinePaymentWizard_LicenseNumberSearchHelp = 59,

        /// <summary>
        /// Step 2 members are UB at 60, then BD, BL, DlqPP, DlqTax, MR, Specials and Tax at 69 to
        /// 75 in alphabetical order of prefix.
        /// </summary>
        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        UB_OnlinePaymentWizard_Step2 = 60,

        /// <summary>
        /// MR has extra search helps at 61 and 62, and BD has them at 76 and 77, beyond the name,
        /// address and parcel triple.
        /// </summary>
        [System.ComponentModel.Description("Online Payment Wizard - Invoice Search Help")]
        MR_OnlinePaymentWizard_InvoiceNumberSearchHelp = 61,

        [System.ComponentModel.Description("Online Payment Wizard - Customer ID Search Help")]
        MR_OnlinePaymentWizard_CustomerIdSearchHelp = 62,

        [System.ComponentModel.Description("Online Payments Page")]
        BD_OnlinePayment = 63,

        [System.ComponentModel.Description("Online Payments Page")]
        BL_OnlinePayment = 64,

        [System.ComponentModel.Description("Online Payments Page")]
        DlqPP_OnlinePayment = 65,

        [System.ComponentModel.Description("Online Payments Page")]
        DlqTax_OnlinePayment = 66,

        [System.ComponentModel.Description("Online Payments Page")]
        MR_OnlinePayment = 67,

        [System.ComponentModel.Description("Online Payments Page")]
        Specials_OnlinePayment = 68,

        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        BD_OnlinePaymentWizard_Step2 = 69,

        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        BL_OnlinePaymentWizard_Step2 = 70,

        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        DlqPP_OnlinePaymentWizard_Step2 = 71,

        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        DlqTax_OnlinePaymentWizard_Step2 = 72,

        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        MR_OnlinePaymentWizard_Step2 = 73,

        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        Specials_OnlinePaymentWizard_Step2 = 74,

        [System.ComponentModel.Description("Online Payment Wizard - Step 2")]
        Tax_OnlinePaymentWizard_Step2 = 75,

        [System.ComponentModel.Description("Online Payment Wizard - Invoice Number Search Help")]
        BD_OnlinePaymentWizard_InvoiceNumberSearchHelp = 76,

        [System.ComponentModel.Description("Online Payment Wizard - Record Number Search Help")]
        BD_OnlinePaymentWizard_RecordNumberSearchHelp = 77,

        [System.ComponentModel.Description("Online Payment Wizard")]
        MR_OnlinePaymentWizard = 78,

        [System.ComponentModel.Description("Online Payment Wizard")]
        DlqPP_OnlinePaymentWizard = 79,

        [System.ComponentModel.Description("Online Payment Wizard")]
        DlqTax_OnlinePaymentWizard = 80,

        [System.ComponentModel.Description("Online Payment Wizard")]
        Specials_OnlinePaymentWizard = 81
    }

    /// <summary>
    /// Low is 0, the default, so an unset importance reads as Low rather than Normal; Normal is 1
    /// and High is 2.
    /// </summary>
    public enum CustomMessageImportanceType
    {
        Low,
        Normal,
        High,
    }
}
