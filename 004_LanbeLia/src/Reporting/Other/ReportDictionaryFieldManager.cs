/*
 * Maps table and field names to friendly display names loaded from an XML file. The file name is
 * built from the application type's abbreviation. ReadFields must run before GetFriendlyName or
 * GetDisplayString, because the lookup map stays null until then. GetDataSet first looks in the
 * all-users data folder and then in the executing assembly's own directory. It returns null when
 * neither holds the file or when reading fails. Lookups ignore case in both table and field names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using static LanbeLia.Settings.ApplicationGlobal;
using MelveTor.DataSets;
using MelveTor.Reporting;
using LanbeLia.Tools;
using MelveTor;

namespace LanbeLia.Reporting.Other
{
	public class ReportDictionaryFieldManager : IReportDictionaryFieldManager
	{
		#region Ctor area
		public ReportDictionaryFieldManager()
		{}
		#endregion

		#region Private and protected area
		/// <summary>
		/// The outer key is the table name and the inner key is the field name, both compared with
		/// InvariantCultureIgnoreCase.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> friendlyNames;
		#endregion

		#region Public methods
		public string GetDisplayString(string tableName, string fieldName)
		{
			string friendlyName = GetFriendlyName(tableName, fieldName);
		    // For example, friendly name "Customer Number" for field "custNo" gives "Customer
		    // Number (custNo)". An empty or whitespace-only friendly name returns the bare field
		    // name, except that "masterSlaveOption" in any letter case becomes
		    // "masterSecondayOption".
		    return string.IsNullOrEmpty(friendlyName) || friendlyName.Trim().Length <= 0
		               ? (fieldName != null && fieldName.EqualsIgnoreCase("masterSlaveOption") ? "masterSecondayOption" : fieldName)
		               : (string.Format("{0} ({1})", friendlyName, fieldName));
		}

		public string GetFriendlyName(string tableName, string fieldName)
		{
			// An unknown table or field yields an empty string rather than null. A null table or
			// field name makes ContainsKey throw ArgumentNullException.
			if (!friendlyNames.ContainsKey(tableName))
				return string.Empty;

			Dictionary<string, string> tableFields = friendlyNames[tableName];

			if (!tableFields.ContainsKey(fieldName))
				return string.Empty;

			return tableFields[fieldName];
		}

		public ReportDictionaryFieldsDataSet GetDataSet()
		{
			ReportDictionaryFieldsDataSet reportDictionaryFieldsDataSet = new ReportDictionaryFieldsDataSet();

			string dataPath = MiscTools.GetAllUsersDataPath();
			string reportFieldNameFile = ApplicationTypeStrings.GetAbbreviationString(ApplicationConstants.ApplicationType) +
				"_ReportFieldNames.xml";
			string reportFieldNamePath = Path.Combine(dataPath, reportFieldNameFile);
			if (!File.Exists(reportFieldNamePath))
			{
				// could        be we are in debug mode - running off of the build directory
				// insted of the        actual installation directory
				string codeBase = Assembly.GetExecutingAssembly().CodeBase;
				UriBuilder uri = new UriBuilder(codeBase);
				string path = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
				reportFieldNamePath = Path.Combine(path, reportFieldNameFile);
				if (!File.Exists(reportFieldNamePath))
					return null;
			}

			try
			{
				reportDictionaryFieldsDataSet.ReadXml(reportFieldNamePath);
			}
			catch (System.Exception)
			{
			    // Any read failure is reported as null, the same as a missing file.
			    return null;
			}

			return reportDictionaryFieldsDataSet;
		}

		public void ReadFields()
		{
			// The dictionary is reused across calls and cleared, so a second ReadFields replaces
			// the earlier names rather than merging with them.
			if (friendlyNames == null)
				friendlyNames = new Dictionary<string, Dictionary<string, string>>(System.StringComparer.InvariantCultureIgnoreCase);
			else
				friendlyNames.Clear();

			ReportDictionaryFieldsDataSet reportDictionaryFieldsDataSet = GetDataSet();
			// With no data set the map stays empty, and every lookup returns an empty string.
			if (reportDictionaryFieldsDataSet == null)
				return;

			foreach (ReportDictionaryFieldsDataSet.TablesRow tablesRow in reportDictionaryFieldsDataSet._Tables)
			{
				Dictionary<string, string> currentTableFields = new Dictionary<string, string>(System.StringComparer.InvariantCultureIgnoreCase);

				foreach (ReportDictionaryFieldsDataSet.ColumnsRow columnsRow in tablesRow.GetColumnsRows())
					currentTableFields.Add(columnsRow.fieldName, columnsRow.friendlyName);
				friendlyNames.Add(tablesRow.tableName, currentTableFields);
			}
		}
		#endregion
	}
}
