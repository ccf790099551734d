/*
 * Defines the option types used when building reports: Excel column layout with up to three header
 * rows, per-table filter descriptions with column lookups, menu entries, and a helper that manages
 * a list of saved report option profiles. ReportOptionsListTools works in place on a list the
 * caller passes in. It copies options into new profiles and overwrites existing ones, matching
 * names without regard to case. It guards and performs deletes, removing the database row and
 * writing an audit record in one transaction. It saves profiles by serializing each one to a
 * binary XML string and then inserting or updating its row. "Last used" profiles are flagged as
 * system profiles, placed first in the list and skipped when saving. ReportDataSourceFilterOptions
 * lazily builds its filter manager and gets the allowed filters from event subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor;
using System.Reflection;
using MelveTor.Data;
using MelveTor.Reporting;
using MelveTor.Security.User;

namespace MelveTor.Reporting
{
	/// <summary>
	/// Describes one exported column: its source name and type, width, position, alignment and
	/// header texts. _HeaderTextList index 0, 1 and 2 back HeaderText1, HeaderText2 and
	/// HeaderText3.
	/// </summary>
	public class ExcelColumnInformation
	{
		private DataColumn _DataColumn;
		private string _ColumnName;
		private Type _DataType;
		private List<string> _HeaderTextList; // IF THIS CHANGES, ADD THE HEADER COUNT TO THE ExcelRange.cs FUNCTION GetHeaderRangeString
		private int _ColumnIndex;
		public DataColumn DataColumn
		{
			get
			{
				return _DataColumn;
			}
			set
			{
				_DataColumn = value;
			}
		}
		public string ColumnName
		{
			get
			{
				return _ColumnName;
			}
			set
			{
				_ColumnName = value;
			}
		}
		public Type DataType
		{
			get
			{
				return _DataType;
			}
			set
			{
				_DataType = value;
			}
		}
		public List<string> HeaderTextList
		{
			get
			{
				return _HeaderTextList;
			}
			set
			{
				if (_HeaderTextList != value)
				{
					_HeaderTextList = value;
				}
			}
		}
		/// <summary>
		/// The getter returns an empty string when the list is null or empty. The setter creates a
		/// missing list, appends to an empty one, and otherwise overwrites index 0.
		/// </summary>
		public string HeaderText1
		{
			get
			{
				if (_HeaderTextList == null || _HeaderTextList.Count < 1)
				{
					return string.Empty;
				}

				return _HeaderTextList[0];
			}
			set
			{
				if (_HeaderTextList == null)
				{
					_HeaderTextList = new List<string>();
				}
				if (_HeaderTextList.Count == 0)
				{
					_HeaderTextList.Add(value);
				}
				else
				{
					_HeaderTextList[0] = value;
				}
			}
		}
		/// <summary>
		/// The setter pads the list with an empty first entry so the value always lands at index 1.
		/// For example, an empty list given "Total" becomes ["", "Total"], and ["A"] becomes ["A",
		/// "Total"].
		/// </summary>
		public string HeaderText2
		{
			get
			{
				if (_HeaderTextList == null || _HeaderTextList.Count < 2)
				{
					return string.Empty;
				}

				return _HeaderTextList[1];
			}
			set
			{
				if (_HeaderTextList == null)
				{
					_HeaderTextList = new List<string>();
				}
				if (_HeaderTextList.Count == 0)
				{
					//Add the first item
					_HeaderTextList.Add(string.Empty);
					_HeaderTextList.Add(value);
				}
				else if (_HeaderTextList.Count == 1)
				{
					_HeaderTextList.Add(value);
				}
				else
				{
					_HeaderTextList[1] = value;
				}
			}
		}
		/// <summary>
		/// Padding works as in HeaderText2: an empty list becomes ["", "", value], [x] becomes [x,
		/// "", value], two entries get the value appended, and a longer list has index 2
		/// overwritten.
		/// </summary>
		public string HeaderText3
		{
			get
			{
				if (_HeaderTextList == null || _HeaderTextList.Count < 3)
				{
					return string.Empty;
				}

				return _HeaderTextList[2];
			}
			set
			{
				if (_HeaderTextList == null)
				{
					_HeaderTextList = new List<string>();
				}
				if (_HeaderTextList.Count == 0)
				{
					_HeaderTextList.AddRange(new string[] { string.Empty, string.Empty, value });
				}
				else if (_HeaderTextList.Count == 1)
				{
					_HeaderTextList.Add(string.Empty);
					_HeaderTextList.Add(value);
				}else if(_HeaderTextList.Count == 2)
				{
					_HeaderTextList.Add(value);
				}
				else
				{
					_HeaderTextList[2] = value;
				}
			}
		}
		public int ColumnIndex
		{
			get
			{
				return _ColumnIndex;
			}
			set
			{
				if (_ColumnIndex != value)
				{
					_ColumnIndex = value;
				}
			}
		}		
		private int _ColumnWidth = 100;
		public int ColumnWidth
		{
			get { return _ColumnWidth; }
			set { if (_ColumnWidth != value) { _ColumnWidth = value; } }
		}

		/// <summary>
		/// No constructor sets alignment, so it stays Left unless the property is assigned after
		/// construction.
		/// </summary>
		private MelveTor.Tools.ExcelRange.HAlign
			_HorizontalAlignment = MelveTor.Tools.ExcelRange.HAlign.Left;
		
		public MelveTor.Tools.ExcelRange.HAlign HorizontalAlignment
		{
			get { return _HorizontalAlignment; }
			set { if (_HorizontalAlignment != value) { _HorizontalAlignment = value; } }
		}
		/// <summary>
		/// The DataColumn overloads chain to the six-header-argument form, which reads the column's
		/// name and type and then keeps the column itself. dataColumn must not be null because its
		/// members are read in the chain. Omitted header texts become empty strings.
		/// </summary>
		public ExcelColumnInformation(DataColumn dataColumn, int columnWidth, int columnIndex, string headerText1)
			: this(dataColumn, columnWidth, columnIndex, headerText1, string.Empty)
		{ }
		public ExcelColumnInformation(DataColumn dataColumn, int columnWidth, int columnIndex, string headerText1, string headerText2)
			: this(dataColumn, columnWidth, columnIndex, headerText1, headerText2, string.Empty)
		{ }
		public ExcelColumnInformation(DataColumn dataColumn, int columnWidth, int columnIndex, string headerText1, string headerText2, string headerText3)
			: this(dataColumn.ColumnName, dataColumn.DataType, columnWidth, columnIndex, headerText1, headerText2, headerText3)
		{
			_DataColumn = dataColumn;
		}
		public ExcelColumnInformation(string columnName, Type dataType, int columnWidth, int columnIndex, string headerText1)
			: this(columnName, dataType, columnWidth, columnIndex, headerText1, string.Empty)
		{ }
		public ExcelColumnInformation(string columnName, Type dataType, int columnWidth, int columnIndex, string headerText1, string headerText2)
			: this(columnName, dataType, columnWidth, columnIndex, headerText1, headerText2, string.Empty)
		{ }
		/// <summary>
		/// The base constructor first receives an empty list, which is then replaced by a
		/// three-entry list. This way, each HeaderText property maps to a stored index even when
		/// some texts are empty.
		/// </summary>
		public ExcelColumnInformation(string columnName, Type dataType, int columnWidth, int columnIndex, string headerText1, string headerText2, string headerText3)
			: this(columnName, dataType, columnWidth, columnIndex, new List<string>())
		{
			_HeaderTextList = new List<string>();
			_HeaderTextList.Add(headerText1);
			_HeaderTextList.Add(headerText2);
			_HeaderTextList.Add(headerText3);
		}
		/// <summary>
		/// Every other constructor ends here. A null header list is swapped for an empty one, so
		/// the HeaderText accessors always have a list to work with.
		/// </summary>
		public ExcelColumnInformation(string columnName, Type dataType, int columnWidth, int columnIndex, List<string> headerTextList)
		{
			_ColumnName = columnName;
			_DataType = dataType;
			_ColumnWidth = columnWidth;
			_ColumnIndex = columnIndex;
			_HeaderTextList = headerTextList;
			if (_HeaderTextList == null)
			{
				_HeaderTextList = new List<string>();
			}
		}
	}

	/// <summary>
	/// Pairs a set of rows with a match requirement. The single-row and empty constructors leave
	/// MatchRequirement at the enum's default value.
	/// </summary>
	public class NonQueryFilterTestData
	{
		private MultipleRowMatchRequirementType _MatchRequirement;
		private DataRow[] _DataRows;

		public MultipleRowMatchRequirementType MatchRequirement
		{
			get
			{
				return _MatchRequirement;
			}
		}
		public DataRow[] DataRows
		{
			get
			{
				return _DataRows;
			}
		}
		public NonQueryFilterTestData(DataRow[] dataRows, MultipleRowMatchRequirementType matchRequirement)
		{
			_DataRows = dataRows;
			_MatchRequirement = matchRequirement;
		}
		public NonQueryFilterTestData(DataRow dataRow)
		{
			_DataRows = new DataRow[] { dataRow };
		}
		public NonQueryFilterTestData()
		{
			// Uses an empty array rather than null, so callers can enumerate DataRows without a
			// null check.
			_DataRows = new DataRow[] { };
		}
	}

	/// <summary>
	/// Supplies filter information for a report view. The manager, non-query filters and allowed
	/// filters are each built on first read and then cached.
	/// </summary>
	public class ReportDataSourceFilterOptions
	{
		#region "Properties"
		private IReportView _ReportView;
		public IReportView ReportView
		{
			get { return _ReportView; }
		}

		private List<long> _UseAllConditions = new List<long>();

		public List<long> UseAllConditions
		{
			get { return _UseAllConditions; }
		}

		private NonQueryReportFilters _NonQueryReportFilters;

		/// <summary>
		/// Built through ReportFilterManager on first read. If there is no view, that manager is
		/// constructed with null user and table information.
		/// </summary>
		public NonQueryReportFilters NonQueryReportFilters
		{
			get
			{
				if (_NonQueryReportFilters == null)
				{
					_NonQueryReportFilters = ReportFilterManager.GetNonQueryReportFilters(ReportView);
				}
				return _NonQueryReportFilters;
			}
		}
		private ReportFilterManager _ReportFilterManager;

		/// <summary>
		/// With no ReportView, a new manager is returned on every read and never stored, so
		/// _ReportFilterManager stays null.
		/// </summary>
		public ReportFilterManager ReportFilterManager
		{
			get
			{
				if (_ReportFilterManager == null)
				{
					if (ReportView != null)
					{
						_ReportFilterManager = new ReportFilterManager(ReportView.User, ReportView.TableInformationDictionary);
					}
					else
					{
						return new ReportFilterManager(null, null);
					}
				}
				return _ReportFilterManager;
			}
		}

		private Dictionary<string, ReportDataTableFilters> _FiltersAllowed;

		/// <summary>
		/// The first read raises ReportDataTableFiltersRequested and caches the result. Handlers
		/// must therefore be attached before that read, because later ones are never asked. With no
		/// handler, an empty dictionary is cached.
		/// </summary>
		public Dictionary<string, ReportDataTableFilters> FiltersAllowed
		{
			get
			{
				if (_FiltersAllowed == null)
				{
					_FiltersAllowed = OnReportDataTableFiltersRequested();
				}
				return _FiltersAllowed;
			}
		}

		public event ReportDataTableFiltersRequestedEventHandler ReportDataTableFiltersRequested;
		#endregion

		public ReportDataSourceFilterOptions(IReportView reportView)
		{
			_ReportView = reportView;
		}

		/// <summary>
		/// Only the view reference is cleared; the cached manager, non-query filters and allowed
		/// filters remain.
		/// </summary>
		public void Dispose()
		{
			_ReportView = null;
		}

		private Dictionary<string, ReportDataTableFilters> OnReportDataTableFiltersRequested()
		{
			if (ReportDataTableFiltersRequested != null)
			{
				// When several handlers are attached, the multicast invocation returns only the
				// last handler's dictionary.
				return ReportDataTableFiltersRequested();
			}
			else
			{
				return new Dictionary<string, ReportDataTableFilters>();
			}
		}
	}

	/// <summary>
	/// Describes filtering for one table: the column names and how they are used, columns kept out
	/// of the where clause, and lookups keyed by column name.
	/// </summary>
	public class ReportDataTableFilters
	{
		private ColumnNameUsageType _ColumnNamesUsageType;
		public string TableName
		{
			get
			{
				return _TableName;
			}
		}
		public List<string> ColumnNames
		{
			get
			{
				return _ColumnNames;
			}
		}
		public ColumnNameUsageType ColumnNamesUsageType
		{
			get
			{
				return _ColumnNamesUsageType;
			}
			set
			{
				if (_ColumnNamesUsageType != value)
				{
					_ColumnNamesUsageType = value;
				}
			}
		}
		public List<string> ExcludedColumnsFromWhereClause
		{
			get { return _ExcludedColumnsFromWhereClause; }
		}

		/// <summary>
		/// Contains the column name and column lookup information
		/// </summary>
		/// <remarks>WATCH OUT FOR COLUMN CONFLICTS, PARTICULARLY WHEN DIRECTLY REFERENCING TABLES, SUCH AS THE DIRECTORY TABLE</remarks>
		public Dictionary<string, ColumnLookup> ColumnLookups
		{
			get { return _ColumnLookups; }
		}

		private string _TableName = string.Empty;
		private List<string> _ColumnNames = new List<string>();
		private List<string> _ExcludedColumnsFromWhereClause = new List<string>();
		//Index is column name
		private Dictionary<string, ColumnLookup> _ColumnLookups = new Dictionary<string, ColumnLookup>();

		private List<string> excludeFromWhereClauseColumnNames = new List<string>();

		public ReportDataTableFilters(string tableName)
		{
			_TableName = tableName;
		}
		public override string ToString()
		{
			return this.TableName;
		}
		/// <summary>
		/// Looks the table up by name in the view's report data set and returns null when it is
		/// absent. reportView and its data set must not be null.
		/// </summary>
		public DataTable GetDataTable(IReportView reportView)
		{
			if (reportView.ReportDataSet.Tables.Contains(this.TableName))
			{
				return reportView.ReportDataSet.Tables[this.TableName];
			}
			return null;
		}
	}
	/// <summary>
	/// Contains lookup information for a column
	/// </summary>
	public class ColumnLookup
	{
		/// <summary>
		/// Contains the table to look in
		/// </summary>
		public string LookupTable
		{
			get;
			set;
		}
		/// <summary>
		/// Contains the column to look for in the table
		/// </summary>
		public string LookupColumn
		{
			get;
			set;
		}
		/// <summary>
		/// Contains the where clause to narrow down the results
		/// </summary>
		public string WhereClause
		{
			get;
			set;
		}
		/// <summary>
		/// Determines whether to return unique values or not
		/// </summary>
		public bool Distinct
		{
			get;
			set;
		}

		/// <summary>
		/// Creates a new ColumnLookup without a where clause or Distinct settings
		/// </summary>
		/// <param name="lookupTable"></param>
		/// <param name="lookupColumn"></param>
		public ColumnLookup(string lookupTable, string lookupColumn)
			:this(lookupTable,lookupColumn,null)
		{
		}

		/// <summary>
		/// Creates a new ColumnLookup with a where clause and no Distinct
		/// </summary>
		/// <param name="lookupTable"></param>
		/// <param name="lookupColumn"></param>
		/// <param name="whereClause"></param>
		public ColumnLookup(string lookupTable, string lookupColumn, string whereClause)
			:this(lookupTable,lookupColumn,whereClause,false)
		{
		}

		/// <summary>
		/// Creates a new ColumnLookup containing all Filter options
		/// </summary>
		/// <param name="lookupTable"></param>
		/// <param name="lookupColumn"></param>
		/// <param name="whereClause"></param>
		/// <param name="distinct"></param>
		public ColumnLookup(string lookupTable, string lookupColumn, string whereClause, bool distinct)
		{
			LookupTable = lookupTable;
			LookupColumn = lookupColumn;
			WhereClause = whereClause;
			Distinct = distinct;
		}
	}

	/// <summary>
	/// A menu entry, or a separator when IsSeperator is set. Nested entries go in ChildMenuItems
	/// and the action in ClickHandler. It starts visible, with an empty name and an empty child
	/// list.
	/// </summary>
	public class ReportMenuItem
	{
		public ReportMenuItem()
		{
		}
		public ReportMenuItem(bool isSeperator)
		{
			_IsSeperator = isSeperator;
		}
		private bool _IsSeperator = false;
		public bool IsSeperator
		{
			get
			{
				return _IsSeperator;
			}
			set
			{
				if (_IsSeperator != value)
				{
					_IsSeperator = value;
				}
			}
		}
		private string _Name = string.Empty;
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				if (_Name != value)
				{
					_Name = value;
				}
			}
		}
		private bool _VisibleToUser = true;
		public bool VisibleToUser
		{
			get { return _VisibleToUser; }
			set { if (_VisibleToUser != value) { _VisibleToUser = value; } }
		}
		private bool _IsSubMenu;
		public bool IsSubMenu
		{
			get { return _IsSubMenu; }
			set { if (_IsSubMenu != value) { _IsSubMenu = value; } }
		}
		private EventHandler _ClickHandler;
		public EventHandler ClickHandler
		{
			get { return _ClickHandler; }
			set { if (_ClickHandler != value) { _ClickHandler = value; } }
		}
		private List<ReportMenuItem> _ChildMenuItems = new List<ReportMenuItem>();
		public List<ReportMenuItem> ChildMenuItems
		{
			get { return _ChildMenuItems; }
			set { if (_ChildMenuItems != value) { _ChildMenuItems = value; } }
		}
	}

	/// <summary>
	/// Every method works on the list given to the constructor, so additions, removals and the
	/// front insertion are seen by whoever else holds that list.
	/// </summary>
	public class ReportOptionsListTools
	{
		public const long SystemUserId = -2;
		private List<IReportOptionsList> _ReportOptionsList;
		public List<IReportOptionsList> ReportOptionsList
		{
			get
			{
				return _ReportOptionsList;
			}
		}
		public ReportOptionsListTools(List<IReportOptionsList> reportOptionsList)
		{
			_ReportOptionsList = reportOptionsList;
		}

		/// <summary>
		/// Copies the current options, including settings and filters, under the new name. A name
		/// that matches an existing profile after trimming and ignoring case is rejected, and the
		/// copy is then discarded. Otherwise the copy is set up as a user profile and appended to
		/// the end of the list.
		/// </summary>
		public ErrorCode AddOptionsAsNewOptionsObject(string newProfileName, IReportOptionsList currentReportOptions, bool profileOnlyVisibleToSpecificUsers, List<string> profileUsersWhoCanSave, string creationUserName)
		{
			IReportOptionsList newReportOptions = CreateOptionsCopy(currentReportOptions, newProfileName);
			if (ListContainsOptionsName(newProfileName))
			{
				return new ErrorCode(false, "The profile name '" + newProfileName + "' already exists.");
			}

			newReportOptions.ProfileOnlyVisibleToSpecificUsers = profileOnlyVisibleToSpecificUsers;
			newReportOptions.ProfileCreationUser = creationUserName;
			newReportOptions.ProfileUsersWhoCanSave.Clear();
			foreach (string user in profileUsersWhoCanSave)
			{
				newReportOptions.ProfileUsersWhoCanSave.Add(user);
			}

			newReportOptions.ProfileOnlyVisibleToSpecificUsers = profileOnlyVisibleToSpecificUsers;
			newReportOptions.ProfileOptionName = newProfileName;
			newReportOptions.IsProfileOptionsObject = true;
			newReportOptions.IsLastUsedReportOptions = false;
			// A null Id sends the profile down SaveOptionsList's insert path, rather than updating
			// the row of the options it was copied from.
			newReportOptions.Id = null;
			// The first key equal to reportProfileDetailId in any casing is set to -1. The loop
			// breaks right after the write, so enumeration does not continue past the change.
			foreach (string name in newReportOptions.FilterDictionary.Keys)
			{
				if (name.ToLower() == "reportProfileDetailId".ToLower())
				{
					newReportOptions.FilterDictionary[name] = -1;
					break;
				}
			}
			ReportOptionsList.Add(newReportOptions);
			return new ErrorCode();
		}
		/// <summary>
		/// Finds the first profile whose trimmed, lower-cased name matches, copies the current
		/// settings onto it, then restores its name and Id. An existing creation user is kept; the
		/// save-user list is replaced.
		/// </summary>
		public ErrorCode OverrideExistingProfileWithReportOptions(string existingProfileName, IReportOptionsList currentReportOptions, bool profileOnlyVisibleToSpecificUsers, List<string> profileUsersWhoCanSave, string creationUserName)
		{
			if (!ListContainsOptionsName(existingProfileName))
			{
				return new ErrorCode(false, "The profile name '" + existingProfileName + "' does not exist.");
			}
			IReportOptionsList prior = null;
			foreach (IReportOptionsList options in ReportOptionsList)
			{
				if (options.ProfileOptionName.Trim().ToLower() == existingProfileName.Trim().ToLower())
				{
					prior = options;
					break;
				}
			}
			// The Id is captured before copying and put back afterwards, so the profile keeps
			// pointing at its existing database row whatever the copy sets.
			long? id = prior.Id;
			ReportOptionsTools.CopyProperties(currentReportOptions, prior);
			prior.ProfileOptionName = existingProfileName;
			prior.Id = id;
			if (string.IsNullOrEmpty(prior.ProfileCreationUser))
			{
				prior.ProfileCreationUser = creationUserName;
			}
			prior.ProfileOnlyVisibleToSpecificUsers = profileOnlyVisibleToSpecificUsers;
			prior.ProfileUsersWhoCanSave.Clear();
			foreach (string user in profileUsersWhoCanSave)
			{
				prior.ProfileUsersWhoCanSave.Add(user);
			}
			foreach (string name in prior.FilterDictionary.Keys)
			{
				if (name.ToLower() == "reportProfileDetailId".ToLower())
				{
					prior.FilterDictionary[name] = -1;
					break;
				}
			}
			return new ErrorCode();
		}

		/// <summary>
		/// Compares lower-cased names without trimming. System and last-used profiles are refused,
		/// and a name that matches nothing succeeds.
		/// </summary>
		public ErrorCode CanDeleteReportOptions(string optionsName)
		{
			foreach (IReportOptionsList options in ReportOptionsList)
			{
				if (options.ProfileOptionName.ToLower() == optionsName.ToLower())
				{
					if (options.IsSystemProfileOptionsObject)
					{
						return new ErrorCode(false, "The options group '" + options.ProfileOptionName + "' is a system default and may not be deleted.");
					}
					else if (IsALastUsedReportOptionsProfile(options))
					{
						return new ErrorCode(false, "The options group '" + options.ProfileOptionName + "' is a temporary set of options and may not be deleted.");
					}
				}
			}
			return new ErrorCode();
		}
		/// <summary>
		/// Once the guard passes, a matching entry is taken out of the list. If it has an Id, its
		/// row is also deleted and a DeleteRecord audit entry written. A match with no DbInfo ends
		/// the method with an error before anything is removed. Matches without an Id only leave
		/// the list.
		/// </summary>
		public ErrorCode DeleteReportOptions(string optionsName, User user)
		{
			ErrorCode result = CanDeleteReportOptions(optionsName);
			if (!result.Success)
			{
				return result;
			}
			for (int index = 0; index < _ReportOptionsList.Count; index++)
			{
				IReportOptionsList options = _ReportOptionsList[index];
				if (options.ProfileOptionName.ToLower() == optionsName.ToLower())
				{
					if (options.DbInfo == null)
					{
						return new ErrorCode(false, "Unable to determine connection information for removing options.");
					}
					_ReportOptionsList.RemoveAt(index);
					if (options.Id.HasValue)
					{
						DatabaseConnectionInformation dbInfo = options.DbInfo;
						MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(dbInfo.DBType);
						string tableName = options.TableName;
						using (MelveTor.Data.SqlClient.LorreviaConnection connection = new MelveTor.Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString))
						{
							connection.Open();
							// The delete and the audit insert share one transaction. If either
							// throws, the connection is disposed by the using block and the commit
							// is never reached.
							IDbTransaction trans = connection.BeginTransaction();
							string sqlStatement = string.Format("DELETE FROM {0} WHERE {1}", tableName, provider.DelimitEqual(tableName, "id", options.Id.Value));
							using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(dbInfo.DBType, sqlStatement, connection, trans))
							{
								command.ExecuteNonQuery();
							}
							MelveTor.Data.Auditing.AuditRecord auditRecord = new MelveTor.Data.Auditing.AuditRecord();
							auditRecord.ReferenceId = options.Id.Value;
							auditRecord.ReferenceTable = tableName;
							auditRecord.UserName = user.Username;
							auditRecord.AuditType = MelveTor.Data.Auditing.AuditTypes.DeleteRecord;
							auditRecord.Description = string.Format("Deleted '{0}'",optionsName);
							MelveTor.Data.Auditing.AuditManager.InsertAuditRecord(auditRecord, connection, trans);
							trans.Commit();
						}
					}
				}
			}
			return new ErrorCode();
		}

		/// <summary>
		/// Finds the source profile by lower-cased name and records the target's current values for
		/// the skip properties; ReportDestination is always among them. It then copies every
		/// property from the source and writes the recorded values back, so skipped properties
		/// survive. Names that are not public properties of the target are ignored. Exceptions come
		/// back as an ErrorCode.
		/// </summary>
		public ErrorCode CopyProfileIntoOptionsObject(string optionsName, IReportOptionsList optionsToFill, string[] propertiesToSkip)
		{
			try
			{
				IReportOptionsList source = null;
				foreach (IReportOptionsList options in _ReportOptionsList)
				{
					if (options.ProfileOptionName.ToLower() == optionsName.ToLower())
					{
						source = options;
						break;
					}
				}
				if (source == null)
				{
					return new ErrorCode(false, "Unable to find options '" + optionsName + "'.");
				}
				List<string> skip = new List<string>(propertiesToSkip);
				if (!skip.Contains("ReportDestination"))
				{
					skip.Add("ReportDestination");
				}
				// Keys compare without regard to case, so skip names that differ only in case end
				// up as a single entry.
				Dictionary<string, object> skipOriginalObjectValues = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
				Type optionsToFillType = optionsToFill.GetType();
				foreach (string skipPropertyName in skip)
				{
					PropertyInfo skipProperty = optionsToFillType.GetProperty(skipPropertyName);
					if (skipProperty != null)
					{
						object skipPropertyValue = skipProperty.GetValue(optionsToFill, null);
						skipOriginalObjectValues[skipPropertyName] = skipPropertyValue;
					}
				}

				ReportOptionsTools.CopyPropertiesTypeIndependant(source, optionsToFill);
				foreach (KeyValuePair<string, object> skippedValue in skipOriginalObjectValues)
				{
					PropertyInfo resetProperty = optionsToFillType.GetProperty(skippedValue.Key);
					if (resetProperty != null)
					{
						resetProperty.SetValue(optionsToFill, skippedValue.Value, null);
					}
				}
				// Cleared after copying, so the filled object is not treated as a profile whatever
				// flag the source carried.
				optionsToFill.IsProfileOptionsObject = false;
			}
			catch (Exception ex)
			{
				return new ErrorCode("An unexpected error occurred copying report properties.", ex);
			}
			return new ErrorCode();
		}
		/// <summary>
		/// Adds the "(Last Used) " prefix unless it is already there; for example, "Monthly"
		/// becomes "(Last Used) Monthly". This check is case-sensitive, unlike
		/// IsALastUsedReportOptionsProfile. A null argument gives an empty string.
		/// </summary>
		public string GetLastUsedReportOptionsName(IReportOptionsList options)
		{
			if (options == null)
			{
				return string.Empty;
			}
			if (options.ProfileOptionName.StartsWith("(Last Used)"))
			{
				return options.ProfileOptionName;
			}
			return "(Last Used) " + options.ProfileOptionName;
		}
		/// <summary>
		/// True when the flag is set, when the name is exactly "Last Used", or when the name starts
		/// with "(Last Used)". Both name checks ignore case.
		/// </summary>
		public bool IsALastUsedReportOptionsProfile(IReportOptionsList options)
		{
			if (options == null)
			{
				return false;
			}
			if (options.IsLastUsedReportOptions)
			{
				return true;
			}
			else if (options.ProfileOptionName.ToLower() == "Last Used".ToLower() || options.ProfileOptionName.ToLower().StartsWith("(Last Used)".ToLower()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps at most one last-used entry: returns false if any entry already has the generated
		/// name or the last-used flag. Otherwise a copy is made, flagged as last-used and system,
		/// marked not to be saved, and placed at index 0.
		/// </summary>
		public bool AddCurrentAsLastUsed(IReportOptionsList current)
		{
			if (current == null || ReportOptionsList == null)
			{
				return false;
			}
			string lastUsedName = this.GetLastUsedReportOptionsName(current);
			foreach (IReportOptionsList existing in ReportOptionsList)
			{
				if (existing.ProfileOptionName == lastUsedName || existing.IsLastUsedReportOptions)
				{
					return false;
				}
			}
			IReportOptionsList lastOptions = CreateOptionsCopy(current, lastUsedName, true);
			if (lastOptions != null)
			{
				lastOptions.ShouldSaveObject = false;
				lastOptions.IsSystemProfileOptionsObject = true;
				lastOptions.IsLastUsedReportOptions = true;

				ReportOptionsList.Insert(0, lastOptions);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Matching trims both names and ignores case.
		/// </summary>
		public bool ListContainsOptionsName(string optionsName)
		{
			return ListContainsGroup(optionsName, this.ReportOptionsList);
		}

		/// <summary>
		/// Null options, options with ShouldSaveObject off, and last-used profiles are never
		/// written to the database.
		/// </summary>
		public bool ShouldSaveReportOptionsObject(IReportOptionsList reportOptions)
		{
			if (reportOptions == null)
			{
				return false;
			}
			if (!reportOptions.ShouldSaveObject)
			{
				return false;
			}
			else if (IsALastUsedReportOptionsProfile(reportOptions))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// [MUST BE SERVICE SIDE ONLY] Saves the report options profile list
		/// </summary>
		/// <returns></returns>
		public ErrorCode SaveOptionsList(User user, MelveTor.Data.SqlClient.LorreviaConnection connection = null, IDbTransaction transaction = null)
		{
			// Collects saveable profiles, keeping the first of any whose names are equal after
			// lower-casing. The first profile with DbInfo decides the database for the whole
			// batch. OnSaving is invoked on each profile that has DbInfo. If none has DbInfo,
			// nothing is written. A caller-supplied connection and transaction are used as given
			// and left for the caller to commit; otherwise the method opens, commits and closes
			// its own.
			List<object> saveObjects = new List<object>();
			List<string> optionsNames = new List<string>();
			//INSTRUCTION: Collect up all the profiles on the system so they can be stored separately
			foreach (IReportOptionsList reportOptions in this.ReportOptionsList)
			{
				if (ShouldSaveReportOptionsObject(reportOptions))
				{
					if (!optionsNames.Contains(reportOptions.ProfileOptionName.ToLower()))
					{
						optionsNames.Add(reportOptions.ProfileOptionName.ToLower());
						saveObjects.Add(reportOptions);
					}
				}
			}
			try
			{
				DatabaseConnectionInformation dbInfo = null;

				foreach (object saveObject in saveObjects)
				{
					IBaseSettings settings = saveObject as IBaseSettings;
					if (settings != null && settings.DbInfo != null)
					{
						// On the profile that supplies dbInfo, an existing reportProfileDetailId
						// entry is set to -1. The lookup uses the dictionary's own key comparer.
						if (dbInfo == null)
						{
							dbInfo = settings.DbInfo;
							MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(dbInfo.DBType);
							object previousReportProfileDetailId = null;
							if (settings.FilterDictionary.ContainsKey("reportProfileDetailId"))
							{
								previousReportProfileDetailId = settings.FilterDictionary["reportProfileDetailId"];
								settings.FilterDictionary["reportProfileDetailId"] = -1;
							}
						}
						try
						{
							Type type = saveObject.GetType();
							// Calls a public, parameterless instance method named OnSaving on the
							// concrete type. If the type lacks it, the exception reaches the outer
							// catch and is returned as an error.
							type.InvokeMember("OnSaving", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, saveObject, null);
						}
						catch (Exception ex)
						{
							throw ex;
						}
					}
				}
				if (dbInfo == null)//No saving options (everything is considered 'Last Used')
				{
					return new ErrorCode();
				}

				bool hadToCreateConnection = false;
				try
				{
					// hadToCreateConnection records ownership: only a connection opened here is
					// committed and closed by this method.
					if (connection == null)
					{
						hadToCreateConnection = true;
						connection = new MelveTor.Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString);
						connection.Open();
						transaction = connection.BeginTransaction();
					}
					MelveTor.Data.SqlClient.LorreviaProvider provider = connection.Provider;

					foreach (object saveObject in saveObjects)
					{
						IBaseSettings baseSettings = saveObject as IBaseSettings;
						using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType,string.Empty, connection, transaction))
						{
							IReportOptionsList options = saveObject as IReportOptionsList;
							string tableName = options.TableName;
							// With no Id, a row named "_OBJECT_" holding the serialized profile is
							// inserted. SELECT @@IDENTITY on the same connection then reads back
							// the generated key.
							if (!options.Id.HasValue)
							{
								string binaryString = DataTools.ConvertObjectToBinaryXMLString(saveObject);
								command.CommandText = baseSettings.GetInsertCommand("_OBJECT_", binaryString);
								command.ExecuteNonQuery();
								//INSTRUCTION: Update the Id of the profile so that it doesn't get re-inserted 
								command.CommandText = "SELECT @@IDENTITY";
								options.Id = command.ExecuteScalar().ToType<long>();

								// An audit record is written only when the filter has no userId or
								// its value is zero or below. For example, userId 15 gives no
								// audit, while a missing key or 0 does.
								if (!baseSettings.FilterDictionary.ContainsKey("userId") || baseSettings.FilterDictionary["userId"].ToType<long>() <= 0)
								{
									MelveTor.Data.Auditing.AuditRecord ar = new Data.Auditing.AuditRecord();
									ar.ReferenceId = options.Id.Value;
									ar.ReferenceTable = tableName;
									ar.UserName = user == null ? "Unknown" : user.Username;
									ar.AuditType = MelveTor.Data.Auditing.AuditTypes.InsertRecord;
									ar.Description = string.Format("Inserted '{0}'", options.ProfileOptionName);
									MelveTor.Data.Auditing.AuditManager.InsertAuditRecord(ar, connection, transaction);
								}
							}
							else
							{
								string binaryString = DataTools.ConvertObjectToBinaryXMLString(saveObject);
								// The update targets the row with this Id and the name "_OBJECT_",
								// the same name used by the insert.
								string idCriteria = string.Format("{0} AND {1}"
									, provider.DelimitEqual("id", options.Id)
									, provider.DelimitEqual("name", "_OBJECT_"));
								bool needToAudit = false;
								if (!baseSettings.FilterDictionary.ContainsKey("userId") || baseSettings.FilterDictionary["userId"].ToType<long>() <= 0)
								{
									// The stored value is read and compared, ignoring case, before
									// the update. Saving an unchanged profile therefore writes no
									// audit record.
									string oldXmlString = DataTools.GetDataField(connection, transaction, tableName, "value", idCriteria).ToType<string>();
									if (!oldXmlString.EqualsIgnoreCase(binaryString))
									{
										needToAudit = true;
									}
								}
								string statement = string.Format("UPDATE {0} SET {1} = {2} WHERE {3}", tableName, provider.DelimitColumn("value"), provider.DelimitValue(binaryString), idCriteria);
								command.CommandText = statement;
								command.ExecuteNonQuery();

								if (needToAudit)
								{
									MelveTor.Data.Auditing.AuditRecord ar = new Data.Auditing.AuditRecord();
									ar.ReferenceId = options.Id.Value;
									ar.ReferenceTable = tableName;
									ar.UserName = user == null ? "Unknown" : user.Username;
									ar.AuditType = MelveTor.Data.Auditing.AuditTypes.UpdateRecord;
									ar.Description = string.Format("Updated '{0}'",options.ProfileOptionName);
									MelveTor.Data.Auditing.AuditManager.InsertAuditRecord(ar, connection, transaction);
								}
							}
						}
					}

					if (hadToCreateConnection)
					{
						transaction.Commit();
					}
				}
				finally
				{
					// A connection opened here is closed even when saving fails; a caller's
					// connection is left open.
					if (hadToCreateConnection)
					{
						connection.Close();
						connection.Dispose();
						connection = null;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is returned as an ErrorCode rather than thrown.
				return new ErrorCode("An unexpected error occurred attempting to save the report options.", ex);
			}
			return new ErrorCode();
		}

		/// <summary>
		/// Compares trimmed, lower-cased names; for example, " Weekly " matches "weekly".
		/// </summary>
		public static bool ListContainsGroup(string optionsName, List<IReportOptionsList> reportOptionsList)
		{
			foreach (IReportOptionsList options in reportOptionsList)
			{
				if (options.ProfileOptionName.Trim().ToLower() == optionsName.Trim().ToLower())
				{
					return true;
				}
			}
			return false;
		}

		public static IReportOptionsList CreateOptionsCopy(IReportOptionsList copyFrom, string newProfileName)
		{
			return CreateOptionsCopy(copyFrom, newProfileName, true);
		}
		/// <summary>
		/// Creates a new instance of the same runtime type through a constructor that takes the
		/// report view, so every options type needs one. copySettings controls the property copy.
		/// The filter dictionary is then rebuilt as a new, case-insensitive dictionary holding the
		/// same entries, so later key changes on the copy leave the source's dictionary alone.
		/// </summary>
		public static IReportOptionsList CreateOptionsCopy(IReportOptionsList copyFrom, string newProfileName, bool copySettings)
		{
			IReportOptionsList copyToOptions = null;
			if (copyFrom == null)
			{
				return null;
			}
			copyToOptions = (IReportOptionsList)Activator.CreateInstance(copyFrom.GetType(), copyFrom.ReportView);
			if (copySettings)
			{
				ReportOptionsTools.CopyProperties(copyFrom, copyToOptions);
			}
			copyToOptions.ProfileOptionName = newProfileName;
			copyToOptions.IsProfileOptionsObject = true;
			copyToOptions.FilterDictionary = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
			foreach (string key in copyFrom.FilterDictionary.Keys)
			{
				copyToOptions.FilterDictionary[key] = copyFrom.FilterDictionary[key];
			}
			copyToOptions.ReportView = copyFrom.ReportView;
			copyToOptions.DbInfo = copyFrom.DbInfo;
			copyToOptions.TableName = copyFrom.TableName;
			// A copy always starts saveable, non-system and not last-used. AddCurrentAsLastUsed
			// changes these flags afterwards.
			copyToOptions.ShouldSaveObject = true;
			copyToOptions.IsSystemProfileOptionsObject = false;
			copyToOptions.IsLastUsedReportOptions = false;
			return copyToOptions;
		}
	}

}
