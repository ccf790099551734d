using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Reporting.Forms;
using LanbeLia.Reporting.Other;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Reporting;
using MelveTor.Reporting.DataSets;
using MelveTor.Reporting.Options;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.Reporting
{
    /// <summary>
    /// The report subsystem of the program: the report categories and menu, and finding, running,
    /// exporting, importing, copying and managing their reports. The startup's LoadReports
    /// registers the program's reports with AddReportToCollection; the user reports of those
    /// categories come from the admin database's UserReports table. Drawing a report is the work
    /// of the report classes themselves (IReportView, IXtraReport).
    /// </summary>
    public class ReportManager : IReportManager
    {
        public IReportView ReplacementReportView { get; set; }
        public bool ReplaceReportViewIfNecessary { get; set; }
        public StatusList FPC_ConversionWarnings { get; } = new StatusList();
        public bool AllowAddingBlankReports { get; set; }
        public bool EscapeKeySaveReportOptions { get; set; }
        /// <summary>The struct of the old report list file (FPC import), set by the program.</summary>
        public Type ReportTypeStructureType { get; set; }
        public string ReportObjectName { get; set; } = "Report";
        public bool DefaultOnlyDoSummaryOnPrintedDataRows { get; set; }
        public bool DefaultBandAutoSizeSetting { get; set; }
        public bool DefaultCompressTableWhiteSpaceSetting { get; set; }
        public bool PromptToShowFileAfterReportRuns { get; set; }
        public Dictionary<Type, Type> ReportOptionsForms { get; } = new Dictionary<Type, Type>();
        /// <summary>
        /// Category names ignore case, so "Sales" and "sales" are the same category.
        /// </summary>
        public Dictionary<string, ReportCategory> Categories { get; } = new Dictionary<string, ReportCategory>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Gives -1 when no user is signed in.
        /// </summary>
        public GetCurrentUserId GetCurrentUserIdDelegate { get; } = () => ApplicationGlobal.User != null ? ApplicationGlobal.User.Id : -1;
        /// <summary>
        /// This order is the order of the save dialog's filters, and the first entry is the default
        /// filter.
        /// </summary>
        public string[] FileExtensions { get; } = { ".pdf", ".txt", ".csv", ".rtf", ".xls", ".html" };
        public string[] ImageExtensions { get; } = { ".png", ".jpg", ".bmp", ".gif", ".tif" };
        public bool ShowBlockOptionsCheckbox { get; set; }
        public bool ShowAllRecordsAsUseReportOptions { get; set; }
        public List<ReportMenuItem> MenuItems { get; } = new List<ReportMenuItem>();

        #region Categories and menu

        public void AddReportSubMenu(string subMenuName)
        {
            MenuItems.Add(new ReportMenuItem { Name = subMenuName, IsSubMenu = true });
        }

        /// <summary>The category's own menu item moves into the sub-menu.</summary>
        public void AddReportCategoryToSubMenu(string categoryName, string subMenuName)
        {
            // Only a top-level, non-sub-menu item with this exact name is removed. Items nested in
            // other sub-menus are left in place.
            MenuItems.RemoveAll(item => !item.IsSubMenu && item.Name == categoryName);
            AddReportItemToSubMenu(new ReportMenuItem { Name = categoryName }, subMenuName);
        }

        public ReportMenuItem GetReportMenuItem(string menuName)
        {
            return FindMenuItem(MenuItems, menuName);
        }

        static ReportMenuItem FindMenuItem(List<ReportMenuItem> items, string menuName)
        {
            foreach (ReportMenuItem item in items)
            {
                // The search is depth-first: an item is checked before its children, and the first
                // match anywhere wins. Names are compared case-sensitively, unlike the Categories
                // keys.
                ReportMenuItem found = item.Name == menuName ? item : FindMenuItem(item.ChildMenuItems, menuName);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void AddReportMenuItem(ReportMenuItem menuItem)
        {
            MenuItems.Add(menuItem);
        }

        public void AddReportItemToSubMenu(ReportMenuItem menuItem, string subMenuName)
        {
            // Any item of this name, sub-menu or not, is taken as the parent.
            ReportMenuItem subMenu = GetReportMenuItem(subMenuName);
            if (subMenu == null)
            {
                AddReportSubMenu(subMenuName);
                // AddReportSubMenu returns nothing, so the new sub-menu is looked up again.
                subMenu = GetReportMenuItem(subMenuName);
            }
            subMenu.ChildMenuItems.Add(menuItem);
        }

        public void ClearReportCategories()
        {
            Categories.Clear();
            MenuItems.Clear();
        }

        public void SetReportCategoryVisibility(string reportCategory, bool visibleToUser)
        {
            // Throws KeyNotFoundException for a category that was never registered.
            Categories[reportCategory].VisibleToUser = visibleToUser;
        }

        public void SetReportCategoryAlternateApplication(string reportCategory, ApplicationType? alternateApplicationType)
        {
            Categories[reportCategory].AlternateApplicationType = alternateApplicationType;
        }

        /// <summary>
        /// Registers a report class; a new category gets its menu item. The table view is what
        /// GetAssociatedTableView answers, the options form what GetReportOptionsForm opens.
        /// </summary>
        public ReportObject AddReportToCollection(string reportCategory, string reportName, string reportCategoryNamespace, Type reportType, TableInformation tableInformation, TableView correspondingTableView, Type optionsFormType)
        {
            ReportCategory category;
            // The first report of a category creates both the category and its top-level menu
            // item, named as passed here. Later reports only join the category.
            if (!Categories.TryGetValue(reportCategory, out category))
            {
                category = new ReportCategory(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType,
                    ApplicationGlobal.ApplicationConstants.ReportsNamespace, reportCategory, reportCategoryNamespace);
                Categories.Add(reportCategory, category);
                MenuItems.Add(new ReportMenuItem { Name = reportCategory });
            }

            // Reports registered here are System reports. Registering the same name twice adds a
            // second object.
            ReportObject report = new ReportObject(reportType, ReportOrigin.System, reportName);
            if (tableInformation != null)
                report.ArgumentCollection.Add("tableInformation", tableInformation);
            if (correspondingTableView != null)
                report.ObjectCollection[ReportObjectCollectionTypes.AssociatedTableView] = correspondingTableView;
            if (optionsFormType != null)
                report.ObjectCollection[ReportObjectCollectionTypes.ReportOptionsFormType] = optionsFormType;
            category.Reports.Add(report);
            return report;
        }

        public ReportObject AddReportToCollection(string reportCategory, string reportName, string reportCategoryNamespace, Type reportType, TableInformation tableInformation, TableView correspondingTableView)
        {
            // With no options form given, GetReportOptionsForm falls back to the form registered
            // for the report's class.
            return AddReportToCollection(reportCategory, reportName, reportCategoryNamespace, reportType, tableInformation, correspondingTableView, null);
        }

        public void LoadUserReports()
        {
            foreach (ReportCategory category in Categories.Values)
                category.LoadUserReports();
        }

        /// <summary>After the program's own reports are registered, their user reports are loaded.</summary>
        public void LoadDefaultApplicationReports()
        {
            LoadUserReports();
        }

        public string GetCustomConvertedReportName(string originalReportName)
        {
            return originalReportName;
        }

        public bool ShouldReportBeVisibleInReportLibrary(ReportObject report)
        {
            return true;
        }

        public string[] GetUserEditableReports(ReportCategory reportCategory)
        {
            return reportCategory.GetUserEditableReports(ApplicationGlobal.UserApplicationSettings);
        }

        #endregion

        #region Report instances

        public T GetReportInstance<T>() where T : new()
        {
            return new T();
        }

        public IReportView GetReportInstance(string categoryName, string reportName)
        {
            return GetReportInstance(categoryName, reportName, -1);
        }

        public IReportView GetReportInstance(string categoryName, string reportName, long reportProfileDetailId)
        {
            return GetReportInstance(categoryName, reportName, reportProfileDetailId, true);
        }

        /// <summary>Null when the category or report is not registered.</summary>
        public IReportView GetReportInstance(string categoryName, string reportName, long reportProfileDetailId, bool loadReportOptions)
        {
            ReportCategory category;
            // The null check comes first because TryGetValue throws on a null key.
            if (categoryName == null || !Categories.TryGetValue(categoryName, out category))
                return null;
            // The user id is read at the moment of the call, so the instance reflects whoever is
            // signed in then.
            return category.GetReportInstance(reportName, GetCurrentUserIdDelegate(), reportProfileDetailId, loadReportOptions);
        }

        /// <summary>The program's own report of that name, which a new user report copies.</summary>
        public IReportView GetReportInstanceToBaseAddedReportOn(string categoryName, string reportName)
        {
            ReportCategory category;
            if (!Categories.TryGetValue(categoryName, out category))
                return null;
            // Only the System report is used as the base; a user report with the same name is
            // skipped.
            ReportObject report = category.Reports.FirstOrDefault(r => r.Origin == ReportOrigin.System && r.Name.Equals(reportName, StringComparison.InvariantCultureIgnoreCase));
            return report == null ? null : report.GetReportInstance(GetCurrentUserIdDelegate(), -1);
        }

        public int GetReportType(object reportTypeStruct)
        {
            return DataTools.ToType<int>(GetStructField(reportTypeStruct, "ReportType"));
        }

        public int GetReportCategory(object reportTypeStruct)
        {
            return DataTools.ToType<int>(GetStructField(reportTypeStruct, "ReportCategory"));
        }

        public int GetReportCode(object reportTypeStruct)
        {
            return DataTools.ToType<int>(GetStructField(reportTypeStruct, "ReportCode"));
        }

        public string GetReportFileName(object reportTypeStruct)
        {
            return StringTools.GetString(GetStructField(reportTypeStruct, "FileName")).Trim();
        }

        public string GetReportName(object reportTypeStruct)
        {
            return StringTools.GetString(GetStructField(reportTypeStruct, "ReportName")).Trim();
        }

        static object GetStructField(object reportTypeStruct, string fieldName)
        {
            // The struct must have a field of exactly this name, or GetField returns null and the
            // call throws.
            return reportTypeStruct.GetType().GetField(fieldName).GetValue(reportTypeStruct);
        }

        public TableView GetAssociatedTableView(IReportView reportView)
        {
            return GetFromCollection(reportView, ReportObjectCollectionTypes.AssociatedTableView) as TableView;
        }

        object GetFromCollection(IReportView reportView, string objectKey)
        {
            ReportCategory category;
            // A null view, or one without a ReportObject, gives null rather than an exception.
            if (reportView == null || reportView.ReportObject == null || !Categories.TryGetValue(reportView.ReportCategory, out category))
                return null;
            return category.GetObjectFromCollection(objectKey, reportView);
        }

        public void SetReportProcessingEventHandler(string categoryName, string reportName, Type reportProcessingEventHandlerType)
        {
            // Every System report of this name in the category gets the handler type. Throws for
            // an unknown category.
            foreach (ReportObject report in Categories[categoryName].Reports.Where(r => r.Origin == ReportOrigin.System && r.Name.Equals(reportName, StringComparison.InvariantCultureIgnoreCase)))
                report.ObjectCollection[ReportObjectCollectionTypes.ReportProcessingEventHandlerType] = reportProcessingEventHandlerType;
        }

        public IReportProcessingEventHandlerBase GetReportProcessingEventHandler(IReportView reportView)
        {
            Type handlerType = GetFromCollection(reportView, ReportObjectCollectionTypes.ReportProcessingEventHandlerType) as Type;
            // The handler type needs a constructor taking the report view. Each call creates a new
            // handler, and the caller owns it.
            return handlerType == null ? null : (IReportProcessingEventHandlerBase)Activator.CreateInstance(handlerType, reportView);
        }

        /// <summary>The options form registered for the report, else for its class; null when none.</summary>
        public BRALANORForm GetReportOptionsForm(IReportView reportView)
        {
            Type formType = GetFromCollection(reportView, ReportObjectCollectionTypes.ReportOptionsFormType) as Type;
            if (formType == null && reportView != null)
                ReportOptionsForms.TryGetValue(reportView.GetType(), out formType);
            // The form type needs a constructor taking the report view.
            return formType == null ? null : (BRALANORForm)Activator.CreateInstance(formType, reportView);
        }

        #endregion

        #region User reports

        public ErrorCode RenameUserReport(IReportView reportView, string newName)
        {
            // Throws KeyNotFoundException when the view's category is not registered.
            return Categories[reportView.ReportCategory].RenameUserReport(reportView, newName);
        }

        public ErrorCode DeleteUserReport(IReportView reportView)
        {
            return Categories[reportView.ReportCategory].DeleteUserReport(reportView);
        }

        /// <summary>Editing a layout needs the report engine's designer, which this program does not hold.</summary>
        public ErrorCode EditUserReport(IReportView reportView)
        {
            return new ErrorCode(false, "The report designer is not available, so the report '" + reportView.ReportName + "' cannot be edited.");
        }

        public ErrorCode CopyReport(IReportView baseReportToCopy, string newReportName)
        {
            return CopyReport(new ReportCreationParameters { BaseReportToCopy = baseReportToCopy, NewReportName = newReportName });
        }

        /// <summary>
        /// Adds a user report, in the base report's category, that starts from the base report's
        /// layout (a blank report starts from the category's blank report with no layout).
        /// </summary>
        public ErrorCode CopyReport(ReportCreationParameters reportCreationParameters)
        {
            IReportView baseReport = reportCreationParameters.BaseReportToCopy;
            if (baseReport == null || baseReport.ReportObject == null)
                return new ErrorCode(false, "There is no report to base the new report on.");
            ReportObject baseObject = baseReport.ReportObject;
            try
            {
                var values = new Dictionary<string, object>
                {
                    { "fileName", reportCreationParameters.NewReportName },
                    { "reportCategoryName", baseReport.ReportCategory },
                    { "reportNamespace", baseObject.BaseReportType.Name },
                    { "application", (int)baseObject.Category.ApplicationType },
                    { "reportData", reportCreationParameters.AddBlankReport ? string.Empty : baseObject.ReportData },
                    { "reportOrientation", baseObject.UserReportOrientation.HasValue ? (object)(int)baseObject.UserReportOrientation.Value : DBNull.Value },
                    { "lastModifiedDate", DateTime.Now }
                };
                long id = DataTools.ToType<long>(DataTools.InsertRecord(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, "UserReports", values));
                // The new row is loaded into the category before the options are copied. Without
                // this, GetReportInstance in CopyReportOptions would not find the new name.
                baseObject.Category.LoadUserReport(id);
                // Options are copied only when this is requested and the base report has options.
                if (reportCreationParameters.CopyReportOptionsAndFilters && baseReport.ReportOptions != null)
                    CopyReportOptions(baseReport, reportCreationParameters.NewReportName);
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                // A failure after the insert still leaves the new row in the table.
                return new ErrorCode(false, "Creating the report '" + reportCreationParameters.NewReportName + "' failed.", ex.Message);
            }
        }

        /// <summary>The new report keeps the base report's options, its filters among them.</summary>
        void CopyReportOptions(IReportView baseReport, string newReportName)
        {
            // loadReportOptions is false because this instance is used only as the target of the
            // save. Its own options are never read.
            using (IReportView newReport = GetReportInstance(baseReport.ReportCategory, newReportName, -1, false))
            {
                if (newReport == null)
                    return;
                // The base options are pointed at the new report only while saving, so Save stores
                // them under the new report. They are then pointed back, because the new report is
                // disposed when the using block ends.
                baseReport.ReportOptions.ReportView = newReport;
                BaseSettingsManager.Save(baseReport.ReportOptions);
                baseReport.ReportOptions.ReportView = baseReport;
            }
        }

        #endregion

        #region Export and import

        public ErrorCode ExportReport(IReportView report, string exportFolder, out string exportedFileName)
        {
            // Exporting a single report goes through the zip path, so a System report fails as not
            // found.
            return ExportReports(new List<ReportExportObject> { new ReportExportObject(report.ReportCategory, report.ReportName) }, exportFolder, out exportedFileName);
        }

        public ErrorCode ExportReports(List<ReportExportObject> reports, string exportFolder, out string exportedFileName)
        {
            return ExportReports(reports, exportFolder, out exportedFileName, false);
        }

        /// <summary>
        /// Writes the UserReports row of each user report into a zip in the folder, one XML entry a
        /// report; the zip's name comes back.
        /// </summary>
        public ErrorCode ExportReports(List<ReportExportObject> reports, string exportFolder, out string exportedFileName, bool isUserReportBackup)
        {
            // The name uses local time to the second. A second export into the same folder within
            // the same second finds the file already there and fails with the caught error.
            exportedFileName = Path.Combine(exportFolder, (isUserReportBackup ? "UserReportBackup_" : "Reports_") + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip");
            try
            {
                using (ZipArchive zip = ZipFile.Open(exportedFileName, ZipArchiveMode.Create))
                {
                    int entry = 0;
                    foreach (ReportExportObject export in reports)
                    {
                        // Only user reports can be exported. A name that is not found ends the
                        // export, and the entries already written stay in the zip on disk.
                        ReportObject report = FindReport(export.Category, export.Name, ReportOrigin.User);
                        if (report == null)
                            return new ErrorCode(false, "The user report '" + export.Name + "' of '" + export.Category + "' was not found.");
                        DataTable row = DataTools.GetDataSet(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, "*", "UserReports", "id", report.ReportID.ToString(), null).Tables[0];
                        // WriteSchema stores the column types with the row, so ReadXml on import
                        // can build the table without one defined beforehand.
                        row.TableName = "UserReports";
                        // Entries are numbered "1.xml", "2.xml" and so on. The report's name and
                        // category travel inside the row, not in the entry name.
                        using (Stream stream = zip.CreateEntry(++entry + ".xml").Open())
                            row.WriteXml(stream, XmlWriteMode.WriteSchema);
                    }
                }
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Exporting the reports to '" + exportedFileName + "' failed.", ex.Message);
            }
        }

        ReportObject FindReport(string categoryName, string reportName, ReportOrigin origin)
        {
            ReportCategory category;
            return Categories.TryGetValue(categoryName, out category)
                ? category.Reports.FirstOrDefault(r => r.Origin == origin && r.Name.Equals(reportName, StringComparison.InvariantCultureIgnoreCase))
                : null;
        }

        public ErrorCode ImportReport(string zipFileName, out string newReportName, out string newReportCategory)
        {
            // The out values stay empty unless at least one report is imported, and then they name
            // the first one.
            newReportName = newReportCategory = string.Empty;
            var inFile = new List<ReportExportObject>();
            var imported = new List<ReportExportObject>();
            // Import runs in two passes. The first lists every report in the zip. The second
            // imports exactly that list, so every report in the file is imported.
            ErrorCode error = ImportReports(zipFileName, true, null, ref inFile);
            if (error.Success)
                error = ImportReports(zipFileName, false, inFile, ref imported);
            if (imported.Count > 0)
            {
                newReportName = imported[0].Name;
                newReportCategory = imported[0].Category;
            }
            return error;
        }

        public ErrorCode ImportReports(string zipFileName, bool scanOnly, List<ReportExportObject> reportsToImport, ref List<ReportExportObject> newReports)
        {
            return ImportReports(zipFileName, scanOnly, reportsToImport, ref newReports, false);
        }

        /// <summary>
        /// Lists the reports of an ExportReports zip into newReports (scanOnly), or imports those of
        /// them named in reportsToImport and lists them as imported: one marked OverwriteExisting
        /// replaces the user report of its name; otherwise a name already in the category gets a
        /// number appended.
        /// </summary>
        public ErrorCode ImportReports(string zipFileName, bool scanOnly, List<ReportExportObject> reportsToImport, ref List<ReportExportObject> newReports, bool isRestoreUserReports)
        {
            DatabaseConnectionInformation admin = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(zipFileName))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Each entry is read into its own table with the schema stored in it, so
                        // its column types are restored.
                        var table = new DataTable();
                        using (Stream stream = entry.Open())
                            table.ReadXml(stream);
                        foreach (DataRow row in table.Rows)
                        {
                            string categoryName = StringTools.GetString(row["reportCategoryName"]);
                            string name = StringTools.GetString(row["fileName"]);
                            if (scanOnly)
                            {
                                newReports.Add(new ReportExportObject(categoryName, name));
                                continue;
                            }
                            // Category and name must match exactly, including case. Category
                            // lookup elsewhere ignores case.
                            ReportExportObject wanted = reportsToImport.FirstOrDefault(r => r.Category == categoryName && r.Name == name);
                            if (wanted == null)
                                continue;
                            ReportCategory category;
                            // An unknown category stops the import. Reports imported before it
                            // stay in the database and in their categories.
                            if (!Categories.TryGetValue(categoryName, out category))
                                return new ErrorCode(false, "The report '" + name + "' belongs to the category '" + categoryName + "', which this program does not have.");

                            ReportObject existing = FindReport(categoryName, name, ReportOrigin.User);
                            // A report is overwritten only when a user report of that name already
                            // exists and the request asks for it. Otherwise a clash gets a
                            // numbered name.
                            bool overwrite = existing != null && wanted.OverwriteExisting;
                            // Name conflicts are resolved by appending a number: if "Sales" is
                            // taken, the name becomes "Sales 2", then "Sales 3". Each try is built
                            // from the file's name, so numbers never stack up like "Sales 2 3".
                            // The loop does not run when an existing report is overwritten.
                            for (int number = 2; !overwrite && category.CategoryContainsReportName(name); number++)
                                name = StringTools.GetString(row["fileName"]) + " " + number;
                            var values = new Dictionary<string, object>
                            {
                                { "fileName", name },
                                { "reportCategoryName", categoryName },
                                { "reportNamespace", row["reportNamespace"] },
                                { "application", (int)category.ApplicationType },
                                { "reportData", row["reportData"] },
                                { "reportOrientation", row.Table.Columns.Contains("reportOrientation") ? row["reportOrientation"] : DBNull.Value },
                                { "lastModifiedDate", DateTime.Now }
                            };
                            // When overwriting, the existing row is updated in place and keeps its
                            // id. Otherwise a new row is inserted and its id taken from
                            // InsertRecord.
                            long id = overwrite ? existing.ReportID : DataTools.ToType<long>(DataTools.InsertRecord(admin, "UserReports", values));
                            if (overwrite)
                                DataTools.UpdateRecord(admin, "UserReports", values, new Dictionary<string, object> { { "id", id } });
                            // The new or updated row is reloaded so the category lists the report
                            // under its final name.
                            category.LoadUserReport(id);
                            newReports.Add(new ReportExportObject(categoryName, name, overwrite));
                        }
                    }
                }
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Importing the reports of '" + zipFileName + "' failed.", ex.Message);
            }
        }

        /// <summary>
        /// The old (FPC) report files are read by the program's report converter
        /// (ApplicationConstants.ReportConverterType); without one there is nothing to convert with.
        /// </summary>
        public ErrorCode GetBaseReportForCategory(string dictionaryFileName, string reportDatFilename, Type reportConverterType, int reportCategory, string fpcFileName, out IReportView report)
        {
            report = null;
            // report is always null, because no conversion runs.
            return NoConverter(fpcFileName);
        }

        public ErrorCode ImportFPCReport(string fpcFileName, string dictionaryFileName, string reportDatFilename, Type reportConverterType, out string newReportName, out string newReportCategory)
        {
            return ImportFPCReport(fpcFileName, dictionaryFileName, reportDatFilename, reportConverterType, out newReportName, out newReportCategory, null, null);
        }

        public ErrorCode ImportFPCReport(string fpcFileName, string dictionaryFileName, string reportDatFilename, Type reportConverterType, out string newReportName, out string newReportCategory, string reportFileTypeName, ReportCategory validCategory)
        {
            newReportName = newReportCategory = string.Empty;
            return NoConverter(fpcFileName);
        }

        static ErrorCode NoConverter(string fpcFileName)
        {
            return new ErrorCode(false, "The report '" + fpcFileName + "' cannot be converted: this program has no report converter.");
        }

        /// <summary>The report as text, in a temporary file whose name comes back.</summary>
        public ErrorCode ExportReportForFalcon(IReportView report, out string outputFileName)
        {
            // GetTempFileName creates the empty file up front, and the caller deletes it.
            outputFileName = Path.GetTempFileName();
            return report.SaveToTextFile(outputFileName);
        }

        #endregion

        #region Running reports

        public ErrorCode RunReport(IReportView reportView, bool showProgress)
        {
            return RunReport(reportView, showProgress, false);
        }

        /// <summary>
        /// Loads the report's data and sends it to the destination of its options: the screen, the
        /// printer, or its output file (asked for when it has none). The report's processing
        /// handler may cancel the run.
        /// </summary>
        public ErrorCode RunReport(IReportView reportView, bool showProgress, bool ignoreSecurity)
        {
            if (reportView == null)
                return new ErrorCode(false, "There is no report to run.");
            string message;
            if (!ignoreSecurity && !reportView.VerifyHasSecurityAccessToRunReport(true, out message))
                return new ErrorCode(false, message);
            if (!reportView.ValidateOptions())
                return new ErrorCode(false, "The options of the report '" + reportView.ReportName + "' are not valid.");
            // For a file destination this may ask for a file, and cancelling that dialog ends the
            // run here.
            if (!HasFilePathIsRequiredAndFilePathIsValid(reportView))
                return new ErrorCode(false, "The report '" + reportView.ReportName + "' was not run: no file was chosen to save it to.");

            // The handler is created once per run, and the finally block disposes it on every
            // path, including the cancelled one.
            IReportProcessingEventHandlerBase handler = GetReportProcessingEventHandler(reportView);
            try
            {
                // The handler is set even when it is null, which clears any handler left from an
                // earlier run.
                reportView.ReportProcessingEventHandler = handler;
                // A handler that declines in OnReportBeforePrint cancels the run, and this is
                // reported as success.
                if (handler != null && !handler.OnReportBeforePrint())
                    return new ErrorCode(true);
                ErrorCode error = reportView.LoadReportData();
                if (!error.Success)
                    return error;
                // Runs after the data is loaded and before any output is made.
                reportView.OnModifyDataBeforePrint();

                ReportOptionsBase options = reportView.ReportOptions;
                // Any destination other than screen, printer or spreadsheet writes
                // ReportOutputFilename through CreateExportFile.
                if (options.ReportDestination == ReportDestination.Screen)
                    ShowReportPreviewDialog(reportView, new CancelEventArgs());
                else if (options.ReportDestination == ReportDestination.Printer)
                    reportView.PrintReportAfterRun();
                else if (options.ReportDestination == ReportDestination.Spreadsheet)
                    reportView.BralanorExportToXls(options.ReportOutputFilename, new CancelEventArgs());
                else
                    reportView.CreateExportFile(options.ReportOutputFilename, null);
                // Called only when the output was produced without an exception.
                if (handler != null)
                    handler.OnReportAfterPrint();

                // File.Exists is false for a null or empty name, so a run with no output file
                // never prompts.
                if (PromptToShowFileAfterReportRuns && File.Exists(options.ReportOutputFilename)
                    && BMessageBox.ShowYesNoQuestion("The report was saved to '" + options.ReportOutputFilename + "'. Do you wish to open it?") == DialogResult.Yes)
                {
                    Process.Start(options.ReportOutputFilename);
                }
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Running the report '" + reportView.ReportName + "' failed.", ex.Message);
            }
            finally
            {
                if (handler != null)
                    handler.Dispose();
            }
        }

        /// <summary>The report engine draws the report into a PDF file, which opens in the system's viewer.</summary>
        public void ShowReportPreviewDialog(IReportView reportView, CancelEventArgs e)
        {
            // Characters that are invalid in file names are dropped from the report name, and the
            // tick count makes each preview's file name unique. These temporary files are not
            // removed here.
            string fileName = Path.Combine(Path.GetTempPath(), string.Concat(reportView.ReportName.Split(Path.GetInvalidFileNameChars())) + "_" + DateTime.Now.Ticks + ".pdf");
            IXtraReport xtraReport = reportView as IXtraReport;
            if (xtraReport != null)
            {
                // The same CancelEventArgs goes through both steps, so a cancel during either step
                // stops the PDF from being opened.
                ErrorCode error = xtraReport.CreateDocument(e);
                if (!error.Success)
                {
                    MiscTools.DisplayError(error, true);
                    return;
                }
                if (!e.Cancel)
                    xtraReport.ExportToPdf(fileName, e);
            }
            else
            {
                // A report without the report engine's interface writes its own file under the
                // .pdf name.
                reportView.CreateExportFile(fileName, null);
            }
            if (!e.Cancel && File.Exists(fileName))
                Process.Start(fileName);
        }

        /// <summary>The report's dialog fields keep the values they have; there is nothing to ask.</summary>
        public bool GetDialogFieldValues(IReportView reportView)
        {
            return true;
        }

        public ErrorCode GetReportPreviewBitmap(IReportView reportView, ref Bitmap bitmap)
        {
            IXtraReport xtraReport = reportView as IXtraReport;
            if (xtraReport == null)
                return new ErrorCode(false, "The report '" + reportView.ReportName + "' has no preview.");
            var e = new CancelEventArgs();
            ErrorCode error = xtraReport.CreateDocument(e);
            // A failed or cancelled build returns its own error code, which may be a success, and
            // leaves bitmap unchanged.
            if (!error.Success || e.Cancel)
                return error;
            using (var stream = new MemoryStream())
            {
                xtraReport.ExportToImage(stream, ImageFormat.Png, e);
                // The stream is rewound so Bitmap reads the image from its start.
                stream.Position = 0;
                bitmap = new Bitmap(stream);
            }
            return new ErrorCode(true);
        }

        public ErrorCode PromptForReportDestination(IReportView reportView, string dialogTitleText, string runReportButtonText)
        {
            return PromptForReportDestination(reportView, dialogTitleText, runReportButtonText, true);
        }

        /// <summary>Sets the report's destination from the dialog, without running it.</summary>
        public ErrorCode PromptForReportDestination(IReportView reportView, string dialogTitleText, string runReportButtonText, bool allowClose)
        {
            using (var dialog = new DestinationOnlyReportDialog(reportView, dialogTitleText, runReportButtonText, allowClose) { OnlyGetDestination = true })
            {
                // OK returns the dialog's own code; any other close gives a failure.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.ReportErrorCode : new ErrorCode(false, "No report destination was chosen.");
            }
        }

        public ErrorCode RunReportPromptDestination(IReportView reportView, Population population)
        {
            return RunReportPromptDestination(reportView, population, null, null, true);
        }

        public ErrorCode RunReportPromptDestination(IReportView reportView, Population population, bool showReportOptionsButton)
        {
            return RunReportPromptDestination(reportView, population, null, null, showReportOptionsButton);
        }

        public ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText)
        {
            return RunReportPromptDestination(reportView, population, dialogTitleText, null, true);
        }

        public ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText)
        {
            return RunReportPromptDestination(reportView, population, dialogTitleText, runReportButtonText, true);
        }

        public ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton)
        {
            return RunReportPromptDestination(reportView, population, dialogTitleText, runReportButtonText, showReportOptionsButton, true);
        }

        public ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton, bool allowClose)
        {
            return RunReportPromptDestination(reportView, population, dialogTitleText, runReportButtonText, showReportOptionsButton, allowClose, true);
        }

        public ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton, bool allowClose, bool showErrors)
        {
            return RunReportPromptDestination(reportView, population, dialogTitleText, runReportButtonText, showReportOptionsButton, allowClose, showErrors, false);
        }

        public ErrorCode RunReportPromptDestinationIgnoreSecurity(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton)
        {
            return RunReportPromptDestination(reportView, population, dialogTitleText, runReportButtonText, showReportOptionsButton, true, true, true);
        }

        /// <summary>The destination dialog runs the report for the population; cancelling it is no error.</summary>
        ErrorCode RunReportPromptDestination(IReportView reportView, Population population, string dialogTitleText, string runReportButtonText, bool showReportOptionsButton, bool allowClose, bool showErrors, bool ignoreSecurity)
        {
            if (reportView == null)
                return new ErrorCode(false, "There is no report to run.");
            // The population is set on the options before the dialog uses them.
            reportView.ReportOptions.ReportPopulation = population;
            using (var dialog = new DestinationOnlyReportDialog(reportView, dialogTitleText, runReportButtonText, allowClose)
                { ShowReportOptions = showReportOptionsButton, DisplayErrorMessages = showErrors, IgnoreSecurity = ignoreSecurity })
            {
                // The dialog's result is not checked. Its ReportErrorCode is returned as is, so
                // closing the dialog is not treated as an error.
                dialog.ShowDialog();
                return dialog.ReportErrorCode;
            }
        }

        public ErrorCode RunReportSilent(IReportView reportView, ReportDestination destination)
        {
            return RunReportSilent(reportView, destination, true);
        }

        public ErrorCode RunReportSilent(IReportView reportView, ReportDestination destination, bool showProgress)
        {
            if (reportView == null)
                return new ErrorCode(false, "There is no report to run.");
            // The destination is written into the report's options and stays there after the run.
            reportView.ReportOptions.ReportDestination = destination;
            return RunReport(reportView, showProgress, false);
        }

        public ErrorCode RunReportSilentIgnoreSecurity(IReportView reportView, ReportDestination destination, bool showProgress)
        {
            reportView.ReportOptions.ReportDestination = destination;
            return RunReport(reportView, showProgress, true);
        }

        /// <summary>Asks where to save the report, for the kind of file its destination writes.</summary>
        public bool PromptUserForReportFilename(IReportView reportView)
        {
            // An Image destination offers the image types; every other destination offers the
            // document types.
            string[] extensions = reportView.ReportOptions.ReportDestination == ReportDestination.Image ? ImageExtensions : FileExtensions;
            using (var dialog = new SaveFileDialog())
            {
                dialog.Title = "Save '" + reportView.ReportName + "' As";
                // The dialog opens on the name the options already hold.
                dialog.FileName = reportView.ReportOptions.ReportOutputFilename;
                // Each extension becomes one filter pair: ".pdf" gives "PDF (*.pdf)|*.pdf". The
                // pairs are joined with "|". The first extension in the array is the filter
                // selected by default.
                dialog.Filter = string.Join("|", extensions.Select(extension => extension.TrimStart('.').ToUpper() + " (*" + extension + ")|*" + extension).ToArray());
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                reportView.ReportOptions.ReportOutputFilename = dialog.FileName;
                return true;
            }
        }

        public bool HasFilePathIsRequiredAndFilePathIsValid(IReportView reportView)
        {
            return HasFilePathIsRequiredAndFilePathIsValid(reportView, true);
        }

        /// <summary>
        /// Screen and printer need no file; another destination needs an output file in an existing
        /// folder, else the user is asked for one.
        /// </summary>
        public bool HasFilePathIsRequiredAndFilePathIsValid(IReportView reportView, bool allowClose)
        {
            ReportOptionsBase options = reportView.ReportOptions;
            if (options.ReportDestination == ReportDestination.Screen || options.ReportDestination == ReportDestination.Printer)
                return true;
            string fileName = options.ReportOutputFilename;
            // Only the folder has to exist; the file itself may be new. A relative name is
            // resolved against the current directory.
            if (!string.IsNullOrWhiteSpace(fileName) && Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(fileName))))
                return true;
            return PromptUserForReportFilename(reportView);
        }

        /// <summary>A child window of the container that shows the report's first page.</summary>
        public Form GetReportMDIChildForm(BRALANORForm mdiParentForm, IReportView reportView, string childTitleBarDisplay)
        {
            Bitmap bitmap = null;
            // When no preview can be made, the child window shows the error's message instead of a
            // picture.
            ErrorCode error = GetReportPreviewBitmap(reportView, ref bitmap);
            // The form is returned unshown; the caller shows it.
            var form = new Form { MdiParent = mdiParentForm, Text = childTitleBarDisplay, AutoScroll = true };
            if (error.Success)
                form.Controls.Add(new PictureBox { Image = bitmap, SizeMode = PictureBoxSizeMode.AutoSize });
            else
                form.Controls.Add(new Label { Text = error.Message, Dock = DockStyle.Fill });
            return form;
        }

        #endregion

        #region Dialogs

        public void ShowReportDialog()
        {
            ShowReportDialog(null);
        }

        public void ShowReportDialog(string defaultCategoryName)
        {
            using (var form = new ReportManagerForm(defaultCategoryName))
            {
                form.ShowDialog();
            }
        }

        public void ShowReportProfileForm()
        {
            using (var form = new ReportProfileForm())
            {
                form.ShowDialog();
            }
        }

        #endregion

        #region Error, status and list reports

        public void RunErrorReport(string titleText, ErrorCode error)
        {
            RunErrorReportToFile(titleText, error, null);
        }

        public void RunErrorReportToFile(string titleText, ErrorCode error, string fileName)
        {
            RunFrameworkReport(BRALANORReportCategories.ErrorReports.CategoryName, BRALANORReportCategories.ErrorReports.Reports.ErrorReport,
                report => new ErrorReportOptions(report) { Error = error, TitleText = titleText }, fileName, titleText, error.GetCombinedErrorString());
        }

        public void RunStatusListReport(StatusList statusList)
        {
            RunStatusListReport(statusList, "Status Report");
        }

        public void RunStatusListReport(StatusList statusList, string title)
        {
            RunStatusListReportToFile(statusList, title, null);
        }

        public void RunStatusListReportToFile(StatusList statusList, string title, string fileName)
        {
            RunFrameworkReport(BRALANORReportCategories.StatusReports.CategoryName, BRALANORReportCategories.StatusReports.Reports.StatusReport,
                report => new StatusReportOptions(report) { StatusList = statusList, TitleText = title }, fileName, title, statusList.ToString());
        }

        public void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation)
        {
            RunListReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, orientation, false);
        }

        public void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination)
        {
            RunListReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, orientation, promptDestination, false);
        }

        public void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination, bool wordWrap)
        {
            var options = new ListReportOptions { ColumnHeadersRow = columnHeaders, TitleText = reportTitle, HeaderDetailsText = titleDetails, FontSize = fontSize, PromptDestination = promptDestination, UseWordWrap = wordWrap };
            options.Orientation = orientation;
            RunListReport(listTable, options);
        }

        public void RunListReport(ListReportDataSet.ListDataTable listTable, ListReportOptions options)
        {
            options.ListTable = listTable;
            // This is the text shown when no list report is registered: the header line, then one
            // tab-separated line per row.
            string text = options.ColumnHeadersRow + Environment.NewLine
                          + string.Join(Environment.NewLine, listTable.Rows.Cast<DataRow>().Select(row => string.Join("\t", row.ItemArray.Select(StringTools.GetString).ToArray())).ToArray());
            string reportName = options.RenderHTML ? BRALANORReportCategories.ListReports.Reports.ListHTMLReport : BRALANORReportCategories.ListReports.Reports.ListReport;
            // Stored options are not loaded, because they are replaced just below.
            IReportView report = GetReportInstance(BRALANORReportCategories.ListReports.CategoryName, reportName, -1, false);
            if (report == null)
            {
                BMessageBoxWithDetails.Show(options.TitleText, options.TitleText, text);
                return;
            }
            using (report)
            {
                // The options and the report refer to each other before the run.
                options.ReportView = report;
                report.ReportOptions = options;
                if (options.PromptDestination)
                    RunReportPromptDestination(report, Population.AllRecords);
                else
                    RunReportSilent(report, ReportDestination.Screen);
            }
        }

        /// <summary>
        /// Runs one of the framework's reports with the options made for it, to the screen or to the
        /// file. Where the program registered no such report, the text is shown or written instead.
        /// </summary>
        void RunFrameworkReport(string categoryName, string reportName, Func<IReportView, ReportOptionsBase> createOptions, string fileName, string title, string text)
        {
            IReportView report = GetReportInstance(categoryName, reportName, -1, false);
            if (report == null)
            {
                // With no report to run, the title and text are written to the file, or shown in a
                // message box.
                if (fileName != null)
                    File.WriteAllText(fileName, title + Environment.NewLine + text);
                else
                    BMessageBoxWithDetails.Show(title, title, text);
                return;
            }
            using (report)
            {
                report.ReportOptions = createOptions(report);
                // A null file name means the Screen destination. The name is assigned in both
                // cases.
                report.ReportOptions.ReportOutputFilename = fileName;
                // Framework reports run without progress display.
                RunReportSilent(report, fileName != null ? ReportDestination.File : ReportDestination.Screen, false);
            }
        }

        #endregion

        /// <summary>
        /// One PDF page a picture, each the picture's size, holding it as a JPEG of the given quality.
        /// </summary>
        public ErrorCode CreatePDFFromGDIPlusImages(List<Image> listImages, PdfJpegImageQuality imageQuality, string saveFileName)
        {
            try
            {
                // First throws when the system has no JPEG encoder; the catch turns that into the
                // returned error.
                ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
                var parameters = new EncoderParameters(1);
                // The enum's numeric value is passed as the JPEG quality.
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)imageQuality);
                using (var document = new PdfSharp.Pdf.PdfDocument())
                {
                    foreach (Image image in listImages)
                    {
                        using (var stream = new MemoryStream())
                        {
                            // Each picture is re-encoded as JPEG, so any transparency is lost.
                            image.Save(stream, jpeg, parameters);
                            stream.Position = 0;
                            using (PdfSharp.Drawing.XImage pageImage = PdfSharp.Drawing.XImage.FromStream(stream))
                            {
                                PdfSharp.Pdf.PdfPage page = document.AddPage();
                                // The page takes the image's size in points, so the image drawn at
                                // 0,0 fills the page exactly.
                                page.Width = PdfSharp.Drawing.XUnit.FromPoint(pageImage.PointWidth);
                                page.Height = PdfSharp.Drawing.XUnit.FromPoint(pageImage.PointHeight);
                                using (PdfSharp.Drawing.XGraphics graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                                    graphics.DrawImage(pageImage, 0, 0);
                            }
                        }
                    }
                    // The file is written only after all pages are built. A failure on any image
                    // leaves no file.
                    document.Save(saveFileName);
                }
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Creating the PDF file '" + saveFileName + "' failed.", ex.Message);
            }
        }
    }
}
