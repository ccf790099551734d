/*
 * Holds the per-report options: destination, population, advanced sort, filters, generic export,
 * printer, paper, margins and section fonts. They are persisted through BaseSettings under the
 * "ReportOptions" name, keyed by user, report name, category, profile detail id and application.
 * Margins and paper size store -1 until set and otherwise fall back to protected virtual defaults
 * that subclasses can override. Fonts travel as BinaryFormatter byte arrays, because the Font
 * properties are excluded from XML serialization. Before the base save, OnSaving refreshes the
 * name and category keys from the current report view or its cached copies.
 * GetAdvancedSortOrderByClause turns a temporary or stored sort string into an ORDER BY fragment,
 * keeping only fields the report's data source allows.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Exceptions;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Tools.HTMLTools;

#endregion

namespace MelveTor.Reporting
{

    /// <summary>
    /// Subclasses change behaviour by overriding the protected virtual Default* members, which feed
    /// ReportPopulationValue, PaperSize and the four margins, and by overriding the obsolete
    /// summary methods near the end.
    /// </summary>
    public class ReportOptionsBase : BaseSettings<ReportOptionsBase>
    {

        #region Enumeration(s)

        /// <summary>
        /// Normal is 0, so a freshly created instance reports Normal until ReportFontSize is
        /// assigned.
        /// </summary>
        public enum ReportFontSizeEnum
        {
            Normal = 0,
            Large,
            Small
        }

        #endregion

        #region Field Members

        #region Private Members

        /// <summary>
        /// reportName and reportCategory are copies taken only when a view is assigned through the
        /// ReportView setter; OnSaving falls back to them when no view is attached.
        /// </summary>
        private string reportName;
        private string reportCategory;
        /// <summary>
        /// Set only by the bool constructor; when true, OnSaving and both sort-string methods
        /// return early, so a dummy never writes filter keys or touches a database.
        /// </summary>
        private bool dummyInstance;
        /// <summary>
        /// These three saved-report values are marked XmlIgnore on their properties and their
        /// setters raise no change notification.
        /// </summary>
        private string _SavedReportDisplayName = string.Empty;
        private string _SavedReportType = string.Empty;
        private bool _SaveToPreviouslyGeneratedReportTable;

        /// <summary>
        /// Serialized form of each section font; each array pairs with the Font field of the same
        /// section below, and the Bytes properties keep the two in step.
        /// </summary>
        private byte[] _FontDefaultPageHeaderBytes;
        private byte[] _FontDefaultReportFooterBytes;
        private byte[] _FontDefaultGroupHeaderBytes;
        private byte[] _FontDefaultGroupFooterBytes;
        private byte[] _FontDefaultDetailBytes;
        private byte[] _FontDefaultPageNumberBytes;
        private byte[] _FontDefaultRunDateBytes;
        private byte[] _FontDefaultColumnNamesBytes;
        /// <summary>
        /// Live Font objects; while one is non-null, its Bytes property serializes it afresh
        /// instead of returning the stored array.
        /// </summary>
        private Font _FontDefaultPageHeader;
        private Font _FontDefaultReportFooter;
        private Font _FontDefaultGroupHeader;
        private Font _FontDefaultGroupFooter;
        private Font _FontDefaultDetail;
        private Font _FontDefaultPageNumber;
        private Font _FontDefaultRunDate;
        private Font _FontDefaultColumnNames;

        /// <summary>
        /// Report this instance belongs to; the constructors and Dispose write this field directly,
        /// bypassing the ReportView setter and its name caching.
        /// </summary>
        private IReportView _ReportView;
        private bool _ReportDestinationLocked;
        private bool _NumberOfCopiesLocked;
        private bool _ReportPopulationLocked;
        /// <summary>
        /// ApplyOptionsToPopulation and FiltersEnabled start true; every other bool here starts
        /// false.
        /// </summary>
        private bool _ApplyOptionsToPopulation = true;
        private bool _ApplyTableViewFiltersToPopulation;
        /// <summary>
        /// Null until a value is stored or ReportPopulationValue is first read, which fills in
        /// DefaultReportPopulationValue.
        /// </summary>
        private int? _ReportPopulationValue;
        private bool _ApplyAdvancedFiltersToPopulation;
        /// <summary>
        /// Sort state read by GetAdvancedSortOrderByClause: a stored sort name for database lookup,
        /// or a temporary sort string used when _IsTemporaryAdvancedSort is true.
        /// </summary>
        private string _CurrentAdvancedSortFilterName = string.Empty;
        private bool _IsTemporaryAdvancedSort;
        private string _TemporarySortString = string.Empty;
        private int _AdvancedSortFilterOption;
        private ReportDestination _ReportDestination;
        private string _ReportOutputFilename = string.Empty;
        private List<string> _GenericFieldsToExport = new List<string>();
        private bool _GenericExportNeverUseQuotes;
        private bool _GenericExportImpliedDecimals;
        private string _GenericExportDateFormat = "MM/dd/yyy";
        private int _GenericExportType;
        private int _GenericExportDataType;
        /// <summary>
        /// Both lists are created empty, so a new instance never returns null for them unless a
        /// caller assigns null through a setter.
        /// </summary>
        private List<long> _ReportFilterIDs = new List<long>();
        private bool _FiltersEnabled = true;
        private FilterConditionOperator _FilterConditionOperator;
        private long? _CustomMapSetId;
        private bool _ReportProfileRunReportToExcel;
        private bool _EmailReportProfileReportAfterRun;
        private List<string> _EmailReportProfileAfterRunAddresses = new List<string>();
        private bool _SaveAsAttachment;
        private string _AttachmentOutputFileName;

        private string _PrinterName = string.Empty;
        /// <summary>
        /// One copy by default.
        /// </summary>
        private short _NumberOfCopies = 1;
        private ReportOrientation? _Orientation;
        /// <summary>
        /// -1 means no paper chosen; PaperSize then reports DefaultPaperKind.
        /// </summary>
        private short _PaperSize = -1;
        private string _PaperName;
        private short _PaperLength;
        private short _DefaultSource;
        private short _PaperWidth;
        /// <summary>
        /// Scale starts at 100 and SupportsColor at 1; the remaining printer shorts start at 0.
        /// </summary>
        private short _Scale = 100;
        private short _PrintQuality;
        private short _SupportsColor = 1;
        private short _Duplex;
        private short _YResolution;
        private short _TTOption;
        private short _Collate;

        private bool _AlternateMargins;
        /// <summary>
        /// -1 means not set; the margin getters then return the matching Default*Margin value.
        /// </summary>
        private double _LeftMargin = -1;
        private double _RightMargin = -1;
        private double _TopMargin = -1;
        private double _BottomMargin = -1;

        private ReportFontSizeEnum _ReportFontSize;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Excluded from XML by XmlIgnore, and the setter raises no PropertyChanged, so bound views
        /// are not told of changes.
        /// </summary>
        [XmlIgnore]
        public string SavedReportDisplayName
        {
            get { return _SavedReportDisplayName; }
            set
            {
                if (_SavedReportDisplayName == value) return;
                _SavedReportDisplayName = value;
            }
        }

        [XmlIgnore]
        public string SavedReportType
        {
            get { return _SavedReportType; }
            set
            {
                if (_SavedReportType == value) return;
                _SavedReportType = value;
            }
        }

        /// <summary>
        /// Same pattern as SavedReportDisplayName: XmlIgnore and no change notification.
        /// </summary>
        [XmlIgnore]
        public bool SaveToPreviouslyGeneratedReportTable
        {
            get { return _SaveToPreviouslyGeneratedReportTable; }
            set
            {
                if (_SaveToPreviouslyGeneratedReportTable == value) return;
                _SaveToPreviouslyGeneratedReportTable = value;
            }
        }

        /// <summary>
        /// When the live font is set, the getter serializes it on each read and overwrites the
        /// stored array. Otherwise it returns whatever array was last assigned, which may be null.
        /// XML serialization reads this property because it is not XmlIgnore.
        /// </summary>
        public byte[] FontDefaultPageHeaderBytes
        {
            get
            {
                if (_FontDefaultPageHeader == null) return _FontDefaultPageHeaderBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultPageHeader);
                _FontDefaultPageHeaderBytes = ms.ToArray();
                return _FontDefaultPageHeaderBytes;
            }

            // The comparison is by array reference, so assigning a different array with the same
            // bytes still replaces it. The live font field is not cleared, so while a font is set,
            // the getter ignores the assigned bytes.
            set
            {
                if (_FontDefaultPageHeaderBytes == value) return;
                _FontDefaultPageHeaderBytes = value;
            }
        }

        /// <summary>
        /// Same serialize-on-read rule as FontDefaultPageHeaderBytes, for the report footer font.
        /// </summary>
        public byte[] FontDefaultReportFooterBytes
        {
            get
            {
                if (_FontDefaultReportFooter == null) return _FontDefaultReportFooterBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultReportFooter);
                _FontDefaultReportFooterBytes = ms.ToArray();
                return _FontDefaultReportFooterBytes;
            }

            set
            {
                if (_FontDefaultReportFooterBytes == value) return;
                _FontDefaultReportFooterBytes = value;
            }
        }

        /// <summary>
        /// Same serialize-on-read rule as FontDefaultPageHeaderBytes, for the group header font.
        /// </summary>
        public byte[] FontDefaultGroupHeaderBytes
        {
            get
            {
                if (_FontDefaultGroupHeader == null) return _FontDefaultGroupHeaderBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultGroupHeader);
                _FontDefaultGroupHeaderBytes = ms.ToArray();
                return _FontDefaultGroupHeaderBytes;
            }

            set
            {
                if (_FontDefaultGroupHeaderBytes == value) return;
                _FontDefaultGroupHeaderBytes = value;
            }
        }

        /// <summary>
        /// Same serialize-on-read rule as FontDefaultPageHeaderBytes, for the group footer font.
        /// </summary>
        public byte[] FontDefaultGroupFooterBytes
        {
            get
            {
                if (_FontDefaultGroupFooter == null) return _FontDefaultGroupFooterBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultGroupFooter);
                _FontDefaultGroupFooterBytes = ms.ToArray();
                return _FontDefaultGroupFooterBytes;
            }

            set
            {
                if (_FontDefaultGroupFooterBytes == value) return;
                _FontDefaultGroupFooterBytes = value;
            }
        }

        /// <summary>
        /// Same serialize-on-read rule as FontDefaultPageHeaderBytes, for the detail font.
        /// </summary>
        public byte[] FontDefaultDetailBytes
        {
            get
            {
                if (_FontDefaultDetail == null) return _FontDefaultDetailBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultDetail);
                _FontDefaultDetailBytes = ms.ToArray();
                return _FontDefaultDetailBytes;
            }

            set
            {
                if (_FontDefaultDetailBytes == value) return;
                _FontDefaultDetailBytes = value;
            }
        }

        /// <summary>
        /// Same serialize-on-read rule as FontDefaultPageHeaderBytes, for the page number font.
        /// </summary>
        public byte[] FontDefaultPageNumberBytes
        {
            get
            {
                if (_FontDefaultPageNumber == null) return _FontDefaultPageNumberBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultPageNumber);
                _FontDefaultPageNumberBytes = ms.ToArray();
                return _FontDefaultPageNumberBytes;
            }

            set
            {
                if (_FontDefaultPageNumberBytes == value) return;
                _FontDefaultPageNumberBytes = value;
            }
        }

        /// <summary>
        /// Same serialize-on-read rule as FontDefaultPageHeaderBytes, for the run date font.
        /// </summary>
        public byte[] FontDefaultRunDateBytes
        {
            get
            {
                if (_FontDefaultRunDate == null) return _FontDefaultRunDateBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultRunDate);
                _FontDefaultRunDateBytes = ms.ToArray();
                return _FontDefaultRunDateBytes;
            }

            set
            {
                if (_FontDefaultRunDateBytes == value) return;
                _FontDefaultRunDateBytes = value;
            }
        }

        /// <summary>
        /// Same serialize-on-read rule as FontDefaultPageHeaderBytes, for the column names font.
        /// </summary>
        public byte[] FontDefaultColumnNamesBytes
        {
            get
            {
                if (_FontDefaultColumnNames == null) return _FontDefaultColumnNamesBytes;
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();
                bf.Serialize(ms, _FontDefaultColumnNames);
                _FontDefaultColumnNamesBytes = ms.ToArray();
                return _FontDefaultColumnNamesBytes;
            }

            set
            {
                if (_FontDefaultColumnNamesBytes == value) return;
                _FontDefaultColumnNamesBytes = value;
            }
        }

        /// <summary>
        /// After a load, only the bytes are present. The getter then deserializes them, but it does
        /// not store the result in the field, so each read returns a new Font instance. Null bytes
        /// give a null font.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultPageHeader
        {
            get
            {
                if (_FontDefaultPageHeader != null) return _FontDefaultPageHeader;
                if (_FontDefaultPageHeaderBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultPageHeaderBytes);
                // The binder limits which types the stream may resolve to: Font, FontStyle and
                // GraphicsUnit. Any other type name throws SerializationException.
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            // Setting a font makes the matching Bytes getter serialize it from then on. Setting
            // null makes it fall back to the stored array.
            set
            {
                if (_FontDefaultPageHeader == value) return;
                _FontDefaultPageHeader = value;
            }
        }

        /// <summary>
        /// Deserializes FontDefaultReportFooterBytes on each read while no live font is set, as
        /// FontDefaultPageHeader does.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultReportFooter
        {
            get
            {
                if (_FontDefaultReportFooter != null) return _FontDefaultReportFooter;
                if (_FontDefaultReportFooterBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultReportFooterBytes);
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            set
            {
                if (_FontDefaultReportFooter == value) return;
                _FontDefaultReportFooter = value;
            }
        }

        /// <summary>
        /// Deserializes FontDefaultGroupHeaderBytes on each read while no live font is set, as
        /// FontDefaultPageHeader does.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultGroupHeader
        {
            get
            {
                if (_FontDefaultGroupHeader != null) return _FontDefaultGroupHeader;
                if (_FontDefaultGroupHeaderBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultGroupHeaderBytes);
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            set
            {
                if (_FontDefaultGroupHeader == value) return;
                _FontDefaultGroupHeader = value;
            }
        }

        /// <summary>
        /// Deserializes FontDefaultGroupFooterBytes on each read while no live font is set, as
        /// FontDefaultPageHeader does.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultGroupFooter
        {
            get
            {
                if (_FontDefaultGroupFooter != null) return _FontDefaultGroupFooter;
                if (_FontDefaultGroupFooterBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultGroupFooterBytes);
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            set
            {
                if (_FontDefaultGroupFooter == value) return;
                _FontDefaultGroupFooter = value;
            }
        }

        /// <summary>
        /// Deserializes FontDefaultDetailBytes on each read while no live font is set, as
        /// FontDefaultPageHeader does.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultDetail
        {
            get
            {
                if (_FontDefaultDetail != null) return _FontDefaultDetail;
                if (_FontDefaultDetailBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultDetailBytes);
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            set
            {
                if (_FontDefaultDetail == value) return;
                _FontDefaultDetail = value;
            }
        }

        /// <summary>
        /// Deserializes FontDefaultPageNumberBytes on each read while no live font is set, as
        /// FontDefaultPageHeader does.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultPageNumber
        {
            get
            {
                if (_FontDefaultPageNumber != null) return _FontDefaultPageNumber;
                if (_FontDefaultPageNumberBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultPageNumberBytes);
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            set
            {
                if (_FontDefaultPageNumber == value) return;
                _FontDefaultPageNumber = value;
            }
        }

        /// <summary>
        /// Deserializes FontDefaultRunDateBytes on each read while no live font is set, as
        /// FontDefaultPageHeader does.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultRunDate
        {
            get
            {
                if (_FontDefaultRunDate != null) return _FontDefaultRunDate;
                if (_FontDefaultRunDateBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultRunDateBytes);
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            set
            {
                if (_FontDefaultRunDate == value) return;
                _FontDefaultRunDate = value;
            }
        }

        /// <summary>
        /// Deserializes FontDefaultColumnNamesBytes on each read while no live font is set, as
        /// FontDefaultPageHeader does.
        /// </summary>
        [XmlIgnore]
        public Font FontDefaultColumnNames
        {
            get
            {
                if (_FontDefaultColumnNames != null) return _FontDefaultColumnNames;
                if (_FontDefaultColumnNamesBytes == null) return null;
                var ms = new MemoryStream(_FontDefaultColumnNamesBytes);
                var bf = new BinaryFormatter { Binder = new FontSerializationBinder() };
                return (Font)bf.Deserialize(ms);
            }

            set
            {
                if (_FontDefaultColumnNames == value) return;
                _FontDefaultColumnNames = value;
            }
        }

        [XmlIgnore]
        public IReportView ReportView
        {
            get { return _ReportView; }
            set
            {
                _ReportView = value;
                // Assigning null clears the view but keeps the cached name and category. A
                // non-null view refreshes both caches, so OnSaving can still key the save after
                // Dispose.
                if (_ReportView == null) return;
                reportName = _ReportView.ReportName;
                reportCategory = _ReportView.ReportCategory;
            }
        }

        /// <summary>
        /// The three lock flags are XmlIgnore, so they are not persisted, but they do raise
        /// PropertyChanged for bound views.
        /// </summary>
        [XmlIgnore]
        public bool ReportDestinationLocked
        {
            get { return _ReportDestinationLocked; }
            set
            {
                if (_ReportDestinationLocked == value) return;
                _ReportDestinationLocked = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportDestinationLocked"));
            }
        }

        [XmlIgnore]
        public bool NumberOfCopiesLocked
        {
            get { return _NumberOfCopiesLocked; }
            set
            {
                if (_NumberOfCopiesLocked == value) return;
                _NumberOfCopiesLocked = value;
                OnPropertyChanged(new PropertyChangedEventArgs("NumberOfCopiesLocked"));
            }
        }

        [XmlIgnore]
        public bool ReportPopulationLocked
        {
            get { return _ReportPopulationLocked; }
            set
            {
                if (_ReportPopulationLocked == value) return;
                _ReportPopulationLocked = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportPopulationLocked"));
            }
        }

        /// <summary>
        /// Fallback stored by the ReportPopulationValue getter the first time it is read while
        /// unset; subclasses override it to change the default population.
        /// </summary>
        protected virtual int DefaultReportPopulationValue
        {
            get { return 0; }
        }

        public bool ApplyTableViewFiltersToPopulation
        {
            get { return _ApplyTableViewFiltersToPopulation; }
            set
            {
                if (_ApplyTableViewFiltersToPopulation == value) return;
                _ApplyTableViewFiltersToPopulation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ApplyTableViewFiltersToPopulation"));
            }
        }

        public int ReportPopulationValue
        {
            get
            {
                // The first read writes the default into the field, so afterwards ReportPopulation
                // sees a stored value too. No PropertyChanged is raised for this write.
                if (!_ReportPopulationValue.HasValue) _ReportPopulationValue = DefaultReportPopulationValue;
                return _ReportPopulationValue.Value;
            }

            set
            {
                if (_ReportPopulationValue == value) return;
                _ReportPopulationValue = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportPopulationValue"));
            }
        }

        /// <summary>
        /// Reads the nullable field directly rather than ReportPopulationValue. So, before anything
        /// is stored or read, it yields AllRecords without consulting DefaultReportPopulationValue.
        /// </summary>
        [XmlIgnore]
        public Population ReportPopulation
        {
            get
            {
                if (!_ReportPopulationValue.HasValue) return Population.AllRecords;
                // Only 0 to 5 are cast to Population. For example, a stored 3 gives (Population)3,
                // while 7 or -1 give AllRecords.
                if (_ReportPopulationValue > 5) return Population.AllRecords;
                if (_ReportPopulationValue < 0) return Population.AllRecords;
                return (Population)_ReportPopulationValue.Value;
            }

            set
            {
                // Skips only when a value is already stored and equal. Otherwise it goes through
                // ReportPopulationValue so that the change notification is raised.
                if (_ReportPopulationValue.HasValue && _ReportPopulationValue.Value == (int)value) return;
                ReportPopulationValue = (int)value;
            }
        }

        /// <summary>
        /// Persisted, but this setter raises no PropertyChanged, unlike the neighbouring population
        /// flags.
        /// </summary>
        public bool ApplyOptionsToPopulation
        {
            get { return _ApplyOptionsToPopulation; }
            set
            {
                if (_ApplyOptionsToPopulation == value) return;
                _ApplyOptionsToPopulation = value;
            }
        }

        public bool ApplyAdvancedFiltersToPopulation
        {
            get { return _ApplyAdvancedFiltersToPopulation; }

            set
            {
                if (_ApplyAdvancedFiltersToPopulation == value) return;
                _ApplyAdvancedFiltersToPopulation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ApplyAdvancedFiltersToPopulation"));
            }
        }

        public string CurrentAdvancedSortFilterName
        {
            // While a temporary sort is active, callers read the literal "Temporary Sort", but the
            // stored name is kept and shows again once IsTemporaryAdvancedSort is false.
            get { return _IsTemporaryAdvancedSort ? "Temporary Sort" : _CurrentAdvancedSortFilterName; }
            set
            {
                // Compares and writes the stored name, not the value the getter returns, so
                // setting "Temporary Sort" during a temporary sort still stores it.
                if (_CurrentAdvancedSortFilterName == value) return;
                _CurrentAdvancedSortFilterName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CurrentAdvancedSortFilterName"));
            }
        }

        /// <summary>
        /// Not persisted, so a reloaded instance always starts with the named sort rather than a
        /// temporary one.
        /// </summary>
        [XmlIgnore]
        public bool IsTemporaryAdvancedSort
        {
            get { return _IsTemporaryAdvancedSort; }
            set
            {
                if (_IsTemporaryAdvancedSort == value) return;
                _IsTemporaryAdvancedSort = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsTemporaryAdvancedSort"));
            }
        }

        /// <summary>
        /// Not persisted. GetAdvancedSortOrderByClause uses it only while IsTemporaryAdvancedSort
        /// is true.
        /// </summary>
        [XmlIgnore]
        public string TemporarySortString
        {
            get { return _TemporarySortString; }
            set
            {
                if (_TemporarySortString == value) return;
                _TemporarySortString = value;
                OnPropertyChanged(new PropertyChangedEventArgs("TemporarySortString"));
            }
        }

        public int AdvancedSortFilterOption
        {
            get { return _AdvancedSortFilterOption; }
            set
            {
                if (_AdvancedSortFilterOption == value) return;
                _AdvancedSortFilterOption = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AdvancedSortFilterOption"));
            }
        }

        /// <summary>
        ///     Specifies where to send the report: either to a printer,
        ///     to a file (any kind of printable format report), or
        ///     to the screen.
        /// </summary>
        public ReportDestination ReportDestination
        {
            get { return _ReportDestination; }
            set
            {
                // Like most setters here, it compares first and raises PropertyChanged only when
                // the value actually changes.
                if (_ReportDestination == value) return;
                _ReportDestination = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportDestination"));
            }
        }

        /// <summary>
        ///     This is the filename to use when sending a printable
        ///     format report to a file.
        /// </summary>
        [XmlIgnore]
        public string ReportOutputFilename
        {
            // XmlIgnore, so the output file name must be supplied again for each run rather than
            // being restored from saved options.
            get { return _ReportOutputFilename; }
            set
            {
                if (_ReportOutputFilename == value) return;
                _ReportOutputFilename = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportOutputFilename"));
            }
        }

        /// <summary>
        ///     Use this list to specify which fields should be included
        ///     when running a report to a generic delimited or fixed format.
        /// </summary>
        [XmlIgnore]
        public List<string> GenericFieldsToExport
        {
            // Read-only and XmlIgnore; callers fill the list in place. Adding or removing items
            // raises no PropertyChanged.
            get { return _GenericFieldsToExport; }
        }

        /// <summary>
        ///     Use this field to specify that text fields should never
        ///     be encapsulated in Quotation Marks.
        /// </summary>
        public bool GenericExportNeverUseQuotes
        {
            get { return _GenericExportNeverUseQuotes; }
            set
            {
                if (_GenericExportNeverUseQuotes == value) return;
                _GenericExportNeverUseQuotes = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GenericExportNeverUseQuotes"));
            }
        }

        public bool GenericExportImpliedDecimals
        {
            get { return _GenericExportImpliedDecimals; }
            set
            {
                if (_GenericExportImpliedDecimals == value) return;
                _GenericExportImpliedDecimals = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GenericExportImpliedDecimals"));
            }
        }

        public string GenericExportDateFormat
        {
            get { return _GenericExportDateFormat; }
            set
            {
                if (_GenericExportDateFormat == value) return;
                _GenericExportDateFormat = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GenericExportDateFormat"));
            }
        }

        /// <summary>
        /// GenericExportType and GenericExportDataType are plain integers; their meaning is decided
        /// by whichever export code reads them.
        /// </summary>
        public int GenericExportType
        {
            get { return _GenericExportType; }
            set
            {
                if (_GenericExportType == value) return;
                _GenericExportType = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GenericExportType"));
            }
        }

        public int GenericExportDataType
        {
            get { return _GenericExportDataType; }
            set
            {
                if (_GenericExportDataType == value) return;
                _GenericExportDataType = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GenericExportDataType"));
            }
        }

        public List<long> ReportFilterIDs
        {
            get { return _ReportFilterIDs; }
            set
            {
                // List comparison is by reference. Assigning the same list instance raises
                // nothing, and changes made inside the list are never reported.
                if (_ReportFilterIDs == value) return;
                _ReportFilterIDs = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportFilterIDs"));
            }
        }

        public FilterConditionOperator FilterConditionOperator
        {
            get { return _FilterConditionOperator; }
            set
            {
                if (_FilterConditionOperator == value) return;
                _FilterConditionOperator = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FilterConditionOperator"));
            }
        }

        public bool FiltersEnabled
        {
            get { return _FiltersEnabled; }
            set
            {
                if (_FiltersEnabled == value) return;
                _FiltersEnabled = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FiltersEnabled"));
            }
        }

        /// <summary>
        /// Null means no custom map set is chosen.
        /// </summary>
        public long? CustomMapSetId
        {
            get { return _CustomMapSetId; }
            set
            {
                if (_CustomMapSetId == value) return;
                _CustomMapSetId = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CustomMapSetId"));
            }
        }

        public bool ReportProfileRunReportToExcel
        {
            get { return _ReportProfileRunReportToExcel; }
            set
            {
                if (_ReportProfileRunReportToExcel == value) return;
                _ReportProfileRunReportToExcel = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportProfileRunReportToExcel"));
            }
        }

        public bool EmailReportProfileReportAfterRun
        {
            get { return _EmailReportProfileReportAfterRun; }
            set
            {
                if (_EmailReportProfileReportAfterRun == value) return;
                _EmailReportProfileReportAfterRun = value;
                OnPropertyChanged(new PropertyChangedEventArgs("EmailReportProfileReportAfterRun"));
            }
        }

        public List<string> EmailReportProfileAfterRunAddresses
        {
            get { return _EmailReportProfileAfterRunAddresses; }
            set
            {
                // Same reference comparison as ReportFilterIDs; editing the existing list raises
                // no notification.
                if (_EmailReportProfileAfterRunAddresses == value) return;
                _EmailReportProfileAfterRunAddresses = value;
                OnPropertyChanged(new PropertyChangedEventArgs("EmailReportProfileAfterRunAddresses"));
            }
        }

        /// <summary>
        /// XmlIgnore and no notification, while AttachmentOutputFileName below is persisted and
        /// notifies.
        /// </summary>
        [XmlIgnore]
        public bool SaveAsAttachment
        {
            get { return _SaveAsAttachment; }
            set
            {
                if (_SaveAsAttachment == value) return;
                _SaveAsAttachment = value;
            }
        }

        public string AttachmentOutputFileName
        {
            get { return _AttachmentOutputFileName; }
            set
            {
                if (_AttachmentOutputFileName == value) return;
                _AttachmentOutputFileName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AttachmentOutputFileName"));
            }
        }

        /// <summary>
        ///     This is the printer to use when sending a report
        ///     to the printer.
        /// </summary>
        public string PrinterName
        {
            get
            {
                return _PrinterName;
            }

            set
            {
                if (_PrinterName == value) return;
                _PrinterName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PrinterName"));
            }
        }

        /// <summary>
        ///     This is the number of copies to print when sending
        ///     a printable format report to a printer
        /// </summary>
        public short NumberOfCopies
        {
            get
            {
                return _NumberOfCopies;
            }

            set
            {
                if (_NumberOfCopies == value) return;
                _NumberOfCopies = value;
                OnPropertyChanged(new PropertyChangedEventArgs("NumberOfCopies"));
            }
        }

        /// <summary>
        /// Nullable, so null means no orientation was chosen.
        /// </summary>
        public ReportOrientation? Orientation
        {
            get { return _Orientation; }
            set
            {
                if (_Orientation == value) return;
                _Orientation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Orientation"));
            }
        }

        public short PaperSize
        {
            get
            {
                // Any negative stored value falls back. With the initial -1 and no override, this
                // returns (short)PaperKind.Letter. Storing a real size returns it unchanged.
                if (_PaperSize < 0) return (short)DefaultPaperKind;
                return _PaperSize;
            }

            set
            {
                if (_PaperSize == value) return;
                _PaperSize = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PaperSize"));
            }
        }

        public string PaperName
        {
            get { return _PaperName; }
            set
            {
                if (_PaperName == value) return;
                _PaperName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PaperName"));
            }
        }

        public short PaperLength
        {
            get { return _PaperLength; }
            set
            {
                if (_PaperLength == value) return;
                _PaperLength = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PaperLength"));
            }
        }

        public short DefaultSource
        {
            get { return _DefaultSource; }
            set
            {
                if (_DefaultSource == value) return;
                _DefaultSource = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultSource"));
            }
        }

        public short PaperWidth
        {
            get { return _PaperWidth; }
            set
            {
                if (_PaperWidth == value) return;
                _PaperWidth = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PaperWidth"));
            }
        }

        public short Scale
        {
            get { return _Scale; }
            set
            {
                if (_Scale == value) return;
                _Scale = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Scale"));
            }
        }

        public short PrintQuality
        {
            get { return _PrintQuality; }
            set
            {
                if (_PrintQuality == value) return;
                _PrintQuality = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PrintQuality"));
            }
        }

        public short SupportsColor
        {
            get { return _SupportsColor; }
            set
            {
                if (_SupportsColor == value) return;
                _SupportsColor = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SupportsColor"));
            }
        }

        /// <summary>
        ///     The duplex settings for the printer.
        /// </summary>
        public short Duplex
        {
            get { return _Duplex; }
            set
            {
                if (_Duplex == value) return;
                _Duplex = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Duplex"));
            }
        }

        public short YResolution
        {
            get { return _YResolution; }
            set
            {
                if (_YResolution == value) return;
                _YResolution = value;
                OnPropertyChanged(new PropertyChangedEventArgs("YResolution"));
            }
        }

        public short TTOption
        {
            get { return _TTOption; }
            set
            {
                if (_TTOption == value) return;
                _TTOption = value;
                OnPropertyChanged(new PropertyChangedEventArgs("TTOption"));
            }
        }

        public short Collate
        {
            get { return _Collate; }
            set
            {
                if (_Collate == value) return;
                _Collate = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Collate"));
            }
        }

        /// <summary>
        /// Paper kind reported by PaperSize while no size is stored; subclasses override it for
        /// other stock.
        /// </summary>
        protected virtual PaperKind DefaultPaperKind
        {
            get { return PaperKind.Letter; }
        }

        /// <summary>
        /// Each margin default is 0.25, used while the matching field is still -1.
        /// </summary>
        protected virtual double DefaultLeftMargin
        {
            get { return .25; }
        }

        protected virtual double DefaultTopMargin
        {
            get { return .25; }
        }

        protected virtual double DefaultBottomMargin
        {
            get { return .25; }
        }

        protected virtual double DefaultRightMargin
        {
            get { return .25; }
        }

        public bool AlternateMargins
        {
            get { return _AlternateMargins; }
            set
            {
                if (_AlternateMargins == value) return;
                _AlternateMargins = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AlternateMargins"));
            }
        }

        public double LeftMargin
        {
            get
            {
                // Only exactly -1 triggers the fallback: an unset margin reads 0.25, a stored 0.5
                // reads 0.5, and a stored -2 reads -2. Setting -1 again restores the default.
                if (_LeftMargin == -1) return DefaultLeftMargin;
                return _LeftMargin;
            }

            set
            {
                if (_LeftMargin == value) return;
                _LeftMargin = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LeftMargin"));
            }
        }

        public double RightMargin
        {
            get
            {
                // Same -1 fallback as LeftMargin, using DefaultRightMargin.
                if (_RightMargin == -1) return DefaultRightMargin;
                return _RightMargin;
            }

            set
            {
                if (_RightMargin == value) return;
                _RightMargin = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RightMargin"));
            }
        }

        public double TopMargin
        {
            get
            {
                // Same -1 fallback as LeftMargin, using DefaultTopMargin.
                if (_TopMargin == -1) return DefaultTopMargin;
                return _TopMargin;
            }

            set
            {
                if (_TopMargin == value) return;
                _TopMargin = value;
                OnPropertyChanged(new PropertyChangedEventArgs("TopMargin"));
            }
        }

        public double BottomMargin
        {
            get
            {
                // Same -1 fallback as LeftMargin, using DefaultBottomMargin.
                if (_BottomMargin == -1) return DefaultBottomMargin;
                return _BottomMargin;
            }

            set
            {
                if (_BottomMargin == value) return;
                _BottomMargin = value;
                OnPropertyChanged(new PropertyChangedEventArgs("BottomMargin"));
            }
        }

        public ReportFontSizeEnum ReportFontSize
        {
            get { return _ReportFontSize; }
            set
            {
                if (_ReportFontSize == value) return;
                _ReportFontSize = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReportFontSize"));
            }
        }

        #endregion

        #region Methods

        #region Constructor Region

        /// <summary>
        /// Leaves the base settings uninitialized by any filter keys and no view attached, for use
        /// by derived types.
        /// </summary>
        protected ReportOptionsBase() {}

        /// <summary>
        /// Constructor method
        /// </summary>
        [Obsolete("Replace your call to this base constructor with the one that only takes one parameter which is an IREportView",false)]
        public ReportOptionsBase(IReportView report, int userid, long reportProfileDetailId, int applicationType, DatabaseConnectionInformation connectionInformation)
            : base(connectionInformation, "ReportOptions", new KeyValuePair<string, object>("userId", report.UserId),
                new KeyValuePair<string, object>("reportName", report.ReportName),
                new KeyValuePair<string, object>("reportCategory", report.ReportCategory),
                new KeyValuePair<string, object>("reportProfileDetailId", -1),
                new KeyValuePair<string, object>("application", report.ApplicationType))
        {
            // The base call takes user, name, category and application from report and starts the
            // profile key at -1. The userid, reportProfileDetailId and applicationType parameters
            // are not read.
            _ReportView = report;
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public ReportOptionsBase(IReportView report)
            : base(report.AdminConnectionInformation, "ReportOptions", new KeyValuePair<string, object>("userId", report.UserId),
                new KeyValuePair<string, object>("reportName", report.ReportName),
                new KeyValuePair<string, object>("reportCategory", report.ReportCategory),
                new KeyValuePair<string, object>("reportProfileDetailId", -1),
                new KeyValuePair<string, object>("application", report.ApplicationType))
        {
            // The base arguments dereference report, so a null report throws before this body
            // runs. The field is set directly, leaving the name and category caches empty.
            _ReportView = report;
        }

        public ReportOptionsBase(bool dummyInstance)
        {
            // A false argument gives an instance that behaves like a normal one, but no base
            // filter keys or connection are set up by this constructor.
            if (dummyInstance) this.dummyInstance = true;
        }

        #endregion

        public virtual void Dispose()
        {
            // Clears only the field, bypassing the ReportView setter. A view given through a
            // constructor never filled the caches, so a later OnSaving leaves the keys from
            // construction untouched.
            _ReportView = null;
        }

        public override void OnSaving()
        {
            // A dummy skips base.OnSaving entirely, so nothing is saved for it.
            if (dummyInstance) return;
            // The live view wins over the cached names, so the keys follow the view even if its
            // name changed after construction.
            if (ReportView != null)
            {
                FilterDictionary["reportName"] = ReportView.ReportName;
                FilterDictionary["reportCategory"] = ReportView.ReportCategory;
            }
            else if(!string.IsNullOrEmpty(reportName))
            {
                FilterDictionary["reportName"] = reportName;
                FilterDictionary["reportCategory"] = reportCategory;
            }
            // Runs last so the base save sees the refreshed name and category keys.
            base.OnSaving();
        }

        /// <summary>
        /// Sets all three keys, including the profile id that the constructors start at -1. A later
        /// OnSaving with a view attached overwrites name and category again, but it leaves the
        /// profile id alone.
        /// </summary>
        internal void SetReportInformation(string reportName, string reportCategory, long profileId)
        {
            FilterDictionary["reportName"] = reportName;
            FilterDictionary["reportCategory"] = reportCategory;
            FilterDictionary["reportProfileDetailId"] = profileId;
        }

        /// <summary>
        /// Formats the current IReportView's Advanced Sort to be the value of the current AdvancedSortFilterName property
        /// textbox suitable for use in the OrderBy Clause of an SQL statement.
        /// </summary>
        public string GetAdvancedSortOrderByClause()
        {
            // Returns an empty clause for a dummy. Otherwise ReportView must be non-null, since
            // the next line dereferences it.
            if (dummyInstance) return string.Empty;
            // The provider matches the admin connection's database type and decides how
            // GetOrderByString delimits table and column names.
            var provider = LorreviaProviderFactory.GetProvider(ReportView.AdminConnectionInformation.DBType);
            switch (IsTemporaryAdvancedSort)
            {
                case true:
                    // An empty temporary string gives an empty clause rather than falling back to
                    // the named sort.
                    if (string.IsNullOrEmpty(TemporarySortString)) return string.Empty;
                    return GetOrderByString(provider, TemporarySortString);
                default:
                    // In this branch IsTemporaryAdvancedSort is false, so the property returns the
                    // stored sort name, not the "Temporary Sort" label.
                    if (string.IsNullOrEmpty(CurrentAdvancedSortFilterName)) return string.Empty;
                    // The AdvancedSort row must match the sort name, the view's application and
                    // its master table together, combined with AND.
                    var whereClause = DataTools.CreateWhereClause(provider, new[] { "sortDescription", "application", "masterTableName" }, new object[] { CurrentAdvancedSortFilterName, (int)ReportView.ApplicationType, ReportView.MasterTableName }, DataTools.WhereClauseType.AND);
                    var advSortRow = DataTools.GetDataRow(ReportView.AdminConnectionInformation, string.Concat("SELECT * FROM AdvancedSort WHERE ", whereClause));
                    // An unknown sort name yields an empty clause instead of an error.
                    if (advSortRow == null) return string.Empty;
                    var sortString = DataTools.ToType<string>(advSortRow["sortString"]);
                    return GetOrderByString(provider, sortString);
            }
        }

        private string GetOrderByString(LorreviaProvider provider,string sortString)
        {
            if (dummyInstance) return string.Empty;
            // The expected format is a comma-separated list of "table.field DIRECTION" entries.
            // Each entry is checked on its own, and entries that fail a check are skipped
            // silently.
            var advSortFields = sortString.Split(',');
            // The data source's sort metadata decides which tables and columns may be sorted on.
            var advSortData = ReportView.ReportDataSource.GetAdvancedSortData();
            var builder = new StringBuilder();
            foreach (var field in advSortFields)
            {
                // Splitting on single spaces means an entry with extra inner spaces, such as
                // "Orders.Date  ASC", gives three parts and is dropped.
                var fieldNameSortDirection = field.Trim().Split(' ');
                if (fieldNameSortDirection.Length != 2) continue;
                var tableFieldArray = fieldNameSortDirection[0].Split('.');
                // A field written without a table prefix, or with more than one dot, is rejected.
                if (tableFieldArray.Length != 2) continue;
                var table = tableFieldArray[0];
                var fieldName = tableFieldArray[1];
                if (!advSortData.SortTables.ContainsKey(table)) continue;
                // In exclude mode, listed columns are refused. In include mode, only listed
                // columns pass. Any other usage type applies no column rule.
                if (advSortData.SortTables[table].ColumnNamesUsageType == ColumnNameUsageType.ExcludeColumnNamesListed &&  advSortData.SortTables[table].ColumnNames.Contains(fieldName)) continue;
                if (advSortData.SortTables[table].ColumnNamesUsageType == ColumnNameUsageType.IncludeColumnNamesListed && !advSortData.SortTables[table].ColumnNames.Contains(fieldName)) continue;
                // The column must also exist in the report's loaded dataset table.
                if (!ReportView.ReportDataSet.Tables[table].Columns.Contains(fieldName)) continue;
                var sortDirection = SortOrderType.Descending;
                // Only a case-insensitive "ASC" sorts ascending; "desc" or any other word sorts
                // descending.
                if (fieldNameSortDirection[1].Equals("ASC", StringComparison.InvariantCultureIgnoreCase)) sortDirection = SortOrderType.Ascending;
                if (builder.Length > 0) builder.Append(", ");
                // For example, "Orders.Date asc, Orders.Total x, Bad" produces the delimited
                // Orders/Date column plus " ASC", then ", ", then the delimited Orders/Total
                // column plus " DESC". "Bad" is skipped.
                builder.Append(provider.DelimitColumn(table, fieldName));
                builder.Append(sortDirection == SortOrderType.Ascending ? " ASC" : " DESC");

            }
            // Empty when no entry survives the checks, which callers receive the same way as
            // having no sort.
            return builder.ToString();
        }

        /// <summary>
        /// Used by every Font getter to limit what a deserialized byte stream may resolve to.
        /// </summary>
        private sealed class FontSerializationBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matching is on the full type name only; the assembly name is ignored.
                if (typeName == typeof(Font).FullName) return typeof(Font);
                if (typeName == typeof(FontStyle).FullName) return typeof(FontStyle);
                if (typeName == typeof(GraphicsUnit).FullName) return typeof(GraphicsUnit);
                // Any other type in the stream ends deserialization with this exception, carrying
                // the type name, which propagates out of the Font getter.
                throw new SerializationException(typeName);
            }
        }

        /// <summary>
        /// Both obsolete summary methods do nothing here; only overrides in subclasses produce
        /// output.
        /// </summary>
        [Obsolete("This method is being phased out",false)]
        public virtual void GetOptionsSummaryText(TableBuilder summaryText) {}
        [Obsolete("This method is being phased out", false)]
        public virtual void GetCustomPopulationSummaryText(int reportPopulationValue, TableBuilder tableBuilder) {}  
       
        #endregion
    }
}
