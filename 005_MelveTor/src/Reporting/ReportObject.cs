/*
 * Describes one report that can be created on demand: its type, origin, naming, editing and
 * visibility flags, and the arguments used to build it. GetReportInstance resolves each argument,
 * calling delegates for their value, and constructs the report type through reflection. It then
 * names the report, loads the saved layout from the UserReports table for user-origin reports, and
 * loads options. Per-user enablement and admin locking are looked up by LibraryKey, which is the
 * category name and report name joined by a dot. User-origin data such as ReportID and ReportData
 * is hidden for every other origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelveTor.Settings;
using System.ComponentModel;
using System.IO;
using MelveTor.Tools;
using MelveTor.Security.User;
using MelveTor.Data;
using System.Collections;
using System.Data;

namespace MelveTor.Reporting
{
    public static class ReportObjectCollectionTypes
    {
        // table view associated
        public static readonly string AssociatedTableView = "associatedTableView";

        // to completely override the event handler for a report
        public static readonly string ReportProcessingEventHandlerType = "reportProcessingEventHandlerType";

        // to specify a report options form
        public static readonly string ReportOptionsFormType = "reportOptionsFormType";

    }

    public sealed class ReportObject
    {

        private SecurityItem _SecurityItem;
        [DefaultValue(false)]
        public SecurityItem SecurityItem
        {
            get { return _SecurityItem; }
            set
            {
                if (_SecurityItem == value)
                    return;

                _SecurityItem = value;
            }
        }
        private bool _RequiresAdminAccess = false;
        [DefaultValue(false)]
        public bool RequiresAdminAccess
        {
            get { return _RequiresAdminAccess; }
            set
            {
                if (_RequiresAdminAccess == value)
                    return;

                _RequiresAdminAccess = value;
            }
        }

        private bool? _CompressTableWhiteSpaceSetting = null;
        [DefaultValue(null)]
        public bool? CompressTableWhiteSpaceSetting
        {
            get { return _CompressTableWhiteSpaceSetting; }
            set
            {
                if (_CompressTableWhiteSpaceSetting == value)
                    return;

                _CompressTableWhiteSpaceSetting = value;
            }
        }

        /// <summary>
        /// Turned on only by AddCustomPopulations; nothing here turns it back off.
        /// </summary>
        private bool _UseAdditionalCustomPopulations = false;
        internal bool UseAdditionalCustomPopulations
        {
            get { return _UseAdditionalCustomPopulations; }
        }

        private string[] _CustomPopulationStrings = new string[] { };
        public string[] CustomPopulationStrings
        {
            get  { return _CustomPopulationStrings; }
        }

        private Type[] _CustomPopulationFormTypes = new Type[] { };
        public Type[] CustomPopulationFormTypes
        {
            get { return _CustomPopulationFormTypes; }
        }

        private ReportOrigin _Origin;
        public ReportOrigin Origin
        {
            get { return _Origin; }
            private set { _Origin = value; }
        }

        private bool _UserEditable;
        public bool UserEditable
        {
            // Reports of User origin always read as editable. For other origins the stored flag
            // decides, so setting false on a user report has no visible effect.
            get { return Origin == ReportOrigin.User ? true : _UserEditable; }
            set
            {
                if (_UserEditable == value)
                    return;

                _UserEditable = value;
            }
        }

        private bool _SystemEditable;
        public bool SystemEditable
        {
            get { return _SystemEditable; }
            set
            {
                if (_SystemEditable == value)
                    return;

                _SystemEditable = value;
            }
        }
        
        private bool _IsEnabledByDefault = true;
        public bool IsEnabledByDefault
        {
            get { return _IsEnabledByDefault; }
            set
            {
                if (_IsEnabledByDefault == value)
                    return;

                _IsEnabledByDefault = value;
            }
        }

        private bool _VisibleToUser = true;
        public bool VisibleToUser
        {
            get { return _VisibleToUser; }
            set
            {
                if (_VisibleToUser == value)
                    return;

                _VisibleToUser = value;
            }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            internal set { _Name = value; }
        }

        private Type _BaseReportType = null;
        public Type BaseReportType
        {
            get { return _BaseReportType; }
            private set { _BaseReportType = value; }
        }

        private DateTime? _LastModifiedDate;
        public DateTime? LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set
            {
                if (value == _LastModifiedDate)
                    return;

                _LastModifiedDate = value;
            }
        }

        string _ReportCategoryName = null;
        public string ReportCategoryName
        {
            // An explicitly set name wins, then the Category's name, then an empty string. For
            // example, with no name set and Category named "Sales", this returns "Sales".
            get 
            {
                if (!string.IsNullOrEmpty(_ReportCategoryName))
                    return _ReportCategoryName;
                else if (Category != null)
                    return Category.Name;

                return string.Empty;
                    
            }
            set
            {
                if (_ReportCategoryName == value)
                    return;

                _ReportCategoryName = value;
            }
        }

        private ReportCategory _Category;
        public ReportCategory Category 
        {
            get { return _Category; }
            set { _Category = value; }
        }

        private long _ReportID = -1;
        public long ReportID
        {
            // Only User-origin reports expose a database id; every other origin reads -1, whatever
            // was passed to the constructor.
            get { return Origin == ReportOrigin.User ? _ReportID : -1; }
        }

        private ReportOrientation? _UserReportOrientation = null;
        public ReportOrientation? UserReportOrientation
        {
            get { return _UserReportOrientation; }
            set
            {
                if (_UserReportOrientation == value)
                    return;

                _UserReportOrientation = value;
            }
        }

        private string _ReportData = string.Empty;
        /// <summary>
        /// Saved layout text for user reports. Reads give an empty string and writes are ignored
        /// unless Origin is User.
        /// </summary>
        public string ReportData
        {
            get { return Origin == ReportOrigin.User ? _ReportData : string.Empty; }
            set
            {
                if (_ReportData == value || Origin != ReportOrigin.User)
                    return;

                _ReportData = value;
            }
        }

        private Dictionary<string, object> _ArgumentCollection = new Dictionary<string, object>();
        public Dictionary<string, object> ArgumentCollection
        {
            get { return _ArgumentCollection; }
        }

        private Dictionary<string, object> _ObjectCollection = new Dictionary<string, object>();
        public Dictionary<string, object> ObjectCollection
        {
            get { return _ObjectCollection; }
        }

        public string LibraryKey
        {
            // Joins category and report name, so Category "Sales" and Name "Monthly Totals" give
            // "Sales.Monthly Totals". Category must be assigned, since its Name is read directly.
            get { return string.Format("{0}.{1}", Category.Name, Name); }
        }

        /// <summary>
        /// Builds a System report whose name comes from its type.
        /// </summary>
        public ReportObject(Type reportType) : this(reportType, ReportOrigin.System, string.Empty) { }

        /// <summary>
        /// Same as the full constructor with no saved data, id -1 and no orientation.
        /// </summary>
        public ReportObject(Type reportType, ReportOrigin origin, string name) : this(reportType, origin, name, string.Empty, -1, null) { }

        public ReportObject(Type reportType, ReportOrigin origin, string name, string reportData, long reportID, ReportOrientation? reportOrientation)
        {
            _BaseReportType = reportType;
            _Origin = origin;
            _UserReportOrientation = reportOrientation;

            // Saved data and id are kept only for User origin; other origins keep the empty-data
            // and -1 defaults.
            if (origin == ReportOrigin.User)
            {
                _ReportData = reportData;
                _ReportID = reportID;
            }

            // A non-empty name is used as given; a null or empty name is replaced by the type's
            // Name passed through StringTools.SpaceString.
            if (!string.IsNullOrEmpty(name))
            {
                _Name = name;
                return;
            }

            _Name = StringTools.SpaceString(reportType.Name);
        }

        /// <summary>
        /// Sets the flag and stores both arrays as given, replacing any earlier ones. The arrays
        /// are not copied, so later changes by the caller show here.
        /// </summary>
        public void AddCustomPopulations(string[] populationStrings, Type[] populationForms)
        {
            _UseAdditionalCustomPopulations = true;
            _CustomPopulationStrings = populationStrings;
            _CustomPopulationFormTypes = populationForms;
        }

        /// <summary>
        /// Convenience overload that always loads report options.
        /// </summary>
        public IReportView GetReportInstance(int userId, long reportProfileDetailId)
        {
            return GetReportInstance(userId, reportProfileDetailId, true);
        }

        public IReportView GetReportInstance(int userId, long reportProfileDetailId, bool loadReportOptions)
        {
            IReportView newReport = null;

            ApplicationSettings appSettings = null;
            DatabaseConnectionInformation adminConnectionInformation = null;

            // Builds constructor arguments from ArgumentCollection's values in the dictionary's
            // enumeration order. A delegate value is called with no arguments and its result is
            // passed in its place, so values can be produced at creation time.
            ArrayList arguments = new ArrayList();
            foreach (object item in _ArgumentCollection.Values)
            {
                if (item is MulticastDelegate)
                {
                    MulticastDelegate managedFunction = item as MulticastDelegate;
                    object value = managedFunction.DynamicInvoke(new object[] { });
                    if (value is ApplicationSettings)
                        appSettings = value as ApplicationSettings;

                    if (value is DatabaseConnectionInformation && 
                        (value as DatabaseConnectionInformation).ApplicationType == ApplicationType.AdminDatabase)
                        adminConnectionInformation = value as DatabaseConnectionInformation;

                    arguments.Add(managedFunction.DynamicInvoke(new object[] { }));
                }
                else
                    arguments.Add(item);
            }

            try
            {
                // With arguments, Activator picks a public constructor matching their runtime
                // types; with none, the parameterless constructor is used. Any exception here,
                // such as no matching constructor, makes the method return null.
                if (arguments.Count > 0)
                    newReport = (IReportView)Activator.CreateInstance(_BaseReportType, arguments.ToArray());
                else
                    newReport = (IReportView)Activator.CreateInstance(_BaseReportType);
            }
            catch (Exception)
            {
                return null;
            }

            newReport.ReportName = Name;
            newReport.ReportCategory = ReportCategoryName;

            // User reports get their saved layout and, when one was stored, their orientation. Any
            // other origin has its orientation cleared to null.
            if (_Origin == ReportOrigin.User)
            {
                LoadUserReportData(newReport);

                if (_UserReportOrientation.HasValue)
                    newReport.UserReportOrientation = _UserReportOrientation.Value;              
            }
            else
                newReport.UserReportOrientation = null;


            // When loadReportOptions is false, the options stay unloaded and ReportOptionsLoaded
            // is not called.
            if (newReport != null & loadReportOptions)
            {
                LoadReportOptions(newReport, userId, reportProfileDetailId);
                newReport.ReportOptionsLoaded();
            }

            // Lets the created report reach this descriptor; it is set after the options are
            // loaded.
            newReport.ReportObject = this;

            return newReport;
        }

        /// <summary>
        /// Looks up LibraryKey in the user's enablement map. A missing key falls back to
        /// IsEnabledByDefault; a present one is converted with ToType&lt;bool&gt;.
        /// </summary>
        public bool IsEnabled(UserApplicationSettings userApplicationSettings)
        {
            string libraryKey = LibraryKey;

            if (!userApplicationSettings.ReportEnablementMap.ContainsKey(libraryKey))
                return _IsEnabledByDefault;
            
            return userApplicationSettings.ReportEnablementMap[libraryKey].ToType<bool>();
        }

        /// <summary>
        /// Same lookup in the admin locking map, but a missing key means unlocked.
        /// </summary>
        public bool IsLocked(AdministrationSettings adminSettings)
        {
            string libraryKey = LibraryKey;

            if (!adminSettings.ReportEditingLockedMap.ContainsKey(libraryKey))
                return false;

            return adminSettings.ReportEditingLockedMap[libraryKey].ToType<bool>();

        }

        /// <summary>
        /// True only when the VisibleToUser flag holds and the report is also enabled for this
        /// user.
        /// </summary>
        public bool IsVisible(UserApplicationSettings userApplicationSettings)
        {
            return _VisibleToUser && IsEnabled(userApplicationSettings);
        }

        private void LoadReportOptions(IReportView report, int userId, long reportProfileDetailId)
        {
            // Sets the name, category and profile detail id on the options before they are loaded.
            report.ReportOptions.SetReportInformation(report.ReportName, report.ReportCategory, reportProfileDetailId);

            // The requested user id is written into the filters only when it differs from the
            // report's own UserId.
            if (userId != report.UserId)
                report.ReportOptions.FilterDictionary["userId"] = userId;

            BaseSettingsManager.Load(report.ReportOptions);
        }

        private void LoadUserReportData(IReportView report)
        {
            // Reads the reportData column of the UserReports row whose id equals ReportID through
            // the report's admin connection, then turns it into a string.
            string inflatedReportData = StringTools.GetString(DataTools.GetDataField(report.AdminConnectionInformation, "UserReports", "reportData",
                                                                                        report.ReportDataSource.Provider.DelimitEqual("id", ReportID)));
            // The layout text is encoded as UTF-8 so every character is kept.
            byte[] rptBytes = System.Text.Encoding.UTF8.GetBytes(inflatedReportData);
            using (MemoryStream ms = new MemoryStream(rptBytes))
            {
                try
                {
                    report.LoadUserReportLayout(ms);

                    // A load that reports failure without throwing is turned into an exception
                    // carrying the combined error text.
                    if (report.LoadingReportError != null && !report.LoadingReportError.Success)
                        throw new Exception(report.LoadingReportError.GetCombinedErrorString());
                }
                catch (Exception ex)
                {
                    // Every failure, including the one raised above, is rethrown wrapped with the
                    // report's name, keeping the original as the inner exception.
                    throw new Exception("Error loading User Report Layout for Report: " + Name, ex);
                }
                finally
                {
                    ms.Close();
                }
            }

            // Reassigned after the layout load so that this object's name and category are the
            // ones left on the report.
            report.ReportName = _Name;
            report.ReportCategory = ReportCategoryName;
        }

        public override string ToString()
        {
            // Returns the given or type-derived name.
            return _Name;
        }

    }
}
