/*
 * Declares the suite's shared enumerations: application kinds, record edit modes, database error
 * kinds, search options, payroll and check-printing layout choices, licensing, journal codes and
 * status values. Many members carry explicit numbers, so their values stay the same even if
 * members are moved. Where numbers are left out, each member is one more than the one before,
 * starting at 0, and default(T) is whichever member is 0. Description attributes hold display text
 * that is read by reflection, while ToString still returns the member name. No enum here is marked
 * Flags, and none holds behaviour of its own.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace MelveTor
{
    #region Enum Database and Record Settings

    /// <summary>
    /// Numbers are explicit and not contiguous: AdminDatabase is -1, None is 0 and so
    /// default(ApplicationType), and 3, 24 and 25 are unused.
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// The only negative value, so it is below None and every other member in any numeric
        /// comparison.
        /// </summary>
        AdminDatabase = -1,
        None = 0,
        Assessing = 1,
        SpecialAssessment = 2,
        Tax = 4,
        DelinquentTax = 5,
        DelinquentPersonalProperty = 6,
        BuildingDepartment = 7,
        AnimalLicense = 8,
        CemeteryManagement = 9,
        UtilityBilling = 10,
        AccountsPayable = 11,
        CashReceipting = 12,
        MiscellaneousReceivables = 13,
        GeneralLedger = 14,
        Payroll = 15,
        FixedAssets = 16,
        PurchaseOrder = 17,
        BusinessLicensing = 18,
        CitizenRequestForAction = 19,
        PREAudit = 20,
        DrainAssessment = 21,
        DrainLedger = 22,
        Timesheets = 23,
        HumanResources = 26,
        InspectorsCompanion = 27,
        TemplateProject = 28,
        AnimalLicensePractice = 29,
        FieldInspection = 30,
        StateEFileValuations = 31,
        /// <summary>
        /// BankModule and HRPostBeta are the only members of this enum with a Description
        /// attribute; ToString still gives their member names.
        /// </summary>
        [Description("Banking Database")]
        BankModule = 32,
        [Description("Human Resource (post beta)")]
        HRPostBeta = 33,
        InventoryManagement = 34,
        WorkOrder = 35,
        FleetManagement = 36,
        PropertyManagement = 37,
        /// <summary>
        /// The suite's utility programs, which have no application database.
        /// </summary>
        Utility = 38,
        /// <summary>
        /// From here each value is one above the previous, from 39 up to DirectAccess at 236, so a
        /// new member needs the next unused number, 237.
        /// </summary>
        ALL = 39,
        ASG = 40,
        AccountManagement = 41,
        Accounting = 42,
        AccountingAccountsPayable = 43,
        AccountingBudgetManagement = 44,
        AccountingBudgetPreparation = 45,
        AccountingCashReceipting = 46,
        AccountingDataCorrection = 47,
        AccountingFixedAssets = 48,
        AccountingGeneralLedger = 49,
        AccountingMiscellaneousReceivables = 50,
        AccountingPayroll = 51,
        AccountingPearl = 52,
        AccountingProjectManagement = 53,
        AccountingPurchaseOrder = 54,
        AccountingTimesheets = 55,
        AccountingUtilityBilling = 56,
        AccountsReceivable = 57,
        AccountsRecievableV4 = 58,
        Act_Pay = 59,
        Admin = 60,
        Administration = 61,
        AdministrationApplication = 62,
        AdministrationProgram = 63,
        AdministrationUtilities = 64,
        AdminstrationModule = 65,
        AppAll = 66,
        AppFlow = 67,
        AppFlowLite = 68,
        AppFlowSimpleSearch = 69,
        App_Logging = 70,
        ApplicantWorkstation = 71,
        ApplicationAssistant = 72,
        Appraisal = 73,
        AuditTaxReport = 74,
        BCM = 75,
        BRALANORMapper = 76,
        BankManager = 77,
        BankProof = 78,
        BankReconciliation = 79,
        BankTrack = 80,
        Billing = 81,
        BondAccounting = 82,
        BudgetBuilder = 83,
        BudgetSummary = 84,
        Builder_Licensing = 85,
        BusinessDevelopment = 86,
        CMS = 87,
        CPMS = 88,
        CSOD = 89,
        CSODConsole = 90,
        CSODIncentiveCompensation = 91,
        CSODSabbaticalPersonaImport = 92,
        Camp = 93,
        CapitalPlanning = 94,
        Census = 95,
        ChildSupport = 96,
        CodeEnforcement = 97,
        Collection = 98,
        CommonData = 99,
        CompensationSimulation = 100,
        Complaint_Receipt = 101,
        Conduct_Mng = 102,
        Cont_Recovery = 103,
        Contractor = 104,
        Courier = 105,
        Database = 106,
        Delinquent = 107,
        Desktop = 108,
        Direct = 109,
        Disability_Parking_Placard = 110,
        Disaster_PII = 111,
        DocumentArchival = 112,
        DocumentImaging = 113,
        Document_Logging = 114,
        Domain = 115,
        Dont_Hate_Paperwork = 116,
        E911 = 117,
        EMSEMT = 118,
        EZPortal = 119,
        EliteAppraisal = 120,
        EliteCollections = 121,
        Empire = 122,
        EventBudgetPlanning = 123,
        EventManagement = 124,
        ExtreemEvents = 125,
        ExtreemEventsServices = 126,
        ExtreemEventsWeb = 127,
        FERSA = 128,
        FederalInjunction = 129,
        Fin_Acct = 130,
        FixedAssetsV4 = 131,
        GarnishmentApplication = 132,
        GarnishmentProcessing = 133,
        GeneralLedgerV4 = 134,
        GenericRealEstateRentalDwelling = 135,
        Gifts_Lip_Disc_Ass = 136,
        GrantsManagement = 137,
        HRIS = 138,
        HR_Dashboard = 139,
        HourlyHigherReview = 140,
        HumanResourcesBeta = 141,
        HumanResourcesV4 = 142,
        ICubeTools = 143,
        IDPSOnlineMaintenance = 144,
        Inmate_Merchandise = 145,
        Inspection = 146,
        InventoryV4 = 147,
        ItemTracking = 148,
        JobCosting = 149,
        Journal = 150,
        LaborDollarDistribution = 151,
        LaborPerformanceRating = 152,
        Launcher = 153,
        LeaseManagement = 154,
        License = 155,
        LocalOnlyNoApplication = 156,
        MIS = 157,
        MaintenanceWorkBudget = 158,
        Manufactured_Rec = 159,
        MassApprVCatsCategory = 160,
        Media = 161,
        Membership = 162,
        MovingEasier = 163,
        NonApplication = 164,
        /// <summary>
        /// NotSet (165), UNDEFINED (201), Unknown (204) and None (0) are distinct values, so a test
        /// for one of them does not catch the others.
        /// </summary>
        NotSet = 165,
        NotificationCenterV4 = 166,
        OSTax = 167,
        Pathology = 168,
        PaymentProcessing = 169,
        PayrollV4 = 170,
        PerformanceCalibration = 171,
        PersonnelAndPayroll = 172,
        PlugInDataImport = 173,
        PositionControl = 174,
        PositionControlV4 = 175,
        Pre_Application = 176,
        Proc_Reg = 177,
        ProcessingCenter = 178,
        Prop_Owner = 179,
        Public = 180,
        RealCAMA = 181,
        RealEstate = 182,
        RealEstateRentalDWelling = 183,
        Registrant = 184,
        ReportWriter = 185,
        ReportWriterOffline = 186,
        ReportingV4 = 187,
        ResourceCenter = 188,
        Studio = 189,
        StudioPatients = 190,
        StudioViewer = 191,
        Subcont_App = 192,
        SuiteBankingReconciliation = 193,
        System = 194,
        TaxCollect = 195,
        TaxDataImport = 196,
        TaxSuite = 197,
        Tax_Exemption = 198,
        Taxation = 199,
        Training_System = 200,
        UNDEFINED = 201,
        USACEBenefitAssessment = 202,
        Unclaimed_Bond = 203,
        Unknown = 204,
        UtilityBillingV4 = 205,
        VectorInventory = 206,
        WebApplication = 207,
        WebManager = 208,
        Weblink = 209,
        WorkOrdersInventory = 210,
        WorkOrdersInventoryMobile = 211,
        WorkerOrientation = 212,
        WorkflowDesignAdmin = 213,
        /// <summary>
        /// Lower-case names are kept as written; Enum.Parse without ignoreCase needs this exact
        /// casing.
        /// </summary>
        applicationUpdate = 214,
        costAccounting = 215,
        dbAssign = 216,
        interagencyAgreements = 217,
        marketingPromotionalExpense = 218,
        reportDevelopment = 219,
        UserDefined = 220,
        Bank_Loan = 221,
        QuickTest = 222,
        Budget = 223,
        Clerk = 224,
        CityManager = 225,
        CourtAdmin = 226,
        DefinedPensionBenefit = 227,
        DelinquentCollection = 228,
        FixedAsset = 229,
        MFServer = 230,
        TimeStatement = 231,
        MunicipalReports = 232,
        PersonalProperty = 233,
        SubsidiaryAccounts = 234,
        IncidentManagement = 235,
        DirectAccess = 236
    }

    /// <summary>
    /// RecordOnly is set to 0 and the rest follow, so None is 3 and default(AuditTrackingType) is
    /// RecordOnly, not None.
    /// </summary>
    public enum AuditTrackingType
    {
        RecordOnly = 0,
        RecordOnlyWithPrimaryFields,
        AllFields,
        None,
    }

    /// <summary>
    /// Implicit values from 0: default(RecordEditMode) is Add, None is 12 and Search is 13, so an
    /// unset field reads as Add.
    /// </summary>
    public enum RecordEditMode
    {
        Add,
        View,
        Edit,
        Save,
        Load,
        Cancel,
        Delete,
        CanAdd,
        CanModify,
        DuplicatingRecord,
        ModifyNoAudit,
        NoEdit,
        None,
        Search
    }

    /// <summary>
    /// Delete is 0, Save 1 and Other 2, so an unset value reads as Delete.
    /// </summary>
    public enum RecordErrorType
    {
        Delete,
        Save,
        Other
    }

    /// <summary>
    /// None is 0 and the default; the members with summaries take 1 to 4, and the rest run from
    /// Admin at 5 up to WrongHostName at 18.
    /// </summary>
    public enum DatabaseErrorType
    {
        None,

        /// <summary>
        /// AdminDatabase file not accessible
        /// </summary>
        InvalidAdminDatabase,

        /// <summary>
        /// Database file (TableView Database) not accessible
        /// </summary>
        InvalidApplicationDatabase,

        /// <summary>
        /// Admin.dbs error loading settings 
        /// </summary>
        ErrorLoadingSettings,

        /// <summary>
        /// Unhandled Exception Occured
        /// </summary>
        ProgramException,
        Admin,
        AdminEmpty,
        AdminMissing,
        Administration,
        Application,
        ApplicationDatabase,
        Invalid,
        LoadFailed,
        LoadingSettings,
        NoAdminSettingsFound,
        NoDBConnection,
        /// <summary>
        /// NoErrors (16) and None (0) are separate values, so a test against None alone does not
        /// match this member.
        /// </summary>
        NoErrors,
        UnknownDatabaseError,
        WrongHostName
    }
    #endregion

    #region Enum TextSearchMethod
    /// <summary>
    /// Values run 0 to 5 in the order shown; an unset value means ExactMatch.
    /// </summary>
    public enum TextSearchMethod
    {
        ExactMatch,
        StartsWith,
        EndsWith,
        Contains,
        BeginningOfWord,
        Slow
    }
    #endregion

    #region Enum ChecksTypes
    /// <summary>
    /// Explicit values 0 to 5 with display text; the text for TXP_ACHTransaction reads TXP ACH
    /// Transaction while ToString gives the underscore name.
    /// </summary>
    public enum CheckTypes
    {
        [Description("Paper Check")]
        PaperCheck = 0,

        [Description("EFT Transfer")]
        EFTTransfer = 1,

        [Description("ACH Transaction")]
        ACHTransaction = 2,

        [Description("TXP ACH Transaction")]
        TXP_ACHTransaction = 3,

        [Description("CheckStub")]
        CheckStub = 4,

        [Description("Bank Export")]
        BankExport = 5,
    }

    #endregion

    #region Enum Recurring Frequency
    /// <summary>
    /// Values follow the order shown, from Manual at 0 to Annually at 7; Manual is the default.
    /// </summary>
    public enum RecurringFrequency
    {
        Manual = 0,
        Weekly = 1,
        BiWeekly = 2,
        SemiMonthly = 3,
        Monthly = 4,
        Quarterly = 5,
        SemiAnnually = 6,
        Annually = 7
    }
    #endregion

    #region Enum CR Report Type

    /// <summary>
    /// Bill is 0 and Receipt 1; the trailing comma adds no member.
    /// </summary>
    public enum CRReportType
    {
        Bill = 0,
        Receipt = 1,
    }

    #endregion
    
    #region Enum Emailing

    /// <summary>
    /// Implicit numbering from Outlook = 0 gives MAPI 1, STMP 2 and EmailService 3.
    /// </summary>
    public enum EmailSystemType
    {
        [Description("Microsoft Outlook")]
        Outlook=0,

        [Description("MAPI")]
        MAPI,

        [Description("STMP")]
        STMP,

        [Description("Fabrikam Email Service")]
        EmailService,
        /// <summary>
        /// From here explicit values repeat earlier ones: BRALANOREmailService equals MAPI (1),
        /// BSAEList equals STMP (2) and DatabaseEmailServer equals EmailService (3); only SMTP (4)
        /// is unique, so a value of 1 matches two names and ToString returns just one of them.
        /// </summary>
        BRALANOREmailService = 1,
        BSAEList = 2,
        DatabaseEmailServer = 3,
        SMTP = 4
    }

    #endregion

    #region Enum GrantGLNumberType

    /// <summary>
    /// GLNumber is 0 and the default; Project is 1.
    /// </summary>
    public enum GrantGLNumberTypes
    {
        GLNumber,
        Project,
    }

    #endregion

    #region Enum GLPostingFormat
    /// <summary>
    /// Summary 0 and Detail 1, each with its display text.
    /// </summary>
    public enum GLPostingFormat
    {
        [Description("Post to GL in Summary")]
        Summary = 0,
        [Description("Post to GL in Detail")]
        Detail = 1,
    }

    #endregion

    #region Enum GLPostingReportOptions
    /// <summary>
    /// Implicit values 0 to 2; PromptToViewReportAfterPosting is the default.
    /// </summary>
    public enum GLPostingReportOptions
    {
        [Description("Prompt To View Report After Posting")]
        PromptToViewReportAfterPosting,
        [Description("Prompt To View Report Only For Summary Postings")]
        PromptToViewReportOnlyForSummaryPostings,
        [Description("Never Show Report After Posting")]
        NeverShowReportAfterPosting
    }

    #endregion

    #region Enum ElevatedSecurityDomainType

    /// <summary>
    /// SpecificDomain is 0 and the default; UserDomain is 1.
    /// </summary>
    public enum ElevatedSecurityDomainType
    {
        SpecificDomain,
        UserDomain
    }

    #endregion

    #region GridView Column Types

    /// <summary>
    /// Implicit values 0 to 12 in the order shown; inserting a member in the middle renumbers every
    /// member after it.
    /// </summary>
    public enum GridColumnTypes
    {
        TextBox,
        NumberBox,
        DateBox,
        GLNumber,
        TextboxWithLookup,
        MaskedTextBox,
        Button,
        Checkbox,
        Combo,
        LinkLabel,
        BRALANORWorkLetterType,
        ReadOnly,
        Special
    }

    #endregion

    #region Payroll Check Table Types

    /// <summary>
    /// Paycheck is 0 and covers both checks and direct deposit per its text; RemittanceCheck is 1.
    /// </summary>
    public enum PayrollCheckTableType
    {
        [Description("Checks and Dir. Dep.")]
        Paycheck = 0,

        [Description("Remittance Checks")]
        RemittanceCheck = 1
    }

    #endregion

    #region Payroll Check Columns

    /// <summary>
    /// Explicit values 0 to 29 with display headings; the numbers hold even if members are
    /// reordered.
    /// </summary>
    public enum PayrollCheckColumnType
    {
        [Description("Payment Code")]
        DistPaycodeCode = 0,

        [Description("Regular Hours")]
        DistHours = 1,

        [Description("OT Hours")]
        DistOTHours = 2,

        [Description("Total Hours")]
        DistTotalHours = 3,

        /// <summary>
        /// DistAmount (4) and DistRegAmount (16) are separate columns, headed Amount and Regular
        /// Amount.
        /// </summary>
        [Description("Amount")]
        DistAmount = 4,

        [Description("YTD Amount")]
        DistYtdAmount = 5,

        [Description("YTD Hours")]
        DistYtdHours = 6,

        [Description("Leave Amount")]
        DistLeaveAmount = 7,

        [Description("Deduction Code")]
        DeductionCode = 8,

        [Description("Deduction Amount")]
        DeductionAmount = 9,

        [Description("Deduction YtdAmount")]
        DeductionYtdAmount = 10,

        [Description("Rate")]
        DistributionRate = 11,

        [Description("Ded/Exp Description")]
        DedExpDescription = 12,

        [Description("Direct Deposit Acct Type")]
        DirDepAccountType = 13,

        [Description("Direct Deposit Bank Code")]
        DirDepBankCode = 14,

        [Description("Distribution GL Number")]
        DistGeneralLedgerNum = 15,

        [Description("Regular Amount")]
        DistRegAmount = 16,

        [Description("OT Amount")]
        DistOTAmount = 17,

        [Description("YTD Regular Amount")]
        YtdRegularAmount = 18,

        [Description("YTD Regular Hours")]
        YtdRegularHours = 19,

        [Description("YTD Overtime Amount")]
        YtdOTAmount = 20,

        [Description("YTD Overtime Hours")]
        YtdOTHours = 21,

        /// <summary>
        /// The four OT multiplier amount columns take 22 to 25 and the matching hours columns 26 to
        /// 29, in the same order.
        /// </summary>
        [Description("OT Mult1 Amount")]
        DistOTMult1Amount = 22,

        [Description("OT Mult2 Amount")]
        DistOTMult2Amount = 23,

        [Description("OT Mult3 Amount")]
        DistOTMult3Amount = 24,

        [Description("OT Mult Other Amount")]
        DistOTMultOtherAmount = 25,

        [Description("OT Mult1 Hours")]
        DistOTMult1Hours = 26,

        [Description("OT Mult2 Hours")]
        DistOTMult2Hours = 27,

        [Description("OT Mult3 Hours")]
        DistOTMult3Hours = 28,

        [Description("OT Mult Other Hours")]
        DistOTMultOtherHours = 29
    }

    /// <summary>
    /// Explicit values 0 to 11; All (0) is the default and its text names deductions, expenses,
    /// taxes and direct deposit.
    /// </summary>
    public enum PayrollDeductionExpenseTypeFilter
    {
        [Description("All Ded/Exp/Tax/DD")]
        All = 0,

        [Description("Ded/Exp/Tax")]
        DeductionExpenseTax = 1,

        [Description("Deductions/Expenses")]
        DeductionAndExpenseOnly = 2,

        [Description("Deductions Only")]
        DeductionOnly = 3,

        [Description("Expenses Only")]
        ExpenseOnly = 4,

        [Description("Taxes Only")]
        TaxOnly = 5,

        [Description("Direct Dep. Only")]
        DirectDepositOnly = 6,

        [Description("Deductions and Taxes")]
        DeductionsAndTaxesOnly = 7,

        /// <summary>
        /// Value 8, whose text names deductions, taxes and direct deposit: the groups of All apart
        /// from expenses.
        /// </summary>
        [Description("Deductions/Taxes/Dir. Deposit")]
        AllButExpenses = 8,

        [Description("Taxes Employee Only")]
        TaxesEmployeeOnly = 9,

        [Description("Taxes Employer Only")]
        TaxesEmployerOnly = 10,

        [Description("Expenses/Taxes Employer Only")]
        TaxesEmployerOnlyPlusExpenses = 11,
    }

    #endregion

    #region Payroll Remittance Check Column

    /// <summary>
    /// Explicit values 0 to 4; DeductionExpenseCode is the default.
    /// </summary>
    public enum PayrollRemittanceCheckColumnType
    {
        [Description("Deduction / Expense Code")]
        DeductionExpenseCode = 0,

        [Description("Balance")]
        Balance = 1,

        [Description("GL Number")]
        GLNumber = 2,

        [Description("Deduction / Expense Description")]
        DeductionExpenseDesc = 3,

        [Description("Account Number")]
        AccountNumber = 4
    }

    #endregion

    #region Payroll Check Display Type

    /// <summary>
    /// DistributionsAndDedExp is 0 and the default; LeaveDetails is 1.
    /// </summary>
    public enum PayrollCheckDisplayType
    {
        [Description("Distributions and Ded/Exp")]
        DistributionsAndDedExp = 0,

        [Description("Leave Details")]
        LeaveDetails = 1
    }

    #endregion

    #region Payroll Check Display Type

    /// <summary>
    /// Explicit values 0 to 15: period balance columns up to EndingBalance (9), then LeaveBankDesc
    /// (10), then the year-to-date columns 11 to 15.
    /// </summary>
    public enum PayrollLeaveDisplayColumnType
    {
        [Description("Leave Bank ID")]
        LeaveBankId = 0,

        [Description("Leave Accrual ID")]
        LeaveAccrualId = 1,

        [Description("Beginning Balance")]
        BeginningBalance = 2,

        [Description("Leave Accrued")]
        LeaveAccrued = 3,

        [Description("Leave Used")]
        LeaveUsed = 4,

        [Description("Leave Lost")]
        LeaveLost = 5,

        [Description("Leave Bought Out")]
        LeaveBoughtOut = 6,

        [Description("Leave Adjusted")]
        LeaveAdjusted = 7,

        [Description("Net Change")]
        NetChange = 8,

        [Description("Ending Balance")]
        EndingBalance = 9,

        [Description("Leave Bank Description")]
        LeaveBankDesc = 10,

        [Description("Ytd Leave Accrued")]
        YtdLeaveAccrued = 11,

        [Description("Ytd Leave Used")]
        YtdLeaveUsed = 12,

        [Description("Ytd Leave Bought Out")]
        YtdLeaveBoughtOut = 13,

        [Description("Ytd Leave Lost")]
        YtdLeaveLost = 14,

        [Description("Ytd Leave Adjusted")]
        YtdLeaveAdjusted = 15,
    }

    #endregion

    /// <summary>
    /// Explicit values 0 to 12, not alphabetical; Demonstration (0) is the default, and Town (6)
    /// and Borough (7) come after Other (5).
    /// </summary>
    public enum UnitType
    {
        Demonstration = 0,
        City = 1,
        Township = 2,
        Village = 3,
        County = 4,
        Other = 5,
        Town = 6,
        Borough = 7,
        ParkDistrict = 8,
        CommonBankAccount = 9,
        CountyVehicleTaxCommission = 10,
        Unit = 11,
        State = 12
    }

    

    #region Enum Check Printing Options

    /// <summary>
    /// Explicit values 0 to 5 with the stub layout text; only 0 is a summary layout, and 1 to 5 are
    /// detail layouts.
    /// </summary>
    public enum CheckPrintOnStub
    {
        [Description("Invoice Summary: Invoice Date/Number/Desc/Amount (No Invoice GL Distribution)")]
        InvoiceSummary = 0,

        [Description("Invoice Detail: Print GL# / Distribution Amount")]
        InvoiceDetailDistAmount = 1,

        [Description("Invoice Detail: Print GL# / Invoice Line Description")]
        InvoiceDetailLineDesc = 2,
        
        [Description("Invoice Detail: Print GL# / GL Description")]
        InvoiceDetailGLDesc = 3,

        [Description("Invoice Detail: Print GL# / Invoice Line Desc; Amount in right column")]
        InvoiceDetailLineDescPlusAmt = 4,

        [Description("Invoice Detail: Print GL# / GL Description (No Invoice Number)")]
        InvoiceDetailGLDescNoInvoiceNumber = 5,
    }

    /// <summary>
    /// DontPrintNotes is 0, so notes are off by default; PrintFromCheckReqsOnly is 2.
    /// </summary>
    public enum CheckPrintingInvoiceNotes
    {
        DontPrintNotes = 0,

        AlwaysPrintNotes = 1,

        PrintFromCheckReqsOnly = 2,
    }

    /// <summary>
    /// Explicit values 0 to 2; CreateVoidCheck is the default action.
    /// </summary>
    public enum CheckTooManyInvoiceAction
    {
        [Description("Create VOID check, print remittance info on voided check stubs")]
        CreateVoidCheck = 0,

        [Description("Create new check when check stub limit hit (don't create void checks)")]
        CreateNewCheck = 1,

        [Description("Include only invoices that will fit on one check (don't create multiple or void checks)")]
        FitOnOneCheck = 2,
    }

    #endregion
    
    #region ObjectEditMode 
    /// <summary>
    /// View is 0 and the default; Linear is 3.
    /// </summary>
    public enum ObjectEditMode
    {
        View,
        Edit,
        Add,
        Linear
    }
    #endregion

    #region QueryOperator Enum

    /// <summary>
    /// And is 0 and Or 1, so an unset operator is And.
    /// </summary>
    public enum QueryOperator
    {
        And = 0,
        Or = 1,
    }

    #endregion

    #region Printing Population Enum

    /// <summary>
    /// Explicit values 0 to 8; AllRecords is the default.
    /// </summary>
    public enum Population
    {
        AllRecords = 0,
        CurrentRecord = 1,
        MarkedRecords = 2,
        Block = 3,
        Range = 4,
        PreviewReportPopulation = 5,
        Adult = 6,
        CustomPopulation = 7,
        SumRecords = 8
    }

    #endregion

    
    #region ShowTableViewType
    /// <summary>
    /// Lookup is 0, Main 1, All 2 and None 3, so the default is Lookup, not None.
    /// </summary>
    public enum ShowTableViewType
    {
        Lookup,
        Main,
        All,
        None
    }
    #endregion


    #region LicenseType Enum

    /// <summary>
    /// Implicit values from Demonstration at 0 to Subscription at 31; an unset license reads as
    /// Demonstration, and inserting a member shifts every value after it.
    /// </summary>
    public enum LicenseType
    {
        Demonstration,                    
        Workstation,                    
        Internal,                    
        Limited,                    
        QaTesting,
        BRALANOREmployee,
        BRALANOREnterprise,
        BRALANOROnlineService,
        CleaningUp,
        CmsEnterprise,
        Developer,
        Development,
        Evaluation,
        Free,
        InternalDebug,
        InternalRetail,
        InternalSuiteDemo,
        InternalUse,
        License_Internal,
        License_ProductDevelopment,
        LocalMultiUser,
        NetworkMultiUser,
        Prospect,
        Regular,
        SqlCombinedSuite,
        Standard,
        StandardMonthLicensed,
        StandardYearLicensed,
        Trial,
        UpdateLogAdmin,
        UpdateLogTest,
        Subscription
    }

    #endregion

    #region Enum UpdateLogPriority
    
    /// <summary>
    /// Critical is 0 and the default, with priority falling as the number rises down to Low (3);
    /// Default, Optional and NoUpdate follow at 4 to 6.
    /// </summary>
    public enum UpdateLogPriority
    {
        Critical,
        High,
        Medium,
        Low,
        Default,
        Optional,
        NoUpdate
    }

    #endregion

    #region Table View Type

    /// <summary>
    /// Lookup is 0 and Main 1, the same as the first two members of ShowTableViewType, but this is
    /// a separate type and needs a cast to convert between them.
    /// </summary>
    public enum TableViewType
    {
        Lookup,
        Main,
    }

    #endregion

    #region Enum SystemJournalCodes 
    /// <summary>
    /// AllJournals is 0; every other member is a journal code whose ToString text is the code
    /// itself, from GJ at 1 to BLC at 43.
    /// </summary>
    public enum SystemJournalCodes
    {
        AllJournals,
        GJ,
        AP,
        CD,
        CR,
        PPAD,
        PR,
        AR,
        FA,
        UBR,
        UB,
        TAXR,
        DLP,
        BA,
        ENC,
        MRB,
        MRR,
        MRA,
        FAD,
        FAC,
        FAR,
        DLQ,
        DOG,
        PMT,
        BLR,
        PRV,
        PRR,
        PRI,
        PRTPS,
        PREQP,
        CM,
        SAB,
        SAR,
        TAXB,
        MRC,
        PRAW,
        BD,
        BLB,
        DLQA,
        INVA,
        PREAR,
        PRBRI,
        BLA,
        BLC
    }
    #endregion

    #region  Enum ColumnStringsTypes

    /// <summary>
    /// None is -1, so default(ColumnStringsTypes) is TextStrings (0), not None.
    /// </summary>
    public enum ColumnStringsTypes
    {
        None = -1,
        TextStrings = 0,
        Enumeration = 1,
        AcceptsCustomStrings = 2,
        AllStrings = 3,
        DisplayOnly = 4,
        NumberBased = 5,
        Raw = 6,
        Standard = 7,
        UserEntered = 8
    }

    #endregion

    #region NordevexDatabaseUpdates enums

    /// <summary>
    /// Normal is 0 and the default; Range is 1.
    /// </summary>
    public enum TableViewBlockType
    {
        Normal,
        Range,
    }

    #endregion

    #region Enum PdfJpegImageQuality

    /// <summary>
    /// Values are the quality numbers themselves, 10 to 100, so casting to int gives them directly;
    /// the default value 0 matches no member.
    /// </summary>
    public enum PdfJpegImageQuality
    {
        Lowest = 10,
        Low = 25,
        Medium = 50,
        High = 75,
        Highest = 100,
    }

    #endregion

    #region Status Type

    /// <summary>
    /// Success is 0 and the default, so an unset status reads as Success rather than NotSet (3).
    /// </summary>
    public enum StatusType
    {
        Success,
        Warning,
        Error,
        NotSet
    }

    #endregion
}
