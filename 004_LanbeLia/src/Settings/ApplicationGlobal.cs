/*
 * Holds process-wide state in static fields: settings objects, the logged-in user, UI handles,
 * network and logging managers, schema caches, and delegate hooks that other code assigns and
 * later invokes. Most members are a backing field plus an accessor, and many setters return early
 * when the new value equals the stored one. Three getters build their value on first read and keep
 * it: FieldManager, IsDebugMode and UndoManager. The User and ApplicationDatabaseSettings setters
 * copy user details into the database settings, so the order in which these two are assigned
 * decides which values end up there.
 */
using MelveTor.Data;
using LanbeLia.Net;
using MelveTor.Licensing;
using MelveTor.Security.User;
using MelveTor.Settings;
using Leadtools.WinForms;
using System.Management;
using Leadtools;
using LanbeLia.Controls;
using System.Windows.Forms;
using System;
using LanbeLia.Settings;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

using LanbeLia.Interfaces;
using MelveTor;
using LanbeLia.Reporting.Other;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Base;
using WorkstationHardwareSpecs = MelveTor.Tools.EnviromentTools.WorkstationHardwareSpecs;

namespace LanbeLia.Settings
{
    /// <summary>
    /// Static, so every member is a single value for the whole application domain, and it stays
    /// until code assigns a replacement. Most reference-typed members start as null, so readers
    /// must not assume they were set unless they start with an initializer here.
    /// </summary>
    public static class ApplicationGlobal
    {
        #region Junk

        #region Field Managers

        /// <summary>
        /// Stays null until the first read of FieldManager. No setter exists, so after that first
        /// read the same manager instance is kept for the rest of the run.
        /// </summary>
        private static LanbeLia.Reporting.Other.ReportDictionaryFieldManager _FieldManager = null;
        /// <summary>
        /// Stores functions for adding and editing fields into the database.
        /// </summary>
        public static LanbeLia.Reporting.Other.ReportDictionaryFieldManager FieldManager
        {
            get
            {
                // The manager is created on first use rather than at type load. That way reading
                // the fields from the database happens only if some caller actually needs the
                // field manager.
                if (_FieldManager == null)
                {
                    _FieldManager = new Reporting.Other.ReportDictionaryFieldManager();
                    // The field is assigned before ReadFields runs, so if ReadFields throws, the
                    // next get finds a non-null instance and returns it without reading again.
                    // Later gets never call ReadFields again, even after fields change in the
                    // database.
                    _FieldManager.ReadFields();
                }
                return _FieldManager;
            }
        }

        #endregion //Field Managers

        #region CustomFormCellFormatting Methods

        /// <summary>
        /// No summary is given here, but the shape matches the audit hook below: the delegate is
        /// null until assigned, and invoking it while null throws NullReferenceException.
        /// </summary>
        private static AuditFormCellFormattingDelegate _RecordAuditPreviewFormCellFormatting = null;
        public static AuditFormCellFormattingDelegate RecordAuditPreviewFormCellFormatting
        {
            get { return _RecordAuditPreviewFormCellFormatting; }
            set
            {
                // For delegates, == compares the target and method lists. The early return only
                // skips storing an equal value; nothing is raised, so this setter acts as a plain
                // assignment. The same holds for the other guarded setters in this class.
                if (_RecordAuditPreviewFormCellFormatting == value)
                {
                    return;
                }

                _RecordAuditPreviewFormCellFormatting = value;
            }
        }

        /// <summary>
        /// Null until some initialization code assigns it, so any caller must check for null before
        /// invoking it.
        /// </summary>
        private static AuditFormCellFormattingDelegate _RecordAuditFormCellFormatting = null;
        /// <summary>
        /// Assigned when initializating the code in a assembly that
        /// cannot access ApplicationGlobal (such as that assembly is loaded before
        /// LanbeLia in the program.)
        /// </summary>
        public static AuditFormCellFormattingDelegate RecordAuditFormCellFormatting
        {
            get { return _RecordAuditFormCellFormatting; }
            set
            {
                if (_RecordAuditFormCellFormatting == value)
                {
                    return;
                }

                _RecordAuditFormCellFormatting = value;
            }
        }

        #endregion //CustomFormCellFormatting Methods

        #region GetAdditionalSaveOptionName

        /// <summary>
        /// Null by default; invoking it unassigned throws NullReferenceException, so callers need a
        /// null check.
        /// </summary>
        private static GetAdditionalSaveOptionNameDelegate _GetAdditionalSaveOptionName = null;
        /// <summary>
        /// Assigned when initializating the code in a assembly that
        /// cannot access ApplicationGlobal (such as that assembly is loaded before
        /// LanbeLia in the program.)
        /// </summary>
        public static GetAdditionalSaveOptionNameDelegate GetAdditionalSaveOptionName
        {
            get { return _GetAdditionalSaveOptionName; }
            set
            {
                if (_GetAdditionalSaveOptionName == value)
                {
                    return;
                }

                _GetAdditionalSaveOptionName = value;
            }
        }

        #endregion //GetAdditionalSaveOptionName

        #region ModifyUserGroupProgramRightsDataSet

        /// <summary>
        /// The property shares its name with its delegate type. Inside this class, the bare name
        /// can therefore refer to either the type or the property.
        /// </summary>
        private static ModifyUserGroupProgramRightsDataSet _ModifyUserGroupProgramRightsDataSet = null;
        /// <summary>
        /// Assigned to a method to fill the program rights datatable
        /// for the selected user group.
        /// </summary>
        public static ModifyUserGroupProgramRightsDataSet ModifyUserGroupProgramRightsDataSet
        {
            set
            {
                if (_ModifyUserGroupProgramRightsDataSet == value)
                {
                    return;
                }

                _ModifyUserGroupProgramRightsDataSet = value;
            }
            get { return _ModifyUserGroupProgramRightsDataSet; }
        }

        #endregion //ModifyUserGroupProgramRightsDataSet

        #region AllowedToModifyUserRights

        /// <summary>
        /// Null until assigned; a caller asking whether rights may be changed must decide what a
        /// missing delegate means, because this class supplies no default answer.
        /// </summary>
        private static AllowedToModifyUserRights _AllowedToModifyUserRights = null;
        /// <summary>
        /// Assigned to a method to determine whether the user rights
        /// of a user should be allowed to be modified by a program.
        /// </summary>
        public static AllowedToModifyUserRights AllowedToModifyUserRights
        {
            get { return _AllowedToModifyUserRights; }
            set
            {
                if (_AllowedToModifyUserRights == value)
                {
                    return;
                }

                _AllowedToModifyUserRights = value;
            }
        }

        #endregion //AllowedToModifyUserRights

        #region OnNewUserAdded

        /// <summary>
        /// Holds one delegate value. Assigning a new one replaces the old one rather than combining
        /// with it, because the setter stores with = and not +=.
        /// </summary>
        private static NewUserAdded _OnNewUserAdded = null;
        /// <summary>
        /// Assigned to an method to run when a user has been added
        /// to the database within BRALANORTools.
        /// </summary>
        public static NewUserAdded OnNewUserAdded
        {
            get
            {
                return _OnNewUserAdded;
            }
            set
            {
                if (_OnNewUserAdded == value)
                {
					return;
                }

                _OnNewUserAdded = value;
            }
        }

        #endregion //OnNewUserAdded

        #region DoAdditionalReportSaveWork

        /// <summary>
        /// Null unless assigned; a report save that invokes it unconditionally would throw while it
        /// is unset.
        /// </summary>
        private static DoAdditionalReportSaveWorkDelegate _DoAdditionalReportSaveWork = null;
        /// <summary>
        /// Assigned when initializating the code in a assembly that
        /// cannot access ApplicationGlobal (such as that assembly is loaded before
        /// LanbeLia in the program.)
        /// </summary>
        public static DoAdditionalReportSaveWorkDelegate DoAdditionalReportSaveWork
        {
            get { return _DoAdditionalReportSaveWork; }
            set
            {
                if (_DoAdditionalReportSaveWork == value)
                {
                    return;
                }

                _DoAdditionalReportSaveWork = value;
            }
        }

        #endregion //DoAdditionalReportSaveWork

        #region GetReportCategoryForReportNotInReportDat

        /// <summary>
        /// Null until assigned; used only when an import finds a report missing from ReportDat, per
        /// its summary, and callers must check for null first.
        /// </summary>
        private static GetReportCategoryForReportNotInReportDatDelegate _GetReportCategoryForReportNotInReportDat = null;
        /// <summary>
        /// Assigned to a delegate that will retrieve the report category for a report
        /// not listed in ReportDat that is being imported.
        /// </summary>
        public static GetReportCategoryForReportNotInReportDatDelegate GetReportCategoryForReportNotInReportDat
        {
            get { return _GetReportCategoryForReportNotInReportDat; }
            set
            {
                if (_GetReportCategoryForReportNotInReportDat == value)
                {
                    return;
                }

                _GetReportCategoryForReportNotInReportDat = value;
            }
        }

        #endregion //GetReportCategoryForReportNotInReportDat

        #region GetAdditionalReportFilesToImport

        /// <summary>
        /// Null until assigned. Callers that merge its result into an import list need a null
        /// check, because this class supplies no empty default.
        /// </summary>
        private static GetAdditionalReportFilesToImportDelegate _GetAdditionalReportFilesToImport = null;
        /// <summary>
        /// Assigned to a delegate that will get addtional report files that need to be
        /// exported. (Such as ones that are not in MelveTor)
        /// </summary>
        public static GetAdditionalReportFilesToImportDelegate GetAdditionalReportFilesToImport
        {
            get { return _GetAdditionalReportFilesToImport; }
            set
            {
                if (_GetAdditionalReportFilesToImport == value)
                {
                    return;
                }

                _GetAdditionalReportFilesToImport = value;
            }
        }

        #endregion //GetAdditionalReportFilesToImport

        #endregion //Junk

        #region Properties

        /// <summary>
        /// A process-wide flag that starts false. Anything setting it to true should reset it,
        /// because every reader sees the same value until it changes.
        /// </summary>
        private static bool _IgnoreUpdateInTableView = false;
        public static bool IgnoreUpdateInTableView
        {
            get { return _IgnoreUpdateInTableView; }
            set
            {
                if (_IgnoreUpdateInTableView == value)
                {
                    return;
                }

                _IgnoreUpdateInTableView = value;
            }
        }
        
        /// <summary>
        /// Starts false, so code that runs before login and checks it sees no verified server until
        /// something sets it.
        /// </summary>
        private static bool _SelectedDBServerBeforeLogin = false;
        /// <summary>
        /// Whether a database server connection has be verified before login by some method..
        /// </summary>
        public static bool SelectedDBServerBeforeLogin
        {
            get { return _SelectedDBServerBeforeLogin; }
            set
            {
                if (_SelectedDBServerBeforeLogin == value)
                {
                    return;
                }

                _SelectedDBServerBeforeLogin = value;
            }
        }

        /// <summary>
        /// Shared by every reader and starts false. The setter only stores the value; applying it
        /// to message boxes is left to the code that reads it.
        /// </summary>
        private static bool _ForceMessageBoxesToBeTopMost = false;
        public static bool ForceMessageBoxesToBeTopMost
        {
            get { return _ForceMessageBoxesToBeTopMost; }
            set
            {
                if (_ForceMessageBoxesToBeTopMost == value)
                {
                    return;
                }

                _ForceMessageBoxesToBeTopMost = value;
            }
        }

        #region Programatic Authentication

        /// <summary>
        /// Starts null, and the setter stores the value without an equality check, so the
        /// credentials can be cleared by assigning null.
        /// </summary>
        private static MelveTor.WebDataService.UserCredentials _IsCredentials = null;

        public static MelveTor.WebDataService.UserCredentials IsCredentials { get { return ApplicationGlobal._IsCredentials; } set { ApplicationGlobal._IsCredentials = value; } }

        /// <summary>
        /// Nullable and null by default, so a reader can tell "never set" apart from a real id such
        /// as 0.
        /// </summary>
        private static long? _CurrentIsUnitId = null;
        public static long? CurrentIsUnitId
        {
            get { return ApplicationGlobal._CurrentIsUnitId; }
            set { ApplicationGlobal._CurrentIsUnitId = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so readers can call string members on it
        /// before any unit name is assigned.
        /// </summary>
        private static string _CurrentIsUnitName = string.Empty;
        public static string CurrentIsUnitName
        {
            get { return ApplicationGlobal._CurrentIsUnitName; }
            set { ApplicationGlobal._CurrentIsUnitName = value; }
        }

        #endregion //Programatic Authentication

        #region Netwtork Stuff

        /// <summary>
        /// Stores all the programs current netowrk connections at any given time.
        /// </summary>              
        private static List<BroadcastedMessage> _ProgramMessages = new List<BroadcastedMessage>();
        /// <summary>
        /// The getter hands out the live list, so Add or Remove through it changes the shared
        /// collection directly. The setter swaps in a whole new list, and anyone still holding the
        /// old reference keeps the old one.
        /// </summary>
        public static List<BroadcastedMessage> ProgramMessages
        {
            get { return _ProgramMessages; }
            set
            {
                if (_ProgramMessages == value)
                {
                    return;
                }

                _ProgramMessages = value;
            }
        }

        /// <summary>
        /// Null until a manager is assigned, so readers must check it before sending or listening.
        /// </summary>
        private static ProgramMultiCastManager _ProgramMultiCaster;
        /// <summary>
        /// The current listening object for receiving messages on the
        /// netwtork.
        /// </summary>
        public static ProgramMultiCastManager ProgramMultiCaster
        {
            get { return ApplicationGlobal._ProgramMultiCaster; }
            set
            {
                if (_ProgramMultiCaster == value)
                    return;

                ApplicationGlobal._ProgramMultiCaster = value;
            }
        }

        #endregion //Netwtork Stuff

        #region Logging

        #region Activity Logging

        /// <summary>
        /// Null until assigned; logging calls through it need a null check while it is unset.
        /// </summary>
        private static LanbeLia.Database.ActivityLogManager _ActivityLogManager;
        public static LanbeLia.Database.ActivityLogManager ActivityLogManager
        {
            get
            {
                return ApplicationGlobal._ActivityLogManager;
            }
            set
            {
                if (ApplicationGlobal._ActivityLogManager == value)
                {
                    return;
                }

                ApplicationGlobal._ActivityLogManager = value;
            }
        }

        #endregion //Activity Logging

        #endregion //Logging        

        #region Reports

        /// <summary>
        /// Starts false; the setter stores the value with no equality check or side effect.
        /// </summary>
        private static bool _ShowHiddenReports = false;
        /// <summary>
        /// Whether hidden reports should be shown.
        /// </summary>
        public static bool ShowHiddenReports
        {
            get { return ApplicationGlobal._ShowHiddenReports; }
            set { ApplicationGlobal._ShowHiddenReports = value; }
        }

        #endregion //Reports

        #region Debug Metho

        /// <summary>
        /// Three states: null means the marker file has not been checked yet, while true or false
        /// is the cached answer.
        /// </summary>
        private static bool? _IsDebugMode = null;
        /// <summary>
        /// If BRALANORTools.dll is in debug mode, then this will return <c>true</c>
        /// </summary>
        public static bool IsDebugMode
        {
            get
            {
                // The file system is checked only on the first read. Creating or deleting the
                // marker file later does not change the answer for the rest of the run.
                if (!_IsDebugMode.HasValue)
                {
                    try
                    {
                        // Only whether the file exists matters, not what it contains. The file is
                        // looked up in the application's startup folder, not in the current
                        // working directory.
                        string path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DEBUG_MODE.DAT");
                        if (System.IO.File.Exists(path))
                        {
                            _IsDebugMode = true;
                        }
                        else
                        {
                            _IsDebugMode = false;
                        }
                    }
                    catch
                    {
                        // Any exception from building the path or checking the file counts as "not
                        // debug". That answer is cached, so the check is not tried again.
                        _IsDebugMode = false;
                    }
                }
                // Every branch above assigns a value, so .Value cannot throw here.
                return _IsDebugMode.Value;
            }           
        }

        #endregion Debug Stuff           

        #endregion
        
        #region Settings

        #region Database Settings

        /// <summary>
        /// Created when the type initializes, so it is non-null until someone assigns null through
        /// the setter.
        /// </summary>
        private static DatabaseSettings _DatabaseSettings = new DatabaseSettings();


        /// <summary>
        ///Holds all the database connections information.
        /// </summary>
        public static DatabaseSettings DatabaseSettings
        {
            get { return ApplicationGlobal._DatabaseSettings; }
            set { ApplicationGlobal._DatabaseSettings = value; }
        }

        #endregion

        #region Administration Settings

        /// <summary>
        /// No initializer, so it is null until the settings are loaded and assigned.
        /// </summary>
        private static MelveTor.Settings.AdministrationSettings _AdministrationSettings;

        /// <summary>
        ///Settings stored in the database->Settings->Item.
        /// </summary>
        public static MelveTor.Settings.AdministrationSettings AdministrationSettings
        {
            get { return ApplicationGlobal._AdministrationSettings; }
            set { ApplicationGlobal._AdministrationSettings = value; }
        }

        #endregion

        #region Computer Settings

        /// <summary>
        /// Null until assigned; the setter stores the value directly.
        /// </summary>
        private static MelveTor.Settings.WindowsUserSettings _WindowsUserSettings;

        /// <summary>
        /// Holds computer settings of what computer name the client is running on.
        /// </summary>
        public static MelveTor.Settings.WindowsUserSettings WindowsUserSettings
        {
            get { return ApplicationGlobal._WindowsUserSettings; }
            set { ApplicationGlobal._WindowsUserSettings = value;}
        }        

        #endregion

        #region Table Information

        /// <summary>
        /// Keys compare without regard to case, so "Parcels" and "PARCELS" find the same entry. A
        /// dictionary assigned through the setter uses whatever comparer it was built with instead.
        /// </summary>
        private static Dictionary<string, TableInformation> _TableInformationDictionary = new Dictionary<string, TableInformation>(StringComparer.InvariantCultureIgnoreCase);
        public static Dictionary<string, TableInformation> TableInformationDictionary        
        {
            get { return ApplicationGlobal._TableInformationDictionary; }
            set
            {
                if (_TableInformationDictionary == value)
                {
                    return;
                }

                ApplicationGlobal._TableInformationDictionary = value;
            }
        }

        /// <summary>
        /// Case-insensitive like TableInformationDictionary. Both caches are separate, so adding a
        /// table to one does not add it to the other.
        /// </summary>
        private static Dictionary<string, DataTable> _TableSchemaDictionary = new Dictionary<string,DataTable>(StringComparer.InvariantCultureIgnoreCase);       
        public static Dictionary<string, DataTable> TableSchemaDictionary        
        {
            get { return ApplicationGlobal._TableSchemaDictionary; }
            set
            {
                if (_TableSchemaDictionary == value)
                {
                    return;
                }

                ApplicationGlobal._TableSchemaDictionary = value;
            }
        }        


        #endregion //Table Information

        #region ApplicationConstants

        /// <summary>
        /// Created at type initialization, so it is available before any settings are loaded.
        /// </summary>
        private static ApplicationConstants _ApplicationConstants = new ApplicationConstants();
        /// <summary>
        /// Holds settings that dont need to be persisted between program sessions.
        /// </summary>
        public static ApplicationConstants ApplicationConstants
        {
            get { return ApplicationGlobal._ApplicationConstants; }
            set { ApplicationGlobal._ApplicationConstants = value; }
        }

        #endregion //ApplicationConstants

        #region Display Settings

        /// <summary>
        /// Created at type initialization with the type's defaults until replaced.
        /// </summary>
        private static DisplaySettings _DisplaySettings = new DisplaySettings();

        /// <summary>
        /// Where the table displays (how many columns to display 
        /// on one page.)
        /// </summary>
        public static DisplaySettings DisplaySettings
        {
            get { return ApplicationGlobal._DisplaySettings; }
            set { ApplicationGlobal._DisplaySettings = value; }
        }

        #endregion

        #region Licensing

        /// <summary>
        /// Null until a license is assigned, so license checks must handle a missing license.
        /// </summary>
        private static ProgramLicense _License;

        /// <summary>
        /// Licenses that the client may or may not own.
        /// </summary>
        public static ProgramLicense License
        {
            get { return ApplicationGlobal._License; }
            set { ApplicationGlobal._License = value; }
        }

        #endregion

        #region Application Settings

        /// <summary>
        /// Starts null, unlike the settings objects above that are built at type initialization.
        /// </summary>
        private static ApplicationSettings _ApplicationSettings = null;

        /// <summary>
        /// Settings for the program.
        /// </summary>
        public static ApplicationSettings ApplicationSettings
        {
            get { return ApplicationGlobal._ApplicationSettings; }
            set { ApplicationGlobal._ApplicationSettings = value; }
        }

        #endregion Application Settings

        #region User Application Settings
        
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private static UserApplicationSettings _UserApplicationSettings = null;

        /// <summary>
        /// User Application Settings
        /// </summary>
        public static UserApplicationSettings UserApplicationSettings
        {
            get { return ApplicationGlobal._UserApplicationSettings; }
            set { ApplicationGlobal._UserApplicationSettings = value; }
        }

        #endregion

        #region ApplicationDatabaseSettings

        /// <summary>
        /// Null until assigned; see the setter for how user details are copied in.
        /// </summary>
        private static ApplicationDatabaseSettings _ApplicationDatabaseSettings = null;

        /// <summary>
        /// Holds settings placed in a text file that bsatools uses along with other applications.
        /// </summary>
        public static ApplicationDatabaseSettings ApplicationDatabaseSettings
        {
            get { return ApplicationGlobal._ApplicationDatabaseSettings; }
            set 
            {
                // The value is stored before the copy below, so the copy changes the object the
                // caller passed in, not a separate one.
                ApplicationGlobal._ApplicationDatabaseSettings = value;

                // Both checks are needed: User can be set to null, and assigning null settings
                // must not be written to.
                if (ApplicationGlobal.User != null && ApplicationGlobal._ApplicationDatabaseSettings != null)
                {
                    // Name and email come from whatever User holds at this moment. If this is
                    // assigned while User still has the initial empty instance, they copy that
                    // instance's values.
                    ApplicationGlobal._ApplicationDatabaseSettings.UserName = ApplicationGlobal.User.Username;
                    ApplicationGlobal._ApplicationDatabaseSettings.UserEmail = ApplicationGlobal.User.Email;
                }
            }
        }

        #endregion

        #region User Database Settings

        private static UserDatabaseSettings _UserDatabaseSettings = null;

        /// <summary>
        /// Where the client should be able to see data in relationship to year/eyar or district.
        /// </summary>
        public static UserDatabaseSettings UserDatabaseSettings
        {
            get { return ApplicationGlobal._UserDatabaseSettings; }
            set { ApplicationGlobal._UserDatabaseSettings = value; }
        }

        #endregion

        #region User

        /// <summary>
        /// Starts as a new, empty User rather than null, so User is non-null until someone assigns
        /// null.
        /// </summary>
        private static User _User = new User();
        /// <summary>
        /// Logged in user's information.
        /// </summary>
        public static User User
        {
            get { return ApplicationGlobal._User; }
            set
            {                
                // The field is updated first, so the copy below reads the new user.
                ApplicationGlobal._User = value; 

                // The check reads the property, which has no side effect. When the database
                // settings are null the user is stored and nothing is copied.
                if(ApplicationGlobal.ApplicationDatabaseSettings != null)
                {
                    // Only Username is copied here, not Email. If the database settings were
                    // assigned first and then User changes, the Email there keeps the earlier
                    // user's value. Assigning a null User while database settings exist throws
                    // NullReferenceException, after _User is already null.
                    ApplicationGlobal.ApplicationDatabaseSettings.UserName = ApplicationGlobal._User.Username;
                }
            }
        }

        #endregion

        #region User Groups

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private static SecurityCategories _SecurityCategories = null;

        /// <summary>
        /// Used in updating data to the database in the BuilderTask.
        /// </summary>
        public static SecurityCategories SecurityCategories
        {
            get { return ApplicationGlobal._SecurityCategories; }
            set { ApplicationGlobal._SecurityCategories = value; }
        }

        #endregion

        #region Hardware Specs

        /// <summary>
        /// No initializer; its value is the default for its type until assigned.
        /// </summary>
        private static WorkstationHardwareSpecs _HardwareSpecs;
        public static WorkstationHardwareSpecs HardwareSpecs
        {
            get { return ApplicationGlobal._HardwareSpecs; }
            set { ApplicationGlobal._HardwareSpecs = value; }
        }        

        #endregion //Hardware Specs

        #endregion //Settings
        
        #region UserInterface
        
        /// <summary>
        /// Null until the main form's status bar is assigned; anything writing status text must
        /// check for null first.
        /// </summary>
        private static ToolStrip _StatusBar = null;
        /// <summary>
        /// The status bar of the main form.
        /// </summary>
        public static ToolStrip StatusBar
        {
            get { return ApplicationGlobal._StatusBar; }
            set { ApplicationGlobal._StatusBar = value; }
        }

        /// <summary>
        /// Null until assigned; the setter skips storing an equal reference.
        /// </summary>
        private static ProgramSetup _ProgramSetup;

        /// <summary>
        /// Can be accessed freely from anyting within BRALANORTools to access the program setup.
        /// </summary>
        public static ProgramSetup ProgramSetup
        {
            get { return ApplicationGlobal._ProgramSetup; }
            set
            {
                if (_ProgramSetup == value)
                {
                    return;
                }

                ApplicationGlobal._ProgramSetup = value;
            }
        }

        /// <summary>
        /// Held through the IMainForm interface, so code here depends only on the interface and not
        /// on the concrete form class. It is null until assigned.
        /// </summary>
        private static IMainForm _MainForm;
        public static IMainForm MainForm
        {
            get
            {
                return ApplicationGlobal._MainForm;
            }
            set 
            {
                if (_MainForm == value)
                    return;

                ApplicationGlobal._MainForm = value; 
            }
        }

        #region Icon / TreeView ImageLists

        /// <summary>
        /// Null until assigned; it is separate from TreeImageList, so filling one does not fill the
        /// other.
        /// </summary>
        private static ImageList _ImageList = null;
        public static ImageList ImageList
        {
            get { return ApplicationGlobal._ImageList; }
            set { ApplicationGlobal._ImageList = value; }
        }

        /// <summary>
        /// Image list to be used with the TreeView
        /// </summary>
        private static ImageList _TreeImageList = null;
        public static ImageList TreeImageList
        {
            get { return ApplicationGlobal._TreeImageList; }
            set { ApplicationGlobal._TreeImageList = value; }
        }

        #endregion //Icon / TreeView ImageLists
        
        #region Undoing Things

        /// <summary>
        /// Null until the first read of UndoManager or an explicit assignment.
        /// </summary>
        private static UndoManager _UndoManager = null;
        public static UndoManager UndoManager
        {
            get
            {
                if (_UndoManager == null)
                {
                    // Created on the first read with constructor argument 10. Assigning null
                    // through the setter makes the next read create a new, empty manager.
                    _UndoManager = new UndoManager(10);
                }
                return ApplicationGlobal._UndoManager;
            }
            set
            {
                if (_UndoManager == value)
                {
                    return;
                }

                ApplicationGlobal._UndoManager = value;
            }
        }

        #endregion //Undoing Things

        #region Reporting

        /// <summary>
        /// Null until a report manager is assigned, so report filling through it needs a null check
        /// while it is unset.
        /// </summary>
        private static IReportManager _ReportManager;

        /// <summary>
        /// Controls the filling of reports within BRALANORTools.
        /// </summary>
        public static IReportManager ReportManager
        {
            get { return ApplicationGlobal._ReportManager; }
            set { ApplicationGlobal._ReportManager = value; }
        }

        #endregion

        #region Table View Information Cache

        /// <summary>
        /// Created at type initialization, so the cache exists, though empty, before any table view
        /// asks for it.
        /// </summary>
        private static MelveTor.TableViewInformation.TableViewInformationManager _TableViewInformationManager = new MelveTor.TableViewInformation.TableViewInformationManager();
        public static MelveTor.TableViewInformation.TableViewInformationManager TableViewInformationManager
        {
            get { return ApplicationGlobal._TableViewInformationManager; }
            set
            {
                if (_TableViewInformationManager == value)
                {
                    return;
                }

                ApplicationGlobal._TableViewInformationManager = value;
            }
        }

        #endregion //Table View Information Cache

        #region Programatic Sorting

        private static TempAdvancedSort _TempSort = new TempAdvancedSort();

        /// <summary>
        /// No setter, so the single instance from the initializer lasts for the whole run. Callers
        /// change it in place, and each change is seen by every other reader.
        /// </summary>
        public static TempAdvancedSort TempSort
        {
            get { return ApplicationGlobal._TempSort; }
        }

        #endregion //Programatic Sorting

        #region Banks

        /// <summary>
        /// Banks is created via the ReportLoader, but this doesn't happen to be true
        /// if we are editing the file - since we request the loader to give us that particular
        /// instance.
        /// 
        /// Any builder task or UI code should not be setting this - its the job of the loaders
        /// and creators to set that.
        /// </summary>
        public static TableView BanksTableView = null;

        #endregion //Banks

        #region GIS userControlForms

        /// <summary>
        /// Holds a Type rather than an instance, and is null by default. Code that creates a form
        /// from it must check for null before creating it.
        /// </summary>
        public static Type GISCustomSetupLayersFormType = null;
        
        public static Type GISCustomParcelLayerSetupFormType = null;
                                                               
        public static Type GISCustomEditLayerFormType = null;

        /// <summary>
        /// Public fields with no accessor, so they have no equality guard, and either can be
        /// overwritten or set to null directly. Both are null until assigned.
        /// </summary>
        public static CustomSaveGISDataSetDelegate GISCustomSaveGISDataSet;
        public static CustomAfterSaveGISDataSetDelegate GISCustomAfterSaveGISDataSet;

        /// <summary>
        /// Null by default and publicly writable, so any code can replace or clear the shared
        /// control.
        /// </summary>
        public static BRALANORUserControl GISLayerControl = null;
        /// <summary>
        /// Defaults to "Parcel". The setter compares strings by value, so assigning the same text
        /// is skipped, while null is accepted and stored.
        /// </summary>
        private static string _GISRecordTypeName = "Parcel";
        public static string GISRecordTypeName
        {
            get { return _GISRecordTypeName; }
            set
            {
                if (_GISRecordTypeName == value)
                {
                    return;
                }

                _GISRecordTypeName = value;
            }
        }
        #endregion

        #endregion //UserInterface
    }
}
