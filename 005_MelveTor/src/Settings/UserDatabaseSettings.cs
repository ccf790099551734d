/*
 * Holds one user's settings: window and screen state, quick-text choices, GIS and map options,
 * search and table layout tables, and report preferences. Construction with a user id passes the
 * connection information, the name "UserDatabaseSettings" and one or two key/value pairs to the
 * generic base class, then records this object in the base Instance member. Almost every setter
 * returns early when the new value equals the stored one and otherwise raises PropertyChanged
 * through the base OnPropertyChanged, but a handful stay silent. InterestDate and CurrentDate are
 * excluded from XML and add their own change events, and CurrentDate lets its handlers rewrite the
 * date being set.
 */
#region

using System;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Xml.Serialization;
using MelveTor.Collections;
using System.Collections.Generic;
using MelveTor.Data;

#endregion

namespace MelveTor.Settings
{
    /// <summary>
    /// Sets the XML namespace of the root element written for this type when it goes through
    /// XmlSerializer.
    /// </summary>
    [XmlRoot(Namespace = "BaseSetting")]
    public class UserDatabaseSettings : BaseSettings<UserDatabaseSettings>
    {
        #region private fields

        /// <summary>
        /// Each table field starts as an empty instance, so a fresh object, or one deserialized
        /// without that element, returns an empty table rather than null; the setters still accept
        /// null, after which the getter returns null.
        /// </summary>
        private SerializableHashtable _LastQuickTextCategoryByForm = new SerializableHashtable();
        private string _LastQuickTextCategoryUsed = String.Empty;
        private int _ReminderListPopulation = 1;
        private bool _ShowDismissedRemindersInList = false;
        /// <summary>
        /// Set only by the two constructors that take a user id and left at 0 by the parameterless
        /// one; as a private field it is outside XML serialization, which covers public fields and
        /// properties.
        /// </summary>
        private int UserID;
        private bool _UseImpliciteVendorNameSearch = false;
        private bool _UseImpliciteBidderNameSearch = false;
        private SerializableHashtable _GISLayerStates = new SerializableHashtable();
        private bool _UseAlternateMapSet = false;
        private string _AlternateMapSet = String.Empty;
        private GISSettings _GIS = new GISSettings();
        private bool _AppendQuickText = false;
        private string _AppendQuickTextString = String.Empty;
        private bool _ShowReportSamples = true;
        private bool _UseStateFilterOnLookups = false;
        /// <summary>
        /// Default filter value, which applies only once UseStateFilterOnLookups is switched on,
        /// since that flag starts false.
        /// </summary>
        private string _StateFilterLookupValue = "MI";
        private string _TableViewTableName = String.Empty;
        /// <summary>
        /// New instances track all fields until AuditTrailType is assigned something else.
        /// </summary>
        private AuditTrackingType _AuditTrailType = AuditTrackingType.AllFields;
        private string _InitialScreen = "";
        /// <summary>
        /// Starts true, unlike the other display flags, which start false.
        /// </summary>
        private bool _InitialScreenLoaded = true;
        private bool _ProgramMaximized = false;
        private bool _FullScreenMode = false;
        private SerializableHashtable _LastPopulation = new SerializableHashtable();
        private SerializableHashtable _LastDestination = new SerializableHashtable();
        private SerializableHashtable _LastReport = new SerializableHashtable();
        private SerializableHashtable _TableViewSettings = new SerializableHashtable();
        private SerializableHashtable _CurrentKeys = new SerializableHashtable();
        private SerializableHashtable _CurrentSortProperties = new SerializableHashtable();
        private SerializableHashtable _ColumnWidths = new SerializableHashtable();
        private SerializableHashtable _ColumnSortFlags = new SerializableHashtable();
        private SerializableHashtable _HideInactiveRowsInTable = new SerializableHashtable();
        private SerializableHashtable _ColumnIndices = new SerializableHashtable();
        private SerializableHashtable _MainViewsLastControlsFocused = new SerializableHashtable();
        private SerializableHashtable _SearchResultWindowLastSize = new SerializableHashtable();
        private SerializableHashtable _SearchResultColumnOrder = new SerializableHashtable();
        private SerializableHashtable _SearchResultColumnWidths = new SerializableHashtable();
        private SerializableHashtable _ProcessFormToPopulationHashtable = new SerializableHashtable();
        /// <summary>
        /// Default zoom level; the setter does no range check, so any int, including zero or
        /// negative values, is stored as given.
        /// </summary>
        private int _ReportPreviewZoomLevel = 9;
        private bool _HaltReportProfileOnError = false;

        #endregion private fields

        #region LastQuickTextCategoryByForm

        /// <summary>
        /// Replacing this table raises no PropertyChanged, unlike most properties here, so bound
        /// listeners never hear that the table was swapped.
        /// </summary>
        public SerializableHashtable LastQuickTextCategoryByForm
        {
            get { return _LastQuickTextCategoryByForm; }
            set
            {
                if (_LastQuickTextCategoryByForm == value)
                    return;

                _LastQuickTextCategoryByForm = value;
                return;
            }
        }

        #endregion LastQuickTextCategoryByForm

        #region LastQuickTextCategoryUsed

        public string LastQuickTextCategoryUsed
        {
            get { return _LastQuickTextCategoryUsed; }
            set
            {
                // Strings compare by content, so assigning an equal string built elsewhere returns
                // here and raises nothing.
                if (_LastQuickTextCategoryUsed == value)
                    return;

                _LastQuickTextCategoryUsed = value;
                // The name passed in must match the property name exactly; renaming the property
                // without this literal leaves listeners watching a name that is never raised.
                OnPropertyChanged(new PropertyChangedEventArgs("LastQuickTextCategoryUsed"));
                return;
            }
        }

        #endregion LastQuickTextCategoryUsed

        #region ReminderListPopulation

        /// <summary>
        /// Stores the value silently; no PropertyChanged is raised for this property.
        /// </summary>
        public int ReminderListPopulation
        {
            get { return _ReminderListPopulation; }
            set
            {
                if (_ReminderListPopulation == value)
                    return;

                _ReminderListPopulation = value;
                return;
            }
        }

        #endregion ReminderListPopulation

        #region ShowDismissedRemindersInList

        public bool ShowDismissedRemindersInList
        {
            get { return _ShowDismissedRemindersInList; }
            set
            {
                if (_ShowDismissedRemindersInList == value)
                    return;

                _ShowDismissedRemindersInList = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowDismissedRemindersInList"));
                return;
            }
        }

        #endregion ShowDismissedRemindersInList

        #region UseImpliciteVendorNameSearch

        public bool UseImpliciteVendorNameSearch
        {
            get { return _UseImpliciteVendorNameSearch; }
            set
            {
                if (_UseImpliciteVendorNameSearch == value)
                    return;

                _UseImpliciteVendorNameSearch = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseImpliciteVendorNameSearch"));
                return;
            }
        }

        #endregion UseImpliciteVendorNameSearch

        #region UseImpliciteBidderNameSearch

        public bool UseImpliciteBidderNameSearch
        {
            get { return _UseImpliciteBidderNameSearch; }
            set
            {
                if (_UseImpliciteBidderNameSearch == value)
                    return;

                _UseImpliciteBidderNameSearch = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseImpliciteBidderNameSearch"));
                return;
            }
        }

        #endregion UseImpliciteBidderNameSearch

        #region GISLayerStates

        /// <summary>
        /// Only replacing the whole table reaches this setter; adding or removing entries through
        /// the getter changes the shared table without any notification.
        /// </summary>
        public SerializableHashtable GISLayerStates
        {
            get { return _GISLayerStates; }
            set
            {
                if (_GISLayerStates == value)
                    return;

                _GISLayerStates = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GISLayerStates"));
                return;
            }
        }

        #endregion GISLayerStates

        #region UseAlternateMapSet

        public bool UseAlternateMapSet
        {
            get { return _UseAlternateMapSet; }
            set
            {
                if (_UseAlternateMapSet == value)
                    return;

                _UseAlternateMapSet = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseAlternateMapSet"));
                return;
            }
        }

        #endregion UseAlternateMapSet

        #region AlternateMapSet

        public string AlternateMapSet
        {
            get { return _AlternateMapSet; }
            set
            {
                if (_AlternateMapSet == value)
                    return;

                _AlternateMapSet = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AlternateMapSet"));
                return;
            }
        }

        #endregion AlternateMapSet

        #region GIS

        /// <summary>
        /// Assigning a new GISSettings object raises nothing here, and changes made inside the
        /// existing object never pass through this class at all.
        /// </summary>
        public GISSettings GIS
        {
            get { return _GIS; }
            set
            {
                if (_GIS == value)
                    return;

                _GIS = value;
                return;
            }
        }

        #endregion GIS

        #region AppendQuickText

        public bool AppendQuickText
        {
            get { return _AppendQuickText; }
            set
            {
                if (_AppendQuickText == value)
                    return;

                _AppendQuickText = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AppendQuickText"));
                return;
            }
        }

        #endregion AppendQuickText

        #region AppendQuickTextString

        public string AppendQuickTextString
        {
            get { return _AppendQuickTextString; }
            set
            {
                if (_AppendQuickTextString == value)
                    return;

                _AppendQuickTextString = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AppendQuickTextString"));
                return;
            }
        }

        #endregion AppendQuickTextString

        #region ShowReportSamples

        public bool ShowReportSamples
        {
            get { return _ShowReportSamples; }
            set
            {
                if (_ShowReportSamples == value)
                    return;

                _ShowReportSamples = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowReportSamples"));
                return;
            }
        }

        #endregion ShowReportSamples

        #region UseStateFilterOnLookups

        /// <summary>
        /// Paired with StateFilterLookupValue: this flag decides whether the filter is applied, the
        /// other holds the value to filter on.
        /// </summary>
        public bool UseStateFilterOnLookups
        {
            get { return _UseStateFilterOnLookups; }
            set
            {
                if (_UseStateFilterOnLookups == value)
                    return;

                _UseStateFilterOnLookups = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseStateFilterOnLookups"));
                return;
            }
        }

        #endregion UseStateFilterOnLookups

        #region StateFilterLookupValue

        public string StateFilterLookupValue
        {
            get { return _StateFilterLookupValue; }
            set
            {
                if (_StateFilterLookupValue == value)
                    return;

                _StateFilterLookupValue = value;
                OnPropertyChanged(new PropertyChangedEventArgs("StateFilterLookupValue"));
                return;
            }
        }

        #endregion StateFilterLookupValue

        #region TableViewTableValue

        public string TableViewTableName
        {
            get { return _TableViewTableName; }
            set
            {
                if (_TableViewTableName == value)
                    return;

                _TableViewTableName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("TableViewTableName"));
                return;
            }
        }

        #endregion TableViewTableValue

        #region AuditTrailType

        /// <summary>
        /// Silent setter: the audit mode changes without a PropertyChanged event.
        /// </summary>
        public AuditTrackingType AuditTrailType
        {
            get { return _AuditTrailType; }
            set
            {
                if (_AuditTrailType == value)
                    return;

                _AuditTrailType = value;
                return;
            }
        }

        #endregion AuditTrailType

        #region InitialScreen

        public string InitialScreen
        {
            get { return _InitialScreen; }
            set
            {
                if (_InitialScreen == value)
                    return;

                _InitialScreen = value;
                OnPropertyChanged(new PropertyChangedEventArgs("InitialScreen"));
                return;
            }
        }

        #endregion InitialScreen

        #region InitialScreenLoaded

        /// <summary>
        /// Starts true, so a fresh instance reports the initial screen as already loaded until code
        /// sets it false.
        /// </summary>
        public bool InitialScreenLoaded
        {
            get { return _InitialScreenLoaded; }
            set
            {
                if (_InitialScreenLoaded == value)
                    return;

                _InitialScreenLoaded = value;
                OnPropertyChanged(new PropertyChangedEventArgs("InitialScreenLoaded"));
                return;
            }
        }

        #endregion InitialScreenLoaded

        #region ProgramMaximized

        public bool ProgramMaximized
        {
            get { return _ProgramMaximized; }
            set
            {
                if (_ProgramMaximized == value)
                    return;

                _ProgramMaximized = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ProgramMaximized"));
                return;
            }
        }

        #endregion ProgramMaximized

        #region FullScreenMode

        public bool FullScreenMode
        {
            get { return _FullScreenMode; }
            set
            {
                if (_FullScreenMode == value)
                    return;

                _FullScreenMode = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FullScreenMode"));
                return;
            }
        }

        #endregion FullScreenMode

        #region LastPopulation

        /// <summary>
        /// The Obsolete attribute makes every use outside this class produce a compiler warning;
        /// the getter and setter still behave like the other table properties.
        /// </summary>
        [Obsolete("This is going to be obsolete once the new reporting code is finished - Alex")]
        public SerializableHashtable LastPopulation
        {
            get { return _LastPopulation; }
            set
            {
                if (_LastPopulation == value)
                    return;

                _LastPopulation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LastPopulation"));
                return;
            }
        }

        #endregion LastPopulation

        #region LastDestination

        /// <summary>
        /// Carries the same Obsolete warning as LastPopulation and otherwise matches the other
        /// table properties.
        /// </summary>
        [Obsolete("This is going to be obsolete once the new reporting code is finished - Alex")]
        public SerializableHashtable LastDestination
        {
            get { return _LastDestination; }
            set
            {
                if (_LastDestination == value)
                    return;

                _LastDestination = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LastDestination"));
                return;
            }
        }

        #endregion LastDestination

        #region LastReport

        public SerializableHashtable LastReport
        {
            get { return _LastReport; }
            set
            {
                if (_LastReport == value)
                    return;

                _LastReport = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LastReport"));
                return;
            }
        }

        #endregion LastReport

        #region TableViewSettings

        public SerializableHashtable TableViewSettings
        {
            get { return _TableViewSettings; }
            set
            {
                if (_TableViewSettings == value)
                    return;

                _TableViewSettings = value;
                OnPropertyChanged(new PropertyChangedEventArgs("TableViewSettings"));
                return;
            }
        }

        #endregion TableViewSettings

        #region CurrentKeys

        /// <summary>
        /// Like the other tables, entries written through the getter are not reported; only
        /// assigning a different table raises the event.
        /// </summary>
        public SerializableHashtable CurrentKeys
        {
            get { return _CurrentKeys; }
            set
            {
                if (_CurrentKeys == value)
                    return;

                _CurrentKeys = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CurrentKeys"));
                return;
            }
        }

        #endregion CurrentKeys

        #region SortOrder

        public SerializableHashtable CurrentSortProperties
        {
            get { return _CurrentSortProperties; }
            set
            {
                if (_CurrentSortProperties == value)
                    return;

                _CurrentSortProperties = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CurrentSortProperties"));
                return;
            }
        }

        #endregion SortOrder

        #region ColumnWidth

        /// <summary>
        /// Column widths live in a table separate from SearchResultColumnWidths, so table views and
        /// search results keep independent layouts.
        /// </summary>
        public SerializableHashtable ColumnWidths
        {
            get { return _ColumnWidths; }
            set
            {
                if (_ColumnWidths == value)
                    return;

                _ColumnWidths = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ColumnWidths"));
                return;
            }
        }

        #endregion ColumnWidth

        #region ColumnSortFlag

        public SerializableHashtable ColumnSortFlags
        {
            get { return _ColumnSortFlags; }
            set
            {
                if (_ColumnSortFlags == value)
                    return;

                _ColumnSortFlags = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ColumnSortFlags"));
                return;
            }
        }

        #endregion ColumnSortFlag

        #region HideInactiveRowsInTable

        /// <summary>
        /// Returns the shared table itself, so callers that change flags in it change the stored
        /// settings directly.
        /// </summary>
        public SerializableHashtable HideInactiveRowsInTable
        {
            get
            {
                return _HideInactiveRowsInTable;
            }
            set
            {
                if (_HideInactiveRowsInTable == value)
                    return;

                _HideInactiveRowsInTable = value;
                OnPropertyChanged(new PropertyChangedEventArgs("HideInactiveRowsInTable"));
                return;
            }
        }

        #endregion HideInactiveRowsInTable

        #region ColumnIndicies

        public SerializableHashtable ColumnIndices
        {
            get { return _ColumnIndices; }
            set
            {
                if (_ColumnIndices == value)
                    return;

                _ColumnIndices = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ColumnIndices"));
                return;
            }
        }

        #endregion ColumnIndicies

        #region MainViewsLastControlsFocused

        public SerializableHashtable MainViewsLastControlsFocused
        {
            get { return _MainViewsLastControlsFocused; }
            set
            {
                if (_MainViewsLastControlsFocused == value)
                    return;

                _MainViewsLastControlsFocused = value;
                OnPropertyChanged(new PropertyChangedEventArgs("MainViewsLastControlsFocused"));
                return;
            }
        }

        #endregion MainViewsLastControlsFocused

        #region SearchResultWindowLastSize
        /// <summary>
        /// Search-result window state is split over this table and the next two, for size, column
        /// order and column widths, each replaced and notified on its own.
        /// </summary>
        public SerializableHashtable SearchResultWindowLastSize
        {
            get { return _SearchResultWindowLastSize; }
            set
            {
                if (_SearchResultWindowLastSize == value)
                    return;

                _SearchResultWindowLastSize = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SearchResultWindowLastSize"));
                return;
            }
        }
        #endregion SearchResultWindowLastSize

        #region SearchResultColumnOrder
        public SerializableHashtable SearchResultColumnOrder
        {
            get { return _SearchResultColumnOrder; }
            set
            {
                if (_SearchResultColumnOrder == value)
                    return;

                _SearchResultColumnOrder = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SearchResultColumnOrder"));
                return;
            }
        }
        #endregion SearchResultColumnOrder

        #region SearchResultColumnWidths
        public SerializableHashtable SearchResultColumnWidths
        {
            get { return _SearchResultColumnWidths; }
            set
            {
                if (_SearchResultColumnWidths == value)
                    return;

                _SearchResultColumnWidths = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SearchResultColumnWidths"));
                return;
            }
        }
        #endregion SearchResultColumnWidths

        #region ProcessFormToPopulationHashtable
        /// <summary>
        /// Unlike every other setter here, this one has no equality check and no notification, so
        /// each assignment, even of the same table, simply overwrites the field.
        /// </summary>
        public SerializableHashtable ProcessFormToPopulationHashtable
        {
            get { return _ProcessFormToPopulationHashtable; }
            set
            {
                _ProcessFormToPopulationHashtable = value;
                return;
            }
        }
        #endregion ProcessFormToPopulationHashtable

        #region ReportPreviewZoomLevel

        /// <summary>
        /// An equal value returns early, so setting the current zoom level again raises nothing.
        /// </summary>
        public int ReportPreviewZoomLevel
        {
            get { return _ReportPreviewZoomLevel; }
            set
            {
                if (_ReportPreviewZoomLevel == value)
                    return;

                _ReportPreviewZoomLevel = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportPreviewZoomLevel"));
                return;
            }
        }

        #endregion ReportPreviewZoomLevel


        #region HaltReportProfileOnError

        /// <summary>
        /// Raised with its own property name, the last of the persisted settings before the two
        /// runtime-only dates below.
        /// </summary>
        public bool HaltReportProfileOnError
        {
            get { return _HaltReportProfileOnError; }
            set
            {
                if (_HaltReportProfileOnError == value)
                    return;

                _HaltReportProfileOnError = value;
                OnPropertyChanged(new PropertyChangedEventArgs("HaltReportProfileOnError"));
                return;
            }
        }

        #endregion HaltReportProfileOnError



        #region public events

        /// <summary>
        /// Raised only from the InterestDate setter and only when the date really changes, with
        /// this object as sender and empty event arguments.
        /// </summary>
        public event EventHandler InterestDateChanged;

        #endregion public events

        #region InterestDate

        /// <summary>
        /// DateTime.Today is midnight of the current local day, so each new instance starts on the
        /// day it was created.
        /// </summary>
        private DateTime _InterestDate = DateTime.Today;

        /// <summary>
        /// XmlIgnore keeps this date out of the saved XML, so a deserialized instance also starts
        /// at today instead of a saved value.
        /// </summary>
        [XmlIgnore]
        public DateTime InterestDate
        {
            get { return _InterestDate; }
            set
            {
                if (_InterestDate == value)
                    return;

                _InterestDate = value;

                // The field is updated before either event fires, so handlers that read
                // InterestDate see the new date; the specific event runs before the general
                // PropertyChanged.
                if (InterestDateChanged != null)
                    InterestDateChanged(this, new EventArgs());

                OnPropertyChanged(new PropertyChangedEventArgs("InterestDate"));
                return;
            }
        }

        #endregion InterestDate

        #region CurrentDate


        /// <summary>
        /// Handlers receive the current date and the proposed new date by reference, and may
        /// replace the proposed date before it is stored.
        /// </summary>
        public event CurrentDateChangedEvent CurrentDateChanged;

        /// <summary>
        /// DateTime.Now.Date gives the same midnight value as DateTime.Today, so both dates start
        /// equal on a fresh instance.
        /// </summary>
        private DateTime _CurrentDate = DateTime.Now.Date;

        /// <summary>
        /// Excluded from XML like InterestDate, so it is not saved and restarts at today on every
        /// new or deserialized instance.
        /// </summary>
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

                // A local copy is needed because a property setter's value cannot be passed by
                // ref; handlers edit this copy.
                DateTime newDate = value;

                // The old date is passed before the field changes; with several handlers, each
                // sees the date as left by the previous one, because the ref argument is shared
                // along the invocation list.
                if (CurrentDateChanged != null)
                    CurrentDateChanged(_CurrentDate, ref newDate);

                // Whatever the handlers left is stored without a second equality check, and no
                // PropertyChanged is raised; a handler that sets the date back to the old value
                // effectively cancels the change.
                _CurrentDate = newDate;
            }
        }

        #endregion CurrentDate

        #region ctor
        /// <summary>
        /// Public parameterless constructor, which XmlSerializer needs to create instances; it
        /// leaves UserID at 0 and does not touch Instance.
        /// </summary>
        public UserDatabaseSettings()
        {

        }
        
        /// <summary>
        /// C# runs the field initializers above before the base constructor, so every default is in
        /// place while the base runs; UserID and Instance are assigned only after it returns, and
        /// each such construction replaces the earlier Instance value.
        /// </summary>
        public UserDatabaseSettings(int userid, DatabaseConnectionInformation dbInfo)
            : base(dbInfo, "UserDatabaseSettings", new KeyValuePair<string, object>("userid", userid))
        {
            UserID = userid;
            Instance = this;
        }

        /// <summary>
        /// Adds a second key named application, passing the enum as its int value, so the base
        /// receives both the user id and the application type alongside the connection information.
        /// </summary>
        public UserDatabaseSettings(int userid, DatabaseConnectionInformation dbInfo, ApplicationType application)
            : base(dbInfo, "UserDatabaseSettings", new KeyValuePair<string, object>("userid", userid), new KeyValuePair<string, object>("application", (int)application))
        {
            UserID = userid;
            Instance = this;
        }
        #endregion ctor
    }
}
