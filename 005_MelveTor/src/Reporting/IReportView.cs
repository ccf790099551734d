using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MelveTor.Data;
using MelveTor.Licensing;
using MelveTor.Security.User;
using MelveTor.Settings;

namespace MelveTor.Reporting
{
    /// <summary>
    /// This interface defines all the methods and properties that Report Views in BRALANOR LX come with.  Report views are used to
    /// print reports, run archive imports and layout mailer/letters.
    /// </summary>
    public interface IReportView : IDisposable
    {
        #region PROPERTIES

        #region FLAG PROPERTIES

        /// <summary>
        /// This flag is used to indicated that the report preview window was closed programatically instead of by user input.
        /// </summary>
        bool ClosedPreviewProgrammatically { get; set; }

        /// <summary>
        /// Determines if the report is going to be printed for balancing purposes.
        /// </summary>
        bool ForBalancing { get; set; }

        /// <summary>
        /// Indicates to the report processing event handler that the document has been printed already or that the 
        /// report couldn't be processed for some reason and don't do any post processing.  The other flag ClosedPreviewProgrammatically
        /// will instruct it to clean up any memory it used though.
        /// </summary>
        bool PrintedDocument { get; set; }

        /// <summary>
        /// Error code that tells what went wrong if anything happened while the report was loading.  The report should
        /// always load even if there is a problem loading the data set.  The Error code is initialized to ErrorCode.NoError in
        /// the constructor.
        /// </summary>
        ErrorCode LoadingReportError { get; }

        /// <summary>
        /// Warning message that can be initialized in the derived report classes that can be displayed to the end user if they
        /// try to exit out without printing the report.  No warning will be displayed if the user has printed the report before.
        /// </summary>
        string DidNotPrintWarningMessage { get; }

        /// <summary>
        /// Flag that allows the children reports to tell the Report Options Handler to allow the user to change fonts or not.  It
        /// is the derived classes responsibility to check this flag in all locations that fonts are being configured.
        /// </summary>
        bool AllowFontCusomization { get; }

        /// <summary>
        /// When set, image exports use ImageExportDPI for resolution.
        /// </summary>
        bool UseImageExportDPI { get; set; }

        float ImageExportDPI { get; set; }

        /// <summary>
        /// The GUID that was actually created for the ReportRun object used for saving restart data.
        /// </summary>
        Guid ReportRunGUID { get; set; }

        /// <summary>
        /// This flag indicates whether the report layout is in portrait or landscape (derived from derived report layout)
        /// </summary>
        bool Landscape { get; }

        /// <summary>
        /// This flag indicates that even if the report orientation was not assigned by default to landscape or if user has
        /// user has a different report orientation configured that the report needs to print in the default landscape view.
        /// </summary>
        bool ForceReportToPrintInDefaultReportOrientation { get; set; }

        /// <summary>
        /// The handler running this report; it reads the flags below and calls back into the view.
        /// </summary>
        IReportProcessingEventHandlerBase ReportProcessingEventHandler { get; set; }

        /// <summary>
        /// This flag is default to false for all reports.  It forces the report to print direct when the app is running on the
        /// windows platform.
        /// </summary>
        bool ForcePrintDirect { get; set; }

        /// <summary>
        /// This flag indicates whether or not all blank pages should be removed when an XtraReport is generated.
        /// If true, the Report Processing Event Handler will remove all blank pages except for the first, else it will
        /// not touch any blank pages.
        /// </summary>
        bool AllowBlankPages { get; set; }

        /// <summary>
        /// This flag indicates whether or not the advanced query collections filters are to be printed on the report.  This
        /// flag is false by default.
        /// </summary>
        bool PrintAdvancedQueryOnReports { get; set; }

        /// <summary>
        /// This flag indicate whether to give the option to add the User and DB Name to the Report:
        ///     User WIP            -- YES
        ///     Tax Roll Import     -- YES
        ///     Archive Import      -- YES
        ///     Warrant             -- NO
        ///     Archive Report      -- NO
        ///     Tax Roll Report     -- NO
        /// </summary>
        bool AddUserAndDBToPageInfoTime { get; set; }

        /// <summary>
        /// This flag indicates that the date and time will be added to the page header
        /// on printed reports
        /// </summary>
        bool AddDateTimeToPageInfoTime { get; set; }

        /// <summary>
        /// This flag is to be set to true when a report wants to control all the font sizes that go to the report.
        /// When this flag is set to true, all forms of report processing event handlers will stop setting the font
        /// sizes on the report.
        ///
        /// xtraReportBase classes will setup the reports to call a virtual method to set the font sizes on the report before
        /// the report is sent to a flat file or screen/printer destination.  This is why some report controls for fiscal reports
        /// have the font size flag removed, because it was being set to false around that places it was being called from the
        /// various event handlers for reports and web reports.
        ///
        /// This flag will also always be checked before the PrintWithCustomFont method is called in the Report Processing
        /// Event Handler class.  This should insure that any classes that are handling font size themselves will always have
        /// total control of that process.
        /// </summary>
        bool CustomHandleFontSizes { get; }

        /// <summary>
        /// This flag is to be set to true when a report needs to handle saving the report themselves.
        /// When this flag is set to true, all forms of report processing event handlers will stop handling the actual
        /// are to a file and will take the notification that they need to.  This flag was added to allow the edf class
        /// to handle all save to file processing itself.
        /// The report file choosing dialog will still handle having the report view set the filename for the save, so it can
        /// prompt the user if they are overwriting a file or not.
        /// </summary>
        bool CustomHandleSaveToFile { get; }

        #endregion FLAG PROPERTIES

        #region GETTERS & SETTERS

        /// <summary>
        /// This flag allows the report view to allow or stop index changes from occuring on the report.  The flag is currently only used
        /// in the Space Planner Module.  When this flag is false, it prevents all report index changes.
        /// </summary>
        bool AllowIndexChange { get; set; }

        /// <summary>
        /// This flag is used to auto size bands for any report that does not come from the SelectiveReader.  This flag will
        /// be set to false for all reports, except Archive, TaxRoll, and SpacePlanner.Layout.
        /// </summary>
        bool AutosizeBands { get; set; }

        /// <summary>
        /// This flag is used to indicate whether the tables are to be displayed in their own panel,
        /// or on the within the master header band.
        /// </summary>
        bool CompressTableWhiteSpace { get; set; }

        /// <summary>
        /// This flag is used to indicate whether the system is to do summary use DataTable.Compute (or perform the
        /// calculation in LX2005 or below).  It is very expensive to do so, so, this can be used to disable for majority of
        /// reports.
        /// </summary>
        bool DefaultOnlyDoSummaryOnPrintedDataRows { get; set; }

        /// <summary>
        /// This flag is used to indicate whether PageUp and PageDown will advance the page by one instead of scrolling up
        /// and down with the keyboard.
        /// </summary>
        bool PageDownAdvancesPage { get; set; }

        /// <summary>
        /// This flag is used to indicate whether to add a version watermark to the report.
        /// </summary>
        bool AddVersionWatermark { get; set; }

        /// <summary>
        /// This flag is used to indicate whether or not the SummaryRowChanged event should be sent after the report
        /// has printed the row, or before.
        /// </summary>
        bool SendSummaryRowChangedEventAfterPrintingRow { get; set; }

        /// <summary>
        /// This flag is used to indicate whether or not the virtual data set in a batched report should be cleared after
        /// the last batch of data is processed.
        /// </summary>
        bool ClearVirtualDataSetAfterLastBatch { get; set; }

        /// <summary>
        /// Table metadata keyed by table name.
        /// </summary>
        Dictionary<string, TableInformation> TableInformationDictionary { get; set; }

        ReportObject ReportObject { get; set; }

        #endregion GETTERS & SETTERS

        #region READ ONLY PROPERTIES

        /// <summary>
        /// This dictionary provides all reverse enum lookups for the report.  It is initialized to an empty dictionary in
        /// the constructor, and is only properly filled out after a call has been made to the LoadReportData method.
        /// </summary>
        Dictionary<string, Dictionary<string, int>> DictReverseEnumLookup { get; }

        /// <summary>
        /// This dictionary indicates which fields should be swapped with a different value based in the index the report is run
        /// on (XRLabels/DataBandFields).
        /// </summary>
        Dictionary<string, List<string>> IndexBasedFieldsToSwapBindings { get; }

        /// <summary>
        /// This property allows the report to add additional where clause information to the population query.
        /// </summary>
        string PopulationSelectAdditionalWhereClause { get; }

        /// <summary>
        /// Returns the text that is to display when running this report in an empty property box.
        /// </summary>
        string ReportProgressText { get; set; }

        /// <summary>
        /// Returns the progress message to show when running the report.  
        /// </summary>
        string ReportProgressTitle { get; set; }

        /// <summary>
        /// This property returns whether or not the default report customization options are to be displayed for a 
        /// generic export - Hot  Sheets, Tax Roll, Archive, Delinquents Report, GIS Report
        /// </summary>
        bool ShowPreviewForGenericExport { get; }

        /// <summary>
        /// This property returns the combination filters for the report (AND/OR)
        /// </summary>
        FilterConditionOperator FiltersConditionOperator { get; set; }

        /// <summary>
        /// Read only property that indicates what type of application this report is being used in.
        /// </summary>
        ApplicationType ApplicationType { get; }

        /// <summary>
        /// This property stores the current report category.  This is set by the Report Options Handler before the process
        /// is started.
        /// </summary>
        string ReportCategory { get; set; }

        /// <summary>
        /// This property stores the current report name.  This is set by the Report Options Handler before the process
        /// is started.
        /// </summary>
        string ReportName { get; set; }

        /// <summary>
        /// Read only property that returns the database connection information for the report view.
        /// </summary>
        DatabaseConnectionInformation ConnectionInformation { get; }

        /// <summary>
        /// Connection used for administrative data, next to the report's own ConnectionInformation.
        /// </summary>
        DatabaseConnectionInformation AdminConnectionInformation { get; }

        /// <summary>
        /// Read/only property that returns the base application database setting object for the specific county
        /// the report is running for.
        /// </summary>
        ApplicationDatabaseSettings AppDatabaseSettings { get; }

        /// <summary>
        /// Read only property that returns the base application settings object for this report view or the passed up
        /// settings object from the individual curved views.
        /// </summary>
        ApplicationSettings ApplicationSettings { get; }

        /// <summary>
        /// This property returns the program licensing information.
        /// </summary>
        ProgramLicense License { get; }

        /// <summary>
        /// Where the report's data comes from; ReportDataSet holds the loaded data itself.
        /// </summary>
        ReportDataSource ReportDataSource { get; }

        DataSet ReportDataSet { get; set; }

        /// <summary>
        /// Read/only property that returns the data table which acts as the data member for the report.  If the report for any
        /// reason doesn't need any data what's so ever, it shouldn't override any property methods and always return null.
        /// </summary>
        DataTable MasterDataTable { get; }

        /// <summary>
        /// Read only property that returns the name of the table that will be used as the master data descriptor or the data
        /// member that will have the data bands bound to if needed.  If the report for any reason doesn't need any data what's
        /// so ever, it shouldn't override any property methods and always return null or empty string.
        /// </summary>
        string MasterTableName { get; }

        /// <summary>
        /// This property returns the table information for the master database table.
        /// </summary>
        TableInformation MasterTableInformation { get; }

        /// <summary>
        /// Read only property that returns the current user's id for the report.
        /// </summary>
        int UserId { get;}

        /// <summary>
        /// Read only property that returns the current user's Marking Id (user group) for the report.
        /// </summary>
        int UserMarkingId { get; }

        /// <summary>
        /// Read only property that returns the current user's for the report.
        /// </summary>
        Security.User.User User { get; }

        /// <summary>
        /// Options for this run, shared with the processing handler.
        /// </summary>
        ReportOptionsBase ReportOptions { get; set; }

        /// <summary>
        /// Read/only property that returns the report engine type for the report.  Each derived class
        /// is required to implement this property.
        /// </summary>
        ReportEngineType ReportEngineType { get; }

        /// <summary>
        /// Null means the user has chosen no orientation, so ReportOrientation applies.
        /// </summary>
        ReportOrientation? UserReportOrientation { get; set; }

        ReportOrientation ReportOrientation { get; set; }

        /// <summary>
        /// Read only property that will return whether the report is printing in landscape mode
        /// This is needed because this can't be set on the report view.  This value should come
        /// from the report itself... The value of this Property is set in the 
        /// reportProcessingEventHandler on the InitialiseReport() function.  
        /// </summary>
        bool ReportIsLandscape { get; }

        /// <summary>
        /// Read only property that will return whether the report is using large fonts
        /// This is needed because this can't be set on the report view.  This value should come
        /// from the report itself... The value of this Property is set in the 
        /// reportProcessingEventHandler on the InitialiseReport() function.  
        /// </summary>
        bool ReportUsingLargeFonts { get; }

        /// <summary>
        /// Read only property that will return whether the report is using small fonts
        /// This is needed because this can't be set on the report view.  This value should come
        /// from the report itself... The value of this Property is set in the 
        /// reportProcessingEventHandler on the InitialiseReport() function.  
        /// </summary>
        bool ReportUsingSmallFonts { get; }

        /// <summary>
        /// This flag indicates whether or not the report needs to fill the data set.
        /// </summary>
        bool ReportDataSetNeedsFilling { get; set; }
        /// <summary>
        /// This flag indicates whether the the report should print a failure message
        /// when the dataset is empty.  Defaults to false
        /// </summary>
        bool FailOnEmptyDataSet { get; }
        /// <summary>
        /// Message to display to let the user that no data exists
        /// </summary>
        string FailOnEmptyDataSetMessage { get; set; }

        /// <summary>
        /// Options page used when the report runs on the web.
        /// </summary>
        string WebReportOptionsPage { get; set; }

        /// <summary>
        /// This property returns an object that can control the handling of prompting a user
        /// for a filter condition value on a report.
        /// </summary>
        IPromptForFilterValue PromptForFilterValue { get; set; }

        /// <summary>
        /// Enables report font adjustments
        /// </summary>
        bool AllowReportFontAdjustments { get; set; }

        /// <summary>
        /// When set, cancelling shows the pages produced so far and does not throw them away.
        /// </summary>
        bool WhenCancellingReportShowReportSoFar { get; set; }
        /// <summary>
        /// This flag allows the user to ignore a data set dispose in the report profile dialog.
        /// </summary>
        bool IgnoreDataSetDisposeInReportProfile { get; set; }

        #endregion READ ONLY PROPERTIES

        #region PROPERTIES FOR UPDATING REPORT FONTS

        /// <summary>
        /// This flag is used to indicate if the report should use a custom font scale factor, as opposed
        /// to one based on the user's selection in report options.
        /// </summary>
        bool ReportUsingCustomFontScaleFactor { get; set; }

        /// <summary>
        /// This is the scale factor that is to be used to adjust report font sizes when a report wants to 
        /// control things differently.
        /// </summary>
        float CustomFontScaleFactor { get; set; }
        #endregion

        #endregion PROPERTIES

        #region FUNCTIONS
        /// <summary>
        /// Works together with ForBalancing to leave detail rows out of balancing printouts; the
        /// row is passed untyped.
        /// </summary>
        bool ShouldIncludeDetailForBalancing(object xrTableRow);

        /// <summary>
        /// Adds a text label to the report header.
        /// </summary>
        void AddLabelToHeader(string labelText);

        /// <summary>
        /// This method is for the web reports to be able to access a property from their
        /// derived Report View, so the report view is up-casted for web reports.
        /// </summary>
        ErrorCode GetWebReportTableXML(out string reportTableXML);

        /// <summary>
        /// Determines whether the user has access to the report or is designed to never display an
        /// error.
        /// </summary>
        bool VerifyHasSecurityAccessToRunReport(bool displayErrorMessage, out string errorMessage);

        /// <summary>
        /// Determines whether the user has access to modify the report.
        /// </summary>
        bool VerifyHasSecurityAccessToModifyReport(ReportModificationAction action, bool displayErrorMessage, out string errorMessage);

        /// <summary>
        /// Allows the report to modify its data before it is printed.
        /// </summary>
        void OnModifyDataBeforePrint();

        /// <summary>
        /// Performs any modifications to the report after the report has ran.
        /// </summary>
        void PrintReportAfterRun();

        /// <summary>
        /// This method is implemented differently by the report views based on their type.
        /// </summary>
        object GetReportExportOptionsForEmail(EmailExportFileType type, out string fileExtension);

        /// <summary>
        /// Spreadsheet export; e can cancel the export.
        /// </summary>
        void BralanorExportToXls(string path, System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// Each report that supports AsciiExport should implement this function to build the export file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="options"></param>
        void CreateExportFile(string fileName, object options);

        /// <summary>
        /// Name of the table the report bands are bound to.
        /// </summary>
        string GetDataMemberTableName();

        /// <summary>
        /// This is a call back that is to be executed once the report options have been loaded by the report options handler.
        /// The flag AutosizeBands is set to true for every report except archive, taxroll, and the SpacePlanner.Layout report.
        /// </summary>
        void ReportOptionsLoaded();

        /// <summary>
        /// This method is used to initialize the report for filters or other configurations prior to running.
        /// </summary>
        void InitializeReport();

        /// <summary>
        /// This method will allow each report to determine how to save the report as text for the user.  By default, most
        /// reports will want to use a fixed width exporter, but reports like the voter registration report should override
        /// this and provide a comma delimited or EZ Vote supported format.  The method should return any error information
        /// necessary from saving the text file into the error code and report it back.  The reportProcessingEventHandler will
        /// display an error message to the user with the message.
        /// </summary>
        ErrorCode SaveToTextFile(string fileName);

        /// <summary>
        /// This method is used to validate that the report options are setup correctly on report classes.  The default
        /// implementation returns true.  Returns true if the report options are valid (no errors).
        /// </summary>
        bool ValidateOptions();

        /// <summary>
        /// This method is used to return the progress string to a report that is running.
        /// </summary>
        string GetReportProgressMessage(string reportObjectName, int percentage);

        /// <summary>
        /// This method is implemented by the report processing event handler to set the report dialog
        /// fields dictionary to the passed in dictionary.  The base version of this function also checks
        /// to see if it is the default object, in which case it will set all the report profile values 
        /// to the one in the passed in dictionary.  The report processing event handler checks the return
        /// type of the report dialog fields dictionary to see if they should refresh the report profiles
        /// or not.
        /// </summary>
        void SetReportDialogFields(Dictionary<string, object> dictDialogFieldValues);

        /// <summary>
        /// This method is used to cancel a report run from the report view instead of the
        /// report processing event handler.  Reports can call this method from the report view
        /// if it is easier to do so.
        /// </summary>
        void CancelReportRun();

        /// <summary>
        /// This method is used to load the report layout for a user report.  The layout is loaded from
        /// a stream which is passed in by the user report.
        /// </summary>
        void LoadUserReportLayout(Stream stream);

        /// <summary>
        /// This method calls that implementations will need to override and load the ReportDataSet with an actual data set.
        /// </summary>
        ErrorCode LoadReportData();

        /// <summary>
        /// This method will be called when the preview report window is closing.  This will allow the reports to 
        /// reset their fonts so they can be sent to another process.
        /// </summary>
        void ResetReportFonts();

        /// <summary>
        /// Columns that hold marked field information.
        /// </summary>
        List<string> GetMarkedFieldInfoColumns();

        /// <summary>
        /// The flag returns child table fields as select statements and not as plain field names.
        /// </summary>
        List<string> GetOrderedReportGroupFields(bool getChildTableFieldsAsSelectStatements);
        #endregion FUNCTIONS
    }
}
