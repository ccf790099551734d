/*
 * Holds per-application settings that BaseSettings persists to a database. The constructor
 * registers the table name "ApplicationSettings" and an "application" filter holding the
 * application type as an int, and sets Instance to itself so the base class reads property values
 * from this object. Most properties are backing-field pairs whose setters skip equal values and
 * otherwise raise PropertyChanged, which BaseSettings records in ChangedSettingsList once it is
 * subscribed. The folder properties marked XmlIgnore are not stored: each read rebuilds them from
 * DbInfo and the "application" filter. Collection properties compare by reference, so editing a
 * collection in place raises no notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MelveTor.Collections;
using MelveTor.Data;

using System.Xml.Serialization;

namespace MelveTor.Settings
{
    [XmlRoot(Namespace = "BaseSetting")]
    public class ApplicationSettings : BaseSettings<ApplicationSettings>
    {
        #region Private Members

        private SerializableHashtable _DictSQLFetchCommands = null;
        #endregion

        #region Public Members

        /// <summary>
        /// Created on first read, so a read never returns null, and assigning null makes the next
        /// read create a new empty table. The setter compares references, so it notifies only when
        /// a different table object is assigned.
        /// </summary>
        public SerializableHashtable DictSQLFetchCommands
        {
            get
            {
                if (_DictSQLFetchCommands == null)
                {
                    _DictSQLFetchCommands = new SerializableHashtable();
                }
                return _DictSQLFetchCommands;
            }
            set
            {
                if (_DictSQLFetchCommands == value)
                    return;

                _DictSQLFetchCommands = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DictSQLFetchCommands"));
            }
        }

        private List<string> _ListReportsForWatermark = new List<string>();
        /// <summary>
        /// The setter compares references, so Add or Remove on the returned list raises no
        /// PropertyChanged and is not recorded as a change; only assigning a different list is.
        /// </summary>
        public List<string> ListReportsForWatermark
        {
            get { return _ListReportsForWatermark; }
            set
            {
                if (_ListReportsForWatermark == value)
                    return;

                _ListReportsForWatermark = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ListReportsForWatermark"));
            }
        }

        private bool _UseAlternateMarking = false;
        public bool UseAlternateMarking
        {
            get { return _UseAlternateMarking; }
            set
            {
                if (_UseAlternateMarking == value)
                    return;

                _UseAlternateMarking = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("UseAlternateMarking"));
            }
        }

        private string _ReportWatermarkFile = string.Empty;
        public string ReportWatermarkFile
        {
            get { return _ReportWatermarkFile; }
            set
            {
                if (_ReportWatermarkFile == value)
                    return;

                _ReportWatermarkFile = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportWatermarkFile"));
            }
        }

        private int _ReportWatermarkImageOpacity = 25;
        public int ReportWatermarkImageOpacity
        {
            get { return _ReportWatermarkImageOpacity; }
            set
            {
                if (_ReportWatermarkImageOpacity == value)
                    return;

                _ReportWatermarkImageOpacity = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportWatermarkImageOpacity"));
            }
        }

        private bool _ReportWatermarkStretchToFit = true;
        public bool ReportWatermarkStretchToFit
        {
            get { return _ReportWatermarkStretchToFit; }
            set
            {
                if (_ReportWatermarkStretchToFit == value)
                    return;

                _ReportWatermarkStretchToFit = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportWatermarkStretchToFit"));
            }
        }

        private bool _ReportWatermarkKeepImageAspectRatio = false;
        public bool ReportWatermarkKeepImageAspectRatio
        {
            get { return _ReportWatermarkKeepImageAspectRatio; }
            set
            {
                if (_ReportWatermarkKeepImageAspectRatio == value)
                    return;

                _ReportWatermarkKeepImageAspectRatio = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportWatermarkKeepImageAspectRatio"));
            }
        }

        private List<string> _ListReportsForApproval = new List<string>();
        /// <summary>
        /// Same reference rule as ListReportsForWatermark: changes made inside the list are not
        /// reported.
        /// </summary>
        public List<string> ListReportsForApproval
        {
            get { return _ListReportsForApproval; }
            set
            {
                if (_ListReportsForApproval == value)
                    return;

                _ListReportsForApproval = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ListReportsForApproval"));
            }
        }

        /// <summary>
        /// Unlike the other string settings this one starts as null rather than empty, so readers
        /// must allow for null.
        /// </summary>
        private string _ReportApprovalText = null;
        public string ReportApprovalText
        {
            get { return _ReportApprovalText; }
            set
            {
                if (_ReportApprovalText == value)
                    return;

                _ReportApprovalText = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportApprovalText"));
            }
        }

        private Dictionary<string, DateTime?> _DictReportCategoryLastReadTimes = null;
        /// <summary>
        /// Created on first read and has no setter; XmlIgnore keeps it out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, DateTime?> DictReportCategoryLastReadTimes
        {
            get
            {
                if (_DictReportCategoryLastReadTimes == null)
                {
                    _DictReportCategoryLastReadTimes = new Dictionary<string, DateTime?>();
                }
                return _DictReportCategoryLastReadTimes;
            }
        }

        /// <summary>
        /// Used to hide the hardware check failure message since some users don't need to see it repeatedly
        /// </summary>
        private bool _SupressHardwareFailure = false;
        public bool SupressHardwareFailure
        {
            get { return _SupressHardwareFailure; }
            set
            {
                if (_SupressHardwareFailure == value)
                    return;

                _SupressHardwareFailure = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SupressHardwareFailure"));
            }
        }

        /// <summary>
        /// A composite format whose custom numeric section pair formats positive values and zero
        /// with group separators, two decimals and a trailing literal space, and negative values in
        /// parentheses without a sign. For example, 1234.5 becomes "1,234.50 ", -1234.5 becomes
        /// "(1,234.50)" and 0 becomes "0.00 ".
        /// </summary>
        private string _DefaultReportWriterNumberFormat = "{0:#,0.00\" \";(#,0.00)}";
        public string DefaultReportWriterNumberFormat
        {
            get { return _DefaultReportWriterNumberFormat; }
            set
            {
                if (_DefaultReportWriterNumberFormat == value)
                    return;

                _DefaultReportWriterNumberFormat = value;
            }
        }


        /// <summary>
        /// Rebuilt on every read. Returns an empty string when there is no "application" filter,
        /// which is the case after the parameterless constructor.
        /// </summary>
        [XmlIgnore]
        public string CommonApplicationFolder
        {
            get
            {
                if (FilterDictionary == null || !FilterDictionary.ContainsKey("application"))
                {
                    return string.Empty;
                }

                // The constructor stores the filter as a boxed int, which unboxes directly to the
                // enum.
                ApplicationType appType = (ApplicationType)FilterDictionary["application"];

                string commonFolder = CommonFolderTools.GetCommonFolder(DbInfo, appType);
                string appFolderName = ApplicationTypeStrings.GetString(appType);

                string resultFolder = commonFolder;
                // This is a plain substring test on the whole path. A common folder C:\Shared with
                // folder name App gives C:\Shared\App, while C:\Shared\App\Data already contains
                // App and is returned unchanged.
                if (!resultFolder.Contains(appFolderName))
                {
                    resultFolder = System.IO.Path.Combine(resultFolder, appFolderName);
                }

                return resultFolder;
            }
        }

        [XmlIgnore]
        public string CommonAttachmentFolder
        {
            get
            {
                // Path.Combine keeps the trailing separator, so the result ends in a backslash.
                // When CommonApplicationFolder is empty, the result is the relative path
                // "Attachments\".
                return System.IO.Path.Combine(CommonApplicationFolder, "Attachments\\");
            }
        }

        [XmlIgnore]
        public string CommonSavedReportsFolder
        {
            get
            {
                // Same shape as CommonAttachmentFolder, ending in "Reports\" and relative when the
                // application folder is empty.
                return System.IO.Path.Combine(CommonApplicationFolder, "Reports\\");
            }
        }

        [XmlIgnore]
        public string CommonDLLFolder
        {
            get
            {
                // Checks nothing first. A missing "application" filter, or any other exception in
                // the lookup, falls through to the catch and yields an empty string.
                try
                {
                    ApplicationType appType = (ApplicationType)FilterDictionary["application"];
                    string commonFolder = CommonFolderTools.GetCommonFolder(DbInfo, appType);
                    // Builds on the common folder itself, without the application folder name,
                    // giving <common folder>\DLLs\<application abbreviation>.
                    return System.IO.Path.Combine(commonFolder, "DLLs\\" + ApplicationTypeStrings.GetAbbreviationString(appType));
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

        }


        private string _CommonFolder = "";
        public string CommonFolder
        {
            get { return _CommonFolder; }
            set
            {
                if (_CommonFolder == value)
                    return;

                // Also raises notifications named CommonAttachmentFolder and
                // CommonDatabasesFolder. When change tracking is subscribed, each of the three
                // names becomes its own ChangedSettingsList entry.
                _CommonFolder = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("CommonFolder"));
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("CommonAttachmentFolder"));
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("CommonDatabasesFolder"));
            }
        }

        private string _LastBackupLocation = string.Empty;
        /// <summary>
        /// Marked obsolete with error set to true, so any source reference to this property fails
        /// to compile, although reflection such as GetDataTable still reads it.
        /// </summary>
        [Obsolete("This was moved to the UserApplicationSettings, it needs to be per user", true)]
        public string LastBackupLocation
        {
            get { return _LastBackupLocation; }
            set
            {
                if (_LastBackupLocation == value)
                    return;

                _LastBackupLocation = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastBackupLocation"));
            }
        }

        private string _LastBackupFilePath = string.Empty;
        /// <summary>
        /// Same compile-time block as LastBackupLocation.
        /// </summary>
        [Obsolete("This was moved to the UserApplicationSettings, it needs to be per user", true)]
        public string LastBackupFilePath
        {
            get { return _LastBackupFilePath; }
            set
            {
                if (_LastBackupFilePath == value)
                    return;

                _LastBackupFilePath = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastBackupFilePath"));
            }
        }

        private string _LastManualUpdateFilePath = string.Empty;
        public string LastManualUpdateFilePath
        {
            get { return _LastManualUpdateFilePath; }
            set
            {
                if (_LastManualUpdateFilePath == value)
                    return;

                _LastManualUpdateFilePath = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastManualUpdateFilePath"));
            }
        }

        [XmlIgnore]
        public string CommonDatabasesFolder
        {
            // Unlike the Attachments and Reports folders, this path has no trailing separator.
            get { return System.IO.Path.Combine(CommonApplicationFolder, "Databases"); }
        }

        private bool _FilterSharedDatabaseApplicationList = true;
        public bool FilterSharedDatabaseApplicationList
        {
            get { return _FilterSharedDatabaseApplicationList; }
            set
            {
                if (_FilterSharedDatabaseApplicationList == value)
                    return;

                _FilterSharedDatabaseApplicationList = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("FilterSharedDatabaseApplicationList"));
            }
        }

        private string _ReportConversionDictFile = string.Empty;
        public string ReportConversionDictFile
        {
            get { return _ReportConversionDictFile; }
            set
            {
                if (_ReportConversionDictFile == value)
                    return;

                _ReportConversionDictFile = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportConversionDictFile"));
            }
        }

        private string _ReportConversionReportDatFile = string.Empty;
        public string ReportConversionReportDatFile
        {
            get { return _ReportConversionReportDatFile; }
            set
            {
                if (_ReportConversionReportDatFile == value)
                    return;

                _ReportConversionReportDatFile = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportConversionReportDatFile"));
            }
        }

        private string _LastImportBankFilePath = string.Empty;
        public string LastImportBankFilePath
        {
            get { return _LastImportBankFilePath; }
            set
            {
                if (_LastImportBankFilePath == value)
                    return;

                _LastImportBankFilePath = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastImportBankFilePath"));
            }
        }

        private string _EmailServiceServer = string.Empty;
        public string EmailServiceServer
        {
            get { return _EmailServiceServer; }
            set
            {
                if (_EmailServiceServer == value)
                    return;

                _EmailServiceServer = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("EmailServiceServer"));
            }
        }

        private string _CommonDLLFolder = string.Empty;


        #endregion

        #region Constructors

        /// <summary>
        /// A public parameterless constructor, as XmlSerializer requires. It leaves DbInfo null,
        /// FilterDictionary empty and Instance unset, so the computed folders come back empty or
        /// relative and GetDataTable needs Instance assigned first.
        /// </summary>
        public ApplicationSettings() { }

        /// <summary>
        /// The enum is stored as an int filter value, which GetWhereClause and both insert builders
        /// write into the application column.
        /// </summary>
        public ApplicationSettings(DatabaseConnectionInformation dbInfo, ApplicationType application)
            : base(dbInfo, "ApplicationSettings", new KeyValuePair<string, object>("application", (int)application))
        {
            // Don't save an application settings using user Admin defaults
            if (application == ApplicationType.AdminDatabase || application == ApplicationType.Utility)
                ShouldSaveObject = false;

            // This self-reference is required because GetDataTable reads every property value from
            // Instance rather than from this.
            Instance = this;
        }
        #endregion
    }
}
