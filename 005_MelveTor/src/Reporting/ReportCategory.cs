using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

using Pervasive.Data.SqlClient;

using MelveTor.Collections;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Tools;

using MelveTor.Data.SqlClient;
using System.ComponentModel;
using System.Data.SqlClient;
using MelveTor.Security.User;

namespace MelveTor.Reporting
{
	/// <summary>
	/// Represents a report category.
	/// <para>NOTE: Any time the <see cref="Reports"></see> property is used to add or remove reports
	/// the <paramref name="reportView.ReportObject.Category"></paramref> will automatically get set or nulled respectively.
	/// To take advantage of this behavior please use <see cref="Reports"></see> to manipulate the
	/// report collection as there is no other built in manner currently available in the class.
	/// </para>
	/// </summary>
	public sealed class ReportCategory
	{	
		
		
				/// <summary>
		/// Gets or sets a value indicating whether [default compress table white space setting].
		/// </summary>
		/// <value>
		/// <c>true</c> if [default compress table white space setting]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(null)]
		public bool? DefaultCompressTableWhiteSpaceSetting
		{
			get { return _DefaultCompressTableWhiteSpaceSetting; }
			set
			{
				if (_DefaultCompressTableWhiteSpaceSetting == value) { return; }
				_DefaultCompressTableWhiteSpaceSetting = value;
			}
		}
		private bool? _DefaultCompressTableWhiteSpaceSetting = null;

		/// <summary>
		/// Gets or sets the security item.
		/// </summary>
		/// <value>
		/// The security item.
		/// </value>
		[DefaultValue(null)]
		public SecurityItem SecurityItem
		{
			get { return _SecurityItem; }
			set
			{
				if (_SecurityItem == value) { return; }
				_SecurityItem = value;
			}
		}
		private SecurityItem _SecurityItem = null;
		
		/// <summary>
		/// Gets the reports that make up this category.
		/// </summary>
		/// <value>The reports.</value>
		public EventList<ReportObject> Reports
		{
			get { return _Reports; }
		}

		/// <summary>
		/// Gets the name of the category.
		/// </summary>
		/// <value>The name of the category.</value>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// Gets the namespace to use as the default for all the reports in 
		/// the category.
		/// </summary>
		/// <value>The namespace.</value>
		public string Namespace
		{
			get { return _Namespace; }
			set { _Namespace = value; }
		}
		/// <summary>
		/// Gets a value indicating whether [visible to user].
		/// </summary>
		/// <value><c>true</c> if [visible to user]; otherwise, <c>false</c>.</value>
		public bool VisibleToUser
		{
			get { return _VisibleToUser; }
			set
			{
				if (_VisibleToUser == value) { return; }
				_VisibleToUser = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether [allow F P C import when not visible].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [allow F P C import when not visible]; otherwise, <c>false</c>.
		/// </value>
		public bool AllowFPCImportWhenNotVisible
		{
			get { return _AllowFPCImportWhenNotVisible; }
			set
			{
				if (_AllowFPCImportWhenNotVisible == value) { return; }
				_AllowFPCImportWhenNotVisible = value;
			}
		}
		/// <summary>
		/// Gets the admin connection information.
		/// </summary>
		/// <value>The admin connection information.</value>
		public DatabaseConnectionInformation AdminConnectionInformation
		{
			get { return _AdminConnectionInformation; }
		}
		/// <summary>
		/// Gets the report name space.
		/// </summary>
		/// <value>The report name space.</value>
		public string ReportNameSpace
		{
			get { return _ReportNameSpace; }
			private set
			{
				if (_ReportNameSpace == value) { return; }
				_ReportNameSpace = value;
			}
		}
		/// <summary>
		/// Gets the type of the application.
		/// </summary>
		/// <value>The type of the application.</value>
		public ApplicationType ApplicationType
		{
			get { return _ApplicationType; }
			private set
			{
				if (_ApplicationType == value) { return; }
				_ApplicationType = value;
			}
		}
		/// <summary>
		/// Gets or sets the alternate type of the application.
		/// </summary>
		/// <value>The type of the alternate application.</value>
		public ApplicationType? AlternateApplicationType
		{
			get { return _AlternateApplicationType; }
			set
			{
				if (_AlternateApplicationType == value) { return; }
				_AlternateApplicationType = value;
			}
		}
		[DefaultValue("")]
		public string BlankReportNameForCategory
		{
			get { return _BlankReportNameForCategory; }
			set
			{
				if (_BlankReportNameForCategory == value){ return; }
				_BlankReportNameForCategory = value;
			}
		}
		private string _BlankReportNameForCategory = string.Empty;

		private EventList<ReportObject> _Reports = new EventList<ReportObject>();
		private string _Name;
		private string _Namespace;
		private bool _VisibleToUser = true;
		private bool _AllowFPCImportWhenNotVisible = false;
		private DatabaseConnectionInformation _AdminConnectionInformation;
		private string _ReportNameSpace;
		private ApplicationType _ApplicationType;
		private ApplicationType? _AlternateApplicationType = null;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportCategory"/> class.
        /// </summary>
		/// <param name="adminConnectionInformation">The admin connection information.</param>
		/// <param name="applicationType">Type of the application.</param>
		/// <param name="constantReportNamespace">The constant report namespace.</param>
		/// <param name="categoryName">Name of the category.</param>
		/// <param name="categoryNamespace">The category namespace.</param>
		public ReportCategory(DatabaseConnectionInformation adminConnectionInformation, ApplicationType applicationType, string constantReportNamespace, string categoryName, string categoryNamespace)
			: this(adminConnectionInformation, applicationType, constantReportNamespace, categoryName, categoryNamespace, null)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportCategory"/> class.
        /// </summary>
        /// <param name="adminConnectionInformation">The admin connection information.</param>
        /// <param name="applicationType">Type of the application.</param>
        /// <param name="constantReportNamespace">The constant report namespace.</param>
        /// <param name="categoryName">Name of the category.</param>
        /// <param name="categoryNamespace">The category namespace.</param>
        /// <param name="securityItem">The security item.</param>
        public ReportCategory(DatabaseConnectionInformation adminConnectionInformation, ApplicationType applicationType, string constantReportNamespace, string categoryName, string categoryNamespace, SecurityItem securityItem)
		{
			_ApplicationType = applicationType;
			_ReportNameSpace = constantReportNamespace;
			_Name = categoryName;
			_Namespace = categoryNamespace;

			// setup the two needed events to respond to collection changes
			_Reports.ItemAdded += new ListAddEventHandler<ReportObject>(_Reports_ItemAdded);
			_Reports.ItemRemoved += new ListRemoveEventHandler<ReportObject>(_Reports_ItemRemoved);
			_AdminConnectionInformation = adminConnectionInformation;
			_SecurityItem = securityItem;
		}

		/// <summary>
		/// Gets a string [] report names.
		/// </summary>
		/// <returns>A string []</returns>
		public string[] GetReportNames()
		{
			// A sorted list removes duplicate names and returns them in ordinal key order.
			SortedList<string, string> keys = new SortedList<string, string>();
			foreach (ReportObject item in _Reports)
			{
				if (!keys.ContainsKey(item.Name))
				{
					keys.Add(item.Name, item.Name);
				}
			}
			return new List<string>(keys.Keys).ToArray();
		}
		/// <summary>
		/// Gets the user editable reports.
		/// </summary>
		/// <param name="userApplicationSettings">The user application settings.</param>
		/// <returns></returns>
		public string[] GetUserEditableReports(UserApplicationSettings userApplicationSettings)
		{
			SortedList<string, string> keys = new SortedList<string, string>();
			foreach (ReportObject item in _Reports)
			{
				// Only reports that are editable and visible for these settings are listed, with
				// duplicate names removed.
				if (item.UserEditable && item.IsVisible(userApplicationSettings))
				{
					if (!keys.ContainsKey(item.Name))
					{
						keys.Add(item.Name, item.Name);
					}
				}
			}
			return new List<string>(keys.Keys).ToArray();
		}

		/// <summary>
		/// Determines if the category contains the given report name
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <returns>
		///     <c>true</c> if [contains report] [the specified category name]; otherwise, <c>false</c>.
		/// </returns>
		public bool CategoryContainsReportName(string reportName)
		{
			foreach (ReportObject item in _Reports)
			{
				// Compares names case-insensitively using the current culture. A null reportName
				// throws.
				if (item.Name.ToLower() == reportName.ToLower())
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Gets the object from collection.  Only resturn a custom solution if
		/// one exists with the same namespace.  This helps when working with
		/// report extenders and report defaults.
		/// </summary>
		/// <param name="objectKey">The object key.</param>
		/// <returns></returns>
		public object GetObjectFromCollection(string objectKey, IReportView reportView)
		{
			for (int i = 0; i < _Reports.Count; i++)
			{
				// A built-in (Code) report of the same base type answers for the view. When the
				// view is itself built-in, it must also match by name, ignoring case, so two
				// built-in reports sharing a base type do not answer for each other. A user view
				// takes the first built-in match.
				if (reportView.ReportObject.BaseReportType.Equals(_Reports[i].BaseReportType))
				{
					if (_Reports[i].Origin == ReportOrigin.System)
					{
						if (reportView.ReportObject.Origin != ReportOrigin.System || _Reports[i].Name.Equals(reportView.ReportName, StringComparison.InvariantCultureIgnoreCase))
						{
							if (_Reports[i].ObjectCollection.ContainsKey(objectKey))
							{
								// The first matching report decides the result. If it lacks the
								// key, the result is null and later reports are not checked.
								return _Reports[i].ObjectCollection[objectKey];
							}
							else
							{
								return null;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Determines if there are additional custom populations
		/// available for the current report.
		/// </summary>
		/// <param name="reportView">The report view.</param>
		/// <returns>
		///   <c>true</c> if the report has additional custom populations; otherwise, <c>false</c>.
		/// </returns>
		public bool HasAdditionalCustomPopulations(IReportView reportView)
		{
			for (int i = 0; i < _Reports.Count; i++)
			{
				if (reportView.ReportObject.BaseReportType.Equals(_Reports[i].BaseReportType))
				{
					if (_Reports[i].Origin == ReportOrigin.System)
					{
						// Uses the same matching rule as GetObjectFromCollection, so custom
						// populations follow the built-in report that user reports derive from.
						if (reportView.ReportObject.Origin != ReportOrigin.System || _Reports[i].Name.Equals(reportView.ReportName, StringComparison.InvariantCultureIgnoreCase))
						{
							return _Reports[i].UseAdditionalCustomPopulations;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gets a string [] containing additional custom populations.
		/// </summary>
		/// <param name="reportView">The report view.</param>
		/// <returns>A string []</returns>
		public string[] GetAdditionalCustomPopulations(IReportView reportView)
		{
			for (int i = 0; i < _Reports.Count; i++)
			{
				if (reportView.ReportObject.BaseReportType.Equals(_Reports[i].BaseReportType))
				{
					if (_Reports[i].Origin == ReportOrigin.System)
					{
						if (reportView.ReportObject.Origin != ReportOrigin.System || _Reports[i].Name.Equals(reportView.ReportName, StringComparison.InvariantCultureIgnoreCase))
						{
							return _Reports[i].CustomPopulationStrings;
						}
					}
				}
			}
			return new string[] { };
		}

		/// <summary>
		/// Gets a type [] original forms for populations used for generating additional populations if they are available.
		/// </summary>
		/// <param name="reportView">The report view.</param>
		/// <returns>A type [] containing form types.</returns>
		public Type[] GetAdditionalCustomPopulationFormTypes(IReportView reportView)
		{
			for (int i = 0; i < _Reports.Count; i++)
			{
				if (reportView.ReportObject.BaseReportType.Equals(_Reports[i].BaseReportType))
				{
					if (_Reports[i].Origin == ReportOrigin.System)
					{
						if (reportView.ReportObject.Origin != ReportOrigin.System || _Reports[i].Name.Equals(reportView.ReportName, StringComparison.InvariantCultureIgnoreCase))
						{
							return _Reports[i].CustomPopulationFormTypes;
						}
					}
				}
			}
			return new Type[] { };
		}

		/// <summary>
		/// Gets the type reportView from the given reportName and the given reportName.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="currentUserId">The user id of the logged in user.</param>
		/// <param name="reportProfileDetailId">The report profile detail id.  This can be -1 when not loading based on profiles.</param>
		/// <returns></returns>
		public IReportView GetReportInstance(string reportName, int currentUserId, long reportProfileDetailId)
		{
			return GetReportInstance(reportName, currentUserId, reportProfileDetailId, true);
		}

		/// <summary>
		/// Gets the type reportView from the given reportName and the given name.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="currentUserId">The user id of the logged in user.</param>
		/// <param name="reportProfileDetailId">The report profile detail id.  This can be -1 when not loading based on profiles.</param>
		/// <param name="loadReportOptions">True will load the report options, false will not</param>
		/// <returns></returns>
		public IReportView GetReportInstance(string reportName, int currentUserId, long reportProfileDetailId, bool loadReportOptions)
		{
			foreach (ReportObject reportObject in this.Reports)
			{
				// The first report whose name matches, ignoring case, is used. Returns null when
				// none match.
				if (reportObject.Name.Equals(reportName, StringComparison.InvariantCultureIgnoreCase))
				{
					return reportObject.GetReportInstance(currentUserId, reportProfileDetailId, loadReportOptions);
				}
			}
			return null;
		}

		/// <summary>
		/// Renames the current user report.
		/// </summary>
		/// <param name="reportView">The report view.</param>
		/// <param name="newReportName">New name of the report.</param>
		/// <returns></returns>
		public ErrorCode RenameUserReport(IReportView reportView, string newReportName)
		{
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);

			ErrorCode retval = new ErrorCode(true);
			string applicationWhereClause = GetApplicationTypeWherePart();
			string filterText = string.Format("{0}={1} AND {2}={3} AND {4}",
				provider.DelimitColumn("fileName"),
				provider.DelimitValue(reportView.ReportName),
				provider.DelimitColumn("reportCategoryName"),
				provider.DelimitValue(reportView.ReportCategory),
				applicationWhereClause);

			using (LorreviaConnection cmd = new LorreviaConnection(AdminConnectionInformation))
			{
				cmd.Open();
				// All four tables are renamed in one transaction, so a failure in any update rolls
				// back the rest and leaves the old name everywhere.
				IDbTransaction transaction = cmd.BeginTransaction();
				try
				{
					DataTools.UpdateRecord(cmd, transaction, "UserReports", "lastModifiedDate", DateTime.Now, filterText);
					DataTools.UpdateRecord(cmd, transaction, "UserReports", "filename", newReportName, filterText);

					filterText = string.Format("{0}={1} AND {2}={3} AND {4}",
						provider.DelimitColumn("reportName"),
						provider.DelimitValue(reportView.ReportName),
						provider.DelimitColumn("reportCategory"),
						provider.DelimitValue(reportView.ReportCategory),
						applicationWhereClause);
					DataTools.UpdateRecord(cmd, transaction, "ReportOptions", "reportName", newReportName, filterText);

					// Filters are renamed only for this view's master table and profile detail id.
					// The id is -1 when the options carry none.
					filterText = string.Format("{0}={1} AND {2}={3} AND {4} AND {5}={6}",
						provider.DelimitColumn("reportName"), provider.DelimitValue(reportView.ReportName),
						provider.DelimitColumn("MasterTableName"), provider.DelimitValue(reportView.MasterTableName),
						applicationWhereClause,
						provider.DelimitColumn("ReportProfileDetailId"), provider.DelimitValue(ReportCategory.GetReportProfileID(reportView)));

					DataTools.UpdateRecord(cmd, transaction,
						"ReportFilters",
						"reportName", newReportName,
						filterText);

					// Profile details have no application column, so they are limited through
					// their parent ReportProfile rows that match the application filter.
					filterText = string.Format("{0}={1} AND {2}={3} AND {4} IN (SELECT {5} FROM ReportProfile WHERE {6})",
						provider.DelimitColumn("ReportProfileDetails", "reportName"), provider.DelimitValue(reportView.ReportName),
						provider.DelimitColumn("ReportProfileDetails", "reportCategory"), provider.DelimitValue(reportView.ReportCategory),
						provider.DelimitColumn("ReportProfileDetails", "ReportProfileID"), provider.DelimitColumn("ReportProfile", "id"),
						applicationWhereClause);

					DataTools.UpdateRecord(cmd, transaction, "ReportProfileDetails", "reportName", newReportName, filterText);
					transaction.Commit();
					// The in-memory names change only after commit, so a rollback leaves the view
					// and object matching the database.
					reportView.ReportName = newReportName;
					reportView.ReportObject.Name = newReportName;
				}
				catch (Exception ee)
				{
					transaction.Rollback();
					// Errors are returned as an ErrorCode rather than thrown, and the view keeps
					// its old name.
					retval.CombineErrorCode(new ErrorCode(false, "Error attempting to rename the current report.", ee.Message));
				}
			}
			return retval;
		}

		/// <summary>
		/// Gets the report approval key.
		/// </summary>
		/// <param name="categoryname">The categoryname.</param>
		/// <param name="reportName">Name of the report.</param>
		/// <returns></returns>
		public static string GetReportApprovalKey(string categoryname, string reportName)
		{
			string prefix = categoryname;
			// The "WorkOrderPrinting_" prefix is stripped so those categories share keys with the
			// base category. For category "WorkOrderPrinting_Jobs" and report "R1" the key is
			// "Jobs_:_R1".
			if (prefix.StartsWith("WorkOrderPrinting_") == true)
			{
				prefix = prefix.Substring("WorkOrderPrinting_".Length);
			}
			return prefix + "_:_" + reportName;
		}

        /// <summary>
        /// Retrieves the users ReportProfileID for the given form.
        /// </summary>
        /// <param name="reportView">The reportView to retrieve the reportProfileID for</param>
        /// <returns>The reportProfileID</returns>
        public static long GetReportProfileID(IReportView reportView)
        {
            // Returns -1 when the options, the filter dictionary or the key is absent.
            if (reportView.ReportOptions != null && reportView.ReportOptions.FilterDictionary != null)
                if (reportView.ReportOptions.FilterDictionary.ContainsKey("reportProfileDetailId"))
                    return DataTools.ToType<long>(reportView.ReportOptions.FilterDictionary["reportProfileDetailId"]);
            return -1;
        }
        /// <summary>
        /// Retrieves the given forms userId for the given form.
        /// </summary>
        /// <param name="reportView">The reportView to retrieve the userId for</param>
        /// <returns>The userId</returns>
        public static long GetReportUserId(IReportView reportView)
        {
            if (reportView.ReportOptions != null && reportView.ReportOptions.FilterDictionary != null)
                if (reportView.ReportOptions.FilterDictionary.ContainsKey("userId"))
                    return DataTools.ToType<long>(reportView.ReportOptions.FilterDictionary["userId"]);
            return -1;
        }

		/// <summary>
		/// Deletes the user report.
		/// </summary>
		/// <param name="reportView">The report view.</param>
		/// <returns></returns>
		public ErrorCode DeleteUserReport(IReportView reportView)
		{
			ErrorCode retval = new ErrorCode(true);
			string applicationWherePart = GetApplicationTypeWherePart();
			using (LorreviaConnection conn = new LorreviaConnection(AdminConnectionInformation))
			{
				conn.Open();
				IDbTransaction transaction = conn.BeginTransaction();
				try
				{
					// The UserReports row is deleted by id, but options and profile details are
					// deleted by name and category, so they go for every report with that name in
					// this application.
					DataTools.DeleteRecord(conn, transaction, "UserReports", "id", reportView.ReportObject.ReportID);

					string where = string.Format("WHERE {0} = {1} AND {2} = {3} AND {4}",
						conn.Provider.DelimitColumn("reportName"), conn.Provider.DelimitValue(reportView.ReportName),
						conn.Provider.DelimitColumn("reportCategory"), conn.Provider.DelimitValue(reportView.ReportCategory),
						applicationWherePart);
					string deleteOptionsSql = string.Format("DELETE FROM ReportOptions {0}", where);
					DataTools.DeleteRecord(conn, transaction, deleteOptionsSql);

					where = string.Format("WHERE {0} = {1} AND {2} = {3} ",
						conn.Provider.DelimitColumn("ReportProfileDetails", "reportName"), conn.Provider.DelimitValue(reportView.ReportName),
						conn.Provider.DelimitColumn("ReportProfileDetails", "reportCategory"), conn.Provider.DelimitValue(reportView.ReportCategory));

					string deleteProfilesSql = string.Format("DELETE FROM ReportProfileDetails {0} AND {1} IN (SELECT {2} FROM ReportProfile WHERE {3})",
						where, conn.Provider.DelimitColumn("ReportProfileDetails", "ReportProfileId"), conn.Provider.DelimitColumn("ReportProfile", "id"),
						applicationWherePart);

					DataTools.DeleteRecord(conn, transaction, deleteProfilesSql);
					transaction.Commit();

					// The report is removed from memory only after a successful commit. Removing
					// it clears its Category.
					if (_Reports.Contains(reportView.ReportObject))
					{
						_Reports.Remove(reportView.ReportObject);
					}
				}
				catch (Exception e)
				{
					transaction.Rollback();
					// Returns at once after rollback, so the in-memory collection is left
					// unchanged.
					return new ErrorCode(false, "Error attempting to delete user report.", e.Message);
				}
			}

			return retval;
		}

		/// <summary>
		/// Loads the user report.
		/// </summary>
		/// <param name="reportId">The report id.</param>
		public void LoadUserReport(long reportId)
		{
			// remove any existing report with the same id.
			for (int pos = _Reports.Count - 1; pos >= 0; pos--)
			{
				if (_Reports[pos].Origin == ReportOrigin.User
					&& _Reports[pos].ReportID == reportId)
				{
					_Reports.RemoveAt(pos);
					break;
				}
			}

			// now try to add the report.
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);
			string reportSql = string.Format("SELECT * FROM UserReports WHERE {0}={1}", provider.DelimitColumn("id"), provider.DelimitValue(reportId));

			DataRow row = DataTools.GetDataRow(AdminConnectionInformation, reportSql);
			if (row == null)
			{
				return;
			}

			this.AddUserReport(row);
		}

		#region" Private Functions & Subs "
		/// <summary>
		/// Gets the application type where part, generally for use when getting or removing
		/// reports or report options for all reports or a report.
		/// </summary>
		/// <returns></returns>
		private string GetApplicationTypeWherePart(ApplicationType? applicationType = null)
		{
			if (applicationType == null)
			{
				// used for the way many (but not all) calls to this method work
				applicationType = this.ApplicationType;
			}
			// When an alternate application is set, rows of either application match, for example
			// "(application=3 OR application=7)". The column name is not delimited, unlike other
			// columns.
			if (this.AlternateApplicationType != null)
			{
				return string.Format("({0}={1} OR {0}={2})", "application", (int)applicationType, (int)this.AlternateApplicationType);
			}

			return string.Format("{0}={1}", "application", (int)applicationType);
		}
		/// <summary>
		/// Adds the user report.
		/// </summary>
		/// <param name="row">The row.</param>
		private void AddUserReport(DataRow row)
		{

			// Handlers run before the namespace is read, so they can alter the row and change
			// which built-in report it binds to.
			if (OnAddingUserReport != null)
			{
				OnAddingUserReport(row);
			}

			string resultNamespace = DataTools.ToType<string>(row["reportNamespace"]);
			Type resultType = null;
			// Matches a stored row to a built-in report by comparing only the last segment of the
			// type name, after the final '.', with reportNamespace, ignoring case. For a type
			// "A.B.WorkOrder", a stored namespace of "workorder" matches. The first match found
			// from the end of the list wins, and a row with no match is not added.
			for (int i = _Reports.Count - 1; i >= 0; i--)
			{
				if (_Reports[i].Origin == ReportOrigin.System)
				{
					string typeName = _Reports[i].BaseReportType.ToString();
					typeName = typeName.Remove(0, typeName.LastIndexOf('.') + 1);
					if (typeName.Equals(resultNamespace, StringComparison.InvariantCultureIgnoreCase))
					{
						resultType = _Reports[i].BaseReportType;
						AddReportToCollection(resultType, row);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Get the list of user reports for this category that have been modified since a given date
		/// </summary>
		/// <param name="cutoffDate">Date to use for the 'last modified after' cutoff</param>
		/// <returns>list of user reports that have recently been modified</returns>
		public List<String> GetChangedUserReportsForCategory(DateTime? cutoffDate)
		{
			string applicationWherePart = GetApplicationTypeWherePart();

			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);

			string reportSql = "SELECT filename FROM UserReports WHERE " + provider.DelimitEqual("UserReports","reportCategoryName", this.Name);
			reportSql += " AND ";
			reportSql += applicationWherePart;
			reportSql += " AND ";
			reportSql += provider.DelimitColumn("UserReports", "lastModifiedDate") + " > " + provider.DelimitValue(cutoffDate);
			DataTable table = DataTools.GetDataTable(AdminConnectionInformation, reportSql);
			if (table == null || table.Rows.Count == 0)
			{
				return new List<string>();
			}

			List<String> retval = new List<string>();
			foreach (DataRow row in table.Rows)
			{
				string fileName = StringTools.GetString(row["fileName"]);
				// A file name is added only once even if several rows share it.
				if (!retval.Contains(fileName))
				{
					retval.Add(fileName);
				}
			}

			return retval;
		}

		/// <summary>
		/// Updates the in-memory version of a report with the latest version from the DB
		/// </summary>
		/// <param name="reportName">name of the report to update</param>
		public void ReloadUserReport(string reportName)
		{
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);
			string reportSql = string.Empty;
			DataTable table = null;
			bool found = false;

			foreach (ReportObject report in this.Reports)
			{
				// Every non-Code report with this exact, case-sensitive name has its data
				// refreshed in place. Only when none refresh is the report looked up by name and
				// added as new.
				if (report.Origin != ReportOrigin.System && report.Name == reportName)
				{
					reportSql = "SELECT reportData FROM UserReports WHERE " + provider.DelimitEqual("UserReports", "id", report.ReportID);
					table = DataTools.GetDataTable(AdminConnectionInformation, reportSql);
					// A count other than one leaves the report unchanged.
					if (table.Rows.Count == 1)
					{
						found = true;
						report.ReportData = StringTools.GetString(table.Rows[0]["reportData"]);
					}
				}
			}

			if (found)
			{
				return;
			}

			string applicationWherePart = GetApplicationTypeWherePart();
			reportSql = "SELECT * FROM UserReports WHERE ";
			reportSql += provider.DelimitEqual("reportCategoryName", this.Name);
			reportSql += " AND ";
			reportSql += applicationWherePart;
			reportSql += " AND ";
			reportSql += provider.DelimitEqual("filename", reportName);

			table = DataTools.GetDataTable(AdminConnectionInformation, reportSql);
			// No row, or several rows with the same name, adds nothing.
			if (table == null || table.Rows.Count != 1)
			{
				return;
			}

			AddUserReport(table.Rows[0]);
		}

		/// <summary>
		/// loads from the db any reports that have recently beena added
		/// </summary>
		/// <param name="cutoffDate">Date to use for the 'last modified after' cutoff</param>
		public void LoadRecentlyAddedReports(DateTime? cutoffDate)
		{
			string applicationWherePart = GetApplicationTypeWherePart();

			List<long> knownIds = new List<long>();
			// Ids of built-in reports are collected too. A user row whose id equals one of them is
			// skipped.
			foreach (ReportObject item in _Reports)
			{
				knownIds.Add(item.ReportID);
			}

			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);
			string reportSql = string.Format("SELECT {0} FROM UserReports WHERE {1}={2} AND {3} AND {4}>{5}",
				provider.DelimitColumns("id", "application", "filename", "reportNamespace", "reportCategoryName", "reportOrientation", "lastModifiedDate"),
				provider.DelimitColumn("reportCategoryName"), provider.DelimitValue(this.Name),
				applicationWherePart,
				provider.DelimitColumn("lastModifiedDate"), provider.DelimitValue(cutoffDate));

			DataTable table = DataTools.GetDataTable(AdminConnectionInformation, reportSql);
			if (table == null || table.Rows.Count == 0)
			{
				return;
			}

			long reportId = -1;
			foreach (DataRow row in table.Rows)
			{
				reportId = DataTools.ToType<long>(row["id"]);
				if (!knownIds.Contains(reportId))
				{
					AddUserReport(row);
				}
			}
		}

		/// <summary>
		/// Loads the user reports.
		/// </summary>
		public void LoadUserReports()
		{
			LoadUserReports(this.ApplicationType);
		}

		/// <summary>
		/// Loads the user reports.
		/// </summary>
		/// <param name="applicationType"></param>
		public void LoadUserReports(ApplicationType applicationType)
		{
			string applicationWherePart = GetApplicationTypeWherePart(applicationType);
			// Clears all user reports before reloading so deleted or renamed rows do not remain.
			// Built-in reports stay, as AddUserReport needs them to resolve types.
			for (int i = _Reports.Count - 1; i >= 0; i--)
			{
				if (_Reports[i].Origin == ReportOrigin.User)
				{
					_Reports.RemoveAt(i);
				}
			}
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);
			string reportSql = string.Format("SELECT {0} FROM UserReports WHERE {1}={2} AND {3}",
				provider.DelimitColumns("id", "application", "filename", "reportNamespace", "reportCategoryName", "reportOrientation", "lastModifiedDate"),
				provider.DelimitColumn("reportCategoryName"), provider.DelimitValue(this.Name),
				applicationWherePart);
			DataTable table = DataTools.GetDataTable(AdminConnectionInformation, reportSql);
			if (table == null || table.Rows.Count == 0)
			{
				return;
			}
			foreach (DataRow row in table.Rows)
			{
				AddUserReport(row);
			}
		}
		/// <summary>
		/// Adds the report to collection.
		/// </summary>
		/// <param name="reportType">Type of the report.</param>
		/// <param name="row">The row.</param>
		private void AddReportToCollection(Type reportType, DataRow row)
		{
			string reportNamespace = DataTools.ToType<string>(row["reportNamespace"]);
			string reportFileName = DataTools.ToType<string>(row["filename"]);
			string validOfficesWithPrinter = string.Empty;
			long reportId = DataTools.ToType<long>(row["id"]);
			DateTime? lastModifiedDate = DataTools.ToType<DateTime?>(row["lastModifiedDate"]);

			ReportOrientation? reportOrientation = null;
			if (row["reportOrientation"] != null && row["reportOrientation"] != DBNull.Value)
			{
				int orientationValue = DataTools.ToType<int>(row["reportOrientation"]);
				reportOrientation = (ReportOrientation)orientationValue;
			}


			if (reportType != null)
			{
				ReportObject item = new ReportObject(reportType, ReportOrigin.User, reportFileName, validOfficesWithPrinter, reportId, reportOrientation);
				item.LastModifiedDate = lastModifiedDate;

				// In these applications a user report inherits its built-in report's visibility,
				// so hidden built-in reports also hide user copies.
				if (this.ApplicationType == MelveTor.ApplicationType.BuildingDepartment || 
					this.ApplicationType == ApplicationType.FieldInspection)
				{
					//Since we want to show User Reports only for the Reports Selected by the Admin in the Configuration option 
					//Section and not all the Reports for the respective category of the Report, Check if the report is Visible Or Not.
					var userReport = _Reports.FirstOrDefault(
						r => r.Origin == ReportOrigin.System && r.BaseReportType == reportType);
					if (userReport != null)
						item.VisibleToUser = userReport.VisibleToUser;
				}
				_Reports.Add(item);
			}
		}

		/// <summary>
		/// Sets the user report argument values.
		/// </summary>
		/// <param name="item">The item.</param>
		private void SetUserReportArgumentValues(ReportObject item)
		{
			for (int i = _Reports.Count - 1; i >= 0; i--)
			{
				// The user report copies its arguments from the last built-in report of the same
				// base type, scanning from the end. The list is cleared first, so keys that report
				// lacks do not survive.
				if (_Reports[i].Origin == ReportOrigin.System && item.BaseReportType.Equals(_Reports[i].BaseReportType))
				{
					item.ArgumentCollection.Clear();
					foreach (string key in _Reports[i].ArgumentCollection.Keys)
					{
						item.ArgumentCollection.Add(key, _Reports[i].ArgumentCollection[key]);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Sets the user report argument values with system values.
		/// </summary>
		/// <param name="item">The item.</param>
		private void SetUserReportArgumentValuesWithSystemValues(ReportObject item)
		{
			for (int i = _Reports.Count - 1; i >= 0; i--)
			{
				// Every user report of the same base type gets the built-in report's arguments.
				// This keeps user copies in step when a built-in report is added after them.
				if (_Reports[i].Origin == ReportOrigin.User && item.BaseReportType.Equals(_Reports[i].BaseReportType))
				{
					_Reports[i].ArgumentCollection.Clear();
					foreach (string key in item.ArgumentCollection.Keys)
					{
						_Reports[i].ArgumentCollection.Add(key, item.ArgumentCollection[key]);
					}
				}
			}
		}

		/// <summary>
		/// Handles the ItemRemoved event of the _Reports control.
		/// </summary>
		/// <param name="item">The item.</param>
		private void _Reports_ItemRemoved(ReportObject item)
		{
			// Detaches the report from this category whenever it leaves the collection.
			item.Category = null;
		}
		/// <summary>
		/// Handles the ItemAdded event of the _Reports control.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="index">The index.</param>
		void _Reports_ItemAdded(ReportObject item, int index)
		{
			// Setting Category here is what makes adding through Reports attach the report to this
			// category. Adding a User report pulls its arguments from a built-in one, and adding a
			// Code report pushes its arguments to existing user reports.
			item.Category = this;
			if (item.Origin == ReportOrigin.System)
			{
				// only care about users
				this.SetUserReportArgumentValuesWithSystemValues(item);
			}
			else if (item.Origin == ReportOrigin.User)
			{
				this.SetUserReportArgumentValues(item);
			}
		}
		#endregion

		#region" Responders "
		/// <summary>
		/// Occurs before a user report is added, giving the opportunity to alter the row used to develop the report.
		/// </summary>
		public event AddingUserReport OnAddingUserReport;
		#endregion

		public override string ToString()
		{
			return _Name;
		}
    }
}
