/*
 * Declares the report services the program calls: registering menus, categories and report types,
 * creating report instances, running them silently or through a destination prompt, exporting and
 * importing report archives, and renaming, deleting, editing or copying user reports. Most
 * operations return an ErrorCode and hand back names, files, lists or bitmaps through out or ref
 * parameters alongside it. Many operations come as overload ladders in which each longer form adds
 * one flag or setting. Ignoring security appears both as a bool on RunReport and as separately
 * named methods for prompted and silent runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Reporting;
using LanbeLia.Reporting.Forms;
using LanbeLia.Reporting.Other;
using MelveTor;
using MelveTor.Data;
using MelveTor.Exceptions;
using MelveTor.Reporting;
using MelveTor.Reporting.DataSets;
using MelveTor.Reporting.Options;
using MelveTor.Security.User;


namespace LanbeLia.Interfaces
{
    public interface IReportManager
    {
        // Properties

        IReportView ReplacementReportView { get; set; }
        bool ReplaceReportViewIfNecessary { get; set; }
        /// <summary>
        /// Getter only; callers receive the StatusList object but cannot replace it through this
        /// interface.
        /// </summary>
        StatusList FPC_ConversionWarnings { get; }

        bool AllowAddingBlankReports { get; set; }
        bool EscapeKeySaveReportOptions { get; set; }

        Type ReportTypeStructureType { get; }

        string ReportObjectName { get; set; }

        bool DefaultOnlyDoSummaryOnPrintedDataRows { get; set; }
        bool DefaultBandAutoSizeSetting { get; set; }
        bool DefaultCompressTableWhiteSpaceSetting { get; set; }
        bool PromptToShowFileAfterReportRuns { get; set; }

        /// <summary>
        /// Both dictionaries are getter-only, but Dictionary itself is mutable, so callers can
        /// still add or remove entries.
        /// </summary>
        Dictionary<Type, Type> ReportOptionsForms { get; }
        Dictionary<string, ReportCategory> Categories { get; }

        /// <summary>
        /// Returns a delegate of type GetCurrentUserId, which callers invoke themselves.
        /// </summary>
        GetCurrentUserId GetCurrentUserIdDelegate { get; }

        string[] FileExtensions { get; }
        string[] ImageExtensions { get; }

        bool ShowBlockOptionsCheckbox { get; set; }

        bool ShowAllRecordsAsUseReportOptions { get; set; }
        
        /// <summary>
        /// List&lt;ReportMenuItem&gt; is mutable, so items can be changed directly as well as
        /// through AddReportMenuItem.
        /// </summary>
        List<ReportMenuItem> MenuItems { get; }

        // Methods

        void AddReportSubMenu(string subMenuName);

        void AddReportCategoryToSubMenu(string categoryName, string subMenuName);

        ReportMenuItem GetReportMenuItem(string menuName);

        void AddReportMenuItem(ReportMenuItem menuItem);

        void AddReportItemToSubMenu(ReportMenuItem menuItem, string subMenuName);

        /// <summary>
        /// C# requires the out report to be assigned before any normal return, so callers always
        /// get a value alongside the ErrorCode.
        /// </summary>
        ErrorCode GetBaseReportForCategory(string dictionaryFileName, string reportDatFilename, Type reportConverterType, int reportCategory, string fpcFileName, out IReportView report);

        ErrorCode ExportReportForFalcon(IReportView report, out string outputFileName);
        ErrorCode ExportReport(IReportView report, string exportFolder, out string exportedFileName);
        ErrorCode ExportReports(List<ReportExportObject> reports, string exportFolder, out string exportedFileName);
        ErrorCode ExportReports(List<ReportExportObject> reports, string exportFolder, out string exportedFileName, bool isUserReportBackup);

        ErrorCode ImportReport(string zipFileName, out string newReportName, out string newReportCategory);
        /// <summary>
        /// newReports is passed by ref, so the callee can fill the caller's list or replace it; the
        /// longer overload adds isRestoreUserReports, as the longer ExportReports adds
        /// isUserReportBackup.
        /// </summary>
        ErrorCode ImportReports(string zipFileName, bool scanOnly, List<ReportExportObject> reportsToImport, ref List<ReportExportObject> newReports);
        ErrorCode ImportReports(string zipFileName, bool scanOnly, List<ReportExportObject> reportsToImport, ref List<ReportExportObject> newReports, bool isRestoreUserReports);

        ErrorCode ImportFPCReport(string fpcFileName, string dictionaryFileName, string reportDatFilename, Type reportConverterType, out string newReportName, out string newReportCategory);
        /// <summary>
        /// Adds reportFileTypeName and a ReportCategory validCategory to the six-argument form.
        /// </summary>
        ErrorCode ImportFPCReport(string fpcFileName, string dictionaryFileName, string reportDatFilename, Type reportConverterType, out string newReportName, out string newReportCategory, string reportFileTypeName, ReportCategory validCategory);

        void LoadUserReports();

        void ClearReportCategories();

        void SetReportCategoryVisibility(string reportCategory, bool visibleToUser);
        void SetReportCategoryAlternateApplication(string reportCategory, ApplicationType? alternateApplicationType);

        void ShowReportPreviewDialog(IReportView reportView, CancelEventArgs e);

        bool GetDialogFieldValues(IReportView reportView);

        /// <summary>
        /// The two overloads differ only by the trailing optionsFormType, a Type rather than a form
        /// instance.
        /// </summary>
        ReportObject AddReportToCollection(string reportCategory, string reportName, string reportCategoryNamespace, Type reportType, TableInformation tableInformation, TableView correspondingTableView, Type optionsFormType);
        ReportObject AddReportToCollection(string reportCategory, string reportName, string reportCategoryNamespace, Type reportType, TableInformation tableInformation, TableView correspondingTableView);

        /// <summary>
        /// All five take reportTypeStruct as object, so the compiler accepts any value and no type
        /// mismatch is caught at compile time.
        /// </summary>
        int GetReportType(object reportTypeStruct);
        int GetReportCategory(object reportTypeStruct);
        int GetReportCode(object reportTypeStruct);
        string GetReportFileName(object reportTypeStruct);
        string GetReportName(object reportTypeStruct);
        
        TableView GetAssociatedTableView(IReportView reportView);

        /// <summary>
        /// Registers by category and report name with a handler Type, while
        /// GetReportProcessingEventHandler takes an IReportView and returns an
        /// IReportProcessingEventHandlerBase instance.
        /// </summary>
        void SetReportProcessingEventHandler(string categoryName, string reportName, Type reportProcessingEventHandlerType);
        IReportProcessingEventHandlerBase GetReportProcessingEventHandler(IReportView reportView);

        BRALANORForm GetReportOptionsForm(IReportView reportView);

        ErrorCode RenameUserReport(IReportView reportView, string newName);
        ErrorCode DeleteUserReport(IReportView reportView);
        ErrorCode EditUserReport(IReportView reportView);

        ErrorCode CopyReport(IReportView baseReportToCopy, string newReportName);
        ErrorCode CopyReport(ReportCreationParameters reportCreationParameters);

        void ShowReportDialog();
        void ShowReportDialog(string defaultCategoryName);

        /// <summary>
        /// bitmap is ref, so the callee may read the caller's Bitmap or replace it with a new one.
        /// </summary>
        ErrorCode GetReportPreviewBitmap(IReportView reportView, ref Bitmap bitmap);

        ErrorCode PromptForReportDestination(IReportView reportView, string dialogTitleText, string runReportButtonText);
        ErrorCode PromptForReportDestination(IReportView reportView, string dialogTitleText, string runReportButtonText, bool allowClose);
        /// <summary>
        /// Seven overloads; after (reportView, population) the longer ones add, in order,
        /// dialogTitleText, runReportButtonText, showReportOptionsButton, allowClose, then
        /// showErrors, and one three-argument form takes showReportOptionsButton alone.
        /// </summary>
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population);
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population, bool showReportOptionsButton);
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText);
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText);
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton);
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton, bool allowClose);
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton, bool allowClose,bool showErrors);
        /// <summary>
        /// A separately named variant with the five-argument parameter list and no allowClose or
        /// showErrors.
        /// </summary>
        ErrorCode RunReportPromptDestinationIgnoreSecurity(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton);

        /// <summary>
        /// Silent runs take a ReportDestination up front instead of a Population.
        /// </summary>
        ErrorCode RunReportSilent(IReportView reportView, ReportDestination destination);
        ErrorCode RunReportSilent(IReportView reportView, ReportDestination destination, bool showProgress);
        ErrorCode RunReportSilentIgnoreSecurity(IReportView reportView, ReportDestination destination, bool showProgress);

        ErrorCode RunReport(IReportView reportView, bool showProgress);
        ErrorCode RunReport(IReportView reportView, bool showProgress, bool ignoreSecurity);

        /// <summary>
        /// The new() constraint means T must have a public parameterless constructor, which lets
        /// the method create an instance.
        /// </summary>
        T GetReportInstance<T>() where T : new();
        IReportView GetReportInstance(string categoryName, string reportName);
        /// <summary>
        /// The id overloads add a report profile detail id, and the four-argument one also adds
        /// loadReportOptions.
        /// </summary>
        IReportView GetReportInstance(string categoryName, string reportName, long reportProfileDetailId);
        IReportView GetReportInstance(string categoryName, string reportName, long reportProfileDetailId, bool loadReportOptions);
        IReportView GetReportInstanceToBaseAddedReportOn(string categoryName, string reportName);

        string[] GetUserEditableReports(ReportCategory reportCategory);

        bool PromptUserForReportFilename(IReportView reportView);
        bool HasFilePathIsRequiredAndFilePathIsValid(IReportView reportView);
        /// <summary>
        /// The second overload adds allowClose, as PromptForReportDestination's four-argument form
        /// does.
        /// </summary>
        bool HasFilePathIsRequiredAndFilePathIsValid(IReportView reportView, bool allowClose);

        void LoadDefaultApplicationReports();

        Form GetReportMDIChildForm(BRALANORForm mdiParentForm, IReportView reportView, string childTitleBarDisplay);

        void ShowReportProfileForm();

        void RunErrorReport(string titleText, ErrorCode error);
        void RunErrorReportToFile(string titleText, ErrorCode error, string fileName);

        /// <summary>
        /// StatusList reports come in a ToFile form taking a title and file name, and in two forms
        /// without a file name, with and without a title.
        /// </summary>
        void RunStatusListReportToFile(StatusList statusList, string title, string fileName);
        void RunStatusListReport(StatusList statusList);
        void RunStatusListReport(StatusList statusList, string title);
        
        void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation);
        void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination);
        void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination, bool wordWrap);
        /// <summary>
        /// This overload replaces the six to eight positional settings with one ListReportOptions
        /// object.
        /// </summary>
        void RunListReport(ListReportDataSet.ListDataTable listTable, ListReportOptions options);

        string GetCustomConvertedReportName(string originalReportName);

        bool ShouldReportBeVisibleInReportLibrary(ReportObject report);

        /// <summary>
        /// Takes a list of GDI+ Image objects, a JPEG quality setting and the file name to save to.
        /// </summary>
        ErrorCode CreatePDFFromGDIPlusImages(List<Image> listImages, PdfJpegImageQuality imageQuality, string saveFileName);
    }
}
