/*
 * Keeps one application's configuration as instance fields behind properties. Other code reads
 * these values, and most of the flags start with fixed defaults. RemoteFTPPath is the only
 * property whose value is computed. It builds a remote update path from the license data in
 * ApplicationGlobal and FtpRoot, and it appends an MD5 hash of the unit string when a
 * USE_ALT_FTP.DAT file exists in the startup folder. That file check is cached in a static field
 * for the whole process. A static table maps each ApplicationType to a security settings PDF name,
 * which UserSecuritySettingsDocumentName and HasUserSecuritySettingsDocument read.
 */
using System;
using MelveTor;
using BtLib;
using Leadtools.Codecs;
using Leadtools.WinForms;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using LanbeLia.Reporting.Controls;

namespace LanbeLia.Settings
{
    /// <summary>
    /// Members are per instance except useAltFTP_Path, ApplicationUserSecurityDocumentNames,
    /// HashUnit and HasUserSecuritySettingsDocument. Those four are static, so the alternate-path
    /// cache and the document table are shared by every instance in the process.
    /// </summary>
    public class ApplicationConstants
    {
        private bool _PromptForBackUserEmailSetting;
        private bool _UsePreviouslyGeneratedReports;


        private bool _AllowReportFontAdjustments;

        private bool _CopyReportOptionsWhenCopyingReports;

        private bool _AllowTableViewSortChange;

        private bool _UseTipOfTheDay;

        private bool _SkipScreenshotDuringProgramException;

        /// <summary>
        /// Every Type-valued setting in this class starts null except _ReportOptionsControlType and
        /// _ReportPopulationControlType, which have default types.
        /// </summary>
        private Type _ReportProfileSetGlobalOptionsFormType;

        private bool _UseLastCategorySelectedForQuickText;

        /// <summary>
        /// Starts true, unlike most flags here, which take the bool default of false.
        /// </summary>
        private bool _UseDataGridReportFavorites = true;

        private bool _TurnOffNoteFormFontOption;
        /// <summary>
        /// Created once and never replaced, because UpdateLogCategories has only a getter. Callers
        /// fill this list in place, and it is empty, not null, until they do.
        /// </summary>
        private List<string> _UpdateLogCategories = new List<string>();
        private bool _AllowSeparationOfCustomReports;

        /// <summary>
        /// Default value for Quick Mode checkbox on the Report Filter form.
        /// </summary>
        private bool _GetValueDefaultQuickMode;

        /// <summary>
        /// Default value for Hide Inactive checkbox on the Report Filter form.
        /// </summary>
        private bool _DefaultHideInactiveStatus = true;

        private bool _OnlyAllowAdvancedLogEditor;

        /// <summary>
        /// True/False to show and enable the Help -> Manual menu option. Default to True
        /// </summary>
        private bool _HasManual = true;

        /// <summary>
        /// True/False to show and enable the Help -> Tutorial menu option. Default to True
        /// </summary>
        private bool _HasTutorial = true;


        /// <summary>
        /// Name of the Registry folder.
        ///
        /// Can be used for form's Text also.
        /// </summary>
        private string _ApplicationName;

        /// <summary>
        /// Starts as string.Empty, so the getter returns a non-null string unless a caller assigns
        /// null.
        /// </summary>
        private string _PervasiveApplicationName = string.Empty;
        /// <summary>
        /// Names to show on Settings license Information form.
        /// <remarks>
        /// This is to be used when states are having their names changed.
        /// </remarks>
        /// </summary>
        private string[] _CustomLicensedToNames = new string[0];

        /// <summary>
        /// Has no default. RemoteFTPPath inserts it between "DotNet/" and the unit folder, and
        /// string concatenation treats null as empty, so an unset root yields "DotNet//" followed
        /// by the unit folder.
        /// </summary>
        private string _FtpRoot;

        /// <summary>
        /// Used to specify where the appication should send emails when doing exports and such.
        /// </summary>
        private string _AuthorEmail;

        /// <summary>
        /// Used for:
        /// 1) Displaying support email and sending updateatedb.exe error records.
        /// </summary>
        private string _SupportEmail;

        /// <summary>
        /// An int with no initializer, so it reads 0 until set.
        /// </summary>
        private int _ForumID;

        private string _WebUpdateFilename;

        /// <summary>
        /// Starts at the enum's zero value until assigned. UserSecuritySettingsDocumentName uses
        /// this field as its key into the static table.
        /// </summary>
        private ApplicationType _ApplicationType;

        private string _ReportsNamespace;

        private bool _ShowFTPToStateHelpItem;

        /// <summary>
        /// Name of the program manual. No path needed.
        /// </summary>
        private string _ProgramManualName = @"Default.htm";

        /// <summary>
        /// Name of the program tutorial. No path needed.
        /// </summary>
        private string _ProgramTutorialName;

        /// <summary>
        /// Holds a Type object, not an instance. Nothing in this class checks what the type derives
        /// from, and nothing here creates it.
        /// </summary>
        private Type _ReportConverterType;

        /// <summary>
        /// This field and _ReportConversionReportDatFile start null. This class only stores them
        /// and hands them back.
        /// </summary>
        private string _ReportConversionDictFile;

        private string _ReportConversionReportDatFile;

        /// <summary>
        /// Name of file that will be replaced with empty file.
        /// </summary>
        private string _ReportConversionOldDirectReportFilename;

        /// <summary>
        /// Names of categories that would show prompt during conversion to import categories.
        ///
        /// If the report category is not in this list, the report information dialog (category-report pair) will not
        /// be shown and no categories would be imported.
        ///
        /// If the report category is in this list but the report IDs are not in the report selections list, the
        /// user will still be prompted to confirm whether to import custom categories.
        /// </summary>
        private List<int> _ReportConversionValidImportCategories = new List<int>();

        /// <summary>
        /// Defaults to ReportOptionsControl. The setter takes any Type, including null, without
        /// checking that it is related to that control.
        /// </summary>
        private Type _ReportOptionsControlType = typeof(ReportOptionsControl);

        private Type _ReportPopulationControlType = typeof(ReportPopulationControl);

        private bool _ShowSampleReportOption = true;

        /// <summary>
        /// Starts null, as does _DemoAdminDatabaseFileName, while the bank demo file name below has
        /// a literal default.
        /// </summary>
        private string _DemoDatabaseFileName;

        /// <summary>
        /// File name of the zipped database for Example Banks.
        /// </summary>
        private string _DemoBankDatabaseFileName = "ExampleBanks.zip";

        private string _DemoAdminDatabaseFileName;

        /// <summary>
        /// Starts at 1f. The setter accepts any float, zero and negative values included, without a
        /// check.
        /// </summary>
        private float _GuiScaleFactor = 1f;

        /// <summary>
        /// Starts true. This flag and _GuiScaleFactor are stored independently, and nothing in this
        /// class ties one to the other.
        /// </summary>
        private bool _ScalingEnabled = true;
        private bool _UsingGuidKeys;

        private Type _QuickTextSetupFormType;

        private Type _QuickTextSelectFormType;

        private bool _UseQuickTextHold;

        private bool _AddBanksTableView;

        /// <summary>
        /// True/False if the UpdateLogManager is to be used.
        /// </summary>
        private bool _UseUpdateLogManager;

        /// <summary>
        /// True/False to notify user if update data set contains critical notes when starting the application.
        /// <remarks>
        /// If False, use the Log Book to view critical and non-critical notes.
        /// </remarks>
        /// </summary>
        private bool _NotifyUserIfCriticalUpdatesExist;

        private bool _UseJournalEntriesPostingStatusManager;



        /// <summary>
        /// True/False to ignore the MSDTC startup options.
        /// </summary>
        private bool _IgnoreMsdtcWarningsOnStartup;

        private Type _RecordAuditSummaryFormType;

        private Type _RecordCountFormType;

        private bool _ShowGenericDatabaseBackupRestoreOption;
        /// <summary>
        /// Starts true, as does _ShowSupportCommunityButton below. The neighbouring flags without
        /// initializers start false.
        /// </summary>
        private bool _MoveSortColumnToBeginningOfTableView = true;

        private bool _UseAdvancedDateFiltering;

        private bool _HideExamplesDatabaseDownload;

        private bool _AllowPasswordChangeWhenVerifyingAgainstActiveDirectory;

        private bool _ShowUserLogoutMenuItem;

        private bool _ShowSupportCommunityButton = true;

        /// <summary>
        /// True/False to enable GIS security on the Mapping user control buttons. Also adds Security checkboxes to Mapping
        /// Table View and adds Security checkboxes to UserRightsControl for Mapping.
        /// </summary>
        private bool _EnableGISSecurity;

        /// <summary>
        /// Tri-state cache for the marker file check in RemoteFTPPath: null means not yet checked,
        /// and after the first read it holds true or false for the rest of the process. Because the
        /// check runs only once, adding or deleting the file later has no effect until the process
        /// restarts.
        /// </summary>
        private static bool? useAltFTP_Path;

        /// <summary>
        /// The readonly modifier fixes only the reference; the dictionary itself stays mutable and
        /// is shared by all instances. A type missing from this table, or mapped to string.Empty as
        /// QuickTest is, makes HasUserSecuritySettingsDocument return false and
        /// UserSecuritySettingsDocumentName return string.Empty.
        /// </summary>
        public static readonly Dictionary<ApplicationType, string> ApplicationUserSecurityDocumentNames =
            new Dictionary<ApplicationType, string>()
                {
                    {ApplicationType.Bank_Loan, "BL_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.AccountsPayable, "AP_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.AccountsReceivable, "AL_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.QuickTest, string.Empty},
                    {ApplicationType.Budget, "BD_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.Clerk, "FI_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.CashReceipting, "CR_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.CityManager, "CM_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.CourtAdmin, "CRA_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.DefinedPensionBenefit, "DPP_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.DelinquentCollection, "DLQ_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.FixedAsset, "FA_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.GeneralLedger, "GL_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.HumanResources, "HR_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.MFServer, "HR_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.Payroll, "PR_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.TimeStatement, "TS_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.MunicipalReports, "MR_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.PersonalProperty, "PREA_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.PurchaseOrder, "PO_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.SubsidiaryAccounts, "SA_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.Tax, "Tax_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.UtilityBilling, "UB_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.WorkOrder, "WO_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.IncidentManagement, "IM_SecuritySettingsDefinitions.pdf"},
                    {ApplicationType.DirectAccess, "DA_SecuritySettingsDefinitions.pdf"},
                };

        private bool _LimitAdminDatabaseToLocalServer;

        #region Public Properties

        public bool PromptForBackUserEmailSetting
        {
            get { return _PromptForBackUserEmailSetting; }
            set
            {
                // Returns early when the value is unchanged. No event or other side effect follows
                // the assignment, so this guard, like the same guard in the other setters below,
                // only skips a redundant write.
                if (_PromptForBackUserEmailSetting == value) return;
                _PromptForBackUserEmailSetting = value;
            }
        }

        public bool UsePreviouslyGeneratedReports
        {
            get { return _UsePreviouslyGeneratedReports; }
            set
            {
                if (_UsePreviouslyGeneratedReports == value) return;
                _UsePreviouslyGeneratedReports = value;
            }
        }

        public bool AllowReportFontAdjustments
        {
            get { return _AllowReportFontAdjustments; }
            set
            {
                if (_AllowReportFontAdjustments == value) return;
                _AllowReportFontAdjustments = value;
            }
        }

        public bool CopyReportOptionsWhenCopyingReports
        {
            get { return _CopyReportOptionsWhenCopyingReports; }
            set
            {
                if (_CopyReportOptionsWhenCopyingReports == value) return;
                _CopyReportOptionsWhenCopyingReports = value;
            }
        }

        public bool AllowTableViewSortChange
        {
            get
            {
                return false;
            }
            set
            {
                if (_AllowTableViewSortChange == value) return;
                _AllowTableViewSortChange = value;
            }
        }

        public bool UseTipOfTheDay
        {
            get
            {
                return _UseTipOfTheDay;
            }
            set
            {
                if (_UseTipOfTheDay == value) return;
                _UseTipOfTheDay = value;
            }
        }

        public bool SkipScreenshotDuringProgramException
        {
            get { return _SkipScreenshotDuringProgramException; }
            set
            {
                if (_SkipScreenshotDuringProgramException == value) return;
                _SkipScreenshotDuringProgramException = value;
            }
        }

        public Type ReportProfileSetGlobalOptionsFormType
        {
            get { return _ReportProfileSetGlobalOptionsFormType; }
            set
            {
                // Unlike most setters here, this one has no equality guard, which gives the same
                // result since assignment is its only effect.
                _ReportProfileSetGlobalOptionsFormType = value;
            }
        }

        public bool UseLastCategorySelectedForQuickText
        {
            get { return _UseLastCategorySelectedForQuickText; }
            set
            {
                if (_UseLastCategorySelectedForQuickText == value) return;
                _UseLastCategorySelectedForQuickText = value;
            }
        }

        public bool UseDataGridReportFavorites
        {
            get { return _UseDataGridReportFavorites; }
            set
            {
                if (_UseDataGridReportFavorites == value) return;
                _UseDataGridReportFavorites = value;
            }
        }

        public bool TurnOffNoteFormFontOption
        {
            get { return _TurnOffNoteFormFontOption; }
            set
            {
                if (_TurnOffNoteFormFontOption == value) return;
                _TurnOffNoteFormFontOption = value;
            }
        }

        /// <summary>
        /// Getter only, so the list cannot be swapped for another. It can only be changed through
        /// the returned reference.
        /// </summary>
        public List<string> UpdateLogCategories
        {
            get { return _UpdateLogCategories; }
        }

        public bool AllowSeparationOfCustomReports
        {
            get { return _AllowSeparationOfCustomReports; }
            set
            {
                if (_AllowSeparationOfCustomReports == value) return;
                _AllowSeparationOfCustomReports = value;
            }
        }

        public bool GetValueDefaultQuickMode
        {
            get { return _GetValueDefaultQuickMode; }
            set
            {
                if (_GetValueDefaultQuickMode == value) return;
                _GetValueDefaultQuickMode = value;
            }
        }

        public bool DefaultHideInactiveStatus
        {
            get { return _DefaultHideInactiveStatus; }
            set
            {
                if (_DefaultHideInactiveStatus == value) return;
                _DefaultHideInactiveStatus = value;
            }
        }

        public bool OnlyAllowAdvancedLogEditor
        {
            get { return _OnlyAllowAdvancedLogEditor; }
            set
            {
                if (_OnlyAllowAdvancedLogEditor == value) return;
                _OnlyAllowAdvancedLogEditor = value;
            }
        }

        public bool HasManual
        {
            get { return _HasManual; }
            set
            {
                if (_HasManual == value) return;
                _HasManual = value;
            }
        }

        public bool HasTutorial
        {
            get { return _HasTutorial; }
            set
            {
                if (_HasTutorial == value) return;
                _HasTutorial = value;
            }
        }

        public string ApplicationName
        {
            get { return _ApplicationName; }
            // Accepts any value, null included, with no guard and no validation.
            set { _ApplicationName = value; }
        }

        public string PervasiveApplicationName
        {
            get { return _PervasiveApplicationName; }
            set
            {
                if (_PervasiveApplicationName == value) return;
                _PervasiveApplicationName = value;
            }
        }

        public string[] CustomLicensedToNames
        {
            get { return _CustomLicensedToNames; }
            set
            {
                // For arrays, == compares references, so assigning a new array with the same
                // contents still replaces the field. The getter returns the stored array itself,
                // so changing its elements changes the stored names directly.
                if (_CustomLicensedToNames == value)
                    return;
                _CustomLicensedToNames = value;
            }
        }

        /// <summary>
        /// RemoteFTPPath reads this on every call, so a new value changes the next computed path.
        /// The static marker-file cache is not affected.
        /// </summary>
        public string FtpRoot
        {
            get { return _FtpRoot; }
            set { _FtpRoot = value; }
        }

        public string AuthorEmail
        {
            get { return _AuthorEmail; }
            set
            {
                _AuthorEmail = value;
            }
        }

        public string SupportEmail
        {
            get { return _SupportEmail; }
            set
            {
                _SupportEmail = value;
            }
        }

        public int ForumID
        {
            get { return _ForumID; }
            set { _ForumID = value; }
        }

        public string WebUpdateFilename
        {
            get { return _WebUpdateFilename; }
            set { _WebUpdateFilename = value; }
        }

        public ApplicationType ApplicationType
        {
            get { return _ApplicationType; }
            // Changing this selects which entry UserSecuritySettingsDocumentName reads from the
            // static table.
            set { _ApplicationType = value; }
        }

        /// <summary>
        /// Path to the folder on the S:\ drive that has the updates.
        /// <remarks>
        /// REM This path is used by the UpdateCenter setup document too.
        /// </remarks>
        /// </summary>
        public string RemoteFTPPath
        {
            get
            {
                string path = string.Empty;

                // hashUnit becomes the readable folder name, and unit becomes the key that is
                // hashed and appended only when the alternate path is enabled.
                string hashUnit = string.Empty;
                string state = string.Empty;
                string unit = string.Empty;

                // Common bank account licenses use OtherName in place of Unit and leave the unit
                // type's name out of both strings. Every other unit type includes
                // UnitType.ToString() in both.
                if (ApplicationGlobal.License.UnitType == UnitType.CommonBankAccount)
                {
                    unit = ApplicationGlobal.License.State + ApplicationGlobal.License.County +
                           ApplicationGlobal.License.OtherName.ToString();

                    // Example: OtherName 7, County Lake and State ST give unit "STLake7" and
                    // hashUnit "7.LakeCounty.ST".
                    hashUnit = ApplicationGlobal.License.OtherName.ToString() + "." + ApplicationGlobal.License.County +
                               "County." + ApplicationGlobal.License.State;
                }
                else
                {
                    unit = ApplicationGlobal.License.State + ApplicationGlobal.License.County +
                           ApplicationGlobal.License.UnitType.ToString() + ApplicationGlobal.License.Unit;

                    // Example: Unit 12, County Lake, State ST and a unit type whose name is Town
                    // give unit "STLakeTown12" and hashUnit "12.LakeCounty.Town.ST".
                    hashUnit = ApplicationGlobal.License.Unit + "." +
                               ApplicationGlobal.License.County + "County." +
                               ApplicationGlobal.License.UnitType.ToString() + "." +
                               ApplicationGlobal.License.State;
                }

                // Example: with FtpRoot "Root", the second case gives
                // "DotNet/Root/12.LakeCounty.Town.ST".
                path = "DotNet/" + FtpRoot + "/" + hashUnit;

                // The file system is probed only on the first read in the process; later reads use
                // the cached static value.
                if (!useAltFTP_Path.HasValue)
                {
                    try
                    {
                        // Only whether USE_ALT_FTP.DAT exists in the application's startup folder
                        // matters; its contents are never read.
                        string newUntilleDate = System.IO.Path.Combine(Application.StartupPath, "USE_ALT_FTP.DAT");
                        if (System.IO.File.Exists(newUntilleDate))
                        {
                            useAltFTP_Path = true;
                        }
                        else
                        {
                            useAltFTP_Path = false;
                        }
                    }
                    catch
                    {
                        // Any exception while building the path or probing the file falls back to
                        // the normal path instead of failing the getter, and that fallback is
                        // cached too.
                        useAltFTP_Path = false;
                    }
                }

                // After the block above, the cache always has a value, so only its truth decides.
                // When it is true the path gains a dot and 32 hex characters, for example
                // "DotNet/Root/12.LakeCounty.Town.ST." followed by the MD5 of "STLakeTown12".
                if (useAltFTP_Path.HasValue &&
                    useAltFTP_Path.Value == true)
                {
                    path = path + "." + HashUnit(unit);
                }

                // Trims exactly one trailing dot, which appears when the last license part, such
                // as State, is empty. A hashed suffix ends in a hex digit, so this trim only ever
                // changes the unhashed path.
                if (path.EndsWith("."))
                {
                    path = path.Substring(0, path.Length - 1);
                }

                return path;
            }
        }

        /// <summary>
        /// Sends back a 32 character hash for the string
        /// </summary>
        /// <param name="unitString"></param>
        /// <returns></returns>
        private static string HashUnit(string unitString)
        {
            // Dots are removed before hashing, so inputs that differ only by dots produce the same
            // hash.
            unitString = unitString.Replace(".", string.Empty);

            System.Security.Cryptography.HashAlgorithm hasher = System.Security.Cryptography.HashAlgorithm.Create("MD5");
            // Encoding.Default depends on the runtime and system settings, so non-ASCII characters
            // in license fields may encode, and therefore hash, differently between machines.
            // ASCII input gives the same bytes everywhere.
            byte[] bytes = Encoding.Default.GetBytes(unitString);

            byte[] hash = hasher.ComputeHash(bytes);

            // MD5 yields 16 bytes. BitConverter.ToString writes them as uppercase hex pairs joined
            // by dashes, and removing the dashes leaves 32 characters.
            return BitConverter.ToString(hash).Replace("-", string.Empty);
        }

        public string ReportsNamespace
        {
            get { return _ReportsNamespace; }
            set { _ReportsNamespace = value; }
        }

        public bool ShowFTPToStateHelpItem
        {
            get { return _ShowFTPToStateHelpItem; }
            set
            {
                if (_ShowFTPToStateHelpItem == value) return;
                _ShowFTPToStateHelpItem = value;
            }
        }

        /// <summary>
        /// Name of the program manual. No path needed.
        /// </summary>
        public string ProgramManualName
        {
            get { return _ProgramManualName; }
            set
            {
                if (_ProgramManualName == value) return;
                _ProgramManualName = value;
            }
        }

        /// <summary>
        /// Name of the program tutorial. No path needed.
        /// </summary>
        public string ProgramTutorialName
        {
            get { return _ProgramTutorialName; }
            set
            {
                if (_ProgramTutorialName == value) return;
                _ProgramTutorialName = value;
            }
        }

        public Type ReportConverterType
        {
            get { return _ReportConverterType; }
            set
            {
                if (_ReportConverterType == value) return;
                _ReportConverterType = value;
            }
        }

        public string ReportConversionDictFile
        {
            get { return _ReportConversionDictFile; }
            set
            {
                if (_ReportConversionDictFile == value) return;
                _ReportConversionDictFile = value;
            }
        }

        public string ReportConversionReportDatFile
        {
            get { return _ReportConversionReportDatFile; }
            set
            {
                if (_ReportConversionReportDatFile == value) return;
                _ReportConversionReportDatFile = value;
            }
        }

        public string ReportConversionOldDirectReportFilename
        {
            get { return _ReportConversionOldDirectReportFilename; }
            set
            {
                if (_ReportConversionOldDirectReportFilename == value) return;
                _ReportConversionOldDirectReportFilename = value;
            }
        }

        /// <summary>
        /// Read-only like UpdateLogCategories. It starts empty, and callers add category IDs to
        /// this same list in place.
        /// </summary>
        public List<int> ReportConversionValidImportCategories
        {
            get { return _ReportConversionValidImportCategories; }
        }

        public Type ReportOptionsControlType
        {
            get { return _ReportOptionsControlType; }
            set
            {
                if (_ReportOptionsControlType == value) return;
                _ReportOptionsControlType = value;
            }
        }

        public Type ReportPopulationControlType
        {
            get { return _ReportPopulationControlType; }
            set
            {
                if (_ReportPopulationControlType == value) return;
                _ReportPopulationControlType = value;
            }
        }

        public bool ShowSampleReportOption
        {
            get { return _ShowSampleReportOption; }
            set
            {
                if (_ShowSampleReportOption == value) return;
                _ShowSampleReportOption = value;
            }
        }

        public string DemoDatabaseFileName
        {
            get { return _DemoDatabaseFileName; }
            set { _DemoDatabaseFileName = value; }
        }

        public string DemoBankDatabaseFileName
        {
            get { return _DemoBankDatabaseFileName; }
            set
            {
                if (_DemoBankDatabaseFileName == value) return;
                _DemoBankDatabaseFileName = value;
            }
        }

        public string DemoAdminDatabaseFileName
        {
            get { return _DemoAdminDatabaseFileName; }
            set { _DemoAdminDatabaseFileName = value; }
        }

        public float GuiScaleFactor
        {
            get { return _GuiScaleFactor; }
            set { _GuiScaleFactor = value; }
        }

        public bool ScalingEnabled
        {
            get { return _ScalingEnabled; }
            set { _ScalingEnabled = value; }
        }

        public bool UsingGuidKeys
        {
            get { return _UsingGuidKeys; }
            set { _UsingGuidKeys = value; }
        }

        public Type QuickTextSetupFormType
        {
            get { return _QuickTextSetupFormType; }
            set { _QuickTextSetupFormType = value; }
        }

        public Type QuickTextSelectFormType
        {
            get { return _QuickTextSelectFormType; }
            set { _QuickTextSelectFormType = value; }
        }

        public bool UseQuickTextHold
        {
            get { return _UseQuickTextHold; }
            set { _UseQuickTextHold = value; }
        }

        public bool AddBanksTableView
        {
            get { return _AddBanksTableView; }
            set
            {
                if (_AddBanksTableView == value) return;
                _AddBanksTableView = value;
            }
        }

        public bool UseUpdateLogManager
        {
            get { return _UseUpdateLogManager; }
            set
            {
                if (_UseUpdateLogManager == value) return;
                _UseUpdateLogManager = value;
            }
        }

        public bool NotifyUserIfCriticalUpdatesExist
        {
            get { return _NotifyUserIfCriticalUpdatesExist; }
            set
            {
                if (_NotifyUserIfCriticalUpdatesExist == value) return;
                _NotifyUserIfCriticalUpdatesExist = value;
            }
        }

        public bool UseJournalEntriesPostingStatusManager
        {
            get { return _UseJournalEntriesPostingStatusManager; }
            set
            {
                if (_UseJournalEntriesPostingStatusManager == value) return;
                _UseJournalEntriesPostingStatusManager = value;
            }
        }


        public bool IgnoreMsdtcWarningsOnStartup
        {
            get { return _IgnoreMsdtcWarningsOnStartup; }
            set
            {
                if (_IgnoreMsdtcWarningsOnStartup == value) return;
                _IgnoreMsdtcWarningsOnStartup = value;
            }
        }

        public Type RecordAuditSummaryFormType
        {
            get { return _RecordAuditSummaryFormType; }
            set
            {
                if (_RecordAuditSummaryFormType == value) return;
                _RecordAuditSummaryFormType = value;
            }
        }

        public Type RecordCountFormType
        {
            get { return _RecordCountFormType; }
            set
            {
                if (_RecordCountFormType == value) return;
                _RecordCountFormType = value;
            }
        }

        public bool ShowGenericDatabaseBackupRestoreOption
        {
            get { return _ShowGenericDatabaseBackupRestoreOption; }
            set
            {
                if (_ShowGenericDatabaseBackupRestoreOption == value) return;
                _ShowGenericDatabaseBackupRestoreOption = value;
            }
        }

        public bool MoveSortColumnToBeginningOfTableView
        {
            get { return _MoveSortColumnToBeginningOfTableView; }
            set
            {
                if (_MoveSortColumnToBeginningOfTableView == value) return;
                _MoveSortColumnToBeginningOfTableView = value;
            }
        }

        public bool UseAdvancedDateFiltering
        {
            get { return _UseAdvancedDateFiltering; }
            set
            {
                if (_UseAdvancedDateFiltering == value) return;
                _UseAdvancedDateFiltering = value;
            }
        }

        public bool HideExamplesDatabaseDownload
        {
            get { return _HideExamplesDatabaseDownload; }
            set
            {
                if (_HideExamplesDatabaseDownload == value) return;
                _HideExamplesDatabaseDownload = value;
            }
        }

        /// <summary>
        /// True/False to allow the ChangePassword form to be shown when using Active Directory to 
        /// verify the user's password.
        /// </summary>
        public bool AllowPasswordChangeWhenVerifyingAgainstActiveDirectory
        {
            get { return _AllowPasswordChangeWhenVerifyingAgainstActiveDirectory; }
            set
            {
                if (_AllowPasswordChangeWhenVerifyingAgainstActiveDirectory == value) return;
                _AllowPasswordChangeWhenVerifyingAgainstActiveDirectory = value;
            }
        }

        public bool ShowUserLogoutMenuItem
        {
            get { return _ShowUserLogoutMenuItem; }
            set
            {
                if (_ShowUserLogoutMenuItem == value) return;
                _ShowUserLogoutMenuItem = value;
            }
        }

        public bool ShowSupportCommunityButton
        {
            get { return _ShowSupportCommunityButton; }
            set
            {
                if (_ShowSupportCommunityButton == value) return;
                _ShowSupportCommunityButton = value;
            }
        }

        public bool EnableGISSecurity
        {
            get { return _EnableGISSecurity; }
            set
            {
                if (_EnableGISSecurity == value) return;
                _EnableGISSecurity = value;
            }
        }

        public string UserSecuritySettingsDocumentName
        {
            get
            {
                // This guard keeps the indexer below from throwing KeyNotFoundException for an
                // application type absent from the table. It also turns an empty table entry into
                // string.Empty.
                if (!HasUserSecuritySettingsDocument(_ApplicationType))
                {
                    return string.Empty;
                }
                return ApplicationUserSecurityDocumentNames[_ApplicationType];
            }
        }

        public bool LimitAdminDatabaseToLocalServer
        {
            get { return _LimitAdminDatabaseToLocalServer; }
            set
            {
                if (_LimitAdminDatabaseToLocalServer == value) return;
                _LimitAdminDatabaseToLocalServer = value;
            }
        }


        #endregion

        /// <summary>
        /// Static so callers can ask about any ApplicationType, not only this instance's. It
        /// returns true only when the type has a table entry whose name is not null or empty:
        /// GeneralLedger gives true, QuickTest gives false.
        /// </summary>
        public static bool HasUserSecuritySettingsDocument(ApplicationType appType)
        {
            // ContainsKey must come first, because the dictionary indexer used in the next check
            // throws for a missing key.
            if (!ApplicationUserSecurityDocumentNames.ContainsKey(appType))
            {
                return false;
            }

            if (ApplicationUserSecurityDocumentNames[appType].IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }
    }
}
