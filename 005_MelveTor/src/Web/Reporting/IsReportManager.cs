/*
 * Turns an input DataSet, or its serialized byte form, holding a ReportInfo row and OptionValues
 * rows into a configured report view, then renders it to PDF, HTML or image bytes. GetReportObject
 * is the central path: it takes the report name and category from the row or from a stored
 * ISReportRunInfo record, resolves the report Type through the subclass mappings and the
 * UserReports table, builds the view, applies the options and calls the virtual hooks along the
 * way. GenerateReportAsFile loads data, creates the document and exports it. The asynchronous path
 * runs the same work on a BackgroundWorker, records the run in ISReportRunInfo, caches a PDF under
 * ReportCache and reports the final status to the web service under one shared GUID.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Reporting;
using MelveTor.Settings;
using MelveTor.Tools;

#endregion

namespace MelveTor.Web.Reporting
{
	/// <summary>
	/// Subclasses must supply the report type mappings; every other extension point is a virtual
	/// method whose base version does nothing or returns success.
	/// </summary>
	public abstract class IsReportManager
	{
		#region Properties

		/// <summary>
		/// Assigned once in the constructor; the connection and settings properties below read
		/// through it on every access, so they reflect its current state.
		/// </summary>
		public ISCommandHandlerBase CommandHandler { get; private set; }
		public DatabaseConnectionInformation ConnectionInformation { get { return CommandHandler.ConnectionInformation; } }
		public DatabaseConnectionInformation AdminConnectionInformation { get { return CommandHandler.AdminConnectionInformation; } }
		public IsSettingsManager SettingsManager { get { return CommandHandler.SettingsManager; } }

		/// <summary>
		/// Returned by OnGetWebReportProfileId unless overridden, and written into the saved
		/// options filter after an asynchronous run.
		/// </summary>
		private readonly Int32 WebReportProfileID = -12345;
		/// <summary>
		/// GetReportObject and SetReportNameAndCategoryOnDataSet both refuse a DataSet lacking this
		/// table or the ReportInfo table, or whose ReportInfo table has no rows.
		/// </summary>
		private readonly string OptionsTableName = "OptionValues";
		private readonly string ReportInfoTableName = "ReportInfo";
		protected readonly string ReturnOptionsTableString = "<ReturnOptions>";

		#endregion

		#region Abstract Methods

		/// <summary>
		/// GetReportType calls this on every lookup, keeps only maps whose category equals the
		/// requested one exactly, and takes the first map that IsReportTypeEqual accepts.
		/// </summary>
		protected abstract List<ReportTypeMap> OnGetReportTypeMappings();

		#endregion

		#region Constructor

		public IsReportManager(ISCommandHandlerBase commandHandler)
		{
			CommandHandler = commandHandler;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Generates Report Asynchronously.  Does not return any data.  Call GetReportOutput with reportStatusGuid to get cached output.
		/// </summary>
		/// <param name="inputDataSet"></param>
		/// <param name="reportStatusGuid"></param>
		/// <returns></returns>
		public ErrorCode GenerateReportAsync(DataSet inputDataSet, out Guid reportStatusGuid)
		{
			// The cast to object makes the call bind to the private overload instead of this one.
			return GenerateReportAsync(inputDataSet as object, out reportStatusGuid);
		}

		public ErrorCode GenerateReportAsync(byte[] inputByteArray, out Guid reportStatusGuid)
		{
			// The byte array is passed through untouched; it is deserialized later on the worker
			// thread.
			return GenerateReportAsync(inputByteArray as object, out reportStatusGuid);
		}

		/// <summary>
		/// Returns success as soon as the worker is started, not when the report finishes; the
		/// outcome arrives later through RunWorkerCompleted and the status web service.
		/// </summary>
		private ErrorCode GenerateReportAsync(object inputData, out Guid reportStatusGuid)
		{
			// The out value must be set before any early return; on failure callers should rely on
			// the returned ErrorCode rather than this value.
			reportStatusGuid = new Guid();

			// Must come first because the status web service address is read from
			// ApplicationDatabaseSettings.
			ErrorCode error = SettingsManager.LoadApplicationDatabaseSettings();

			if (!error.Success)
			{
				return error;
			}

			// Get Report Status GUID
			string reportStatusGuidString;
			// The web service issues the GUID, so this one value later ties together the service
			// status entry, the ISReportRunInfo row and the cached PDF file name.
			error = WebDataServiceTools.GetReportStatusGUID(SettingsManager.ApplicationDatabaseSettings.GetNordevexWebServiceAddress(), out reportStatusGuidString);
			if (!error.Success)
			{
				return error;
			}

			if (String.IsNullOrEmpty(reportStatusGuidString))
			{
				return new ErrorCode(false, "GetReportStatusGUID returned no GUID");
			}
			else
			{
				// The Guid constructor throws FormatException for text that is not in a GUID
				// format, and that exception reaches the caller.
				reportStatusGuid = new Guid(reportStatusGuidString);

				var asyncReportDelegate = new BackgroundWorker();
				asyncReportDelegate.DoWork += RunReportAsync_DoWork;
				asyncReportDelegate.RunWorkerCompleted += RunReportAsync_RunWorkerCompleted;
				// DoWork unpacks this array by position, so the order admin connection,
				// connection, input, GUID must be kept in step with it.
				asyncReportDelegate.RunWorkerAsync(new Object[] { AdminConnectionInformation, ConnectionInformation, inputData, reportStatusGuid });

			}

			return new ErrorCode(true);

		}

		/// <summary>
		/// Writes into the first ReportInfo row only; the reportName and reportCategory columns
		/// must already exist, or the DataRow indexer throws.
		/// </summary>
		public ErrorCode SetReportNameAndCategoryOnDataSet(DataSet dataSet, string reportCategory, string reportName)
		{
			if (!dataSet.Tables.Contains(OptionsTableName) || !dataSet.Tables.Contains(ReportInfoTableName) || dataSet.Tables[ReportInfoTableName].Rows.Count <= 0)
			{
				return new ErrorCode(false, "SetReportNameAndCategoryOnDataSet: Cannot read report options or information tables.");
			}
			dataSet.Tables[ReportInfoTableName].Rows[0]["reportName"] = reportName;
			dataSet.Tables[ReportInfoTableName].Rows[0]["reportCategory"] = reportCategory;
			return new ErrorCode();
		}

        public IsReportOutputResult GenerateReportAsFile(DataSet dataSet)
        {
            // Convenience form: the report view is disposed after export and no status GUID is
            // stamped on it.
            return GenerateReportAsFile(dataSet, true, null);
        }

        public IsReportOutputResult GenerateReportAsFile(byte[] inputData)
        {
            return GenerateReportAsFile(inputData, true, null);
        }

		/// <summary>
		/// With generateNoRecordsFoundPdf true, an empty result still produces output, with the
		/// empty-data message added as a header label instead of an error.
		/// </summary>
		public IsReportOutputResult GenerateReportAsFile(DataSet dataSet, bool disposeReport, Guid? reportStatusGuid, bool generateNoRecordsFoundPdf = false)
		{
			return GenerateReportAsFile(GetReportObject(dataSet, reportStatusGuid), disposeReport, generateNoRecordsFoundPdf);
		}

		public IsReportOutputResult GenerateReportAsFile(byte[] inputData, bool disposeReport, Guid? reportStatusGuid)
		{
			return GenerateReportAsFile(GetReportObject(inputData, reportStatusGuid), disposeReport);
		}

        public IsReportObjectResult GetReportObject(byte[] inputData)
		{
			return GetReportObject(inputData, null);
		}

		public IsReportObjectResult GetReportObject(byte[] inputData, Guid? reportStatusGuid)
		{
			DataSet inputDataSet = null;
			// A failed deserialization becomes the result's error; nothing else is attempted.
			var errorDeserializing = ByteExtensions.Deserialize(inputData, out inputDataSet);
			if (!errorDeserializing.Success)
			{
				return new IsReportObjectResult(errorDeserializing);
			}
			return GetReportObject(inputDataSet, reportStatusGuid);
		}

		public IsReportObjectResult GetReportObject(DataSet dataSet)
		{
			return GetReportObject(dataSet, null);
		}

        /// <summary>
        /// Builds a ready-to-run report view; each failure is returned through SetError on the
        /// partially filled result, so callers must check Result before using ReportView.
        /// </summary>
        public IsReportObjectResult GetReportObject(DataSet dataSet, Guid? reportStatusGuid)
		{
			if (dataSet == null)
			{
				return new IsReportObjectResult(new ErrorCode(false, "GetReportObject: Invalid input data (dataSet is null)"));
			}
			if (!dataSet.Tables.Contains(OptionsTableName) || !dataSet.Tables.Contains(ReportInfoTableName) || dataSet.Tables[ReportInfoTableName].Rows.Count <= 0)
			{
				return new IsReportObjectResult(new ErrorCode(false, "GetReportInstance: Cannot read report options or information tables."));
			}

			var rInfo = dataSet.Tables[ReportInfoTableName].Rows[0];
			var optionsTable = dataSet.Tables[OptionsTableName];

			IsReportObjectResult result = null;
			// A non-null reportRunGUID means the client is re-opening a stored run, typically for
			// drilldown; otherwise name and category come straight from the row.
			if (rInfo.Table.Columns.Contains("reportRunGUID") && rInfo["reportRunGUID"] != null && rInfo["reportRunGUID"] != DBNull.Value)
			{
				// Client wants to call GetReportData from reportRunGUID stored in ISReportRunInfo
				result = GetReportObjectFromGuid(rInfo);
			}
			else
			{
				result = GetReportObjectFromReportInfoRow(rInfo);
			}

			// Absent columns give an empty file type and false, so neither column is required.
			result.OutputFileType = rInfo.Table.Columns.Contains("outputFileType") ? rInfo["outputFileType"].ToType<string>() : String.Empty;
			result.GetReportOptionsList = rInfo.Table.Columns.Contains("getReportOptionsList") ? rInfo["getReportOptionsList"].ToType<bool>() : false;

			// Each OptionValues row becomes one entry; a repeated optionName overwrites the
			// earlier value.
			foreach (DataRow r in optionsTable.Rows)
			{
				result.ReportOptionsCollection[r["optionName"].ToType<string>()] = r["value"].ToType<string>();
			}

			ExtractClickEventInformation(dataSet, result);

			if (result.ReportCategory.IsNullOrEmpty())
			{
				return result.SetError(new ErrorCode(false, "No report category specified"));
			}
			if (result.ReportName.IsNullOrEmpty())
			{
				return result.SetError(new ErrorCode(false, "No report name specified"));
			}

			string reportDefinition = String.Empty;
			bool isUserReport = false;

			Type reportType;
			// For user reports, reportDefinition receives the base report name read from the
			// UserReports reportNamespace column; for system reports it holds the report name.
			var error = GetGenericReportInformation(result.ReportName, result.ReportCategory, out reportType, out isUserReport, out reportDefinition);
			if (!error.Success)
			{
				return result.SetError(error);
			}

			TableInformation tableInfo;
			// The base lookup yields a null table info with success, which is still added to the
			// arguments below.
			error = GetTableInfoForReport(result.ReportName, result.ReportCategory, out tableInfo);
			if (!error.Success)
			{
				return result.SetError(error);
			}

            // A user report without a base name, or any report with no resolved Type, cannot be
            // built.
            if ((isUserReport && reportDefinition.IsNullOrEmpty()) || reportType == null)
            {
                return result.SetError(new ErrorCode(false, "Unable to retrieve report '" + result.ReportName + "' for category '" + result.ReportCategory + "'."));
            }

            // Sets result.ReportObject, which the following lines read, so this must precede them.
            error = GenerateReportObject(result, reportType, isUserReport);
            if (!error.Success)
            {
                return result.SetError(error);
            }

            var report = result.ReportObject;
            report.ReportCategoryName = result.ReportCategory;
            // The report object reads these entries by key name, so the key strings form a
            // contract with it.
            report.ArgumentCollection.Add("tableInfo", tableInfo);
            report.ArgumentCollection.Add("adminConnInfo", AdminConnectionInformation);
            report.ArgumentCollection.Add("userObj", CommandHandler.UserInfo.BralanorUser);

            //Required for scheduling
            error = CommandHandler.SettingsManager.LoadApplicationSettings();
            // Both loads must succeed before their settings objects are added, or the report would
            // receive unloaded settings.
            if (!error.Success)
            {
                return result.SetError(error);
            }
            error = CommandHandler.SettingsManager.LoadApplicationDatabaseSettings();
            if (!error.Success)
            {
                return result.SetError(error);
            }
            report.ArgumentCollection.Add("ApplicationSettings", CommandHandler.SettingsManager.ApplicationSettings);
            report.ArgumentCollection.Add("ApplicationDatabaseSettings", CommandHandler.SettingsManager.ApplicationDatabaseSettings);
            report.ArgumentCollection.Add("license", CommandHandler.License);

            // The hook runs before GetReportInstance so changes to the report object affect the
            // view built from it.
            OnModifyReportObjectBeforeConstruction(result.ReportCategory, result.ReportName, report);
            result.ReportView = report.GetReportInstance(OnGetWebReportUserID(), OnGetWebReportProfileId());

            // Only HTML output gets a click handler; other formats have no interactive elements to
            // route.
            if (!result.OutputFileType.IsNullOrEmpty() && result.OutputFileType.ToUpper() == "HTML")
            {
                result.ReportView.ReportProcessingEventHandler = OnGetIsReportClickHandler(result.ReportView);
            }

            if (result.ReportView is IXtraReport)
            {
                (result.ReportView as IXtraReport).ReportIsForWeb = true;
            }

            // Stamping the status GUID lets the view be linked to the asynchronous run record.
            if (reportStatusGuid != null)
            {
                result.ReportView.ReportRunGUID = reportStatusGuid.Value;
            }

            // For a drilldown the options stored with the original run replace the defaults; they
            // are deserialized as the runtime type of the current options and the back-reference
            // to the view is restored.
            if (result.DrillDownInformation != null && !result.DrillDownInformation.ReportOptionsXml.IsNullOrEmpty())
            {
                try
                {
                    result.ReportView.ReportOptions = DataTools.ConvertFromBinaryXMLStringToObject(result.ReportView.ReportOptions.GetType(), result.DrillDownInformation.ReportOptionsXml) as ReportOptionsBase;
                    result.ReportView.ReportOptions.ReportView = result.ReportView;
                }
                catch (Exception ex)
                {
                    // The deserialization message is prefixed so the caller can tell it came from
                    // drilldown options.
                    var errorDeserializing = ex.GetErrorCode(true);
                    errorDeserializing.Message = "Error setting report options for report drilldown.\r\n\r\n" + errorDeserializing.Message;
                    return result.SetError(errorDeserializing);
                }
            }

			// Ensures a case-insensitive dictionary exists before the hook below adds tables to
			// it.
			if (result.ReportView.TableInformationDictionary == null)
			{
				result.ReportView.TableInformationDictionary = new Dictionary<string, TableInformation>(StringComparer.InvariantCultureIgnoreCase);
			}

			error = AddAdditionalTablesToReportTableInformationDictionary(result.ReportView, result.ReportName, result.ReportCategory);
			if (!error.Success)
			{
				return result.SetError(error);
			}

			// Applies the OptionValues entries onto ReportOptions; this must follow the drilldown
			// options replacement so the incoming values override the stored ones.
			SetupReportOptions(result);
			if (result.GetReportOptionsList)
			{
				// Report Profile Detail Id shouldn't be part of the ReportOptionsList, remove it, load options list and re-add it.
				object tempReportProfileDetailId = null;
				if (result.ReportView.ReportOptions.FilterDictionary.ContainsKey("reportProfileDetailId"))
				{
					tempReportProfileDetailId = result.ReportView.ReportOptions.FilterDictionary["reportProfileDetailId"];
					result.ReportView.ReportOptions.FilterDictionary.Remove("reportProfileDetailId");
				}
				// Builds the option lists from the current options; the profile detail id has just
				// been removed so it is left out.
				result.ReportOptionsList = ReportOptionsListHelper.LoadOptionsList(result.ReportView.ReportOptions as IReportOptionsList, null, null);
				var error1 = OnInsertDefaultReportOptionGroups(result);
				if (!error1.Success)
				{
					// A hook failure is recorded on the result but does not stop processing,
					// unlike the other errors in this method.
					if (result.Result == null)
					{
						result.Result = error1;
					}
					else
					{
						result.Result.CombineErrorCode(error1);
					}
				}
				// Only a non-null value that was removed is put back, leaving the filter as it was
				// before the list was built.
				if (tempReportProfileDetailId != null)
				{
					result.ReportView.ReportOptions.FilterDictionary["reportProfileDetailId"] = tempReportProfileDetailId;
				}
			}

			OnAfterGetReportObject(rInfo, result);

			// Runs only for drilldowns whose view has a data source, since the select string is
			// generated from that source.
			if (result.DrillDownInformation != null && result.ReportView != null && result.ReportView.ReportDataSource != null)
			{
				// If we're doing a drilldown-on-drilldown, the dataview might have a customized select string
				try
				{
					var drillDownError = OnModifyReportBeforeRunForDrillDown(result);
					if (!drillDownError.Success)
					{
						return result.SetError(drillDownError);
					}
					// A select string already set by the hook is kept; otherwise one is generated
					// from the data source.
					if(string.IsNullOrEmpty(result.DrillDownInformation.DrillDownSelectString))
						result.DrillDownInformation.DrillDownSelectString = result.ReportView.ReportDataSource.GenerateReportQueryString();
				}
				catch (Exception ex)
				{
					return result.SetError(ex.GetErrorCode(true));
				}
			}

            return result;
        }

		/// <summary>
		/// Note: This function will call GetReportOptionsXML with the input data as an argument.  Callers should call GetReportOptions first,
		/// check for Success,
		/// prompt for changes on options, call SetReportOptions with modified args,
		/// then call GenerateReportAsFile with the options from SetReportOptions.
		/// </summary>
		/// <param name="inputData"></param>
		/// <returns></returns>
		public ErrorCode GetReportOptionsXML(byte[] inputData, out string reportOptionsXML)
		{
			reportOptionsXML = String.Empty;
			var resultObject = GetReportObject(inputData);
			// A null Result counts as not failed.
			if (resultObject.Result != null && !resultObject.Result.Success)
			{
				return resultObject.Result;
			}
			// Checked before the try block so the finally below can always dispose a non-null
			// view.
			if (resultObject.ReportView == null)
			{
				return new ErrorCode(false, "GetReportOptionsXML could not load report.");
			}

			try
			{
				if (resultObject.ReportView.ReportOptions == null)
				{
					return new ErrorCode(false, "GetReportOptionsXML could not load report options.");
				}

				try
				{
					// The options XML always comes first; option lists are appended only when
					// requested and present.
					reportOptionsXML = DataTools.ConvertObjectToBinaryXMLString(resultObject.ReportView.ReportOptions);

					if (!resultObject.GetReportOptionsList)
					{
						return new ErrorCode(true);
					}

					if (resultObject.ReportOptionsList == null || resultObject.ReportOptionsList.Count <= 0)
					{
						return new ErrorCode(true);
					}

					// the options list and profiles are added after the main report options
					// the report profiles are deserialized when list items are needed
					// separate the report options from the profile list and list items with a seperator
					reportOptionsXML += "_-_OptionsList_-_";
					// Example: options X with lists L0 and L1 give X + "_-_OptionsList_-_" + L0 +
					// "_-_OptionsListObject_-_" + L1; the separator goes only between lists, not
					// before the first.
					for (int i = 0; i < resultObject.ReportOptionsList.Count; i++)
					{
						var asOptionsList = resultObject.ReportOptionsList[i];
						var list = DataTools.ConvertObjectToBinaryXMLString(asOptionsList);
						if (i > 0)
						{
							reportOptionsXML += "_-_OptionsListObject_-_";
						}
						reportOptionsXML += list;
					}
				}
				catch (Exception ex)
				{
					var error = ex.GetErrorCode(true);
					error.Message = "GetReportOptionsXML: " + error.Message;
					return error;
				}

				return new ErrorCode(true);
			}
			finally
			{
				// Runs on every exit, including the early returns, so the view is released
				// whatever happens.
				resultObject.ReportView.ReportDataSet = null;
				resultObject.ReportView.Dispose();
				resultObject.ReportView = null;
				GC.Collect();
			}
		}

		/// <summary>
		/// This method should be called after GetReportOutput if the DrillDownAction was set to DrillDown
		/// </summary>
		/// <param name="inputData"></param>
		/// <param name="reportDataSet"></param>
		/// <returns></returns>
		public ErrorCode GetReportDrillDownData(byte[] inputData, out DataSet reportDataSet)
		{
			reportDataSet = null;

			var resultObject = GetReportObject(inputData);
			if (resultObject.Result != null && !resultObject.Result.Success)
			{
				return resultObject.Result;
			}

			if (resultObject.ReportView == null)
			{
				return new ErrorCode(false, "GetReportDrillDownData could not load report.");
			}

			var report = resultObject.ReportView;

			var drilldownInformationTablesXML = resultObject.DrillDownInformation.ReportTablesXML;

			try
			{

				// DrillDownInformation is set only on the reportRunGUID path of GetReportObject,
				// so the input must carry that GUID.
				var selectString = resultObject.DrillDownInformation.DrillDownSelectString;

				return FillDrillDownDataSet(ref reportDataSet, resultObject, report, selectString);

			}
			finally
			{
				resultObject.ReportView.ReportDataSet = null;
				resultObject.ReportView.Dispose();
				resultObject.ReportView = null;
				GC.Collect();
			}

		}

		/// <summary>
		/// Runs the select on the report's own connection, which the using block closes before the
		/// extra table is added.
		/// </summary>
		protected virtual ErrorCode FillDrillDownDataSet(ref DataSet reportDataSet, IsReportObjectResult resultObject, IReportView report, string selectString)
		{
			using (var conn = new LorreviaConnection(report.ConnectionInformation))
			{
				conn.Open();
				try
				{
					reportDataSet = DataTools.GetDataSet(conn, selectString);
				}
				catch (Exception ex)
				{
					var error = ex.GetErrorCode(true);
					error.Message = "GetReportDrillDownData: " + error.Message;
					return error;
				}
			}


			// Adds a one-row ReportTableInfo table carrying the stored table XML and description
			// alongside the query results.
			DataTable drilldownTable = new DataTable("ReportTableInfo");
			drilldownTable.Columns.Add("ReportTableInfoXML", typeof(string));
			drilldownTable.Columns.Add("DescriptionText", typeof(string));
			drilldownTable.Columns.Add("DescriptionValue", typeof(string));
			reportDataSet.Tables.Add(drilldownTable);

			DataRow drow = drilldownTable.NewRow();
			drow["ReportTableInfoXML"] = resultObject.DrillDownInformation.ReportTablesXML;
			drow["DescriptionText"] = resultObject.DrillDownInformation.DescriptionText;
			drow["DescriptionValue"] = resultObject.DrillDownInformation.DescriptionValue;
			drilldownTable.Rows.Add(drow);
			// Leaves every row in the Unchanged state, so the caller receives no pending changes.
			reportDataSet.AcceptChanges();

			return new ErrorCode(true);
		}

		/// <summary>
		/// GetCachedReportPDF
		/// </summary>
		/// <param name="inputData"></param>
		/// <param name="reportPDFData"></param>
		/// <returns></returns>
		public ErrorCode GetCachedReportPDF(byte[] inputData, out Byte[] reportPDFData)
		{
			reportPDFData = null;

			// The input bytes are the ASCII text of the run GUID, not a serialized DataSet.
			var reportRunGUID = Encoding.ASCII.GetString(inputData);
			Guid parsedReportRunGUID;
			if (String.IsNullOrEmpty(reportRunGUID) || !Guid.TryParse(reportRunGUID, out parsedReportRunGUID))
			{
				return new ErrorCode(false, "GetCachedReportPDF: Cannot determine report run GUID.");
			}

			var errorGetSettings = SettingsManager.LoadApplicationSettings(false);
			if ((!errorGetSettings.Success) || (SettingsManager.ApplicationSettings == null))
			{
				return new ErrorCode(false, "GetCachedReportPDF:  Error loading application settings").CombineErrorCode(errorGetSettings);
			}

			var reportCacheFolder = Path.Combine(SettingsManager.ApplicationSettings.CommonApplicationFolder, "ReportCache");
			// Concatenating the parsed Guid uses its standard hyphenated format, so input written
			// with braces still finds the file that DoWork named from the same GUID.
			var reportCacheFilename = Path.Combine(reportCacheFolder, parsedReportRunGUID + ".pdf");
			if (!File.Exists(reportCacheFilename))
			{
				return new ErrorCode(false, "Cannot find report cache file for report GUID " + reportRunGUID + ".");
			}

			reportPDFData = File.ReadAllBytes(reportCacheFilename);

			return new ErrorCode(true);
		}

		#endregion

		/// <summary>
		/// Called on completion before the status web service is updated; the base version does
		/// nothing.
		/// </summary>
		protected virtual void ReportRunCompleted(ErrorCode error, byte[] dataSetBytes, Guid reportStatusGuid, int pageCount)
		{
		}

		protected virtual ErrorCode OnGetReportOptionsToReturn(IsReportObjectResult resultObject, out List<String> listOptionsToReturn)
		{
			listOptionsToReturn = new List<String>();
			return new ErrorCode(true);
		}
		/// <summary>
		/// Called during GetReportObject for drilldowns, before the default select string is
		/// generated; a failure aborts GetReportObject.
		/// </summary>
		protected virtual ErrorCode OnModifyReportBeforeRunForDrillDown(IsReportObjectResult resultObject)
		{
			return new ErrorCode(true);
		}

		/// <summary>
		/// Returning true marks the option as handled, so SetupReportOptions does not set it again
		/// by reflection.
		/// </summary>
		protected virtual bool OnCustomHandleReportOption(IReportView report, ReportOptionsBase options, string propertyName, string propertyValue, List<string> listCustomHandledOptions)
		{
			return false;
		}
		protected virtual ErrorCode OnInsertDefaultReportOptionGroups(IsReportObjectResult resultObject)
		{
			return new ErrorCode(true);
		}
		/// <summary>
		/// Called before report data is loaded; a failure stops generation.
		/// </summary>
		protected virtual ErrorCode OnModifyReportOptionsBeforeRun(IsReportObjectResult reportObjectResult, ReportOptionsBase reportOptionsBase)
		{
			return new ErrorCode();
		}

		/// <summary>
		/// Only used for HTML output.
		/// </summary>
		protected virtual IsReportClickHandlerBase OnGetIsReportClickHandler(IReportView reportView)
		{
			return new IsReportClickHandlerBase(reportView);
		}

		protected virtual void OnAfterGetReportObject(DataRow reportInformationRow, IsReportObjectResult resultObject)
		{

		}
		protected virtual Int32 OnGetWebReportUserID()
		{
			// Returns -1 when no user is signed in.
			return (CommandHandler.UserInfo.BralanorUser == null) ? -1 : CommandHandler.UserInfo.BralanorUser.Id;
		}
		protected virtual Int32 OnGetWebReportProfileId()
		{
			return WebReportProfileID;
		}
		protected virtual void OnModifyReportObjectBeforeConstruction(string reportCategory, string reportName, ReportObject reportObject)
		{

		}

		protected virtual ErrorCode AddAdditionalTablesToReportTableInformationDictionary(IReportView reportView, string reportName, string reportCategory)
		{
			return new ErrorCode(true);
		}

		protected virtual ErrorCode GetTableInfoForReport(string reportName, string reportCategory, out TableInformation tableInfo)
		{
			tableInfo = null;
			return new ErrorCode(true);
		}

		/// <summary>
		/// Finds out whether the name refers to a user report, then resolves the Type from the base
		/// report name for user reports or from the name itself otherwise.
		/// </summary>
		protected virtual ErrorCode GetGenericReportInformation(string reportName, string reportCategory, out Type reportType, out bool isUserReport, out string baseReportNameForUserReport)
		{
			reportType = null;
			isUserReport = false;
			baseReportNameForUserReport = String.Empty;

			// The out values are already set to empty defaults, so the early return leaves them
			// defined.
			if (reportName.IsNullOrEmpty() || reportCategory.IsNullOrEmpty())
			{
				return new ErrorCode(false, "Report Name and Report Category must be specified.");
			}

			try
			{
				// Any exception from the user-report query or the type lookup is reported as a
				// generic error naming the category and report.
				isUserReport = TryGetUserReportBaseTypeName(reportCategory, reportName, out baseReportNameForUserReport);

				if (!isUserReport)
				{
					baseReportNameForUserReport = reportName;
				}

				return GetReportType(reportCategory, baseReportNameForUserReport, out reportType);
			}
			catch
			{
				return new ErrorCode(false, string.Format("Error attempting to get the report type information for {0} - {1}.", reportCategory, reportName));
			}
		}

		/// <summary>
		/// SetupReportOptions offers options to OnCustomHandleReportOption in this order; an
		/// override can change it.
		/// </summary>
		protected virtual List<string> GetReorderedReportOptionsList(Dictionary<string, string> reportOptionsCollection)
		{
			// Return optionsVars in the order they were received (this matters at least for the groupBy order)
			List<String> result = new List<string>();
			foreach (var prop in reportOptionsCollection)
			{
				result.Add(prop.Key);
			}
			return result;
		}

		private ErrorCode GetReportType(string reportCategory, string reportName, out Type reportType)
		{
			reportType = null;

			var reportTypeMappings = OnGetReportTypeMappings();

			// Category matching is exact and case-sensitive, and the first accepted map wins.
			foreach (ReportTypeMap reportTypeMap in reportTypeMappings.Where(r => (r.ReportCategory == reportCategory)))
			{
				if (IsReportTypeEqual(reportName, reportTypeMap.ReportName, reportTypeMap.ReportType))
				{
					reportType = reportTypeMap.ReportType;
					break;
				}
			}

			if (reportType == null)
			{
				return new ErrorCode(false, "Report type not found");
			}

			return new ErrorCode();
		}

		/// <summary>
		/// The asynchronous run passes disposeReport false because it still needs the view for
		/// options, table XML, page count and PDF caching.
		/// </summary>
		private IsReportOutputResult GenerateReportAsFile(IsReportObjectResult reportObjectResult, bool disposeReport, bool generateNoRecordsFoundPdf = false)
		{
			var result = GenerateReportAsFileBase(reportObjectResult, generateNoRecordsFoundPdf);

			if (disposeReport && reportObjectResult != null && reportObjectResult.ReportView != null)
			{
				reportObjectResult.ReportView.ReportDataSet = null;
				reportObjectResult.ReportView.Dispose();
				reportObjectResult.ReportView = null;
			}

			return result;
		}

		private IsReportOutputResult GenerateReportAsFileBase(IsReportObjectResult reportObjectResult, bool generateNoRecordsFoundPdf = false)
		{
			// A failure from GetReportObject is passed through with the object result attached.
			if (reportObjectResult.Result != null && !reportObjectResult.Result.Success)
			{
				return new IsReportOutputResult(reportObjectResult.Result, reportObjectResult);
			}

			var report = reportObjectResult.ReportView;

			// The same CancelEventArgs is shared by document creation and export.
			CancelEventArgs e = new CancelEventArgs();

			var errorReportOptions = OnModifyReportOptionsBeforeRun(reportObjectResult, report.ReportOptions);
			if (!errorReportOptions.Success)
			{
				return new IsReportOutputResult(errorReportOptions, reportObjectResult);
			}

            bool noEmptyResults = false;
            var error = report.LoadReportData(); // this must be called before GenerateRawReportDataFromReport

            if (!error.Success)
            {
                // Empty data is detected by finding FailOnEmptyDataSetMessage in the error text;
                // other load errors always end generation.
                if (generateNoRecordsFoundPdf && (error.Message.Contains(report.FailOnEmptyDataSetMessage) || error.GetCombinedErrorString().Contains(report.FailOnEmptyDataSetMessage)))
                {
                    noEmptyResults = true;
                }
                else { return new IsReportOutputResult(error, reportObjectResult); }
            }
            else if (generateNoRecordsFoundPdf && (!report.ReportDataSource.CheckForEmptyDataSet())) {
                noEmptyResults = true;
            }
                

            // The cast assumes the view implements IXtraReport; this step and the export both
            // depend on it.
            error = (report as IXtraReport).CreateDocument(e);
            if (!error.Success)
            {
                if (generateNoRecordsFoundPdf && (error.Message.Contains(report.FailOnEmptyDataSetMessage) || error.GetCombinedErrorString().Contains(report.FailOnEmptyDataSetMessage)))
                {
                    noEmptyResults = true;
                    // An empty-data failure here is turned into success so the labelled document
                    // can still be exported.
                    error = new ErrorCode(true);
                }
            }

            if (noEmptyResults)
            {
                report.AddLabelToHeader(report.FailOnEmptyDataSetMessage);
            }

            if (!error.Success && !noEmptyResults)
            {
                return new IsReportOutputResult(error, reportObjectResult);
            }

            var outputFileType = reportObjectResult.OutputFileType;

			try
			{
				byte[] reportData;
				var errorGenerateReportOutput = GenerateRawReportDataFromReport(report, e, outputFileType, out reportData);
				if (!errorGenerateReportOutput.Success)
				{
					return new IsReportOutputResult(errorGenerateReportOutput, reportObjectResult);
				}

				// GenerateRawReportDataFromReport reports success with null bytes when the export
				// wrote nothing, so that case is caught here.
				if (reportData == null || reportData.Length == 0)
				{
					return new IsReportOutputResult(new ErrorCode(false, "Generate Report data unexpectedly did not generate a file."), reportObjectResult);
				}

				return new IsReportOutputResult(outputFileType, reportData, reportObjectResult);
			}
			catch (Exception ex)
			{
				return new IsReportOutputResult(ex.GetErrorCode(true), reportObjectResult);
			}
		}

		#region Report Async Methods

		/// <summary>
		/// Runs on the worker thread; the finally block always sets e.Result, so the completed
		/// handler always receives an error, output, GUID and page count.
		/// </summary>
		private void RunReportAsync_DoWork(object sender, DoWorkEventArgs e)
		{
			var args = (Object[])e.Argument;
			DatabaseConnectionInformation administratorConnectionInformation = args[0] as DatabaseConnectionInformation;
			DatabaseConnectionInformation connectionInformation = args[1] as DatabaseConnectionInformation;
			Object inputData = args[2];
			Guid reportStatusGuid = (Guid)args[3];
			Int32 pageCount = 0;

			ErrorCode error = new ErrorCode(true);

			Byte[] reportOutput = null;
			IReportView reportView = null;

			try
			{
				IsReportOutputResult outputReportResult;
				// The input arrives as the object given to GenerateReportAsync, so its runtime
				// type selects the overload.
				if (inputData is DataSet)
				{
					outputReportResult = GenerateReportAsFile(inputData as DataSet, false, reportStatusGuid);
				}
				else if (inputData is byte[])
				{
					outputReportResult = GenerateReportAsFile(inputData as byte[], false, reportStatusGuid);
				}
				else
				{
					error = new ErrorCode(false, "InputDataObject is not a DataSet or Byte[].");
					return;
				}
				var resultObject = outputReportResult.ReportObjectResult;

				if (outputReportResult.Result != null && !outputReportResult.Result.Success)
				{
					error = outputReportResult.Result;
					return;
				}

				reportOutput = outputReportResult.RawReportData;
				reportView = resultObject.ReportView;

				// The options XML and table XML are stored with the run so GetReportObjectFromGuid
				// can rebuild it later.
				var optionsXMLString = DataTools.ConvertObjectToBinaryXMLString(reportView.ReportOptions);
				string reportTablesXML;
				error = reportView.GetWebReportTableXML(out reportTablesXML);
				if (!error.Success)
				{
					return;
				}

				// Record guid in database
				var colValues = new Dictionary<string, object>();
				colValues["ReportRunGUID"] = reportStatusGuid;  // informix returns varchar length 50 if we use this: Guid.NewGuid().ToString();
				colValues["ReportRunDate"] = DateTime.Now;
				colValues["reportName"] = reportView.ReportObject.Name;
				colValues["reportCategory"] = reportView.ReportObject.ReportCategoryName;
				colValues["reportOptions"] = optionsXMLString;
				colValues["reportTablesXML"] = reportTablesXML;

                try
                {
                    // The record goes to the report's own connection, the same one
                    // GetReportObjectFromGuid later queries.
                    DataTools.InsertRecord(reportView.ConnectionInformation, "ISReportRunInfo", colValues);
                }
                catch (Exception ex)
                {
                    error = ex.GetErrorCode(true);
                }

                // Write PDF to cache
                if (error.Success)
				{
					try
					{
						pageCount = (reportView as IXtraReport).PagesInReport;

						// error takes the settings load result here, which then becomes the
						// outcome reported for the run.
						error = SettingsManager.LoadApplicationSettings(false);
						if (SettingsManager.ApplicationSettings != null)
						{
							var reportCacheFolder = Path.Combine(SettingsManager.ApplicationSettings.CommonApplicationFolder, "ReportCache");
							if (!Directory.Exists(reportCacheFolder))
							{
								Directory.CreateDirectory(reportCacheFolder);
							}
							var reportCacheFilename = Path.Combine(reportCacheFolder, reportStatusGuid + ".pdf");
							// An existing cache file is kept; click handlers are switched off only
							// for the export.
							if (!File.Exists(reportCacheFilename))
							{
								(reportView as IXtraReport).IgnoreClickHandlers = true;
								(reportView as IXtraReport).ExportToPdf(reportCacheFilename, e);
								(reportView as IXtraReport).IgnoreClickHandlers = false;
							}
						}
					}
					catch (Exception)
					{
					}
				}
				try
				{
					// The saved options carry report name, category, profile id and user id in
					// their filter entries.
					reportView.ReportOptions.FilterDictionary["reportName"] = reportView.ReportObject.Name;
					reportView.ReportOptions.FilterDictionary["reportCategory"] = reportView.ReportObject.ReportCategoryName;
					reportView.ReportOptions.FilterDictionary["reportProfileDetailId"] = OnGetWebReportProfileId();
					reportView.ReportOptions.FilterDictionary["userId"] = OnGetWebReportUserID();
					BaseSettingsManager.Save(reportView.ReportOptions);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception ex)
			{
				error = new ErrorCode(false, "Error Generating Report File: " + ExceptionTools.GetExceptionDetailsString(ex, true, true));
			}
			finally
			{
				if (reportView != null)
				{
					reportView.ReportDataSet = null;
					reportView.Dispose();
					reportView = null;
				}
				GC.Collect();

				e.Result = new Object[] { error, reportOutput, reportStatusGuid, pageCount };
			}
		}

		/// <summary>
		/// Unpacks e.Result in the same order DoWork packed it.
		/// </summary>
		private void RunReportAsync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Object[] results = (Object[])e.Result;

			ErrorCode error = results[0] as ErrorCode;
			Byte[] reportOutput = results[1] as Byte[];
			Guid reportStatusGuid = (Guid)results[2];
			int pageCount = (int)results[3];

			ReportRunCompleted(error, reportOutput, reportStatusGuid, pageCount);

			var error1 = SettingsManager.LoadApplicationDatabaseSettings();

			string address = SettingsManager.ApplicationDatabaseSettings.GetNordevexWebServiceAddress();

			// Example: Message "Load failed" with sub-messages "Timeout\nstack" and "Bad" gives
			// "Load failed\nTimeout\nBad"; a sub-message starting with a newline adds only the
			// separator.
			if (!error.Success)
			{
				string concatMessage = error.Message;
				for (int i = 0; i < error.Messages.Count; i++)
				{
					if (!String.IsNullOrEmpty(concatMessage))
					{
						concatMessage += "\n";
					}
					int newLine = error.Messages[i].Message.IndexOf('\n');
					if (newLine > 0 && newLine < error.Messages[i].Message.Length)
					{
						concatMessage += error.Messages[i].Message.Substring(0, newLine);
					}
					else if (newLine == -1)
					{
						concatMessage += error.Messages[i].Message;
					}
				}
				// Encoding.ASCII replaces characters outside ASCII with '?' in the bytes sent to
				// the service.
				error1 = WebDataServiceTools.UpdateReportStatusGUID(address, reportStatusGuid, WebDataServiceTools.ReportLoadingStatus.Error, Encoding.ASCII.GetBytes(concatMessage));
			}
			else
			{
				// On success the rendered report bytes are handed to the status service.
				error1 = WebDataServiceTools.UpdateReportStatusGUID(address, reportStatusGuid, WebDataServiceTools.ReportLoadingStatus.ReportLoaded, reportOutput);
			}
		}

		#endregion Report Async Methods

		/// <summary>
		/// Reads the whole file first, outside the try block, so a file read failure throws to the
		/// caller instead of returning an error.
		/// </summary>
		private ErrorCode ParseReportOptionsXmlFile(IsReportObjectResult resultObject, string reportOptionsXmlFile, string bankCodeForBankRecReport, string tnnTypeForVendor1099Report)
		{
            string xmlContents = File.ReadAllText(reportOptionsXmlFile);

            ReportOptionsBase reportOptions = resultObject.ReportView.ReportOptions;
			if (reportOptions == null)
			{
				return new ErrorCode(false, "Unable to access report options object.");
			}

			try
			{
				var settingsType = reportOptions.GetType();

				// Deserializes as the runtime type of the current options, so a file from another
				// report type fails to load or yields null.
				var newSettingsObject = (IBaseSettings)DataTools.ConvertFromBinaryXMLStringToObject(settingsType, xmlContents);
				if (newSettingsObject == null)
				{
					return new ErrorCode(false, "Unable to load report option settings.  This is generally caused by attempting to load settings from the wrong type of report.");
				}

                AssignSettingValues(reportOptions, newSettingsObject, bankCodeForBankRecReport, tnnTypeForVendor1099Report);
            }
			catch (Exception ex)
			{
				return new ErrorCode("Error importing importing options.", ex);
			}

			return new ErrorCode(true);
		}

		/// <summary>
		/// Copies every public writable property without XmlIgnore from the loaded object into the
		/// existing one, keeping the target instance; a null loaded value is copied as null.
		/// </summary>
		private static void AssignSettingValues(Object settingsObject, Object newSettingsObject, string bankCodeForBankRecReport, string tnnTypeForVendor1099Report)
		{
			var settingsType = settingsObject.GetType();
			var members = settingsType.GetMembers();

			for (int i = 0; i < members.Length; i++)
			{
				var info = members[i];
				if (info.MemberType == MemberTypes.Property)
				{
					var loadedInformation = settingsType.GetProperty(info.Name);
					var propertyAttributes = loadedInformation.GetCustomAttributes(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true);

					if (propertyAttributes.Length == 0 && loadedInformation.CanWrite)
					{
						object newLoadedValue = loadedInformation.GetValue(newSettingsObject, null);

						if (newLoadedValue != null)
						{
							object[] deepCopyAttributes = newLoadedValue.GetType().GetCustomAttributes(typeof(DeepCopySettingsObjectAttribute), true);
							// Values whose type carries DeepCopySettingsObjectAttribute are merged
							// into the existing nested object rather than replacing it.
							if (deepCopyAttributes.Length != 0)
							{
								// This type is decorated with a deepcopy attribute.  So, if the value is not null
								// then assign it into the settings object recursively
								object loadedValue = loadedInformation.GetValue(settingsObject, null);

								AssignSettingValues(loadedValue, newLoadedValue, bankCodeForBankRecReport, tnnTypeForVendor1099Report);
								continue;
							}
						}

                        // A non-blank bank code from the options overrides the value read from the
                        // file.
                        if (info.Name == "BankCode" && !string.IsNullOrWhiteSpace(bankCodeForBankRecReport))
                        {
                            newLoadedValue = bankCodeForBankRecReport;
                        }

                        if (info.Name == "Vendor1099FormType" && !string.IsNullOrWhiteSpace(tnnTypeForVendor1099Report))
                        {
                            // Maps the given type string to a fixed integer; for example "tnnInt"
                            // gives 2, and any other non-blank value gives 3.
                            if (tnnTypeForVendor1099Report == "tnnG")
                            {
                                newLoadedValue = 4;
                            }
                            else if (tnnTypeForVendor1099Report == "tnnInt")
                            {
                                newLoadedValue = 2;
                            }
                            else if (tnnTypeForVendor1099Report == "tnnMisc2020")
                            {
                                newLoadedValue = 5;
                            }
                            else if (tnnTypeForVendor1099Report == "tnnS")
                            {
                                newLoadedValue = 1;
                            }
                            else
                            {
                                newLoadedValue = 3;
                            }
                        }

                        loadedInformation.SetValue(settingsObject, newLoadedValue, null);
					}
				}
			}
		}

		private void SetupReportOptions(IsReportObjectResult resultObject)
		{
			var successfulReportOptions = new List<string>();
			var reportOptions = resultObject.ReportView.ReportOptions;
			List<string> reorderedReportOptionsList = new List<string>();

			// With a ReportOptionsXml entry the options come wholly from that file and every other
			// option entry except the two overrides is ignored.
			if (resultObject.ReportOptionsCollection.ContainsKey("ReportOptionsXml"))
			{
				if (resultObject.ReportOptionsCollection.ContainsKey("ForBalancing")
					&& resultObject.ReportOptionsCollection["ForBalancing"].ToType<bool>())
				{
					resultObject.ReportView.ForBalancing = true;
				}

				string bankCodeForBankRecReport = string.Empty;

				if (resultObject.ReportOptionsCollection.ContainsKey("BankCodeForBankRecReport"))
				{
					bankCodeForBankRecReport = resultObject.ReportOptionsCollection["BankCodeForBankRecReport"].ToType<string>();
				}

                string tnnTypeForVendor1099Report = string.Empty;

                if (resultObject.ReportOptionsCollection.ContainsKey("TnnTypeForVendor1099Report"))
                {
                    tnnTypeForVendor1099Report = resultObject.ReportOptionsCollection["TnnTypeForVendor1099Report"].ToType<string>();
                }

                // this is how we import settings from the file.
                var optionsXmlPath = resultObject.ReportOptionsCollection["ReportOptionsXml"].ToType<string>();

                // The returned error is not checked, so a failed import leaves the options as they
                // were.
                ParseReportOptionsXmlFile(resultObject, optionsXmlPath, bankCodeForBankRecReport, tnnTypeForVendor1099Report);
                return;
			}

			reorderedReportOptionsList = GetReorderedReportOptionsList(resultObject.ReportOptionsCollection);

			foreach (var optionsName in reorderedReportOptionsList)
			{
				// An override of GetReorderedReportOptionsList may return names that are not in
				// the collection; those are skipped.
				if (!resultObject.ReportOptionsCollection.ContainsKey(optionsName))
				{
					continue;
				}
				string optionsValue = resultObject.ReportOptionsCollection[optionsName];

				// let the derived class do some manual parsing first for special handling
				if (OnCustomHandleReportOption(resultObject.ReportView, reportOptions, optionsName, optionsValue, successfulReportOptions))
				{
					// if it was handled, do not attempt to do it a second time
					if (!successfulReportOptions.Contains(optionsName))
					{
						successfulReportOptions.Add(optionsName);
					}
				}
			}


			var optionsType = reportOptions.GetType();
			var members = optionsType.GetMembers();

			for (int i = 0; i < members.Length; i++)
			{
				var info = members[i];
				if (info.MemberType == MemberTypes.Property)
				{
					var loadedInformation = optionsType.GetProperty(info.Name);
					if (loadedInformation == null)
					{
						continue;
					}

					object[] propertyAttributes = loadedInformation.GetCustomAttributes(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true);

					if (propertyAttributes.Length == 0 && loadedInformation.CanWrite)
					{
						// List properties are filled from indexed keys; other properties are set
						// directly from a key equal to the property name.
						if (loadedInformation.PropertyType.GetInterface(typeof(IList).FullName) != null)
						{
							// List option handling
							string listVariable = "_List_0-_-" + loadedInformation.Name;
							// The list is replaced only when index 0 is present. Example: keys
							// _List_0-_-Codes, _List_1-_-Codes and _List_3-_-Codes add two items,
							// since the loop stops at the missing index 2.
							if (resultObject.ReportOptionsCollection.ContainsKey(listVariable) && !successfulReportOptions.Contains(loadedInformation.Name))
							{
								var options = loadedInformation.GetValue(reportOptions, null) as IList;
								options.Clear();
								int listItem = 0;
								while (true)
								{
									string listItemVariable = "_List_" + listItem.ToString() + "-_-" + loadedInformation.Name;
									if (!resultObject.ReportOptionsCollection.ContainsKey(listItemVariable))
									{
										break;
									}
									// Element conversion uses the list's runtime generic argument;
									// a non-generic list is cleared but gets no items.
									var typeOfList = options.GetType().GetGenericArguments();
									if (typeOfList.Length == 1)
									{
										var innerListType = typeOfList[0];
										options.Add(DataTools.ToType(resultObject.ReportOptionsCollection[listItemVariable], innerListType));
									}
									listItem++;
								}
							}
						}
						else if (resultObject.ReportOptionsCollection.ContainsKey(loadedInformation.Name) && !successfulReportOptions.Contains(loadedInformation.Name))
						{
							try
							{
								// A value that fails conversion leaves the property unchanged.
								loadedInformation.SetValue(reportOptions, DataTools.ToType(resultObject.ReportOptionsCollection[loadedInformation.Name], loadedInformation.PropertyType), null);
							}
							catch
							{
							}
						}
					}
				}
			}

		}

		public ErrorCode GenerateRawReportDataFromReport(IReportView report, CancelEventArgs e, string fileType, out byte[] reportBytes)
		{
			reportBytes = null;
			var error = new ErrorCode(true);

			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					// The file type is compared in upper case; a null type throws inside the try
					// and is returned as an error.
					if (fileType.ToUpper() == "PDF")
					{
						(report as IXtraReport).ExportToPdf(ms, e);
					}
					else if (fileType.ToUpper() == "HTML")
					{
						(report as IXtraReport).ExportToHtml(ms, e);
					}
					else
					{
						switch (fileType.ToUpper())
						{
							case "BMP":
								(report as IXtraReport).ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Bmp, e);
								break;
							case "GIF":
								(report as IXtraReport).ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Gif, e);
								break;
							case "JPG":
							case "JPEG":
								(report as IXtraReport).ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Jpeg, e);
								break;
							// Any unlisted type, for example "XLSX", falls to the default label
							// and is exported as PNG.
							default:
							case "PNG":
								(report as IXtraReport).ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Png, e);
								break;
							case "TIF":
							case "TIFF":
								(report as IXtraReport).ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Tiff, e);
								break;
							case "EMF":
								(report as IXtraReport).ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Emf, e);
								break;
							case "WMF":
								(report as IXtraReport).ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Wmf, e);
								break;
						}
					}
					// An empty stream leaves reportBytes null while still returning success.
					if (ms.Length > 0)
					{
						reportBytes = new byte[ms.Length];
						ms.Seek(0, SeekOrigin.Begin);
						ms.Read(reportBytes, 0, reportBytes.Length);
					}
					error = new ErrorCode(true);
				}
			}
			catch (Exception ex)
			{
				error = ex.GetErrorCode(true);
			}
			return error;
		}


		public ErrorCode GenerateReportObject(IsReportObjectResult resultObject, Type reportType, bool isUserReport)
		{
			// System reports need only their Type; user reports also need the stored layout.
			if (!isUserReport)
			{
				resultObject.ReportObject = new ReportObject(reportType, ReportOrigin.System, resultObject.ReportName);
				return new ErrorCode();
			}

			// Try to load from Cache first
			var userReportCache = IsUserReportDataCache.GetCachedItem(resultObject.ReportCategory, resultObject.ReportName);

			if (userReportCache == null)
			{
				// If no result, read from db and save result to cache

                var reportName = resultObject.ReportName;
                int app = (int)ConnectionInformation.ApplicationType;
                // A "(UB)" prefix switches the lookup to the UtilityBilling application and passes
                // the name through TrimStart before matching the fileName column.
                if (reportName.StartsWith("(UB)"))
                {
                    app = (int)ApplicationType.UtilityBilling;
                    reportName = reportName.TrimStart("(UB) ");
                }
                var provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);
                var reportSelectQuery = String.Format("SELECT TOP 1 {0} FROM UserReports WHERE {1} AND {2} AND {3}", 
                    provider.DelimitColumns("id", "reportData", "reportOrientation"), 
                    provider.DelimitEqual("reportCategoryName", resultObject.ReportCategory), 
                    provider.DelimitEqual("application", app),
                    provider.DelimitEqual("fileName", reportName));

				var dataRow = DataTools.GetDataRow(AdminConnectionInformation, reportSelectQuery);
				if (dataRow == null)
				{
					return new ErrorCode(false, String.Format("Unable to create Report {0} - {1}", resultObject.ReportCategory, resultObject.ReportName));
				}

				userReportCache = IsUserReportDataCache.SetCachedItem(resultObject.ReportCategory, resultObject.ReportName, dataRow["id"].ToType<long>(), dataRow["reportOrientation"].ToType<int>(), dataRow["reportData"].ToType<string>());
			}

			resultObject.ReportObject = new ReportObject(reportType, ReportOrigin.User, resultObject.ReportName, userReportCache.ReportData, userReportCache.ReportId, (ReportOrientation)userReportCache.ReportOrientation);
			return new ErrorCode();
		}



		/// <summary>
		/// Lists every user report for the category and application, then compares file names
		/// case-insensitively after passing the lowered name through TrimStart with "(ub) "; the
		/// first match supplies reportNamespace as the base name.
		/// </summary>
		private bool TryGetUserReportBaseTypeName(string categoryName, string reportName, out string baseReportName)
		{
			baseReportName = string.Empty;

            int app = (int)ConnectionInformation.ApplicationType;
            if (reportName.StartsWith("(UB)"))
            {
                app = (int)ApplicationType.UtilityBilling;
            }

            var provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);
            var reportSelectQuery = string.Format("SELECT {0} FROM UserReports WHERE {1} AND {2}",
                provider.DelimitColumns("filename", "reportNamespace"),
                provider.DelimitEqual("reportCategoryName", categoryName),
                provider.DelimitEqual("application", app));
                
			var dataTable = DataTools.GetDataTable(AdminConnectionInformation, reportSelectQuery);

			if (dataTable == null || dataTable.Rows.Count <= 0)
			{
				return false;
			}

		    foreach (DataRow dr in dataTable.Rows)
		    {
		        if (dr["filename"].ToType<string>().ToLower() != reportName.ToLower().TrimStart("(ub) "))
                    continue;
                baseReportName = dr["reportNamespace"].ToType<string>();
                return true;
            }
            return false;
		}

		private void ExtractClickEventInformation(DataSet dataSet, IsReportObjectResult resultObject)
		{
			// Click information is optional; without this table or a row it stays unset.
			if (!dataSet.Tables.Contains("ReportClickArgsTable") || dataSet.Tables["ReportClickArgsTable"].Rows.Count <= 0)
			{
				return;
			}
			// Only the first row is read, and all five named columns must exist.
			var r = dataSet.Tables["ReportClickArgsTable"].Rows[0];
			resultObject.ClickEventInformation = new IsReportClickEventInformation
			{
				ClickEventIDFieldName = r["clickedEventIDFieldName"].ToType<string>(),
				ClickEventTableName = r["clickedEventTableName"].ToType<string>(),
				ClickEventControlBandName = r["clickEventControlBandName"].ToType<string>(),
				ClickEventObjectID = r["clickEventObjectID"].ToType<string>(),
				ClickEventControlDataBinding = r["sendingControlDataBinding"].ToType<string>()
			};
		}

		private IsReportObjectResult GetReportObjectFromReportInfoRow(DataRow rInfo)
		{
			return new IsReportObjectResult(rInfo["reportName"].ToType<String>(), rInfo["reportCategory"].ToType<String>());
		}

		/// <summary>
		/// Rebuilds name, category and drilldown data from the stored run on the main connection; a
		/// missing record gives a result with an error and no name or category.
		/// </summary>
		private IsReportObjectResult GetReportObjectFromGuid(DataRow rInfo)
		{
			IsReportObjectResult result = null;

			var reportRunGUID = DataTools.ToType<Guid>(rInfo["reportRunGUID"]);
			var provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
			var query = String.Format("SELECT * FROM ISReportRunInfo WHERE {0}", provider.DelimitEqual("reportRunGUID", reportRunGUID));

			var drInfo = DataTools.GetDataRow(ConnectionInformation, query);
			if (drInfo == null)
			{
				return new IsReportObjectResult(new ErrorCode(false, "Could not find reportRunGUID '" + reportRunGUID.ToString() + "' in ISReportRunInfo table"));
			}

			result = new IsReportObjectResult(drInfo["reportName"].ToType<String>(), drInfo["reportCategory"].ToType<String>());
			result.DrillDownInformation = new IsReportDrillDownInformation()
			{
				Guid = reportRunGUID,
				ReportOptionsXml = drInfo["reportOptions"].ToType<string>(),
				ReportTablesXML = drInfo["reportTablesXML"].ToType<string>(),
				ReportRunDate = drInfo["reportRunDate"].ToType<DateTime?>()
			};
			result.Result = new ErrorCode(true);

			return result;
		}

		/// <summary>
		/// Matches on three rules in order: case-insensitive name equality, both names starting
		/// with "(UB)", or the type's name after its last dot equal ignoring case. Example: type
		/// Ns.Reports.Aging matches the name "aging".
		/// </summary>
		protected bool IsReportTypeEqual(string reportName, string testName, Type reportType)
		{
			if (reportName.EqualsIgnoreCase(testName))
				return true;

			// Any two names that both start with "(UB)" match, so the first such map in the
			// category is chosen for every prefixed name.
			if (reportName.StartsWith("(UB)") && testName.StartsWith("(UB)"))
				return true;

			var reportTypeName = reportType.ToString();
			reportTypeName = reportTypeName.Remove(0, reportTypeName.LastIndexOf('.') + 1);
			if (reportTypeName.Equals(reportName, StringComparison.InvariantCultureIgnoreCase))
			{
				return true;
			}
			return false;
		}
	}
}
