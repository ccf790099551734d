/*
 * Holds the per-database application settings that BaseSettings persists. Most are plain
 * properties whose setters skip equal values and raise PropertyChanged. The general ledger
 * properties read through GLSettings, which builds and caches a linked ledger settings object by
 * reflection, so a non-ledger database shows the ledger's values while its own fields stay as
 * fallbacks. Shared database group methods keep one group row in _sharedDBGroupRow:
 * LoadSharedDBsForCurrentGroup fills it from the admin database, and the lookup, update and
 * link-check methods read it. Static collections record deactivated application links, and
 * IsLinkedToProgram combines them with a time-limited cache of connection checks.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Win32;
using Newtonsoft.Json;
using MelveTor.Collections;
using MelveTor.DataSets;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings.Formats;
using MelveTor.Tools;
using MelveTor.Data.Auditing;
using System.Collections.Generic;
using System.Threading;
using MelveTor.ProgramLinking;
using System.Reflection;
using System.Drawing;
using MelveTor.Falcon;
using MelveTor.Licensing;
using MelveTor.SharedDataBaseGroups;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using MelveTor.Tools.ZipTools;

namespace MelveTor.Settings
{
    /// <summary>
    /// Contains Settings used
    /// with the BRALANOR Software applications
    /// </summary>
    [XmlRoot(Namespace="BaseSetting")]
    public class ApplicationDatabaseSettings : BaseSettings<ApplicationDatabaseSettings>
    {
        /// <summary>
        /// To be checked when the software is first opened and a new version, which that value has been set.
        /// At that point, any conversions that may need to be run should be done.
        /// The check will take place whether the change option is set on the Conversions & Conversion updates form.
        /// which is accessible from the Main File Maintenance Menu.
        /// </summary>
        private DateTime? _DateConverted;
        public DateTime? DateConverted
        {
            get
            {
                return _DateConverted;
            }
            set
            {
                // An equal value returns before assignment, so PropertyChanged fires only on a
                // real change. Most setters in this class follow this pattern, so assigning the
                // same value repeatedly is cheap and silent.
                if (_DateConverted == value)
                    return;
                _DateConverted = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DateConverted"));
            }
        }

        /// <summary>
        /// Whether or not the the Attachments will displayed 
        /// in order of the year they were added to the file.
        /// </summary>
        private bool _SortAttachmentsByYearAdded;
        public bool SortAttachmentsByYearAdded
        {
            get
            {
                return _SortAttachmentsByYearAdded;
            }
            set
            {
                if (_SortAttachmentsByYearAdded == value)
                    return;
                // This setter stores the value without raising PropertyChanged, so bound listeners
                // don't learn of changes. SuppressAttachmentWarnings below behaves the same way.
                _SortAttachmentsByYearAdded = value;
            }
        }
        
        /// <summary>
        /// Whether or not to suppress warning messages related to attachments.
        /// <br />
        /// This is generally set when the software is transitioning to a new
        /// version where they may be multiple attachments added to different
        /// years, but we don't want the multiple warnings from showing.
        /// </summary>
        private bool _SuppressAttachmentWarnings;
        public bool SuppressAttachmentWarnings
        {
            get
            {
                return _SuppressAttachmentWarnings;
            }
            set
            {
                if (_SuppressAttachmentWarnings == value)
                    return;
                _SuppressAttachmentWarnings = value;
            }
        }

        /// <summary>
        /// Whether or not to allow barcodes for labels on drain labels report.
        /// </summary>
        private bool _AllowBarcodeLabelsOnReports;
        public bool AllowBarcodeLabelsOnReports
        {
            get
            {
                return _AllowBarcodeLabelsOnReports;
            }
            set
            {
                if (_AllowBarcodeLabelsOnReports == value)
                    return;
                _AllowBarcodeLabelsOnReports = value;
                // The event name is passed as a string literal, so renaming the property needs the
                // literal changed too, or listeners filtering by name stop matching.
                OnPropertyChanged(new PropertyChangedEventArgs("AllowBarcodeLabelsOnReports"));
            }
        }

        /// <summary>
        /// If the user is an admin, they can manually work on another unit's data.  So
        /// they can set this value to be the ID of the unit for the web database(where they
        /// first selected the unit).  They also have to set "UseManualWebAccessUnitId to be true"
        /// </summary>
        private int _ManualAccessMyGovWebUnitId;
        /// <summary>
        /// Only GetNordevexManualUnitId reads this value, and only while
        /// UseManualAccessMyGovWebUnitId is true; otherwise the stored id is ignored.
        /// </summary>
        public int ManualAccessMyGovWebUnitId
        {
            get
            {
                return _ManualAccessMyGovWebUnitId;
            }
            set
            {
                if (_ManualAccessMyGovWebUnitId == value)
                    return;
                _ManualAccessMyGovWebUnitId = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ManualAccessMyGovWebUnitId"));
            }
        }
        /// <summary>
        /// See definition for "ManualAccessMyGovWebUnitId"
        /// </summary>
        private bool _UseManualAccessMyGovWebUnitId;
        public bool UseManualAccessMyGovWebUnitId
        {
            get
            {
                return _UseManualAccessMyGovWebUnitId; ;
            }
            set
            {
                if (_UseManualAccessMyGovWebUnitId == value)
                    return;
                _UseManualAccessMyGovWebUnitId = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseManualAccessMyGovWebUnitId"));
            }
        }

        private bool _UseAlternateAccessMyGovWebService;
        /// <summary>
        /// GetNordevexWebServiceAddress uses the alternate address only when this flag is true and
        /// AlternateAccessMyGovWebServiceAddress is not blank; either condition alone falls back to
        /// the built-in host.
        /// </summary>
        public bool UseAlternateAccessMyGovWebService
        {
            get
            {
                return _UseAlternateAccessMyGovWebService;
            }
            set
            {
                if (_UseAlternateAccessMyGovWebService == value)
                    return;
                _UseAlternateAccessMyGovWebService = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseAlternateAccessMyGovWebService"));
            }
        }
        
        /// <summary>
        /// Starts empty rather than null, so the trimming and lower-casing in
        /// GetNordevexWebServiceAddress work on a loaded default. A blank or whitespace value
        /// counts as not set there.
        /// </summary>
        private string _AlternateAccessMyGovWebServiceAddress = string.Empty;
        public string AlternateAccessMyGovWebServiceAddress
        {
            get
            {
                return _AlternateAccessMyGovWebServiceAddress;
            }
            set
            {
                if (_AlternateAccessMyGovWebServiceAddress == value)
                    return;
                _AlternateAccessMyGovWebServiceAddress = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AlternateAccessMyGovWebServiceAddress"));
            }
        }
		
        private bool _UseFAWebService = false;
        public bool UseFAWebService
        {
            get
            {
                return _UseFAWebService;
            }
            set
            {
                if (_UseFAWebService == value)
                    return;
                _UseFAWebService = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseFAWebService"));
            }
        }

        private bool _FAWebServiceDontUseGLFormat = false;
        public bool FAWebServiceDontUseGLFormat
        {
            get
            {
                return _FAWebServiceDontUseGLFormat;
            }
            set
            {
                if (_FAWebServiceDontUseGLFormat == value)
                    return;
                _FAWebServiceDontUseGLFormat = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FAWebServiceDontUseGLFormat"));
            }
        }


        /// <summary>
        /// The address defaults to the local machine and the port is kept as a string, so this
        /// class does no numeric or range check on either.
        /// </summary>
        private string _FAWebServiceAddress = "localhost";
        public string FAWebServiceAddress
        {
            get
            {
                return _FAWebServiceAddress;
            }
            set
            {
                if (_FAWebServiceAddress == value)
                    return;
                _FAWebServiceAddress = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FAWebServiceAddress"));
            }
        }
		
		private string _FAWebServicePort = "6003";
	    public string FAWebServicePort
        {
            get
            {
                return _FAWebServicePort;
            }
            set
            {
                if (_FAWebServicePort == value)
                    return;
                _FAWebServicePort = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FAWebServicePort"));
            }
        }

		/// <summary>
		/// Only the certificate file name is persisted. The full path below carries XmlIgnore and
		/// raises no change notification, so it starts empty in each loaded object and is never
		/// written back.
		/// </summary>
		private string _FAWebServiceClientCertificateFileName = "";
	    public string FAWebServiceClientCertificateFileName
        {
            get
            {
                return _FAWebServiceClientCertificateFileName;
            }
            set
            {
                if (_FAWebServiceClientCertificateFileName == value)
                    return;
                _FAWebServiceClientCertificateFileName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FAWebServiceClientCertificateFileName"));
            }
        }

        private string _FAWebServiceClientCertificateFilePath = string.Empty;
	    [XmlIgnore]
	    public string FAWebServiceClientCertificateFilePath
	    {
            get
            {
                return _FAWebServiceClientCertificateFilePath;
            }
            set
            {
                if (_FAWebServiceClientCertificateFilePath == value)
                    return;
                _FAWebServiceClientCertificateFilePath = value;
            }
	    }
		/// <summary>
		/// This applies to utilities->settings->page setup options, in general you
		/// cannot change your options like that when the system has restricted it.
		/// </summary>
        private bool _RestrictReportProfileOptionsAccess;
        public bool RestrictReportProfileOptionsAccess
        {
            get
            {
                return _RestrictReportProfileOptionsAccess;
            }
            set
            {
                if (_RestrictReportProfileOptionsAccess == value)
                    return;
                _RestrictReportProfileOptionsAccess = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RestrictReportProfileOptionsAccess"));
            }
        }

		/// <summary>
		/// This is for specific exceptions.  Migrate settings for example will
		/// override the restriction for specific users.
		/// </summary>
        private List<string> _ListUsersWhoCanChangeReportProfileOptions = new List<string>();
        /// <summary>
        /// The getter replaces a null list with an empty one. A deserializer or caller that assigns
        /// null gets an empty list on the next read, and callers can add names without a null
        /// check.
        /// </summary>
        public List<string> ListUsersWhoCanChangeReportProfileOptions
        {
            get
            {
                if (_ListUsersWhoCanChangeReportProfileOptions == null)
                {
                    // This replacement happens inside the getter without raising PropertyChanged,
                    // so listeners don't see the switch from null to empty.
                    _ListUsersWhoCanChangeReportProfileOptions = new List<string>();
                }
                return _ListUsersWhoCanChangeReportProfileOptions;
            }
            set
            {
                if (_ListUsersWhoCanChangeReportProfileOptions == value)
                    return;
                _ListUsersWhoCanChangeReportProfileOptions = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ListUsersWhoCanChangeReportProfileOptions"));
            }
        }

        /// <summary>
        /// If available, this will enable the "Previously Generated Reports" under the File Menu &gt; Print Listings Archive.
        /// Like all settings(except the minimum date setting and the maximum date setting which are at velocity object level,
        /// right now), this will only affect boxes that are open now, and that were opened after the setting was changed.
        /// </summary>
        private bool _EnablePreviouslyGeneratedReports = true;
        /// <summary>
        /// Defaults to true, so a settings record that never stored this value enables the feature.
        /// </summary>
        public bool EnablePreviouslyGeneratedReports
        {
            get
            {
                return _EnablePreviouslyGeneratedReports;
            }
            set
            {
                if (_EnablePreviouslyGeneratedReports == value)
                    return;
                _EnablePreviouslyGeneratedReports = value;
                OnPropertyChanged(new PropertyChangedEventArgs("EnablePreviouslyGeneratedReports"));
            }
        }
      

        /// <summary>
        /// When set to true, the default font in listings wizards may be only fixed-width bold or fixed-width italic.
        /// Generally, this is set to "true" since for the reports to look reasonable, that is necessary.  These
        /// were generally designed to work with the old Northwest WAN Font Family.
        /// </summary>
        private bool _ShowOnlyFixedWidthFontsForReportDefaultFonts;
        /// <summary>
        /// Defaults to false through the field initializer, whatever the summary says about the
        /// usual setting.
        /// </summary>
        public bool ShowOnlyFixedWidthFontsForReportDefaultFonts
        {
            get
            {
                return _ShowOnlyFixedWidthFontsForReportDefaultFonts;
            }
            set
            {
                if (_ShowOnlyFixedWidthFontsForReportDefaultFonts == value)
                    return;
                _ShowOnlyFixedWidthFontsForReportDefaultFonts = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowOnlyFixedWidthFontsForReportDefaultFonts"));
            }
        }

        /// <summary>
        /// Static, so one flag is shared by every settings instance in the process. XmlIgnore and
        /// the static modifier keep it out of stored settings, and the setter raises no
        /// PropertyChanged.
        /// </summary>
        private static bool _IsInDemoEmailMode = false;
        [XmlIgnore]
        public static bool IsInDemoEmailMode
        {
            get { return _IsInDemoEmailMode; }
            set
            {
                if (_IsInDemoEmailMode == value)
                    return;
                _IsInDemoEmailMode = value;
            }
        }

        /// <summary>
        /// Also static and unsaved; it is shared process-wide alongside IsInDemoEmailMode and
        /// starts empty on every run.
        /// </summary>
        private static string _DemoEmail = string.Empty;
        [XmlIgnore]
        public static string DemoEmail
        {
            get { return _DemoEmail; }
            set
            {
                if (_DemoEmail == value)
                    return;
                _DemoEmail = value;
            }
        }

        private bool _DisallowMassApproveAndDeny;
        public bool DisallowMassApproveAndDeny
        {
            get
            {
                return _DisallowMassApproveAndDeny;
            }
            set
            {
                if (_DisallowMassApproveAndDeny == value)
                    return;
                _DisallowMassApproveAndDeny = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisallowMassApproveAndDeny"));
            }
        }

        private bool _UseWebApprovals;
        public bool UseWebApprovals
        {
            get { return _UseWebApprovals; }
            set
            {
                if (_UseWebApprovals == value)
                    return;
                _UseWebApprovals = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseWebApprovals"));
            }
        }

        private bool _WarnOnAdminWorkFlowApprovals;
        public bool WarnOnAdminWorkFlowApprovals
        {
            get { return _WarnOnAdminWorkFlowApprovals; }
            set
            {
                if (_WarnOnAdminWorkFlowApprovals == value)
                    return;
                _WarnOnAdminWorkFlowApprovals = value;
                OnPropertyChanged(new PropertyChangedEventArgs("WarnOnAdminWorkFlowApprovals"));
            }
        }

        /// <summary>
        /// No longer used
        /// </summary>
        private bool _SavePerUserReportFilters;
        public bool SavePerUserReportFilters
        {
            get
            {
                return true;
            }
            set
            {
                if (_SavePerUserReportFilters == value)
                    return;
                _SavePerUserReportFilters = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SavePerUserReportFilters"));
            }
        }

        private bool _SkipInternalMachineEmailCheck;
        public bool SkipInternalMachineEmailCheck
        {
            get
            {
                return _SkipInternalMachineEmailCheck;
            }
            set
            {
                if (_SkipInternalMachineEmailCheck == value)
                    return;
                _SkipInternalMachineEmailCheck = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SkipInternalMachineEmailCheck"));
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so readers can compare it without a null
        /// check until something assigns null.
        /// </summary>
        private string _ActiveMap = string.Empty;
		public string ActiveMap
		{
			get
			{
				return _ActiveMap;
			}
			set
			{
				if (_ActiveMap == value)
					return;
				_ActiveMap = value;
				OnPropertyChanged(new PropertyChangedEventArgs("ActiveMap"));
			}
		}

		/// <summary>
        /// When a application database doesn't have a SharedDBGroup assigned,
        /// this will be the default value
		/// </summary>
		public static string DEFAULT_SHARED_DB_GROUP_NAME
		{
			// The literal is returned from a static getter, so it is never stored with the
			// settings; XmlSerializer does not write static members.
			get
			{
				return "Default";
			}
		}

		/// <summary>
		/// A user may specific none when they don't want to use a shared database group
		/// </summary>
		public static string NONE_SHARED_DB_GROUP_NAME
		{
			get
			{
				return "None";
			}
        }

		/// <summary>
		/// Fixed at false. GetSharedDatabaseForApplication therefore looks up BankModule as
		/// GeneralLedger, and IsLinkedToProgram reports BankModule as linked.
		/// </summary>
		public static bool BankModuleIsSeperateDatabase
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The setter compares references and raises no PropertyChanged. Changing members of the
		/// existing PayrollBaseSettings object is not seen here at all.
		/// </summary>
		private PayrollBaseSettings _PayrollBaseSettings = new PayrollBaseSettings();
		public PayrollBaseSettings PayrollBaseSettings
		{
			get
			{
				return _PayrollBaseSettings;
			}
			set
			{
				if (_PayrollBaseSettings == value)
					return;
				_PayrollBaseSettings = value;
			}
		}

		/// <summary>
		/// The setter compares references, so adding or removing entries in the existing table
		/// raises nothing; only assigning a different table does.
		/// </summary>
		private SerializableHashtable _ReportDataFieldsFavorites = new SerializableHashtable();
		public SerializableHashtable ReportDataFieldsFavorites
		{
			get
			{
				return _ReportDataFieldsFavorites;
			}
			set
			{
				if (_ReportDataFieldsFavorites == value)
					return;
				_ReportDataFieldsFavorites = value;
				OnPropertyChanged(new PropertyChangedEventArgs("ReportDataFieldsFavorites"));
			}
		}

		/// <summary>
		/// For third party software, such as flash
		/// </summary>
		public event System.EventHandler InterestDateChanged;

		/// <summary>
		/// Initialised to today's date when the object is built and excluded from serialization, so
		/// each session starts at the current day. Changes raise InterestDateChanged rather than
		/// PropertyChanged.
		/// </summary>
		private DateTime _InterestDate = DateTime.Now.Date;
		[XmlIgnore]
		public DateTime InterestDate
		{
			get
			{
				return _InterestDate;
			}
			set
			{
				if (_InterestDate == value)
					return;
				_InterestDate = value;
				if (InterestDateChanged != null)
					InterestDateChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Handlers receive the old date and the proposed new date by reference, and may replace
		/// the new one before it is stored.
		/// </summary>
		public event CurrentDateChangedEvent CurrentDateChanged;

		/// <summary>
		/// Like InterestDate, this starts at today's date at construction and is never stored, so
		/// each load starts on the current day.
		/// </summary>
		private DateTime _CurrentDate = DateTime.Now.Date;
		[XmlIgnore]
		public DateTime CurrentDate
		{
			get
			{
				return _CurrentDate;
			}
			set
			{
				if (_CurrentDate == value)
					return;
				// The new value is copied into a local so CurrentDateChanged can change it through
				// its ref parameter. For example, if the date is day D, the caller sets D+4 and a
				// handler rewrites it to D+3, then D+3 is stored. With no handler, the proposed
				// value is stored unchanged.
				DateTime currentValue = value;
				if (CurrentDateChanged != null)
					CurrentDateChanged(_CurrentDate, ref currentValue);
				_CurrentDate = currentValue;
			}
		}
        

		

		/// <summary>
		/// This flashes the color of the "File Date" button label.
		/// </summary>
		private bool _FlashPostDateButton = true;
		public bool FlashPostDateButton
		{
			get
			{
				return _FlashPostDateButton;
			}
			set
			{
				if (_FlashPostDateButton == value)
					return;
				_FlashPostDateButton = value;
				OnPropertyChanged(new PropertyChangedEventArgs("FlashPostDateButton"));
			}
		}

		/// <summary>
		/// New settings track every field in the audit trail unless another AuditTrackingType is
		/// saved.
		/// </summary>
		private AuditTrackingType _AuditTrailType = AuditTrackingType.AllFields;
		public AuditTrackingType AuditTrailType
		{
			get
			{
				return _AuditTrailType;
			}
			set
			{
				if (_AuditTrailType == value)
					return;
				_AuditTrailType = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AuditTrailType"));
			}
		}
		
        /// <summary>
        /// This is the group name that is used for shared databases.
        /// <b>This is user specific</b>.  So each user may be set
        /// to use a different shared Database Group
        /// </summary>
        private string _CurrentSharedDBGroupName = string.Empty;
		/// <summary>
		/// LoadSharedDBsForCurrentGroup looks up the group by this name and clears it when no such
		/// group exists. Setting it here does not reload _sharedDBGroupRow; the cached row keeps
		/// pointing at the previous group until a load runs.
		/// </summary>
		public string CurrentSharedDBGroupName
		{
			get
			{
				return _CurrentSharedDBGroupName;
			}
			set
			{
				if (_CurrentSharedDBGroupName == value)
					return;
				_CurrentSharedDBGroupName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("CurrentSharedDBGroupName"));
			}
        }
        
        /// <summary>
        /// This doesn't do anything right now.  Maybe soon.
        /// </summary>
        private bool _UseMinMaxDateRangeValidation = true;
        public bool UseMinMaxDateRangeValidation
        {
            get
            {
                return _UseMinMaxDateRangeValidation;
            }
            set
            {
                if (_UseMinMaxDateRangeValidation == value)
                    return;
                _UseMinMaxDateRangeValidation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseMinMaxDateRangeValidation"));
            }
        }
		
        /// <summary>
        /// This doesn't do anything right now.  Maybe soon.
        /// </summary>
        private DateTime _MinimumDateValueInput = SqlDateTime.MinValue.Value;
		/// <summary>
		/// Defaults to the lowest value a SQL Server datetime column can hold.
		/// MaximumDateValueInput below starts at that type's highest value, so the default range
		/// admits anything such a column can store.
		/// </summary>
		public DateTime MinimumDateValueInput
		{
			get
			{
				return _MinimumDateValueInput;
			}
			set
			{
				if (_MinimumDateValueInput == value)
					return;
				_MinimumDateValueInput = value;
				OnPropertyChanged(new PropertyChangedEventArgs("MinimumDateValueInput"));
			}
		}
		/// <summary>
        /// This doesn't do anything right now.  Maybe soon.
        /// </summary>
	    private DateTime _MaximumDateValueInput = SqlDateTime.MaxValue.Value;
		public DateTime MaximumDateValueInput
		{
			get
			{
				return _MaximumDateValueInput;
			}
			set
			{
				if (_MaximumDateValueInput == value)
					return;
				_MaximumDateValueInput = value;
				OnPropertyChanged(new PropertyChangedEventArgs("MaximumDateValueInput"));
			}
		}

	    /// <summary>
	    /// Defaults to true, so a settings record without this value uses upper case.
	    /// </summary>
	    private bool _ForceCaps = true;
		public bool ForceCaps
		{
			get
			{
				return _ForceCaps;
			}
			set
			{
				if (_ForceCaps == value)
					return;
				_ForceCaps = value;
				OnPropertyChanged(new PropertyChangedEventArgs("ForceCaps"));
			}
		}

        /// <summary>
        /// Returns the temporary override while SetTemporaryGLPostingFormat has set one, and the
        /// persisted GLPostingFormat otherwise. ClearTemporaryGLPostingFormat restores the
        /// persisted value, and the override never reaches storage because its property is
        /// XmlIgnore.
        /// </summary>
        public GLPostingFormat GetGLPostingFormat()
        {
            if (this.GLPostingFormatNonSerializable != null)
                return this.GLPostingFormatNonSerializable.Value;
            else
                return this.GLPostingFormat;
        }

        public void ClearTemporaryGLPostingFormat()
        {
            this.GLPostingFormatNonSerializable = null;
        }

        public void SetTemporaryGLPostingFormat(GLPostingFormat format)
        {
            this.GLPostingFormatNonSerializable = format;
        }

        /// <summary>
        /// Null means no override is active. It is an auto-property with no change notification, so
        /// setting it does not tell listeners that GetGLPostingFormat now returns something else.
        /// </summary>
        [XmlIgnore]
        public GLPostingFormat? GLPostingFormatNonSerializable
        {
            get;
            set;
        }

	    private GLPostingFormat _GLPostingFormat;
		public GLPostingFormat GLPostingFormat
		{
			get
			{
				return _GLPostingFormat;
			}
			set
			{
				if (_GLPostingFormat == value)
					return;
				_GLPostingFormat = value;
				OnPropertyChanged(new PropertyChangedEventArgs("GLPostingFormat"));
			}
		}

		private GLPostingReportOptions _GLPostingReportOptions;
		public GLPostingReportOptions GLPostingReportOptions
		{
			get
			{
				return _GLPostingReportOptions;
			}
			set
			{
				if (_GLPostingReportOptions == value)
					return;
				_GLPostingReportOptions = value;
				OnPropertyChanged(new PropertyChangedEventArgs("GLPostingReportOptions"));
			}
		}

		/// <summary>
		/// Defaults to true, so ledger posting is real-time unless a saved setting turns it off.
		/// </summary>
		private bool _GLPostInRealtime = true;
		public bool GLPostInRealtime
		{
			get
			{
				return _GLPostInRealtime;
			}
			set
			{
				if (_GLPostInRealtime == value)
					return;
				_GLPostInRealtime = value;
				OnPropertyChanged(new PropertyChangedEventArgs("GLPostInRealtime"));
			}
		}

        private bool _GLDontDefaultToLiveRunAfterProof;
        public bool GLDontDefaultToLiveRunAfterProof
        {
            get
            {
                return _GLDontDefaultToLiveRunAfterProof;
            }
            set
            {
                if (_GLDontDefaultToLiveRunAfterProof == value)
                    return;
                _GLDontDefaultToLiveRunAfterProof = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GLDontDefaultToLiveRunAfterProof"));
            }
        }


		/// <summary>
		/// Defaults to true for settings created before the value was ever saved.
		/// </summary>
		private bool _GenerateConvertedHistoryBalances = true;
		public bool GenerateConvertedHistoryBalances
		{
			get
			{
				return _GenerateConvertedHistoryBalances;
			}
			set
			{
				if (_GenerateConvertedHistoryBalances == value)
					return;
				_GenerateConvertedHistoryBalances = value;
				OnPropertyChanged(new PropertyChangedEventArgs("GenerateConvertedHistoryBalances"));
            }
        }

        private bool _DisableStreetSuffixUpdates;
        public bool DisableStreetSuffixUpdates
        {
            get
            {
                return _DisableStreetSuffixUpdates;
            }
            set
            {
                if (_DisableStreetSuffixUpdates == value)
                    return;
                _DisableStreetSuffixUpdates = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisableStreetSuffixUpdates"));
            }
        }

        private bool _UseGridAddressFormatting;
        public bool UseGridAddressFormatting
        {
            get
            {
                return _UseGridAddressFormatting;
            }
            set
            {
                if (_UseGridAddressFormatting == value)
                    return;
                _UseGridAddressFormatting = value;
                // The property is passed as an expression instead of a string literal, so the
                // notification follows renames of the property.
                this.NotifyPropertyChanged(() => this.UseGridAddressFormatting);
            }
        }

        private bool _DoNotAbbreviateNumbersInStreetNames;
        public bool DoNotAbbreviateNumbersInStreetNames
        {
            get
            {
                return _DoNotAbbreviateNumbersInStreetNames;
            }
            set
            {
                if (_DoNotAbbreviateNumbersInStreetNames == value)
                    return;
                _DoNotAbbreviateNumbersInStreetNames = value;
                this.NotifyPropertyChanged(() => this.DoNotAbbreviateNumbersInStreetNames);
            }
        }

		private bool _achShouldUse;
		public bool achShouldUse
		{
			get
			{
				return _achShouldUse;
			}
			set
			{
				if (_achShouldUse == value)
					return;
				_achShouldUse = value;
				OnPropertyChanged(new PropertyChangedEventArgs("achShouldUse"));
			}
        }

		

		/// <summary>
		/// Date the ACH extract is being run for
		/// </summary>
		private DateTime _ACHRunDate;
		public DateTime ACHRunDate
		{
			get
			{
				return _ACHRunDate;
			}
			set
			{
				if (_ACHRunDate == value)
					return;
				_ACHRunDate = value;
				OnPropertyChanged(new PropertyChangedEventArgs("ACHRunDate"));
			}
		}

		/// <summary>
		/// Last File ID used for ACH Extracts
		/// </summary>
        private char _LastACHID = 'A';
		/// <summary>
		/// A single character starting at 'A'. This class only stores it; any stepping to the next
		/// ID happens where the ACH extract runs.
		/// </summary>
		public char LastACHID
		{
			get
        { return _LastACHID; }
			set
			{
				if (_LastACHID == value)
					return;
				_LastACHID = value;
				OnPropertyChanged(new PropertyChangedEventArgs("LastACHID"));
			}
		}

		/// <summary>
		/// These ACH string fields have no initializer, so unlike most strings in this class they
		/// start as null rather than empty, and readers should expect null until a value is saved.
		/// </summary>
		private string _achEntryDescription;
		public string achEntryDescription
		{
			get
			{
				return _achEntryDescription;
			}
			set
			{
				if (_achEntryDescription == value)
					return;
				_achEntryDescription = value;
				OnPropertyChanged(new PropertyChangedEventArgs("achEntryDescription"));
			}
		}

		private string _achDiscretionaryData;
		public string achDiscretionaryData
		{
			get
			{
				return _achDiscretionaryData;
			}
			set
			{
				if (_achDiscretionaryData == value)
					return;
				_achDiscretionaryData = value;
				OnPropertyChanged(new PropertyChangedEventArgs("achDiscretionaryData"));
			}
		}

		private string _achUnitName;
		public string achUnitName
		{
			get
			{
				return _achUnitName;
			}
			set
			{
				if (_achUnitName == value)
					return;
				_achUnitName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("achUnitName"));
			}
		}

		/// <summary>
		/// Id Number for ACH 
		/// </summary>
		private string _achIDNum;
		public string achIDNum
		{
			get
			{
				return _achIDNum;
			}
			set
			{
				if (_achIDNum == value)
					return;
				_achIDNum = value;
				OnPropertyChanged(new PropertyChangedEventArgs("achIDNum"));
			}
		}
		

		

		private ACHIDType _achIDType;
		public ACHIDType achIDType
		{
			get
			{
				return _achIDType;
			}
			set
			{
				if (_achIDType == value)
					return;
				_achIDType = value;
				OnPropertyChanged(new PropertyChangedEventArgs("achIDType"));
			}
		}

        private string _ACHExportBank = string.Empty;
        public string ACHExportBank
        {
            get
            {
                return _ACHExportBank;
            }
            set
            {
                if (_ACHExportBank == value)
                    return;
                _ACHExportBank = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ACHExportBank"));
            }
        }

        private string _ACHExportFileName = string.Empty;
        public string ACHExportFileName
        {
            get
            {
                return _ACHExportFileName;
            }
            set
            {
                if (_ACHExportFileName == value)
                    return;
                _ACHExportFileName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ACHExportFileName"));
            }
        }

        private string _ACHExportStartCheck = string.Empty;
        public string ACHExportStartCheck
        {
            get
            {
                return _ACHExportStartCheck;
            }
            set
            {
                if (_ACHExportStartCheck == value)
                    return;
                _ACHExportStartCheck = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ACHExportStartCheck"));
            }
        }

        private string _ACHExportEndCheck = string.Empty;
        public string ACHExportEndCheck
        {
            get
            {
                return _ACHExportEndCheck;
            }
            set
            {
                if (_ACHExportEndCheck == value)
                    return;
                _ACHExportEndCheck = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ACHExportEndCheck"));
            }
        }

        private bool _AchExportGetCompanyIDFromBank = false;
        public bool AchExportGetCompanyIDFromBank
        {
            get
            {
                return _AchExportGetCompanyIDFromBank;
            }
            set
            {
                if (_AchExportGetCompanyIDFromBank == value)
                    return;
                _AchExportGetCompanyIDFromBank = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AchExportGetCompanyIDFromBank"));
            }
        }

        /// <summary>
        /// Also starts as null. The check export remembers the last bank code, file name and check
        /// type so they can be offered again.
        /// </summary>
        private string _CheckExportLastBankCode;
        public string CheckExportLastBankCode
        {
            get
            {
                return _CheckExportLastBankCode;
            }
            set
            {
                if (_CheckExportLastBankCode == value)
                    return;
                _CheckExportLastBankCode = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CheckExportLastBankCode"));
            }
        }

        private string _CheckExportLastFilename;
        public string CheckExportLastFilename
        {
            get
            {
                return _CheckExportLastFilename;
            }
            set
            {
                if (_CheckExportLastFilename == value)
                    return;
                _CheckExportLastFilename = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CheckExportLastFilename"));
            }
        }

        private CheckTypes _CheckExportLastCheckType;
        public CheckTypes CheckExportLastCheckType
        {
            get
            {
                return _CheckExportLastCheckType;
            }
            set
            {
                if (_CheckExportLastCheckType == value)
                    return;
                _CheckExportLastCheckType = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CheckExportLastCheckType"));
            }
        }

        /// <summary>
        /// For the BRALANOR online exports - obsolete
        /// </summary>
        private int _CheckExportLastCheckExportOptions = 0;
        /// <summary>
        /// Protected, so outside callers use CheckExportLastCheckExportOptionsNew, whose first
        /// value is derived from this one.
        /// </summary>
        protected int CheckExportLastCheckExportOptions
        {
            get
            {
                return _CheckExportLastCheckExportOptions;
            }
            set
            {
                if (_CheckExportLastCheckExportOptions == value)
                    return;
                _CheckExportLastCheckExportOptions = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CheckExportLastCheckExportOptions"));

            }
        }

        /// <summary>
        /// For the BRALANOR online exports
        /// </summary>
        private int? _CheckExportLastCheckExportOptionsNew = null;
        /// <summary>
        /// The newer option value is derived once from the older one when it has never been set. An
        /// old value of 0 stays 0, and any other old value n becomes n+1; for example, 2 becomes 3.
        /// After that first read the nullable field holds a value and the old property is no longer
        /// consulted.
        /// </summary>
        public int CheckExportLastCheckExportOptionsNew
        {
            get
            {
                if (!_CheckExportLastCheckExportOptionsNew.HasValue)
                {
                    if (CheckExportLastCheckExportOptions == 0)
                    {
                        _CheckExportLastCheckExportOptionsNew = 0;
                    }
                    else
                    {
                        _CheckExportLastCheckExportOptionsNew = CheckExportLastCheckExportOptions + 1;
                    }
                }
                return _CheckExportLastCheckExportOptionsNew.Value;
            }
            set
            {
                // The int value is compared with the nullable field, so the first assignment
                // always stores when the field is still null, even if the value equals what the
                // getter would derive.
                if (_CheckExportLastCheckExportOptionsNew == value)
                    return;
                _CheckExportLastCheckExportOptionsNew = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CheckExportLastCheckExportOptionsNew"));
            }
        }

		/// <summary>
		/// MinValue makes the first elapsed-time check in GLSettings exceed 60 seconds, so the
		/// first read always loads.
		/// </summary>
		private DateTime _lastGLSettingsLoad = DateTime.MinValue;
		/// <summary>
		/// Holds the loaded ledger settings object, typed as object because its class is only known
		/// at runtime through ExternalApplicationObjects.GLApplicationSettingsType.
		/// </summary>
		private object _GLSettings = null;
		[XmlIgnore]
		public object GLSettings
		{
			get
			{
				// Without connection information this object can't tell which application it
				// belongs to, so no ledger settings are offered.
				if (this.DbInfo == null)
					return null;

				// _IsGLSettingsApplicationType is set in both constructors, and this getter
				// depends on that. When this object already is the ledger settings type, it is
				// returned converted to that type instead of loading a second copy.
				if (_IsGLSettingsApplicationType.Value == true)
				{
					Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;

					return Convert.ChangeType(this, GLSettingsType);
				}

				// While the base class is saving, null is returned, so no linked load starts
				// during a save.
				if(Saving)
					return null;


				// Null when the current application type can't link to the general ledger and
				// isn't the general ledger itself.
				if (!ExternalApplicationObjects.LinkedApplicationSupported(this.DbInfo.ApplicationType, ApplicationType.GeneralLedger) && this.DbInfo.ApplicationType != ApplicationType.GeneralLedger)
					return null;

				// A database whose application type is GeneralLedger supplies its own settings, so
				// this object is returned instead of a linked copy.
				if (!_IsGLSettingsApplicationType.Value && this.DbInfo != null && this.DbInfo.ApplicationType == ApplicationType.GeneralLedger)
					return this;

				// IsLinkedToProgram may open a test connection to the linked database, but it
				// caches the result for two minutes per connection key.
				if (!this.IsLinkedToProgram(ApplicationType.GeneralLedger))
					return null;
				bool reload = false;
				// The cached object is rebuilt once more than 60 seconds have passed since the
				// last load. For example, a read 45 seconds after a load returns the cache, while
				// a read after 61 seconds builds and loads a new object.
				TimeSpan elapsedTime = DateTime.Now.Subtract(_lastGLSettingsLoad);
				if (elapsedTime.TotalSeconds > 60)
					reload = true;

				if ((_GLSettings == null || reload) && !Saving)
				{
					// The timestamp is taken before the object is created, so the 60-second window
					// counts from the start of the attempt. A failed attempt leaves _GLSettings
					// unchanged, and a null cache is retried on the next read regardless of the
					// timer.
					_lastGLSettingsLoad = DateTime.Now;
					DatabaseConnectionInformation glConnInfo = ExternalApplicationObjects.GetGLConnectionInfo(this);
					Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;

					if (glConnInfo != null && GLSettingsType != null)
					{
						try
						{
							// The ledger settings type must have a public constructor taking
							// DatabaseConnectionInformation. Activator.CreateInstance throws
							// MissingMethodException when there is none, and wraps an exception
							// thrown inside the constructor in TargetInvocationException.
							_GLSettings = Activator.CreateInstance(GLSettingsType, glConnInfo);
						}
						catch (Exception ex)
						{
							// The rethrown message names the assembly-qualified type and appends
							// two counts separated by " -- ", so a failed load shows how many
							// matching ledger assemblies were present.
							string pss = "Error Creating GLSettings: ";
							pss += GLSettingsType.AssemblyQualifiedName;
							pss += " -- ";
							int protapCount = 0;
							try
							{
								// Counts loaded assemblies with the ledger objects name that
								// expose the ledger settings type; -1 means the scan itself threw.
								Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
								foreach (Assembly asm in assemblies)
								{
									if (asm.GetName().Name == "CalleDor.GeneralLedgerObjects")
									{
										var t = asm.GetType("GeneralLedgerObjects.Settings.ApplicationDatabaseSettings");
										if (t != null)
											protapCount++;
									}
								}
							}
							catch
							{
								protapCount = -1;
							}

							pss += protapCount.ToString();

							int pesTapCount = 0;
							try
							{
								// The referencing assembly is taken from the entry assembly, then
								// the calling assembly, then the executing one. Entry can be null
								// when the process was not started from a managed executable.
								var calling = Assembly.GetEntryAssembly();
								if (calling == null)
									calling = Assembly.GetCallingAssembly();
								if (calling == null)
									calling = Assembly.GetExecutingAssembly();

								var objs = new AssemblyName[0];
								if (calling != null)
									objs = calling.GetReferencedAssemblies();
								// Counts references to the ledger objects assembly, comparing
								// names case-insensitively through ToLower on both sides; -1 again
								// marks a failed scan.
								foreach (var asmb in objs)
								{
									if (asmb.Name.ToLower() != "CalleDor.GeneralLedgerObjects".ToLower())
										continue;

									pesTapCount++;

								}
							}
							catch
							{
								pesTapCount = -1;
							}
							pss = pss + " -- " + pesTapCount.ToString();

							// The original exception is kept as the inner exception, and the
							// exception leaves this getter, so callers reading any ledger-backed
							// property can see it.
							throw new Exception(pss, ex);
						}
						

						try
						{
							// The new object is then filled from its own database by
							// BaseSettingsManager.Load. An exception there is not rethrown, and
							// the constructed object stays cached.
							BaseSettingsManager.Load(_GLSettings);
						}
						catch
						{

						}

						// If the ledger settings type has a GLFormat property whose type has a
						// ReadOnly property, that flag is set to true through reflection on the
						// loaded object. The GLFormat this class hands out for a linked ledger is
						// then marked read-only.
						PropertyInfo glFormatPropInfo = GLSettingsType.GetProperty("GLFormat");
						if (glFormatPropInfo != null)
						{
							PropertyInfo readOnlyProp = glFormatPropInfo.PropertyType.GetProperty("ReadOnly");

							if (readOnlyProp != null)
							{
								readOnlyProp.SetValue(glFormatPropInfo.GetValue(_GLSettings, null), true, null);
							}
						}
					}
				}
				return _GLSettings;
			}			
		}

		#region CR Specific
		/// <summary>
		/// Whether or not users can do a Cash Receipt Journal Entry
		/// </summary>
		private bool _AllowCRToJournalize = true;
		/// <summary>
		/// Defaults to true, so cash receipt journal entries are allowed unless a saved setting
		/// turns them off.
		/// </summary>
		public bool AllowCRToJournalize
		{
			get
			{
				return _AllowCRToJournalize;
			}
			set
			{
				if (_AllowCRToJournalize == value)
					return;
				_AllowCRToJournalize = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AllowCRToJournalize"));
			}
		}

		private bool _AP_AllowCashAccountOverrides;
		public bool AP_AllowCashAccountOverrides
		{
			get
			{
				return _AP_AllowCashAccountOverrides;
			}
			set
			{
				if (_AP_AllowCashAccountOverrides == value)
					return;
				_AP_AllowCashAccountOverrides = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AP_AllowCashAccountOverrides"));
			}
        }

		private string _AP_DefaultCheckFormat;
		public string AP_DefaultCheckFormat
		{
			get
			{
				return _AP_DefaultCheckFormat;
			}
			set
			{
				if (_AP_DefaultCheckFormat == value)
					return;
				_AP_DefaultCheckFormat = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AP_DefaultCheckFormat"));
			}
		}

		private bool _AP_PrintCheckNumOnChecks;
		public bool AP_PrintCheckNumOnChecks
		{
			get
			{
				return _AP_PrintCheckNumOnChecks;
			}
			set
			{
				if (_AP_PrintCheckNumOnChecks == value)
					return;
				_AP_PrintCheckNumOnChecks = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AP_PrintCheckNumOnChecks"));
			}
		}

		private CheckPrintingInvoiceNotes _AP_InvoiceNotesPrintingOption;
		public CheckPrintingInvoiceNotes AP_InvoiceNotesPrintingOption
		{
			get
			{
				return _AP_InvoiceNotesPrintingOption;
			}
			set
			{
				if (_AP_InvoiceNotesPrintingOption == value)
					return;
				_AP_InvoiceNotesPrintingOption = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AP_InvoiceNotesPrintingOption"));
			}
		}

		/// <summary>
		/// New settings default to creating a new check when invoices don't fit, until another
		/// CheckTooManyInvoiceAction is saved.
		/// </summary>
		private CheckTooManyInvoiceAction _AP_CheckDefaultTooManyInvoices = CheckTooManyInvoiceAction.CreateNewCheck;
		public CheckTooManyInvoiceAction AP_CheckDefaultTooManyInvoices
		{
			get
			{
				return _AP_CheckDefaultTooManyInvoices;
			}
			set
			{
				if (_AP_CheckDefaultTooManyInvoices == value)
					return;
				_AP_CheckDefaultTooManyInvoices = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AP_CheckDefaultTooManyInvoices"));
			}
		}
		
		private CheckPrintOnStub _AP_CheckDefaultPrintOnCheckStub;
		public CheckPrintOnStub AP_CheckDefaultPrintOnCheckStub
		{
			get
			{
				return _AP_CheckDefaultPrintOnCheckStub;
			}
			set
			{
				if (_AP_CheckDefaultPrintOnCheckStub == value)
					return;
				_AP_CheckDefaultPrintOnCheckStub = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AP_CheckDefaultPrintOnCheckStub"));
			}
			}
		#endregion

		#region GL Specific
		private string _PooledCashFund = string.Empty;
		public virtual string PooledCashFund
		{
			get
			{
                // When this object is the ledger settings itself, its own field is the source.
                // When no ledger settings are linked, the local field is the fallback. Otherwise
                // the linked object's PooledCashFund is read by reflection, falling back to the
                // local field when that type has no such property.
                if (_IsGLSettingsApplicationType.Value)
                    return _PooledCashFund;
				// Each read of GLSettings runs the full getter, which may recheck the link or
				// reload the ledger settings every 60 seconds, so these properties are not plain
				// field reads.
				if (this.GLSettings == null)
                    return _PooledCashFund;

				Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
				PropertyInfo propInfo = GLSettingsType.GetProperty("PooledCashFund");

				if (propInfo != null)
					return (string)propInfo.GetValue(this.GLSettings, null);
				else
					return _PooledCashFund;
			}
			// The setter writes only the local field. In a linked non-ledger database the getter
			// keeps returning the ledger's value after an assignment, and the local value only
			// shows once the link is gone.
			set
			{
				if (_PooledCashFund == value)
					return;
				_PooledCashFund = value;
				OnPropertyChanged(new PropertyChangedEventArgs("PooledCashFund"));
			}
		}

		private bool _UsePooledCash;
		/// <summary>
		/// Follows the same rules as PooledCashFund: the ledger's value by reflection when linked,
		/// and the local field otherwise. The setter also changes only the local field.
		/// </summary>
		public virtual bool UsePooledCash
		{
			get
			{
                if (_IsGLSettingsApplicationType.Value)
                    return _UsePooledCash;
				if (this.GLSettings == null)
                    return _UsePooledCash;

				Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
				PropertyInfo propInfo = GLSettingsType.GetProperty("UsePooledCash");

				if (propInfo != null)
					return (bool)propInfo.GetValue(this.GLSettings, null);
				else
					return _UsePooledCash;
			}
			set
			{
				if (_UsePooledCash == value)
					return;
				_UsePooledCash = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UsePooledCash"));
			}
		}
		
		private bool _UseSeparateGLAcessSettingsForCurrentDatabase;
		public bool UseSeparateGLAcessSettingsForCurrentDatabase
		{
			get
			{
				return _UseSeparateGLAcessSettingsForCurrentDatabase;
			}
			set
			{
				if (_UseSeparateGLAcessSettingsForCurrentDatabase == value)
					return;
				_UseSeparateGLAcessSettingsForCurrentDatabase = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UseSeparateGLAcessSettingsForCurrentDatabase"));
			}
		}

		/// <summary>
		/// Reads and writes go through the GLFormat getter. Outside loading and saving in a linked
		/// non-ledger database they therefore touch the ledger's format object, not _GLFormat. Both
		/// property names are raised because the format object and its string view change together.
		/// </summary>
		public virtual string GLFormatString
		{
			get
			{
				return GLFormat.String;
			}
			set
			{
				if (GLFormat.String == value)
					return;
				GLFormat.String = value;
				OnPropertyChanged(new PropertyChangedEventArgs("GLFormat"));
				OnPropertyChanged(new PropertyChangedEventArgs("GLFormatString"));
			}
		}

		private GLFormat _GLFormat = new GLFormat();
		public virtual GLFormat GLFormat
		{
			get
			{
				// Outside loading and saving, and once Instance is set (the dbInfo constructor
				// sets it), a non-ledger database returns the linked ledger's GLFormat object
				// itself. The GLSettings getter marked that object ReadOnly, and in that case the
				// local _GLFormat is neither read nor changed.
				if (!Loading && !Saving && Instance != null)
				{
					bool isGLDatabase = false;
					if (_IsGLSettingsApplicationType.Value)
						isGLDatabase = true;
					else if (this.DbInfo != null && this.DbInfo.ApplicationType == ApplicationType.GeneralLedger)
						isGLDatabase = true;

					if (!isGLDatabase && this.GLSettings != null)
					{
						Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
						PropertyInfo propInfo = GLSettingsType.GetProperty("GLFormat");

						if (propInfo != null)
							return (GLFormat)propInfo.GetValue(this.GLSettings, null);
					}
				}

				// An empty format string is replaced with a fixed default mask. The replacement
				// changes the stored object without raising PropertyChanged, so a value first read
				// here is saved with the default mask.
				if (_GLFormat != null && string.IsNullOrEmpty(_GLFormat.String))
					_GLFormat.String = "FFF-DDD-AAA.AAA";
				return _GLFormat;
			}
			set
			{
				if (_GLFormat == value)
					return;
				_GLFormat = value;
				OnPropertyChanged(new PropertyChangedEventArgs("GLFormat"));
			}
		}

		private bool _UseSubProjects;
		/// <summary>
		/// UseSubProjects, CheckSubProjectBudget, DueToFundMask and DueFromFundMask below all read
		/// the linked ledger value by reflection the same way. Each setter writes only the local
		/// field.
		/// </summary>
		public virtual bool UseSubProjects
		{
			get
			{
                if (_IsGLSettingsApplicationType.Value)
                    return _UseSubProjects;
                if (this.GLSettings == null)
                    return _UseSubProjects;

				Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
				PropertyInfo propInfo = GLSettingsType.GetProperty("UseSubProjects");

				if (propInfo != null)
					return (bool)propInfo.GetValue(this.GLSettings, null);
				else
					return _UseSubProjects;
			}
			set
			{
				if (_UseSubProjects == value)
					return;
				_UseSubProjects = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UseSubProjects"));
			}
		}


		private bool _CheckSubProjectBudget;
		public virtual bool CheckSubProjectBudget
		{
			get
			{
                if (_IsGLSettingsApplicationType.Value)
                    return _CheckSubProjectBudget;
                if (this.GLSettings == null)
                    return _CheckSubProjectBudget;

				Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
				PropertyInfo propInfo = GLSettingsType.GetProperty("CheckSubProjectBudget");

				if (propInfo != null)
					return (bool)propInfo.GetValue(this.GLSettings, null);
				else
					return _CheckSubProjectBudget;
			}
			set
			{
				if (_CheckSubProjectBudget == value)
					return;
				_CheckSubProjectBudget = value;
				OnPropertyChanged(new PropertyChangedEventArgs("CheckSubProjectBudget"));
			}
		}

		private string _DueToFundMask = string.Empty;
		public string DueToFundMask
		{
			get
			{
                if (_IsGLSettingsApplicationType.Value)
                    return _DueToFundMask;

				if (this.GLSettings == null)
                    return _DueToFundMask;

				Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
				PropertyInfo propInfo = GLSettingsType.GetProperty("DueToFundMask");

				if (propInfo != null)
					return (string)propInfo.GetValue(this.GLSettings, null);
				else
					return _DueToFundMask;
			}
			set
			{
				if (_DueToFundMask == value)
					return;
				_DueToFundMask = value;
				OnPropertyChanged(new PropertyChangedEventArgs("DueToFundMask"));
			}
		}

		private string _DueFromFundMask = string.Empty;
		public string DueFromFundMask
		{
			get
			{
                if (_IsGLSettingsApplicationType.Value)
                    return _DueFromFundMask;

				if (this.GLSettings == null)
                    return _DueFromFundMask;

				Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
				PropertyInfo propInfo = GLSettingsType.GetProperty("DueFromFundMask");

				if (propInfo != null)
					return (string)propInfo.GetValue(this.GLSettings, null);
				else
					return _DueFromFundMask;
			}
			set
			{
				if (_DueFromFundMask == value)
					return;
				_DueFromFundMask = value;
				OnPropertyChanged(new PropertyChangedEventArgs("DueFromFundMask"));
			}
		}

		/// <summary>
		/// Both flags stay null until SetApplicationSettingsTypeInfo runs in a constructor. The
		/// getters call .Value on them, which throws InvalidOperationException while they are still
		/// null.
		/// </summary>
		private bool? _IsGLSettingsApplicationType = null;
		private bool? _IsCRSettingsApplicationType = null;

		/// <summary>
		/// Runs its checks only once: when the ledger flag is already set, both flags are kept,
		/// because they are always assigned together.
		/// </summary>
		private void SetApplicationSettingsTypeInfo()
		{
			if (_IsGLSettingsApplicationType == null)
			{
				_IsGLSettingsApplicationType = ExternalApplicationObjects.IsApplicationSettingsObject(ApplicationType.GeneralLedger, this);
				_IsCRSettingsApplicationType = ExternalApplicationObjects.IsApplicationSettingsObject(ApplicationType.CashReceipting, this);
			}
		}

		private bool _UseDueToDueFromTable;
		public bool UseDueToDueFromTable
		{
			get
			{
                // The value is resolved in order. With a plain settings object and no linked
                // ledger it is false whatever was stored. A cash receipting settings object
                // returns its own field when pooled cash is off or no ledger is linked. Any
                // non-ledger object with a linked ledger reads the ledger's value. Everything else
                // falls back to the local field.
                if (_IsGLSettingsApplicationType.Value == false && _IsCRSettingsApplicationType.Value == false && this.GLSettings == null)
                    return false;

				if (_IsCRSettingsApplicationType.Value == true)
				{
					// UsePooledCash may itself come from the linked ledger, so whether the local
					// value is used here can depend on the ledger's pooled cash setting.
					if (this.UsePooledCash == false || this.GLSettings == null)
						return _UseDueToDueFromTable;
				}

                if (_IsGLSettingsApplicationType.Value == false && this.GLSettings != null)
                {
                    Type GLSettingsType = ExternalApplicationObjects.GLApplicationSettingsType;
                    PropertyInfo propInfo = GLSettingsType.GetProperty("UseDueToDueFromTable");

                    if (propInfo != null)
                        return (bool)propInfo.GetValue(this.GLSettings, null);
                }

                return _UseDueToDueFromTable;
			}
			set
			{
				if (_UseDueToDueFromTable == value)
					return;
				_UseDueToDueFromTable = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UseDueToDueFromTable"));
			}
		}

		#endregion

		/// <summary>
		/// Defaults to true, so city, state and zip checking is on for settings created before the
		/// value was saved.
		/// </summary>
		private bool _UseCityStateZipValidation = true;
		public bool UseCityStateZipValidation
		{
			get
			{
				return _UseCityStateZipValidation;
			}
			set
			{
				if (_UseCityStateZipValidation == value)
					return;
				_UseCityStateZipValidation = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UseCityStateZipValidation"));
			}
		}

		#region Our Information
		/// <summary>
		/// The current user.  The password is not set here.
		/// The password is at Velocity Object Level
		/// </summary>
		private string _UserName = string.Empty;
		/// <summary>
		/// Not persisted and raises no change notification. It is filled at runtime, and the shared
		/// database group methods copy it into their audit records as the acting user.
		/// </summary>
		[XmlIgnore]
		public string UserName
		{
			get
			{
				return _UserName;
			}
			set
			{
				if (_UserName == value)
					return;
				_UserName = value;
			}
		}
		/// <summary>
		/// Unused Currently
		/// Email of Current User
		/// </summary>
		private string _UserEmail = string.Empty;
		[XmlIgnore]
		public string UserEmail
		{
			get
			{
				return _UserEmail;
			}
			set
			{
				if (_UserEmail == value)
					return;
				_UserEmail = value;
			}
		}


		private string _IS_WebUnitName;
		public string IS_WebUnitName
		{
			get
			{
				return _IS_WebUnitName;
			}
			set
			{
				if (_IS_WebUnitName == value)
					return;
				_IS_WebUnitName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IS_WebUnitName"));
			}
		}

		private string _IS_WebUnitCounty;
		public string IS_WebUnitCounty
		{
			get
			{
				return _IS_WebUnitCounty;
			}
			set
			{
				if (_IS_WebUnitCounty == value)
					return;
				_IS_WebUnitCounty = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IS_WebUnitCounty"));
			}
		}

		private string _IS_WebUnitState;
		public string IS_WebUnitState
		{
			get
			{
				return _IS_WebUnitState;
			}
			set
			{
				if (_IS_WebUnitState == value)
					return;
				_IS_WebUnitState = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IS_WebUnitState"));
			}
		}

		private string _UnitName = string.Empty;
		public string UnitName
		{
			get
			{
				return _UnitName;
			}
			set
			{
				if (_UnitName == value)
					return;
				_UnitName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitName"));
			}
		}
		private string _UnitAddress = string.Empty;
		public string UnitAddress
		{
			get
			{
				return _UnitAddress;
			}
			set
			{
				if (_UnitAddress == value)
					return;
				_UnitAddress = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitAddress"));
			}
		}
		private string _UnitAddress2 = string.Empty;
		public string UnitAddress2
		{
			get
			{
				return _UnitAddress2;
			}
			set
			{
				if (_UnitAddress2 == value)
					return;
				_UnitAddress2 = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitAddress2"));
			}
		}
    	private string _UnitAddress3 = string.Empty;
		public string UnitAddress3
		{
			get
			{
				return _UnitAddress3;
			}
			set
			{
				if (_UnitAddress3 == value)
					return;
				_UnitAddress3 = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitAddress3"));
			}
		}

		private string _UnitAddress4 = string.Empty;
		public string UnitAddress4
		{
			get
			{
				return _UnitAddress4;
			}
			set
			{
				if (_UnitAddress4 == value)
					return;
				_UnitAddress4 = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitAddress4"));
			}
		}


		private string _UnitCityForExports;
		public string UnitCityForExports
		{
			get
			{
				return _UnitCityForExports;
			}
			set
			{
				if (_UnitCityForExports == value)
					return;
				_UnitCityForExports = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitCityForExports"));
			}
		}
		private string _UnitStateForExports;
		public string UnitStateForExports
		{
			get
			{
				return _UnitStateForExports;
			}
			set
			{
				if (_UnitStateForExports == value)
					return;
				_UnitStateForExports = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitStateForExports"));
			}
        }
		
		private string _UnitZipForExports;
		public string UnitZipForExports
		{
			get
			{
				return _UnitZipForExports;
			}
			set
			{
				if (_UnitZipForExports == value)
					return;
				_UnitZipForExports = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitZipForExports"));
			}
		}
		private string _UnitCountyForExports;
		public string UnitCountyForExports
		{
			get
			{
				return _UnitCountyForExports;
			}
			set
			{
				if (_UnitCountyForExports == value)
					return;
				_UnitCountyForExports = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitCountyForExports"));
			}
		}
		private string _UnitAreaCodeForExports;
		public string UnitAreaCodeForExports
		{
			get
			{
				return _UnitAreaCodeForExports;
			}
			set
			{
				if (_UnitAreaCodeForExports == value)
					return;
				_UnitAreaCodeForExports = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitAreaCodeForExports"));
			}
		}
		private string _UnitPhoneForExports;
		public string UnitPhoneForExports
		{
			get
			{
				return _UnitPhoneForExports;
			}
			set
			{
				if (_UnitPhoneForExports == value)
					return;
				_UnitPhoneForExports = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitPhoneForExports"));
			}
		}
		private string _UnitExtensionForExports;
		public string UnitExtensionForExports
		{
			get
			{
				return _UnitExtensionForExports;
			}
			set
			{
				if (_UnitExtensionForExports == value)
					return;
				// Unlike its neighbouring export fields, this setter raises no PropertyChanged, so
				// bindings on the extension are not refreshed by assignment.
				_UnitExtensionForExports = value;
			}
		}
		private string _UnitAddress2ForExports;
		public string UnitAddress2ForExports
		{
			get
			{
				return _UnitAddress2ForExports;
			}
			set
			{
				if (_UnitAddress2ForExports == value)
					return;
				_UnitAddress2ForExports = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitAddress2ForExports"));
			}
		}
    	private string _UnitPhone = string.Empty;
		public string UnitPhone
		{
			get
			{
				return _UnitPhone;
			}
			set
			{
				if (_UnitPhone == value)
					return;
				_UnitPhone = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitPhone"));
			}
		}
		private string _UnitFax = string.Empty;
		public string UnitFax
		{
			get
			{
				return _UnitFax;
			}
			set
			{
				if (_UnitFax == value)
					return;
				_UnitFax = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitFax"));
			}
		}
		private string _UnitEmail = string.Empty;
		public string UnitEmail
		{
			get
			{
				return _UnitEmail;
			}
			set
			{
				if (_UnitEmail == value)
					return;
				_UnitEmail = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitEmail"));
			}
		}
		private string _UnitWebsite = string.Empty;
		public string UnitWebsite
		{
			get
			{
				return _UnitWebsite;
			}
			set
			{
				if (_UnitWebsite == value)
					return;
				_UnitWebsite = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitWebsite"));
			}
		}
		private string _UnitFedID = string.Empty;
		public string UnitFedID
		{
			get
			{
				return _UnitFedID;
			}
			set
			{
				if (_UnitFedID == value)
					return;
				_UnitFedID = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitFedID"));
			}
		}
		private string _UnitStateID = string.Empty;
		public string UnitStateID
		{
			get
			{
				return _UnitStateID;
			}
			set
			{
				if (_UnitStateID == value)
					return;
				_UnitStateID = value;
				OnPropertyChanged(new PropertyChangedEventArgs("UnitStateID"));
			}
		}

		/// <summary>
		/// The setter has no equality check and no notification, so every assignment is stored
		/// silently.
		/// </summary>
		private Guid _Guid;
		public Guid Guid
		{
			get
			{
				return _Guid;
			}
			set
			{
				_Guid = value;
			}
		}
		#endregion

		
		#region Shared Check Reconciliation Settings
		[XmlIgnore]
		private DataSet _CheckReconciliationDataSet;
		/// <summary>
		/// This dataset, date and bank code are runtime state only. XmlIgnore keeps them out of
		/// saved settings, and their setters raise no change notification, so they are shared only
		/// through this in-memory object.
		/// </summary>
		[XmlIgnore]
		public DataSet CheckReconciliationDataSet
		{
			get
			{
				return _CheckReconciliationDataSet;
			}
			set
			{
				if (_CheckReconciliationDataSet == value)
					return;
				_CheckReconciliationDataSet = value;
			}
		}

		[XmlIgnore]
		private DateTime _CheckReconciliationDate = DateTime.MinValue;
		[XmlIgnore]
		public DateTime CheckReconciliationDate
		{
			get
			{
				return _CheckReconciliationDate;
			}
			set
			{
				if (_CheckReconciliationDate == value)
					return;
				_CheckReconciliationDate = value;
			}
		}

		[XmlIgnore]
		private string _CheckReconciliationBankCode = string.Empty;
		[XmlIgnore]
		public string CheckReconciliationBankCode
		{
			get
			{
				return _CheckReconciliationBankCode;
			}
			set
			{
				if (_CheckReconciliationBankCode == value)
					return;
				_CheckReconciliationBankCode = value;
			}
		}

		private int _CheckReconciliationCheckStatus = 0;
		/// <summary>
		/// Unlike the three values above, the status is persisted, but its setter still raises no
		/// PropertyChanged.
		/// </summary>
		public int CheckReconciliationCheckStatus
		{
			get
			{
				return _CheckReconciliationCheckStatus;
			}
			set
			{
				if (_CheckReconciliationCheckStatus == value)
					return;
				_CheckReconciliationCheckStatus = value;
			}
		}
		
		private bool _CheckReconiliationDontAskToClearEftAndAchChecks;
		public bool CheckReconiliationDontAskToClearEftAndAchChecks
		{
			get
			{
				return _CheckReconiliationDontAskToClearEftAndAchChecks;
			}
			set
			{
				if (_CheckReconiliationDontAskToClearEftAndAchChecks == value)
					return;
				_CheckReconiliationDontAskToClearEftAndAchChecks = value;
				OnPropertyChanged(new PropertyChangedEventArgs("CheckReconiliationDontAskToClearEftAndAchChecks"));
			}
		}
		#endregion
		
		#region Email Server and Field Inspection Email Settings
		private bool _AllowFieldInspectionEmailSetup;
		public bool AllowFieldInspectionEmailSetup
		{
			get
			{
				return _AllowFieldInspectionEmailSetup;
			}
			set
			{
				if (_AllowFieldInspectionEmailSetup == value)
					return;
				_AllowFieldInspectionEmailSetup = value;
				OnPropertyChanged(new PropertyChangedEventArgs("AllowFieldInspectionEmailSetup"));
			}
		}

		/// <summary>
		/// Defaults to true for settings created before the value was saved.
		/// </summary>
		private bool _DisableOutlookWarnings = true;
		public bool DisableOutlookWarnings
		{
			get
			{
				return _DisableOutlookWarnings;
			}
			set
			{
				if (_DisableOutlookWarnings == value)
					return;
				_DisableOutlookWarnings = value;
				OnPropertyChanged(new PropertyChangedEventArgs("DisableOutlookWarnings"));
			}
		}

		private EmailSystemType _EmailSystemType;
		public EmailSystemType EmailSystemType
		{
			get
			{
				return _EmailSystemType;
			}
			set
			{
				if (_EmailSystemType == value)
					return;
				_EmailSystemType = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSystemType"));
			}
		}

		private string _EmailServiceServer = string.Empty;
		public string EmailServiceServer
		{
			get
			{
				return _EmailServiceServer;
			}
			set
			{
				if (_EmailServiceServer == value)
					return;
				_EmailServiceServer = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailServiceServer"));
            }
        }

		private bool _EmailSMTPEnableSsl;
		public bool EmailSMTPEnableSsl
		{
			get
			{
				return _EmailSMTPEnableSsl;
			}
			set
			{
				if (_EmailSMTPEnableSsl == value)
					return;
				_EmailSMTPEnableSsl = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPEnableSsl"));
			}
		}
		
		private string _EmailSMTPServer = string.Empty;
		public string EmailSMTPServer
		{
			get
			{
				return _EmailSMTPServer;
			}
			set
			{
				if (_EmailSMTPServer == value)
					return;
				_EmailSMTPServer = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPServer"));
			}
		}
		
		private string _EmailSMTPFromAddress = string.Empty;
		public string EmailSMTPFromAddress
		{
			get
			{
				return _EmailSMTPFromAddress;
			}
			set
			{
				if (_EmailSMTPFromAddress == value)
					return;
				_EmailSMTPFromAddress = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPFromAddress"));
			}
		}

		private string _EmailSMTPFromName = string.Empty;
		public string EmailSMTPFromName
		{
			get
			{
				// When no sender name is stored and connection information exists, a name is
				// composed from a fixed prefix, the application type's abbreviation and a fixed
				// suffix. The fallback is never written to the field, so saving keeps the empty
				// value and the composed name follows the current application type.
				if (string.IsNullOrEmpty(_EmailSMTPFromName) && DbInfo != null)
				{
					return "BRALANOR " + ApplicationTypeStrings.GetAbbreviationString(DbInfo.ApplicationType) + " SYSTEM";
				}

				return _EmailSMTPFromName;
			}
			set
			{
				if (_EmailSMTPFromName == value)
					return;
				_EmailSMTPFromName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPFromName"));
			}
		}

		private bool _EmailSMTPUseCustomCredentials;
		public bool EmailSMTPUseCustomCredentials
		{
			get
			{
				return _EmailSMTPUseCustomCredentials;
			}
			set
			{
				if (_EmailSMTPUseCustomCredentials == value)
					return;
				_EmailSMTPUseCustomCredentials = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPUseCustomCredentials"));
			}
        }

		private string _EmailSMTPUserName = string.Empty;
		public string EmailSMTPUserName
		{
			get
			{
				return _EmailSMTPUserName;
			}
			set
			{
				if (_EmailSMTPUserName == value)
					return;
				_EmailSMTPUserName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPUserName"));
			}
        }

		/// <summary>
		/// Starts at 25, the standard SMTP port, until a different port is saved.
		/// </summary>
		private int _EmailSMTPPort = 25;
		public int EmailSMTPPort
		{
			get
			{
				return _EmailSMTPPort;
			}
			set
			{
				if (_EmailSMTPPort == value)
					return;
				_EmailSMTPPort = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPPort"));
			}
		}

		private string _EmailSMTPPassword = string.Empty;
		public string EmailSMTPPassword
		{
			get
			{
				return _EmailSMTPPassword;
			}
			set
			{
				if (_EmailSMTPPassword == value)
					return;
				_EmailSMTPPassword = value;
				OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPPassword"));
			}
		}
		#endregion

		#region Barcode Settings
		/// <summary>
		/// The last restored backup's zip comment is kept as a whole object; the setter compares
		/// references only.
		/// </summary>
		private ZipCommentInfo _LastDatabaseRestoredZipComment;
		public ZipCommentInfo LastDatabaseRestoredZipComment
		{
			get
			{
				return _LastDatabaseRestoredZipComment;
			}
			set
			{
				if (_LastDatabaseRestoredZipComment == value)
					return;
				_LastDatabaseRestoredZipComment = value;
				OnPropertyChanged(new PropertyChangedEventArgs("LastDatabaseRestoredZipComment"));
			}
		}

		/// <summary>
		/// The barcode identifiers start from fixed default strings and are stored as text, so no
		/// length or digit check happens in this class.
		/// </summary>
		private string _BarcodeIdentifier = "00";
		public string BarcodeIdentifier
		{
			get
			{
				return _BarcodeIdentifier;
			}
			set
			{
				if (_BarcodeIdentifier == value)
					return;
				_BarcodeIdentifier = value;
				OnPropertyChanged(new PropertyChangedEventArgs("BarcodeIdentifier"));
			}
		}

		private string _ServiceTypeIdentifier = "702";
		public string ServiceTypeIdentifier
		{
			get
			{
				return _ServiceTypeIdentifier;
			}
			set
			{
				if (_ServiceTypeIdentifier == value)
					return;
				_ServiceTypeIdentifier = value;
				OnPropertyChanged(new PropertyChangedEventArgs("ServiceTypeIdentifier"));
			}
		}

		private string _MailerIdentifier = "";
		public string MailerIdentifier
		{
			get
			{
				return _MailerIdentifier;
			}
			set
			{
				if (_MailerIdentifier == value)
					return;
				_MailerIdentifier = value;
				OnPropertyChanged(new PropertyChangedEventArgs("MailerIdentifier"));
			}
		}
		#endregion

        #region Elevated Privilege Settings

        private bool _AllowUsersToRunAsAdmin;
        public bool AllowUsersToRunAsAdmin
        {
            get
            {
                return _AllowUsersToRunAsAdmin;
            }
            set
            {
                if (_AllowUsersToRunAsAdmin == value)
                    return;
                _AllowUsersToRunAsAdmin = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AllowUsersToRunAsAdmin"));
            }
        }

        private string _ElevatedSecurityDomainName = string.Empty;
        public string ElevatedSecurityDomainName
        {
            get
            {
                return _ElevatedSecurityDomainName;
            }
            set
            {
                if (_ElevatedSecurityDomainName == value)
                    return;
                _ElevatedSecurityDomainName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ElevatedSecurityDomainName"));
            }
        }

        private string _ElevatedSecurityUserNameRepresentation = string.Empty;
        public string ElevatedSecurityUserNameRepresentation
        {
            get
            {
                return _ElevatedSecurityUserNameRepresentation;
            }
            set
            {
                if (_ElevatedSecurityUserNameRepresentation == value)
                    return;
                _ElevatedSecurityUserNameRepresentation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ElevatedSecurityUserNameRepresentation"));
            }
        }

        private string _ElevatedSecurityPasswordRepresentation = string.Empty;
        public string ElevatedSecurityPasswordRepresentation
        {
            get
            {
                return _ElevatedSecurityPasswordRepresentation;
            }
            set
            {
                if (_ElevatedSecurityPasswordRepresentation == value)
                    return;
                _ElevatedSecurityPasswordRepresentation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ElevatedSecurityPasswordRepresentation"));
            }
        }

        #endregion

        private bool _UseAlternateUacRoutine;
        public bool UseAlternateUacRoutine
        {
            get
            {
                return _UseAlternateUacRoutine;
            }
            set
            {
                if (_UseAlternateUacRoutine == value)
                    return;
                _UseAlternateUacRoutine = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseAlternateUacRoutine"));
            }
        }

        private bool _DontSaveBackupToNetwork;
        public bool DontSaveBackupToNetwork
        {
            get
            {
                return _DontSaveBackupToNetwork;
            }
            set
            {
                if (_DontSaveBackupToNetwork == value)
                    return;
                _DontSaveBackupToNetwork = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DontSaveBackupToNetwork"));
            }
        }

        public bool UseGoogleDrivingDirections { get { return true; } }

        private bool _UseLaserfiche = false;
        public bool UseLaserfiche
        {
            get
            {
                return _UseLaserfiche;
            }
            set
            {
                if (_UseLaserfiche == value)
                    return;
                _UseLaserfiche = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseLaserfiche"));
            }
        }
        /// <summary>
        /// When FalconAddress contains any of the four listed markers, compared case-insensitively,
        /// nothing is cleared. Otherwise the feature is switched off and the address, key and port
        /// are emptied. The database id becomes 0, which differs from the field's initial -1.
        /// </summary>
        public void ClearFalconSettings()
        {
            // ContainsCaseInsensitive is called on FalconAddress directly, so a null address
            // (possible if one was assigned) would fail before any marker is compared.
            if(this.FalconAddress.ContainsCaseInsensitive("TEST-FRONTEND") ||
               this.FalconAddress.ContainsCaseInsensitive("dev-test") ||
               this.FalconAddress.ContainsCaseInsensitive("qa-test") ||
               this.FalconAddress.ContainsCaseInsensitive("STAGE-HOST"))
            {
                return;
            }
            this.UseFalconFinancials = false;
            this.FalconAddress = string.Empty;
            this.FalconDatabaseId = 0;
            this.FalconDatabaseKey = string.Empty;
            this.FalconPort = string.Empty;
        }

        private bool _UseFalconFinancials = false;
        public bool UseFalconFinancials
        {
            get
            {
                return _UseFalconFinancials;
            }
            set
            {
                if (_UseFalconFinancials == value)
                    return;
                _UseFalconFinancials = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseFalconFinancials"));
            }
        }

        private string _FalconAddress = string.Empty;
        public string FalconAddress
        {
            get
            {
                return _FalconAddress;
            }
            set
            {
                if (_FalconAddress == value)
                    return;
                _FalconAddress = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FalconAddress"));
            }
        }

        private string _FalconPort = string.Empty;
        public string FalconPort
        {
            get
            {
                return _FalconPort;
            }
            set
            {
                if (_FalconPort == value)
                    return;
                _FalconPort = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FalconPort"));
            }
        }

        /// <summary>
        /// A new settings object starts with -1, while ClearFalconSettings resets the id to 0.
        /// </summary>
        private int _FalconDatabaseId = -1;
        public int FalconDatabaseId
        {
            get
            {
                return _FalconDatabaseId;
            }
            set
            {
                if (_FalconDatabaseId == value)
                    return;
                _FalconDatabaseId = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FalconDatabaseId"));
            }
        }

        private string _FalconDatabaseKey = "";
        public string FalconDatabaseKey
        {
            get
            {
                return _FalconDatabaseKey;
            }
            set
            {
                if (_FalconDatabaseKey == value)
                    return;
                _FalconDatabaseKey = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FalconDatabaseKey"));
            }
        }

        private bool _UseLegacyBulkCopyLogicWhenCopyingDatabase;
        public bool UseLegacyBulkCopyLogicWhenCopyingDatabase
        {
            get
            {
                return _UseLegacyBulkCopyLogicWhenCopyingDatabase;
            }
            set
            {
                if (_UseLegacyBulkCopyLogicWhenCopyingDatabase == value)
                    return;
                _UseLegacyBulkCopyLogicWhenCopyingDatabase = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseLegacyBulkCopyLogicWhenCopyingDatabase"));
            }
        }

        /// <summary>
        /// Builds a new tools object from the current address, port, id and key on every call, so
        /// later changes to these settings only affect tools created afterwards.
        /// </summary>
        public FalconDataServiceTools GetFalconDataServiceTools()
        {
            return new FalconDataServiceTools(FalconAddress, FalconPort, FalconDatabaseId, FalconDatabaseKey);
		}

		/// <summary>
		/// The parameterless constructor also lets XmlSerializer create instances. It only records
		/// which application settings type this object is, without setting Instance.
		/// </summary>
		public ApplicationDatabaseSettings()
			: base()
		{
			SetApplicationSettingsTypeInfo();
		}
		
		public ApplicationDatabaseSettings(DatabaseConnectionInformation dbInfo)
			: base(dbInfo, "ApplicationSettings") 
		{
	         // Registers this object as Instance, which the GLFormat getter requires before it
	         // will redirect to the linked ledger.
	         Instance = this;
	         // Settings built for the admin database are marked not to be saved.
	         if(dbInfo != null && dbInfo.ApplicationType == ApplicationType.AdminDatabase)
	             ShouldSaveObject = false;
			SetApplicationSettingsTypeInfo();
		}
		

		#region Shared Database methods
		/// <summary>
		/// The one cached group row that every shared database method reads. It is null until a
		/// load succeeds or SetSharedDatabases assigns a row.
		/// </summary>
		private DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupsRow _sharedDBGroupRow = null;

		/// <summary>
		/// A new SharedDBGroupsManager loads all groups from the admin database on each call. With
		/// a name set, the matching row is cached; an unknown name clears CurrentSharedDBGroupName
		/// (raising PropertyChanged) and leaves no row. A lookup exception leaves no row but keeps
		/// the name, and an empty name also leaves no row.
		/// </summary>
		public void LoadSharedDBsForCurrentGroup(DatabaseConnectionInformation dbAdminInfo)
		{
			SharedDBGroupsManager manager = new SharedDBGroupsManager(dbAdminInfo);
			manager.LoadSharedDBGroups();
			if (!string.IsNullOrEmpty(CurrentSharedDBGroupName))
			{
				try
				{
					_sharedDBGroupRow = manager.GetSharedDBGroupRow(CurrentSharedDBGroupName);
					if (_sharedDBGroupRow == null)
					{
						this.CurrentSharedDBGroupName = String.Empty;
					}
				}
				catch
				{
					_sharedDBGroupRow = null;
				}

			}
			else
			{
				_sharedDBGroupRow = null;
			}
		}
        /// <summary>
        /// Returns only a host name, not a full address. Without the alternate service enabled and
        /// a non-blank address, the built-in host is returned. Otherwise the entry is trimmed,
        /// lower-cased, stripped of an http scheme and given an https scheme, so an entry typed
        /// with an upper-case http scheme and a path comes back as its lower-case host alone. An
        /// entry that still doesn't parse as an absolute URI falls back to the built-in host.
        /// </summary>
        public string GetNordevexWebServiceAddress()
        {
            Uri nordevexServiceUri = new Uri("http://portal.example");
            if (!(this.UseAlternateAccessMyGovWebService == true && !string.IsNullOrWhiteSpace(this.AlternateAccessMyGovWebServiceAddress)))
                return nordevexServiceUri.Host;

            // Lower-casing happens before the replace, so an upper-case http scheme is removed as
            // well. An entry already starting with https passes through unchanged.
            string address = this.AlternateAccessMyGovWebServiceAddress.SafeTrim().ToLower().Replace("http://", string.Empty);
            if (!address.StartsWith("https://"))
            {
                address = "https://" + address;
            }

            Uri tempUri = null;
            if (Uri.TryCreate(address, UriKind.Absolute, out tempUri))
            {
                nordevexServiceUri = tempUri;
            }

            return nordevexServiceUri.Host;
        }
        /// <summary>
        /// Null means no manual unit override; when the override flag is on, the stored int is
        /// widened to long, so 0 is returned as a real id.
        /// </summary>
        public long? GetNordevexManualUnitId()
        {
            if (this.UseManualAccessMyGovWebUnitId)
            {
                return this.ManualAccessMyGovWebUnitId;
            }

            return null;
        }
        public bool IsSharedDBGroupLoaded()
		{
			return _sharedDBGroupRow != null;
		}

        /// <summary>
        /// Loads the group only when no row is cached. The name returned comes from the loaded row,
        /// not from CurrentSharedDBGroupName, and a missing row or a null name column both give an
        /// empty string.
        /// </summary>
        public string GetCurrentDatabaseGroupName(DatabaseConnectionInformation dbAdminInfo)
		{
			if (_sharedDBGroupRow == null)
			{
				LoadSharedDBsForCurrentGroup(dbAdminInfo);
			}
			if (!IsSharedDBGroupLoaded())
			{
				return String.Empty;
			}
			if (_sharedDBGroupRow.IssharedDBGroupNameNull())
				return String.Empty;
			return _sharedDBGroupRow.sharedDBGroupName;
		}
		
		/// <summary>
		/// Does not load anything: with no cached row, or a null column, the answer is false.
		/// </summary>
		public bool CurrentSharedDBGroupAllowsMultiDBs()
		{
			if (!IsSharedDBGroupLoaded())
				return false;
			if (_sharedDBGroupRow.IsallowMultipleDatabasesNull())
				return false;
			return _sharedDBGroupRow.allowMultipleDatabases;
		}

        /// <summary>
        /// Returns an empty array rather than null when no group can be loaded, so callers can
        /// iterate without a check.
        /// </summary>
        public SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] GetSharedDatabasesForCurrentGroup(DatabaseConnectionInformation dbAdminInfo)
		{
			if (_sharedDBGroupRow == null)
			{
				LoadSharedDBsForCurrentGroup(dbAdminInfo);
			}
            
            if (_sharedDBGroupRow == null)
            {
                return new SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[0];
            }

			SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows =
				_sharedDBGroupRow.GetSharedDatabaseGroupDetailsRows();
			return rows;
		}

		/// <summary>
		/// A group row is added to a manager's in-memory dataset and inserted together with its
		/// audit record in one transaction. Any failure rolls both back and returns a failed
		/// ErrorCode with exception details. After the commit, the new name becomes current, the
		/// group is reloaded so the cached row carries its database id, and the application
		/// database, plus the bank database when one is given, are linked to it with setLinked
		/// true.
		/// </summary>
		public ErrorCode CreateNewSharedDBGroupForApplication(string newDBGroupName, ApplicationType applicationType, DatabaseConnectionInformation newDBInfo, DatabaseConnectionInformation dbAdminInfo, DatabaseConnectionInformation bankDBInfo)
		{
			SharedDBGroupsManager manager = new SharedDBGroupsManager(dbAdminInfo);
			manager.LoadSharedDBGroups();

			SharedDBGroupsDataSet.SharedDatabaseGroupsRow row = manager.DataSet.SharedDatabaseGroups.NewSharedDatabaseGroupsRow();
			row.sharedDBGroupName = newDBGroupName;
		    manager.DataSet.SharedDatabaseGroups.AddSharedDatabaseGroupsRow(row);
            
			// The insert and the audit record share one connection and transaction, so either both
			// are written or neither is.
			using (LorreviaConnection con = new LorreviaConnection(dbAdminInfo))
			{
				con.Open();
				IDbTransaction tran = con.BeginTransaction();
				try
				{
				    DataSetTools.InsertDataRowIntoTable(con, tran, row, false);

					// ReferenceId is -1 because the audit entry refers to the management form
					// rather than a specific row.
					AuditRecord ar = new AuditRecord();
					ar.AuditType = AuditTypes.UpdateRecord;
					ar.Description = "Modified";
					ar.ReferenceId = -1;
					ar.ReferenceTable = "SharedDBGroupManagementForm";
					ar.UserName = this.UserName;
					AuditDetailItem adi = new AuditDetailItem(1, "Shared Database Settings", "GroupName", "Added Group", newDBGroupName, "<added>", AuditTypes.InsertRecord);
					adi.GroupDetailsInPreviewWindow = false;
					ar.Details.Add(adi);

					AuditManager.InsertAuditRecord(ar, con, tran);

					tran.Commit();
				}
				catch (Exception ex)
				{
					tran.Rollback();
					return new ErrorCode(false, "Error creating new shared database group: " + ExceptionTools.GetExceptionDetailsString(ex, null));
				}
			}
			this.CurrentSharedDBGroupName = newDBGroupName;
			// A fresh load is needed because the row inserted above belonged to a local manager
			// and is not the cached _sharedDBGroupRow that SetSharedDatabaseForApplication reads.
			LoadSharedDBsForCurrentGroup(dbAdminInfo);
			SetSharedDatabaseForApplication(applicationType, newDBInfo, dbAdminInfo, true);
		    if (bankDBInfo != null)
		    {
		        SetSharedDatabaseForApplication(ApplicationType.BankModule, bankDBInfo, dbAdminInfo, true);
		    }


			return new ErrorCode(true);
		}

		/// <summary>
		/// This overload leaves the detail row's isLinked column as it is.
		/// </summary>
		public ErrorCode SetSharedDatabaseForApplication(ApplicationType applicationType, DatabaseConnectionInformation newDBInfo, DatabaseConnectionInformation dbAdminInfo)
		{
			return SetSharedDatabaseForApplication(applicationType, newDBInfo, dbAdminInfo, false);
		}

        /// <summary>
        /// Loads the group if needed, then updates or creates the detail row for the application.
        /// An audit detail is collected for each changed connection field, and the row and audit
        /// record are written in one transaction. A failed write is rolled back and returned as a
        /// failed ErrorCode.
        /// </summary>
        public ErrorCode SetSharedDatabaseForApplication(ApplicationType applicationType, DatabaseConnectionInformation newDBInfo, DatabaseConnectionInformation dbAdminInfo, bool setLinked)
		{
			// With no cached row and no admin connection, nothing can be loaded, so the failed
			// ErrorCode names the current group.
			if (_sharedDBGroupRow == null)
			{
				if (dbAdminInfo != null)
				{
					LoadSharedDBsForCurrentGroup(dbAdminInfo);
				}
				if (_sharedDBGroupRow == null)
				{
					return new ErrorCode(false, "Unable to load Shared Database Group '" + this.CurrentSharedDBGroupName + "'.");
				}
			}

			// The lookup maps BankModule to GeneralLedger and the work order family to WorkOrder,
			// so those application types share one detail row.
			SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row = GetSharedDatabaseForApplication(applicationType, _sharedDBGroupRow);
			bool isNew = false;
			if (row == null)
			{
				// A new detail row is created from the group's dataset table but not added to it.
				// It is written to the database below, but it doesn't appear among the cached
				// group's detail rows until the group is loaded again.
				row = (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow)_sharedDBGroupRow.Table.DataSet.Tables["SharedDatabaseGroupDetails"].NewRow();
				isNew = true;
			}

			string groupName = _sharedDBGroupRow.sharedDBGroupName;
			// Two forms of the link label are built: the raw enum name serves as the audit field
			// name, and the StringTools.SpaceString form as its description.
			string linkedNew = groupName + " - " + newDBInfo.ApplicationType.ToString() + " - Linked";
			string linked = groupName + " - " + StringTools.SpaceString(newDBInfo.ApplicationType.ToString()) + " - Linked";
			string applicationName = StringTools.SpaceString(applicationType.ToString());

			AuditRecord ar = new AuditRecord();
			ar.AuditType = AuditTypes.UpdateRecord;
			ar.Description = "Modified";
			ar.ReferenceId = -1;
			ar.ReferenceTable = "SharedDBGroupManagementForm";
			ar.UserName = this.UserName;
			// The stored application value comes from newDBInfo, not from the applicationType
			// argument. Later lookups match on this stored value after mapping.
			row.application = (int)newDBInfo.ApplicationType;
			row.databaseBackupFolder = string.Empty;
			row.databaseDataFolder = newDBInfo.DataFolder;
			AuditDetailItem adi = null;
			// Each old value is compared before being overwritten, so an audit detail records only
			// real changes, with the old and new values.
			if (row.databaseLogin != newDBInfo.DatabaseUser)
			{
				adi = new AuditDetailItem(1, "Shared Database Settings", "DBLogin", groupName + " - " + applicationName + " - DB Login", row.databaseLogin, newDBInfo.DatabaseUser, AuditTypes.UpdateRecord);
				adi.GroupDetailsInPreviewWindow = false;
				ar.Details.Add(adi);
			}
			row.databaseLogin = newDBInfo.DatabaseUser;
			if (row.databaseName != newDBInfo.DatabaseName)
			{
				adi = new AuditDetailItem(1, "Shared Database Settings", "DBName", groupName + " - " + applicationName + " - DB Name", row.databaseName, newDBInfo.DatabaseName, AuditTypes.UpdateRecord);
				adi.GroupDetailsInPreviewWindow = false;
				ar.Details.Add(adi);
			}
			row.databaseName = newDBInfo.DatabaseName;
			if (row.databaseServer != newDBInfo.ServerName)
			{
				adi = new AuditDetailItem(1, "Shared Database Settings", "DBSever", groupName + " - " + applicationName + " - DB Sever", row.databaseServer, newDBInfo.ServerName, AuditTypes.UpdateRecord);
				adi.GroupDetailsInPreviewWindow = false;
				ar.Details.Add(adi);
			}
			row.databaseServer = newDBInfo.ServerName;
			row.databaseType = (int)newDBInfo.DBType;
			if (row.databaseName != newDBInfo.DatabaseName)
			{
				adi = new AuditDetailItem(1, "Shared Database Settings", "DBPassword", groupName + " - " + applicationName + " - DB Password", "<Changed>", "<Encrypted>", AuditTypes.UpdateRecord);
				adi.GroupDetailsInPreviewWindow = false;
				ar.Details.Add(adi);
			}
			// The password is passed to SetPassword rather than assigned directly; the audit
			// detail for it, when added, holds fixed placeholder text instead of the password.
			row.SetPassword(newDBInfo.DatabasePassword);
			if (isNew)
			{
				// Only a new row needs the group's id; an existing row keeps its own.
				row.sharedDatabaseGroupID = _sharedDBGroupRow.id;
			}
			if (setLinked)
			{
				// A link change is audited only when the row wasn't already linked. Without
				// setLinked, isLinked keeps its current value.
				if (row.isLinked != 1)
				{
					adi = new AuditDetailItem(1, "Shared Database Settings", linkedNew, linked, "No", "Yes", AuditTypes.UpdateRecord);
					adi.GroupDetailsInPreviewWindow = false;
					ar.Details.Add(adi);
				}
				row.isLinked = 1;
			}
			using (LorreviaConnection con = new LorreviaConnection(dbAdminInfo))
			{
				con.Open();
				IDbTransaction tran = con.BeginTransaction();
				try
				{
					// New rows are inserted and existing ones updated by matching the "id" column.
					if (isNew)
					{
						DataSetTools.InsertDataRowIntoTable(con, tran, row, false);
					}
					else
					{
						DataSetTools.UpdateDataRowToTable(con, tran, "id", row);
					}


					AuditManager.InsertAuditRecord(ar, con, tran);

					tran.Commit();
				}
				catch (Exception ex)
				{
					tran.Rollback();
					return new ErrorCode(false, "Settings the shared database failed with the following error: " + ExceptionTools.GetExceptionDetailsString(ex, null));
				}
			}
			return new ErrorCode(true);
		}


		/// <summary>
		/// Returns null when no group can be loaded, including when dbAdminInfo is null and nothing
		/// is cached.
		/// </summary>
		public SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow GetSharedDatabaseForApplication(ApplicationType applicationType, DatabaseConnectionInformation dbAdminInfo)
		{
			if (_sharedDBGroupRow == null)
			{
				if (dbAdminInfo != null)
				{
					LoadSharedDBsForCurrentGroup(dbAdminInfo);
				}
				if (_sharedDBGroupRow == null)
				{
					return null;
				}
			}

			return GetSharedDatabaseForApplication(applicationType, _sharedDBGroupRow);
		}

		/// <summary>
		/// Folds InventoryManagement and FleetManagement into WorkOrder, so all three share one
		/// shared database entry; for example, FleetManagement comes back as WorkOrder, and every
		/// other type comes back unchanged.
		/// </summary>
		public static ApplicationType GetModifiedApplicationType(ApplicationType applicationType)
		{
			switch (applicationType)
			{
                case ApplicationType.InventoryManagement:
                case ApplicationType.FleetManagement:
				case ApplicationType.WorkOrder:
                    applicationType = ApplicationType.WorkOrder;
                    break;
			}

			return applicationType;
		}
        /// <summary>
        /// Returns the first detail row whose application matches after BankModule is read as
        /// GeneralLedger and the work order family is folded together. Rows with a null application
        /// are skipped, and a null group or no match returns null.
        /// </summary>
        public SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow GetSharedDatabaseForApplication(ApplicationType applicationType, SharedDBGroupsDataSet.SharedDatabaseGroupsRow sharedDBGroupRow)
		{
			if (sharedDBGroupRow == null)
				return null;

			if (BankModuleIsSeperateDatabase == false && applicationType == ApplicationType.BankModule)
			{
				applicationType = ApplicationType.GeneralLedger;
			}

			applicationType = GetModifiedApplicationType(applicationType);

			SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows =
				sharedDBGroupRow.GetSharedDatabaseGroupDetailsRows();
			foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
			{
				if (!row.IsapplicationNull() && row.application == ((int)applicationType))
				{
					return row;
				}
			}

			return null;
		}

		/// <summary>
		/// Replaces the cached group row directly, without loading. Passing null makes later calls
		/// load again from the admin database.
		/// </summary>
		public void SetSharedDatabases(SharedDBGroupsDataSet.SharedDatabaseGroupsRow sharedDBGroupRow)
		{
			if (_sharedDBGroupRow == sharedDBGroupRow)
				return;
			_sharedDBGroupRow = sharedDBGroupRow;
		}
		/// <summary>
		/// Returns the cached row itself, not a copy, so changes made to it by callers are seen by
		/// every method here.
		/// </summary>
		public SharedDBGroupsDataSet.SharedDatabaseGroupsRow GetSharedDatabaseGroupRow()
		{
			return _sharedDBGroupRow;
        }
        #endregion

        #region Deactived Application Links

        /// <summary>
        /// Maps a connection key to the time of its last connection attempt. It is static and
        /// public, so every settings instance and thread shares it, and IsLinkedToProgram updates
        /// it under lockObject.
        /// </summary>
        public static Dictionary<string, DateTime> lastCheckedApplicationConnection = new Dictionary<string, DateTime>();
        /// <summary>
        /// These static collections are shared by all instances. SetLinkDeactivated and
        /// ClearDeactivatedLinks change them under lockObject, and entries stay until
        /// ClearDeactivatedLinks runs.
        /// </summary>
        private static List<ApplicationType> deactivatedLinks = new List<ApplicationType>();
        private static Dictionary<ApplicationType, string> dictDeactivatedReasons = new Dictionary<ApplicationType, string>();
        private static Dictionary<ApplicationType, string> dictDeactivatedCurrentVersion = new Dictionary<ApplicationType, string>();
        private static Dictionary<ApplicationType, string> dictDeactivatedRequiredVersion = new Dictionary<ApplicationType, string>();
        public static object lockObject = new object();

        /// <summary>
        /// When a linked program is no longer linked to the SharedDBGroup, it is added to this list
        /// programatically, so that checks can pass without have to check the sql table link data.
        /// This is only reset when the database changes in classic mode, and when the shared database
        /// group changes in MTM mode.
        /// </summary>
        public static List<ApplicationType> DeactivatedLinks
        {
            get
            {
                return deactivatedLinks;
            }
        }

        public static Dictionary<ApplicationType, string> DictDeactivatedReasons
        {
            get { return dictDeactivatedReasons; }
        }
        public static Dictionary<ApplicationType, string> DictDeactivatedCurrentVersion
        {
            get { return dictDeactivatedCurrentVersion; }
        }
        public static Dictionary<ApplicationType, string> DictDeactivatedRequiredVersion
        {
            get { return dictDeactivatedRequiredVersion; }
        }

        /// <summary>
        /// Builds a message listing each deactivated application, one per line, with ": reason"
        /// appended when a reason is stored. With no entries it returns empty, and the heading
        /// switches between singular and plural wording for one entry versus several.
        /// </summary>
        public virtual string GetDeactivatedLinkMessage()
        {
            if (deactivatedLinks.Count == 0)
                return string.Empty;
            var sb = new System.Text.StringBuilder();
            if (deactivatedLinks.Count == 1)
            {
                sb.Append("The following application is linked in your current Shared Database Group, ");
                sb.Append("however the link has been disabled because its database needs to be updated:\n\n");
            }
            else
            {
                sb.Append("The following applications are linked in your current Shared Database Group, ");
                sb.Append("however the links have been disabled because their databases need to be updated:\n\n");
            }
            foreach (var app in deactivatedLinks)
            {
                string reason = string.Empty;
                if (dictDeactivatedReasons.ContainsKey(app))
                    reason = dictDeactivatedReasons[app];

                sb.Append(ApplicationTypeStrings.GetString(app));
                if (string.IsNullOrEmpty(reason))
                    sb.Append("\n");
                else
                    sb.Append(": " + reason + "\n");
            }
            return sb.ToString();
        }

        public bool IsLinkDeactivated(ApplicationType application)
        {
            return deactivatedLinks.Contains(application);
        }

        /// <summary>
        /// Stores empty strings for the two version values.
        /// </summary>
        public void SetLinkDeactivated(ApplicationType application, string reason)
		{
            SetLinkDeactivated(application, reason, string.Empty, string.Empty);
        }
        /// <summary>
        /// The first deactivation of an application wins: a repeated call returns early, so its
        /// reason and versions do not replace the stored ones.
        /// </summary>
        public void SetLinkDeactivated(ApplicationType application, string reason, string currentVersion, string requiredVersion)
        {
            lock (lockObject)
            {
                if (deactivatedLinks.Contains(application))
                    return;
                deactivatedLinks.Add(application);

                dictDeactivatedReasons[application] = reason;
                dictDeactivatedCurrentVersion[application] = currentVersion;
                dictDeactivatedRequiredVersion[application] = requiredVersion;
            }
        }

        /// <summary>
        /// Empties the list and all three dictionaries under one lock, so no reader holding the
        /// lock sees a list entry without its details.
        /// </summary>
        public void ClearDeactivatedLinks()
        {
            lock (lockObject)
            {
                deactivatedLinks.Clear();

                dictDeactivatedReasons.Clear();
                dictDeactivatedCurrentVersion.Clear();
                dictDeactivatedRequiredVersion.Clear();
            }
        }
        #endregion
        #region Linked Programs
        public bool IsLinkedToProgram(ApplicationType application)
        {
            return IsLinkedToProgram(application, false);
        }

        /// <summary>
        /// Checks are ordered from cheapest to costliest. Fixed rules for BankModule, the current
        /// application, the work order family and the payroll family answer at once. Next come the
        /// GeneralLedger-from-DrainLedger exclusion, the cached group, the deactivated list and the
        /// detail row's flags. A live connection test runs only when the last one for that database
        /// is more than two minutes old or a check is forced.
        /// </summary>
        public bool IsLinkedToProgram(ApplicationType application, bool forceConnectionCheck)
        {
            if (BankModuleIsSeperateDatabase == false && application == ApplicationType.BankModule)
            {
                return true;
            }
            // This comparison uses the requested type before mapping, so asking for the current
            // database's own type is always true.
            if (this.DbInfo != null && application == this.DbInfo.ApplicationType)
                return true;

            // After mapping, the deactivated list and the detail rows are searched under WorkOrder
            // for inventory and fleet requests.
            application = GetModifiedApplicationType(application);

            if (this.DbInfo != null)
            {
                if ((application == ApplicationType.InventoryManagement || application == ApplicationType.FleetManagement || application == ApplicationType.WorkOrder) &&
                    (this.DbInfo.ApplicationType == ApplicationType.InventoryManagement || this.DbInfo.ApplicationType == ApplicationType.FleetManagement || this.DbInfo.ApplicationType == ApplicationType.WorkOrder))
                {
                    return true;
                }
                //I'm not going to use the current actual database type, because we could be referring to another databases seetings, so let's just always stick 
                //to the applications, that said, HrPostBeta and Payroll are basically the same.
                if (new[] { ApplicationType.Payroll, ApplicationType.Timesheets, ApplicationType.HRPostBeta }.Contains(application) && new[] { ApplicationType.Payroll, ApplicationType.Timesheets, ApplicationType.HRPostBeta }.Contains(this.DbInfo.ApplicationType))
                    return true;
            }

            // A DrainLedger database never counts as linked to the general ledger, whatever its
            // group says.
            if (application == ApplicationType.GeneralLedger && this.DbInfo != null && this.DbInfo.ApplicationType == ApplicationType.DrainLedger)
            {
                return false;
            }

            bool isLinked = false;

            // Without a loaded group there is nothing to check, so the answer is false; this
            // method never loads the group itself.
            if (_sharedDBGroupRow == null)
            {
                return isLinked;
            }

            lock (lockObject)
            {
                if (deactivatedLinks.Contains(application))
                    return false;
            }

            SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = _sharedDBGroupRow.GetSharedDatabaseGroupDetailsRows();
            foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
            {
                // Only the first detail row for the application is used; the loop ends at it
                // whether the check passes or fails.
                if (row.application == (int)application)
                {
                    if (row.isLinked == 0)
                        return false;
                    if (string.IsNullOrEmpty(row.databaseServer))
                        return false;
                    if (string.IsNullOrEmpty(row.databaseName))
                        return false;

                    // The key combines the application, database name and server with "$"
                    // separators, so the same database used by two applications is timed
                    // separately.
                    string connectionKey = application.ToString() + "$" + row.databaseName + "$" + row.databaseServer;
                    bool execute = false;
                    if (lastCheckedApplicationConnection.ContainsKey(connectionKey) == false)
                    {
                        execute = true;
                    }
                    else
                    {
                        // Connections are rechecked after two minutes. For example, a check 90
                        // seconds after the last attempt returns linked without connecting, while
                        // one after 150 seconds opens a test connection.
                        TimeSpan spn = DateTime.Now.Subtract(lastCheckedApplicationConnection[connectionKey]);
                        if (spn.TotalMinutes > 2)
                            execute = true;
                    }

                    if (forceConnectionCheck)
                        execute = true;

                    if (!execute)
                    {
                        isLinked = true;
                        break;
                    }

                    try
                    {
                        // A five-second connect timeout keeps an unreachable server from holding
                        // up the caller. Under a debugger on the two named machines it drops to
                        // one second.
                        string connString = row.DbConnectionInfo.ConnectionString + ";Connect Timeout=5";
                        if (Debugger.IsAttached)
                        {
                            if (Environment.MachineName.ToLower().Contains("DevOne".ToLower()) || Environment.MachineName.ToLower().Contains("DevTwo".ToLower()))
                            {
                                connString = row.DbConnectionInfo.ConnectionString + ";Connect Timeout=1";
                            }
                        }

                        // A test connection that opens and closes marks the program as linked; any
                        // exception leaves the result false.
                        using (LorreviaConnection connection = new LorreviaConnection(row.DbConnectionInfo.DBType, connString))
                        {
                            connection.Open();
                            connection.Close();
                            isLinked = true;
                        }
                        break;
                    }
                    catch
                    {
                        break;
                    }
                    finally
                    {
                        // The attempt time is recorded in finally, so it is stored whether or not
                        // the connection opened.
                        lock (lockObject)
                        {
                            if (lastCheckedApplicationConnection.ContainsKey(connectionKey))
                            {
                                lastCheckedApplicationConnection[connectionKey] = DateTime.Now;
                            }
                            else
                            {
                                lastCheckedApplicationConnection.Add(connectionKey, DateTime.Now);
                            }
                        }
                    }
                }
            }

            return isLinked;
        }
        #endregion
    }
}
