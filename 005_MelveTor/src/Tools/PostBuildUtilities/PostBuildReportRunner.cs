/*
 * Runs a list of reports for one shared database group and writes each result as a PDF, with an
 * optional Excel copy, under an output directory. The constructor resolves the admin database
 * connection and a per-application database map for the group. RunReports checks its settings and
 * has ParseReportRunInfo read the XML run list into report entries. For each enabled entry it
 * builds a report manager through reflection, fills a request DataSet and writes the generated
 * bytes to the entry's file. Parsing also fixes each entry's output paths and expands some reports
 * into several entries, one per active bank or per 1099 type, while GetApplicationSettings builds
 * an application's settings object from the same database map.
 */
using MelveTor.Data;
using MelveTor.ProgramLinking;
using MelveTor.Reporting;
using MelveTor.Web;
using MelveTor.Web.Reporting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace MelveTor.Tools.PostBuildUtilities
{
    public class PostBuildReportRunner
    {
        /// <summary>
        /// Built in the constructor with an entry for every ApplicationType value, so RunReports
        /// and GetIsReportManager index it directly without a ContainsKey check.
        /// </summary>
        Dictionary<ApplicationType, PostBuildAppInfo> _dictAppInfo = null;
        DatabaseConnectionInformation _dbAdminInfo = null;
        /// <summary>
        /// Null when the group could not be loaded; RunReports stops on that, and
        /// GetApplicationSettings hands it to the settings object as is.
        /// </summary>
        MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupsRow _groupRow = null;
        string _outputDirectory = "";
        string _reportRunInfoFile = "";
        string _adminConnectionStringOverride = string.Empty;
        string _databaseGroupName = string.Empty;

        

        /// <summary>
        /// Only gathers state: the output directory and run info file are not checked here, so a
        /// missing value is reported later by RunReports.
        /// </summary>
        public PostBuildReportRunner(string serverName, string groupName, string outputDirectory, string reportRunInfoFile, string adminConnectionStringOverride)
        {
            _dbAdminInfo = PostBuildTools.GetAdminDatabaseConnectionInformation(serverName, adminConnectionStringOverride);
            MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupsRow row;
            // A failed group load does not throw here; it leaves the row null and every
            // application's DBInfo null.
            _dictAppInfo = PostBuildTools.CreatePostBuildAppInfoDictionary(_dbAdminInfo, groupName, out row);
            _groupRow = row;
            _databaseGroupName = groupName;
            _outputDirectory = outputDirectory;
            _reportRunInfoFile = reportRunInfoFile;
            _adminConnectionStringOverride = adminConnectionStringOverride;
        }

       

        /// <summary>
        /// Builds the empty request DataSet that the report manager reads: an OptionValues
        /// name/value table, a ReportInfo table for the report request, and a ReportClickArgsTable
        /// that RunReports leaves empty. RunReports builds a fresh one for every report, so options
        /// from one entry never carry over to the next.
        /// </summary>
        private DataSet GetWebReportInformationDataSet()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("OptionValues");
            dt.Columns.Add("optionName", typeof(string));
            dt.Columns.Add("value", typeof(string));
            ds.Tables.Add(dt);
            
            DataTable reportInfo = new DataTable("ReportInfo");
            reportInfo.Columns.Add("reportCategory", typeof(string));
            reportInfo.Columns.Add("reportName", typeof(string));
            reportInfo.Columns.Add("outputFileType", typeof(string));
            reportInfo.Columns.Add("ReportRunGUID", typeof(Guid));
            reportInfo.Columns.Add("getReportOptionsList", typeof(bool));
            ds.Tables.Add(reportInfo);

            DataTable clickArgsDT = new DataTable("ReportClickArgsTable");
            clickArgsDT.Columns.Add("clickedEventIDFieldName", typeof(string));
            clickArgsDT.Columns.Add("clickedEventTableName", typeof(string));
            clickArgsDT.Columns.Add("clickEventControlBandName", typeof(string));
            clickArgsDT.Columns.Add("clickEventObjectID", typeof(string));
            clickArgsDT.Columns.Add("sendingControlDataBinding", typeof(string));
            ds.Tables.Add(clickArgsDT);
            return ds;
        }

        private XmlDocument FillXmlDoc(string reportSourceXml)
        {
            // Can't use:  doc.LoadXml(_report.FileData.Write());
            // Because the XmlDataSource has a problem with the spaces that are added if and when
            // XmlDocument.Load or XmlDocument.LoadXml are used.  Therefore, we must instantiate
            // an XmlTextReader with the whitespace handling disabled and then use the XmlDocument.Load
            // function.
            XmlDocument doc = new XmlDocument();
            using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(reportSourceXml)))
            {
                using (XmlTextReader xr = new XmlTextReader(ms))
                {
                    xr.WhitespaceHandling = WhitespaceHandling.None;
                    // With no resolver, the reader does not fetch external DTDs or entities while
                    // loading the run info file.
                    xr.XmlResolver = null;
                    doc.Load(xr);
                    xr.Close();
                }
            }
            return doc;
        }

        /// <summary>
        /// Empty settings, a missing group or a parse error return at once, and so does the first
        /// failed report generation, leaving earlier files written and later entries unprocessed. A
        /// report manager that cannot be created is instead combined into the returned error and
        /// its entry skipped, so the result can be a failure even after other reports were written.
        /// </summary>
        public ErrorCode RunReports()
        {

            if (_outputDirectory.IsNullOrWhiteSpace())
            {
                return new ErrorCode(false, "No report output directory specified");
            }
            if (_reportRunInfoFile.IsNullOrWhiteSpace())
            {
                return new ErrorCode(false, "No report run info XML file specified");
            }

            if (_groupRow == null)
            {
                return new ErrorCode(false, $"Unable to load database group '{_databaseGroupName}' on admin DB server '{_dbAdminInfo.ServerName}'");
            }

            List<ReportRunInfoDto> reportRunInfoDtos;
            ErrorCode error = ParseReportRunInfo(out reportRunInfoDtos);
            if (!error.Success)
            {
                return error;
            }

            foreach (ReportRunInfoDto dto in reportRunInfoDtos)
            {
                // Disabled entries were still parsed and given file names, but produce no output.
                if (dto.Disable == true)
                    continue;
                ApplicationType app = dto.Application;
                // Entries for the admin database or Unknown, or whose application has no database
                // in the group, are skipped with no error added.
                if (app != ApplicationType.AdminDatabase && 
                    app != ApplicationType.Unknown && 
                    _dictAppInfo[app].DBInfo != null &&
                    !string.IsNullOrEmpty(_dictAppInfo[app].DBInfo.DatabaseName))
                {
                    ErrorCode err;
                    IsReportManager mgr = GetIsReportManager(app, _dbAdminInfo, out err);
                    if (mgr == null)
                    {
                        error.CombineErrorCode(new ErrorCode(false, "Could not create IsReportManager for application '" + ApplicationTypeStrings.GetString(app)));
                        if (err != null && !err.Success)
                        {
                            error.CombineErrorCode(err);
                        }
                        continue;
                    }

                    DataSet clickEventsDS = GetWebReportInformationDataSet();
                    DataTable reportInfo = clickEventsDS.Tables["ReportInfo"];
                    // The main output is always a PDF with no run GUID; Excel output, when asked
                    // for, comes from a second pass below.
                    String outputFileType = "PDF";
                    Guid? reportRunGuid = null;
                    bool getReportOptionsList = false;

                    // Values must follow the column order of the ReportInfo table: category, name,
                    // file type, run GUID, options-list flag.
                    reportInfo.Rows.Add(dto.ReportCategory, dto.ReportName, outputFileType, reportRunGuid, getReportOptionsList);

                    DataTable optionValues = clickEventsDS.Tables["OptionValues"];

                    // BankCodeForBankRecReport and TnnTypeForVendor1099Report are only set on
                    // entries made by the bank or 1099 expansion in ParseReportRunInfo, and stay
                    // unset on all others.
                    optionValues.Rows.Add(new object[] { "ReportOptionsXml", dto.ReportOptionsXml });
                    optionValues.Rows.Add(new object[] { "ForBalancing", true });
                    optionValues.Rows.Add(new object[] { "BankCodeForBankRecReport", dto.BankCodeForBankRecReport });
                    optionValues.Rows.Add(new object[] { "TnnTypeForVendor1099Report", dto.TnnTypeForVendor1099Report });

                    // A failed generation ends the whole run here, returning the manager's error
                    // rather than the combined one.
                    IsReportOutputResult result = mgr.GenerateReportAsFile(clickEventsDS, true, reportRunGuid, true);
                    if (result.Result.Success == false)
                    {
                        return result.Result;
                    }

                    // Any earlier file at the same path is removed before the new bytes are
                    // written.
                    if (File.Exists(dto.FileName))
                    {
                        File.Delete(dto.FileName);
                    }
                    File.WriteAllBytes(dto.FileName, result.RawReportData);

                    if (dto.IncludeExcel == true)
                    {
                        // The old .xlsx is deleted before the view type and data are checked, so
                        // an entry whose view cannot export to Excel, or whose data set is empty,
                        // ends with no Excel file at all.
                        if (File.Exists(dto.ExcelFileName))
                        {
                            File.Delete(dto.ExcelFileName);
                        }
                        // A second report object is built from the same request DataSet; the PDF
                        // bytes above are not reused for the Excel export.
                        IsReportObjectResult objResult = mgr.GetReportObject(clickEventsDS);
                        if (objResult.ReportView is IExcelReportExport)
                        {
                            if (objResult.ReportView.ReportDataSource.CheckForEmptyDataSet() == false)
                            {
                                // The finally block releases the view and its data set even when
                                // loading or export throws; the exception itself still leaves
                                // RunReports.
                                try
                                {
                                    objResult.ReportView.ReportOptions.ReportOutputFilename = dto.ExcelFileName;
                                    objResult.ReportView.LoadReportData();
                                    objResult.ReportView.BralanorExportToXls(dto.ExcelFileName, new CancelEventArgs());
                                }
                                finally
                                {
                                    objResult.ReportView.ReportDataSet = null;
                                    objResult.ReportView.Dispose();
                                    objResult.ReportView = null;
                                }
                            }
                        }
                    }
                    
                }
            }
            return error;
        }

        /// <summary>
        /// Example: options file "C:\opts\GLTrial.xml" gives &lt;output&gt;\NET\&lt;application
        /// string&gt;\NET-GLTrial.pdf, and an override of "Trial" gives NET-Trial.pdf in the same
        /// folder. The folder is created here, during parsing, so it exists even for entries that
        /// are disabled.
        /// </summary>
        private string GetReportFileName(ReportRunInfoDto reportRunInfo)
        {
            String fileName = $"NET-{System.IO.Path.GetFileNameWithoutExtension(reportRunInfo.ReportOptionsXml)}.pdf";
            if (!reportRunInfo.OutputFilenameOverride.IsNullOrWhiteSpace())
            {
                fileName = $"NET-{reportRunInfo.OutputFilenameOverride}.pdf";
            }
            string dir = Path.Combine(Path.Combine(_outputDirectory, "NET"), ApplicationTypeStrings.GetString(reportRunInfo.Application));
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            fileName = Path.Combine(dir, fileName);
            return fileName;
        }

        
        /// <summary>
        /// Each child of the NETREPORTS element is one report and each of its children one
        /// property, matched by name ignoring case; other property names are ignored. The first
        /// report that lacks a category, name, options file or application ends the parse with an
        /// error, and RunReports then does not use the list built so far.
        /// </summary>
        private ErrorCode ParseReportRunInfo(out List<ReportRunInfoDto> reportRunInfoDtos)
        {
            reportRunInfoDtos = new List<ReportRunInfoDto>();
            string text = File.ReadAllText(_reportRunInfoFile);
            XmlDocument doc = FillXmlDoc(text);
            // Starts at the children of the document's first node, so NETREPORTS must be a direct
            // child of that node.
            XmlNode curNode = doc.FirstChild.FirstChild;
            
            while (curNode != null)
            {
                if (curNode.Name.EqualsIgnoreCase("NETREPORTS"))
                {
                    break;
                }
                curNode = curNode.NextSibling;
            }
            if (curNode == null)
            {
                return new ErrorCode(false, "No NETREPORTS node found in report info XML file");
            }
            for (curNode = curNode.FirstChild; curNode != null; curNode = curNode.NextSibling)
            {
                ReportRunInfoDto reportRunInfo = new ReportRunInfoDto();
                XmlNode propNode = curNode.FirstChild;
                while (propNode != null)
                {
                    if (propNode.Name.EqualsIgnoreCase("Application"))
                    {
                        // Both labels map to MiscellaneousReceivables; any other text goes through
                        // ToType to the enum.
                        if (propNode.InnerText == "Miscellaneous Receivables" ||
                            propNode.InnerText == "Accounts Receivable")
                        {
                            reportRunInfo.Application = ApplicationType.MiscellaneousReceivables;
                        }
                        else
                        {
                            reportRunInfo.Application = propNode.InnerText.ToType<ApplicationType>();
                        }
                    }
                    else if (propNode.Name.EqualsIgnoreCase("Category"))
                    {
                        reportRunInfo.ReportCategory = propNode.InnerText;
                    }
                    else if (propNode.Name.EqualsIgnoreCase("Name"))
                    {
                        reportRunInfo.ReportName = propNode.InnerText;
                    }
                    else if (propNode.Name.EqualsIgnoreCase("ReportOptionsXmlFile"))
                    {
                        reportRunInfo.ReportOptionsXml = propNode.InnerText;
                    }
                    else if (propNode.Name.EqualsIgnoreCase("IncludeExcel"))
                    {
                        reportRunInfo.IncludeExcel = propNode.InnerText.ToType<bool>();
                    }
                    else if (propNode.Name.EqualsIgnoreCase("OutputFilenameOverride"))
                    {
                        reportRunInfo.OutputFilenameOverride = propNode.InnerText;
                    }
                    else if (propNode.Name.EqualsIgnoreCase("Disable"))
                    {
                        reportRunInfo.Disable = propNode.InnerText.ToType<bool>();
                    }
                    propNode = propNode.NextSibling;
                }
                if (reportRunInfo.ReportCategory.IsNullOrWhiteSpace())
                {
                    return new ErrorCode(false, "Error parsing report run info xml: Report node found with no report category specified");
                }
                if (reportRunInfo.ReportName.IsNullOrWhiteSpace())
                {
                    return new ErrorCode(false, "Error parsing report run info xml: Report node found with no report name specified");
                }
                if (reportRunInfo.ReportOptionsXml.IsNullOrWhiteSpace())
                {
                    return new ErrorCode(false, "Error parsing report run info xml: Report node found with no report options xml specified");
                }
                // An entry whose application is Unknown is rejected, as RunReports could not pick
                // a report manager for it.
                if (reportRunInfo.Application == ApplicationType.Unknown)
                {
                    return new ErrorCode(false, "Error parsing report run info xml: Report node found with no report application specified");
                }
                
                reportRunInfo.FileName = GetReportFileName(reportRunInfo);
                // Same folder and base name with .xlsx, e.g. NET-GLTrial.pdf becomes
                // NET-GLTrial.xlsx.
                reportRunInfo.ExcelFileName = Path.Combine(Path.GetDirectoryName(reportRunInfo.FileName), Path.GetFileNameWithoutExtension(reportRunInfo.FileName) + ".xlsx");

                // Only enabled Check Reconciliation entries are expanded; a disabled one falls
                // through, is added once and then skipped by RunReports.
                if (reportRunInfo.Disable == false)
                {
                    if (reportRunInfo.ReportName == "Check Reconciliation Report" ||
                        reportRunInfo.ReportName == "Check Reconciliation")
                    {
                        // One copy per bank in the General Ledger database with inactive = 0, each
                        // with the bank code added to both file names: NET-CheckRec.pdf with bank
                        // code 01 becomes NET-CheckRec-01.pdf. With no active banks the report
                        // gets no entries, and the continue keeps the unsplit entry out of the
                        // list.
                        DatabaseConnectionInformation glDBInfo = _dictAppInfo[ApplicationType.GeneralLedger].DBInfo;
                        DataTable dt = DataTools.GetDataTable(glDBInfo, "SELECT * FROM Banks WHERE inactive = 0");
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The copy starts with every parsed value, including the file names it
                            // replaces below.
                            ReportRunInfoDto bankReport = new ReportRunInfoDto(reportRunInfo);
                            String bankCode = dr["bankCode"].ToType<string>();
                            bankReport.BankCodeForBankRecReport = bankCode;
                            bankReport.FileName = Path.Combine(Path.GetDirectoryName(reportRunInfo.FileName), Path.GetFileNameWithoutExtension(reportRunInfo.FileName) + "-" + bankCode + Path.GetExtension(reportRunInfo.FileName));
                            bankReport.ExcelFileName = Path.Combine(Path.GetDirectoryName(reportRunInfo.ExcelFileName), Path.GetFileNameWithoutExtension(reportRunInfo.ExcelFileName) + "-" + bankCode + Path.GetExtension(reportRunInfo.ExcelFileName));
                            reportRunInfoDtos.Add(bankReport);
                        }
                        continue;
                    }
                }

                // Split into five entries even when disabled: each key is passed to the report as
                // the 1099 type option and each value goes into the file names, e.g.
                // NET-Vendor1099.pdf becomes NET-Vendor1099-1099-NEC.pdf.
                if (reportRunInfo.ReportName == "Vendor 1099 Info" ||
                    reportRunInfo.ReportName == "Vendor 1099 Info Report")
                {

                    Dictionary<String, String> tnnDictionary = new Dictionary<String, String>()
                    {
                        { "tnnG", "1099-G" },
                        { "tnnInt", "1099-INT" },
                        { "tnnMisc2020", "1099-MISC" },
                        { "tnnNEC", "1099-NEC" },
                        { "tnnS", "1099-S" },
                    };
                    foreach (KeyValuePair<String, String> kvp in tnnDictionary)
                    {
                        ReportRunInfoDto tnnReport = new ReportRunInfoDto(reportRunInfo);
                        tnnReport.TnnTypeForVendor1099Report = kvp.Key;
                        tnnReport.FileName = Path.Combine(Path.GetDirectoryName(reportRunInfo.FileName), Path.GetFileNameWithoutExtension(reportRunInfo.FileName) + "-" + kvp.Value + Path.GetExtension(reportRunInfo.FileName));
                        tnnReport.ExcelFileName = Path.Combine(Path.GetDirectoryName(reportRunInfo.ExcelFileName), Path.GetFileNameWithoutExtension(reportRunInfo.ExcelFileName) + "-" + kvp.Value + Path.GetExtension(reportRunInfo.ExcelFileName));
                        reportRunInfoDtos.Add(tnnReport);
                    }
                }
                else
                {
                    reportRunInfoDtos.Add(reportRunInfo);
                }
            }
            // Reached only when every report node passed the checks above.
            return new ErrorCode(true);
        }

        /// <summary>
        /// Looks up the report manager and command handler types for the application; if either is
        /// missing it returns null with an error naming it, else it builds both through the
        /// overload below.
        /// </summary>
        public IsReportManager GetIsReportManager(ApplicationType appType, DatabaseConnectionInformation dbAdminInfo, out ErrorCode error)
        {
            error = new ErrorCode();
            Type rptMgrType = ExternalApplicationObjects.GetIsReportManagerTypeFromAppType(appType);
            Type cmdHandlerType = ExternalApplicationObjects.GetIsCommandHandlerTypeFromAppType(appType);
            if (rptMgrType == null)
            {
                error = new ErrorCode(false, "Unable to GetIsReportManagerTypeFromAppType for app '" + ApplicationTypeStrings.GetString(appType) + "'.");
                return null;
            }
            if (cmdHandlerType == null)
            {
                error = new ErrorCode(false, "Unable to GetIsCommandHandlerTypeFromAppType for app '" + ApplicationTypeStrings.GetString(appType) + "'.");
                return null;
            }
            return GetIsReportManager(rptMgrType, cmdHandlerType, appType, dbAdminInfo, out error);
        }

        /// <summary>
        /// Builds the command handler first, passing the group's database info, null, the admin
        /// info, null and a user with an empty name, in that order, then passes that handler to the
        /// report manager's constructor. An exception from either constructor becomes the returned
        /// error, and every failure returns null.
        /// </summary>
        public IsReportManager GetIsReportManager(Type isReportManagerType, Type isCommandHandlerType, ApplicationType appType, DatabaseConnectionInformation dbAdminInfo, out ErrorCode error)
        {
            error = new ErrorCode();
            object rptMgrRetObj = null;
            DatabaseConnectionInformation appDBInfo = _dictAppInfo[appType].DBInfo;
            object cmdHandlerRetObj = null;
            try
            {
                IsUserInformation userInfo = new IsUserInformation(String.Empty, null);
                object[] args = new object[] { _dictAppInfo[appType].DBInfo, null, dbAdminInfo, null, userInfo };
                cmdHandlerRetObj = Activator.CreateInstance(isCommandHandlerType, args);
            }
            catch (Exception ex)
            {
                error = new ErrorCode("Couldn't create isCommandHandlerBase instance For App '" + ApplicationTypeStrings.GetString(appType) + ".", ex);
                return null;
            }

            // The as cast gives null when the created object is not an ISCommandHandlerBase, and
            // that null is what the report manager's constructor then receives.
            ISCommandHandlerBase cmdHandler = cmdHandlerRetObj as ISCommandHandlerBase;
            try
            {
                rptMgrRetObj = Activator.CreateInstance(isReportManagerType, new object[] { cmdHandler });
            }
            catch (Exception ex)
            {
                error = new ErrorCode("Couldn't create IsReportManager instance For App '" + ApplicationTypeStrings.GetString(appType) + ".", ex);
                return null;
            }

            // Any object that is not an IsReportManager gives null, with an error that names its
            // actual type.
            if (rptMgrRetObj is IsReportManager)
            {
                return rptMgrRetObj as IsReportManager;
            }
            else if (rptMgrRetObj == null)
            {
                error = new ErrorCode(false, "retObj for IsReportManager for App '" + ApplicationTypeStrings.GetString(appType) + "' was null!");
            }
            else
            {
                error = new ErrorCode(false, "retObj for IsReportManager for App '" + ApplicationTypeStrings.GetString(appType) + "' was wrong type (" + rptMgrRetObj.GetType().ToString() + ")!");
            }
            return null;           
        }

        /// <summary>
        /// Loads the settings for <paramref name="appType"/>
        /// </summary>
        /// <param name="appType">Application type settings to load</param>
        /// <param name="dbAdminInfo">Admin DB information</param>
        /// <param name="curAppDBInfo">Database information of the current application</param>
        /// <returns>Application settings</returns>
        public object GetApplicationSettings(ApplicationType appType, DatabaseConnectionInformation dbAdminInfo,
            DatabaseConnectionInformation curAppDBInfo)
        {
            object settings = null;

            Type settingsType = ExternalApplicationObjects.GetSettingsTypeFromAppType(appType);
            if (settingsType == null)
                return null;

            // Uses curAppDBInfo when it belongs to the same application, else the group's database
            // for it; with neither, no settings object is created and null is returned.
            DatabaseConnectionInformation appDbInfo = null;
            if ((curAppDBInfo != null) && (curAppDBInfo.ApplicationType == appType))
            {
                appDbInfo = curAppDBInfo;
            }
            else if (_dictAppInfo.ContainsKey(appType))
            {
                appDbInfo = _dictAppInfo[appType].DBInfo;
            }
            if (appDbInfo != null)
            {
                settings = Activator.CreateInstance(settingsType, appDbInfo);
                // Load failures are swallowed, so the caller still gets the object with whatever
                // its constructor set.
                try
                {
                    MelveTor.Settings.BaseSettingsManager.Load(settings);
                }
                catch
                {
                }
                // Shared databases from the group row are applied after loading, even when that
                // row is null.
                if (settings is MelveTor.Settings.ApplicationDatabaseSettings)
                {
                    (settings as MelveTor.Settings.ApplicationDatabaseSettings).SetSharedDatabases(_groupRow);
                }
            }
            return settings;
        }


        /// <summary>
        /// One report request; the bank code and 1099 type are set only on the copies made by the
        /// expansion in ParseReportRunInfo.
        /// </summary>
        private class ReportRunInfoDto
        {
            public ApplicationType Application { get; set; }
            public String ReportCategory { get; set; }
            public String ReportName { get; set; }
            public String ReportOptionsXml { get; set; }
            public bool IncludeExcel { get; set; }
            public String OutputFilenameOverride { get; set; }
            public String FileName { get; set; }
            public String ExcelFileName { get; set; }
            public bool Disable { get; set; }
            public String BankCodeForBankRecReport { get; set; }
            public String TnnTypeForVendor1099Report { get; set; }

            public ReportRunInfoDto()
            {
                
            }

            /// <summary>
            /// Copies every public readable and writable property by reflection, so the copy
            /// carries each field of the original entry.
            /// </summary>
            public ReportRunInfoDto(ReportRunInfoDto copyFrom)
            {
                var props = typeof(ReportRunInfoDto).GetProperties()
                    .Where(c => c.CanRead && c.CanWrite);
                foreach (var prop in props)
                {
                    object value = prop.GetValue(copyFrom, null);
                    prop.SetValue(this, value, null);
                }
            }
        }
    }
   
}
