/*
 * Runs searches for a table's grid view by narrowing the shared WhereClause, counting matching
 * rows and then either picking the single match or letting a SearchResultsRequested subscriber
 * choose a row. Each search saves the current WhereClause and builds an exact clause and a
 * "similar" clause through CreateWhereClause. It counts rows either in the loaded DataSet or over
 * a database connection, and restores the saved clause before returning. GetRecordCountsForSearch
 * subscribers can adjust the counts and the chosen row after the built-in counting. Connection
 * details come from a replaceable delegate, and CellFormattingEvent turns stored index, marked,
 * bool and Int16 values into display text.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using MelveTor.Security.User;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace MelveTor.TableViewInformation
{
	/// <summary>
	/// Defines a base class for managing information about a GridView derived Object.
	/// </summary>
	public abstract class TableViewInformationBase : TableViewInformationBaseObject
	{
		#region Events

		#region SearchResultsRequested

		/// <summary>
		/// Occurs when [search results requested].
		/// </summary>
		public event SearchResultsEventHandler SearchResultsRequested;

		#endregion

		#region SortIndexComboChanged

		/// <summary>
		/// Occurs when [sort index combo changed].
		/// </summary>
		public event SortIndexComboChangeHandler SortIndexComboChanged;

		#endregion

		#region GetSearchResultsFormTypeRequested

		/// <summary>
		/// Occurs when [get search results form type requested].
		/// </summary>
		public event GetSearchResultsFormTypeHandler GetSearchResultsFormTypeRequested;

		#endregion

		#region GetRecordCountsForSearch

		/// <summary>
		/// Occurs when [get record counts for search].
		/// </summary>
		public event GetRecordCountsForSearchHandler GetRecordCountsForSearch;

		#endregion

		#endregion

		#region Fields

		/// <summary>
		/// Backs LastSetUser, whose Id or MarkingId is used to build marking conditions and to
		/// format marked cells. A null user gives user id 0.
		/// </summary>
		private User _LastSetUser;

		#endregion Fields

		#region Public Properties

		/// <summary>
		/// Gets or sets the last set user.
		/// </summary>
		/// <value>The last set user.</value>
		public User LastSetUser
		{
			get
			{
				return this._LastSetUser;
			}
			set
			{
				this._LastSetUser = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not this GridView will only seek an exact record on the next 
		/// Seek Request. This is linked to the SeekToFocusedRow.
		/// </summary>
		/// <value><c>true</c> if [force exact lookup]; otherwise, <c>false</c>.</value>
		public bool ForceExactLookup
		{
			// Read by MultiColumnSearchRecordsRequest and SearchRecordsRequest. When it is true
			// and the exact count is zero, the results handler is told to display a no-results
			// message.
			get;
			set;
		}


		#endregion

		#region Constructors/Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TableViewInformationBase"/> class.
		/// </summary>
		/// <param name="tableInformation">The table information.</param>
		public TableViewInformationBase(TableInformation tableInformation)
			: this(tableInformation, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TableViewInformationBase"/> class.
		/// </summary>
		/// <param name="tableInformation">The table's information</param>
		/// <param name="usingNonPagableDatabase">Set this value to true if the data is loaded from a non-pagable database.</param>
		public TableViewInformationBase(TableInformation tableInformation, bool usingNonPagableDatabase)
			: base(tableInformation, usingNonPagableDatabase)
		{
			// The default delegate reads _TableInformation each time it is called rather than
			// capturing its connection now. It returns null when no table information is set.
			this.ConnectionInformationDelegate = delegate()
			{
				if (this._TableInformation != null)
					return this._TableInformation.ConnectionInformation;
				else
					return null;
			};
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// The cursor the data list reads through, set by a lookup before it shows the list.
		/// </summary>
		public ICursor DataListCursor { get; set; }

		/// <summary>
		/// Opens a cursor on this table's database that reads committed data only.
		/// </summary>
		public ICursor GetCommittedDataCursor()
		{
			// The cursor gets whatever ConnectionInformation resolves to at the moment of the
			// call, so a replaced delegate changes where the cursor reads.
			return new CommittedDataCursor(this.ConnectionInformation);
		}

		/// <summary>
		/// Gets the connection information. This will return the ConnectionInformation object 
		/// created by tableInformation if the ConnectionInformationDelegate is not pointing to another object.
		/// </summary>
		/// <value>The connection information.</value>
		public override DatabaseConnectionInformation ConnectionInformation
		{
			get
			{
				// Every connection and count command in this class goes through this property.
				// Replacing ConnectionInformationDelegate therefore redirects all of them, and a
				// null delegate makes this property return null.
				if (this.ConnectionInformationDelegate != null)
					return this.ConnectionInformationDelegate();
				else
					return null;
			}
		}

		#region MultiColumnSearchRecordsRequest

		/// <summary>
		/// Multis the column search records request.
		/// </summary>
		/// <param name="searchColumnName">Name of the search column.</param>
		/// <param name="values">The values.</param>
		/// <param name="forceExactMatch">The force exact match.</param>
		/// <returns>SearchResultsReturnType.</returns>
		public override SearchResultsReturnType MultiColumnSearchRecordsRequest(string searchColumnName, object[] values, bool[] forceExactMatch)
		{
			// The empty result (no record selected) is returned unchanged when the column is not
			// an index column or does not use multi-index columns.
			SearchResultsReturnType retValue = new SearchResultsReturnType();

			if (!this._TableInformation.IndexColumns.ContainsKey(searchColumnName))
				return retValue;

			TableFieldInformation fieldInformation = this._TableInformation.IndexColumns[searchColumnName];

			if (!fieldInformation.UseMultiIndexColumns)
				return retValue;

			// This saved clause is restored at the end. The CreateWhereClause calls below also
			// write the pre-call clause into it through their out parameters.
			string origWhereClause = this.WhereClause;
			string origMultiFieldWhereclause = string.Empty;
			
			// values and forceExactMatch must each have at least two entries. Entry 0 belongs to
			// MultiIndexColumn1 and entry 1 to MultiIndexColumn2.
			string val0 = DataTools.ToType<string>(values[0]);
			string val1 = DataTools.ToType<string>(values[1]);

			if (!string.IsNullOrEmpty(val0) && !string.IsNullOrEmpty(val1))
			{
				// With both values present, the first call leaves column 1's exact clause in
				// WhereClause and its similar clause in origMultiFieldWhereclause. WhereClause is
				// then switched to that similar clause, so the second call ANDs column 2's similar
				// condition onto it. The third call restores column 1's exact clause and ANDs
				// column 2's exact condition, leaving the combined exact clause in WhereClause.
				this.CreateWhereClause(fieldInformation.MultiIndexColumn1.DataBaseColumnName, values[0], forceExactMatch[0], out origWhereClause, out origMultiFieldWhereclause);

				string temp = this.WhereClause;
				this.WhereClause = origMultiFieldWhereclause;

				string temporaryWhereClause2 = string.Empty;
				string origWhereClause2 = string.Empty;

				this.CreateWhereClause(fieldInformation.MultiIndexColumn2.DataBaseColumnName, values[1], forceExactMatch[1], out origWhereClause2, out origMultiFieldWhereclause);
				this.WhereClause = temp;
				this.CreateWhereClause(fieldInformation.MultiIndexColumn2.DataBaseColumnName, values[1], forceExactMatch[1], out origWhereClause2, out temporaryWhereClause2);
			}
			else if (!string.IsNullOrEmpty(val0))
				this.CreateWhereClause(fieldInformation.MultiIndexColumn1.DataBaseColumnName, values[0], forceExactMatch[0], out origWhereClause, out origMultiFieldWhereclause);
			else if (!string.IsNullOrEmpty(val1))
				this.CreateWhereClause(fieldInformation.MultiIndexColumn2.DataBaseColumnName, values[1], forceExactMatch[1], out origWhereClause, out origMultiFieldWhereclause);
			
			DataRow selectedDataRow = null;
			// The count command is generated from the exact clause that is now in WhereClause.
			string sqlCount = this.GetSqlCountCommand();
			int totalRecordsExact = 0;
			int totalRecordsSimilar = 0;
			
			//Query the database to get row counts.
			bool exactLookupWasNotSuccessful = false;
			using (LorreviaConnection connection = new LorreviaConnection(this.ConnectionInformation))
			{
				connection.Open();
				// Views and their base tables get indexed-view session settings on the connection
				// before any count runs.
				if (this.TableInformation.IsSqlView || this.TableInformation.IsSqlViewBaseTable)
				{
					DataTools.SetIndexedViewSettings(connection);	
				}
				using (LorreviaCommand cmd = new LorreviaCommand(this.ConnectionInformation.DBType, sqlCount, connection))
				{
					// A null scalar leaves the count at 0; any other result is cast straight to
					// int.
					object countObj = cmd.ExecuteScalar();
					if (countObj != null)
						totalRecordsExact = (int)countObj;
					
					// If either column allows similar matches, the combined similar clause is
					// counted as well, and WhereClause is left holding it. Otherwise the similar
					// count copies the exact count.
					if (!forceExactMatch[0] || !forceExactMatch[1])
					{
						this.WhereClause = origMultiFieldWhereclause;
						cmd.CommandText = this.GetSqlCountCommand();
						object countObj2 = cmd.ExecuteScalar();
						if (countObj2 != null)
							totalRecordsSimilar = (int)countObj2;
					}
					else
						totalRecordsSimilar = totalRecordsExact;
				}
				
				// A row is picked directly only when exactly one row matches both clauses.
				// Microsoft SQL uses the select template for the search column; other databases
				// use the cache's first-match command.
				if (totalRecordsExact == 1 && totalRecordsSimilar == 1)
				{
					if (this.TableInformation.DatabaseType == DatabaseType.Microsoft_SQL)
						selectedDataRow = DataTools.GetDataRow(connection, this.GetSqlSelectRecordsCommandTemplate(searchColumnName));
					else
						selectedDataRow = DataTools.GetDataRow(connection, null, this.TableCache.GetFirstMatchCommand());
				}
				
				// This flag becomes DisplayNoResultsFound on the event arguments further down.
				if (this.ForceExactLookup && totalRecordsExact == 0)
				{
					exactLookupWasNotSuccessful = true;
				}
			}
			
			string strWhereClause = string.Empty;
			// With no matches at all, the original clause is put back for the results handler.
			// Otherwise the similar clause stays active while the handler runs.
			if (totalRecordsExact == 0 && totalRecordsSimilar == 0)
			{
				//Reset the WhereClause.
				this.WhereClause = origWhereClause;
			}
			else
			{
				this.WhereClause = origMultiFieldWhereclause;
				if (totalRecordsExact > 0)
					strWhereClause = string.Empty;
			}
			
			SearchResultsResult searchResult = new SearchResultsResult();
			//Check for only one record to be found.
			if (selectedDataRow != null)
			{
				searchResult.Selected = true;
				searchResult.SelectedDataRow = selectedDataRow;
			}

			if (selectedDataRow == null)
			{
				if (this.SearchResultsRequested != null)
				{
					// Both values reach the handler joined by "|", for example "Smith" and "John"
					// become "Smith|John". The exact flag is true if either column forced an exact
					// match.
					string temp = val0 + "|" + val1;
					SearchResultsEventArgs args = new SearchResultsEventArgs(this.DataSet, searchColumnName, temp, this, forceExactMatch[0] || forceExactMatch[1]);
					args.DisplayNoResultsFound = exactLookupWasNotSuccessful;
					searchResult = this.SearchResultsRequested(args);
				}
				selectedDataRow = searchResult.SelectedDataRow;
				// A handler result whose Selected is false marks the search as cancelled. Without
				// a subscriber, the freshly created result is used as it is.
				if (!searchResult.Selected)
					retValue.UserCancelledSearch = true;
			}

			// The selected row must contain both the UniqueKeyName column and the search column,
			// because both are read by name.
			if (searchResult.Selected && selectedDataRow != null)
			{
				retValue.RecordSelected = true;
				retValue.SelectedKey = selectedDataRow[this.UniqueKeyName];
				retValue.SortColumnValue = selectedDataRow[searchColumnName];
				retValue.SelectedRow = selectedDataRow;
			}
			// Whatever the outcome, the caller's WhereClause is restored.
			this.WhereClause = origWhereClause;
			return retValue;
		}

		/// <summary>
		/// Gets the type of the search results form.
		/// </summary>
		/// <returns>Type.</returns>
		public Type GetSearchResultsFormType()
		{
			// Returns null when nothing is subscribed, and otherwise the first handler's type
			// decides.
			if (this.GetSearchResultsFormTypeRequested != null)
				return this.GetSearchResultsFormTypeRequested();
			else
				return null;
		}

		#endregion

		#region CustomWhereDelegateSearchRecordsRequest

		/// <summary>
		/// Custom where delegate search records request.
		/// </summary>
		/// <param name="searchColumnName">Name of the search column.</param>
		/// <param name="customWhereClause">The custom where clause.</param>
		/// <returns>SearchResultsReturnType.</returns>
		public override SearchResultsReturnType CustomWhereDelegateSearchRecordsRequest(string searchColumnName, string customWhereClause)
		{
			SearchResultsReturnType retValue = new SearchResultsReturnType();

			// The custom clause replaces the current clause outright for counting; it is not ANDed
			// with the existing filter.
			string origWhereClause = this.WhereClause;

			this.WhereClause = customWhereClause;

			DataRow selectedDataRow = null;
			string sqlCount = this.GetSqlCountCommand();
			int totalRecordsExact = 0;
			int totalRecordsSimilar = 0;
			
			using (LorreviaConnection connection = new LorreviaConnection(this.ConnectionInformation))
			{
				connection.Open();
				if (this.TableInformation.IsSqlView || this.TableInformation.IsSqlViewBaseTable)
				{
					DataTools.SetIndexedViewSettings(connection);	
				}
				// Counting goes through a virtual hook, so derived classes can change how exact
				// and similar counts are produced.
				OnGetCustomWhereRecordCountsForSearch(searchColumnName, ref selectedDataRow, sqlCount, ref totalRecordsExact, ref totalRecordsSimilar, connection);
			}

			// With no matches the original clause returns; otherwise the custom clause stays
			// active while the results handler runs.
			if (totalRecordsExact == 0 && totalRecordsSimilar == 0)
			{
				this.WhereClause = origWhereClause;
			}
			else
			{
				this.WhereClause = customWhereClause;
			}
			
			SearchResultsResult searchResult = new SearchResultsResult();
			//Check for only one record to be found.
			if (selectedDataRow != null)
			{
				searchResult.Selected = true;
				searchResult.SelectedDataRow = selectedDataRow;
			}

			if (selectedDataRow == null)
			{
				if (this.SearchResultsRequested != null)
				{
					// The handler receives an empty search value with the exact flag set to true,
					// and it is never asked to show a no-results message.
					SearchResultsEventArgs args = new SearchResultsEventArgs(this.DataSet, searchColumnName, string.Empty, this, true);
					args.DisplayNoResultsFound = false;
					searchResult = this.SearchResultsRequested(args);
				}
				selectedDataRow = searchResult.SelectedDataRow;
				if (!searchResult.Selected)
					retValue.UserCancelledSearch = true;
			}

			if (searchResult.Selected && selectedDataRow != null)
			{
				retValue.RecordSelected = true;
				retValue.SelectedKey = selectedDataRow[this.UniqueKeyName];
				retValue.SortColumnValue = selectedDataRow[searchColumnName];
				// When the index column uses an alternate sort column and the row's table has that
				// column, the sort value is read from it instead. This lookup requires
				// searchColumnName to be a key of IndexColumns.
				if (this.TableInformation.IndexColumns[searchColumnName].UseAlternateSortColumn
					   && selectedDataRow.Table.Columns.Contains(this.TableInformation.IndexColumns[searchColumnName].AlternateSortColumnName))
				{
					retValue.SortColumnValue = selectedDataRow[this.TableInformation.IndexColumns[searchColumnName].AlternateSortColumnName];
				}
				retValue.SelectedRow = selectedDataRow;
			}
			this.WhereClause = origWhereClause;
			return retValue;
		}

		/// <summary>
		/// Ons the get custom where record counts for search.
		/// </summary>
		/// <param name="searchColumnName">Name of the search column.</param>
		/// <param name="selectedDataRow">The selected data row.</param>
		/// <param name="countCommandText">The count command text.</param>
		/// <param name="totalRecordsExact">The total records exact.</param>
		/// <param name="totalRecordsSimilar">The total records similar.</param>
		/// <param name="connection">The connection.</param>
		protected virtual void OnGetCustomWhereRecordCountsForSearch(string searchColumnName, ref DataRow selectedDataRow, string countCommandText, ref int totalRecordsExact, ref int totalRecordsSimilar, LorreviaConnection connection)
		{
			//Execute count command 1 with forceExcatMath = false.
			using (LorreviaCommand cmd = new LorreviaCommand(this.ConnectionInformation.DBType, countCommandText, connection))
			{
				// The count runs only once, so the similar count always mirrors the exact count
				// here.
				object countObj = cmd.ExecuteScalar();
				if (countObj != null)
					totalRecordsExact = (int)countObj;
				totalRecordsSimilar = totalRecordsExact;
			}
			
			// A single match loads the first-match row from the cache command, whatever the
			// database type.
			if (totalRecordsExact == 1 && totalRecordsSimilar == 1)
			{
				selectedDataRow = DataTools.GetDataRow(connection, null, this.TableCache.GetFirstMatchCommand());
			}
			// Subscribers receive the counts and the row by ref. They run after the built-in logic
			// and can overwrite any of it.
			if (this.GetRecordCountsForSearch != null)
				GetRecordCountsForSearch(this, searchColumnName, ref selectedDataRow, countCommandText, ref totalRecordsExact, ref totalRecordsSimilar, connection);
		}

		#endregion

		#region SearchRecordsRequest

		/// <summary>
		/// Searches for records in the GridView of Type T.
		/// </summary>
		/// <param name="searchColumnName">Name of the search column.</param>
		/// <param name="value">The value.</param>
		/// <param name="forceExactMatch">The force exact match.</param>
		/// <returns>SearchResultsReturnType.</returns>
		public override SearchResultsReturnType SearchRecordsRequest(string searchColumnName, object value, bool forceExactMatch)
		{
			SearchResultsReturnType retValue = new SearchResultsReturnType();
			// ModifyDataBeforeSearch may rewrite value through ref before any clause is built or
			// any wildcard is replaced.
			if (this._TableInformation.IndexColumns.ContainsKey(searchColumnName) && this._TableInformation.IndexColumns[searchColumnName].ModifyDataBeforeSearch != null)
			{
				this._TableInformation.IndexColumns[searchColumnName].ModifyDataBeforeSearch(ref value);
			}
			string temporaryWhereClause = string.Empty;
			string origWhereClause = string.Empty;
			if (this._TableInformation.IndexColumns.ContainsKey(searchColumnName) 
						&& this._TableInformation.IndexColumns[searchColumnName].DataType == typeof(String) && value != null && value is String)
			{
				// User wildcards become SQL wildcards, so "Sm*th" becomes "Sm%th". A value that
				// then contains % is not extended by TextSearchMethod in CreateWhereClause.
				value = StringTools.GetString(value).Replace('*', '%');
			}
			// The custom delegate produces a single clause that serves as both the exact and the
			// similar clause, so both counts use the same filter.
			if (this._TableInformation.IndexColumns.ContainsKey(searchColumnName) && this._TableInformation.IndexColumns[searchColumnName].CustomSearchWhereClauseDelegate != null)
			{
				origWhereClause = this.WhereClause;
				this._TableInformation.IndexColumns[searchColumnName].CustomSearchWhereClauseDelegate(this._TableInformation, value, forceExactMatch, out temporaryWhereClause);
				this.WhereClause = temporaryWhereClause;
			}
			else
			{
				// On this path WhereClause receives the exact clause and temporaryWhereClause the
				// similar one.
				this.CreateWhereClause(searchColumnName, value, forceExactMatch, out origWhereClause, out temporaryWhereClause);
			}
			// The finally block restores the caller's WhereClause even if counting or the results
			// handler throws.
			try
			{
				// Recalculate depending on table source
				bool exactLookupWasNotSuccessful = false;
				DataRow selectedDataRow = null;
				string sqlCount = this.GetSqlCountCommand();
				int totalRecordsExact = 0;
				int totalRecordsSimilar = 0;

				// When a DataSet is loaded, the counts come from the in-memory table through
				// DataTable.Compute instead of from the database.
				if (this.DataSet != null)
				{
					try
					{
						string strWhereClause = this.WhereClause;
						// AdditionalWhereClause is ANDed in unless the clause already contains it,
						// and a leading "AND " is stripped first. For example, "AND Active = 1"
						// with "Name = 'x'" gives " ( Name = 'x' ) AND Active = 1".
						if (string.IsNullOrEmpty(this.TableInformation.AdditionalWhereClause) == false)
						{
							string tempWhereString = string.Empty;
							if (this.TableInformation.AdditionalWhereClause.Trim().StartsWith("AND "))
								tempWhereString = this.TableInformation.AdditionalWhereClause.Trim().Substring(4);
							else
								tempWhereString = this.TableInformation.AdditionalWhereClause;
							if (strWhereClause.Contains(tempWhereString) == false)
							{
								if (!string.IsNullOrEmpty(strWhereClause))
								{
									strWhereClause = " ( " + strWhereClause + " ) AND ";
									strWhereClause += tempWhereString;
								}
								else
								{
									strWhereClause = tempWhereString;
								}
							}
						}
						// Table qualifiers made of letters and underscores are stripped, so
						// "[Customers].[Name]" becomes "[Name]". DataTable expressions only know
						// column names.
						string startWhere = System.Text.RegularExpressions.Regex.Replace(strWhereClause, @"\[[a-zA-Z_]*\]\.\[", "[");
						// Rows are counted through the first column of the DataTable named
						// TableName.
						object countObj = this.DataSet.Tables[this.TableName].Compute("COUNT(" + this.DataSet.Tables[this.TableName].Columns[0].ColumnName + ")", startWhere);
						if (countObj != null)
							totalRecordsExact = (int)countObj;
						// The similar count repeats the same AdditionalWhereClause merge and
						// qualifier stripping on temporaryWhereClause.
						if (!forceExactMatch)
						{
							strWhereClause = temporaryWhereClause;
							if (string.IsNullOrEmpty(this.TableInformation.AdditionalWhereClause) == false)
							{
								string tempWhereString = string.Empty;
								if (this.TableInformation.AdditionalWhereClause.Trim().StartsWith("AND "))
									tempWhereString = this.TableInformation.AdditionalWhereClause.Trim().Substring(4);
								else
									tempWhereString = this.TableInformation.AdditionalWhereClause;
								if (strWhereClause.Contains(tempWhereString) == false)
								{
									if (!string.IsNullOrEmpty(strWhereClause))
									{
										strWhereClause = " ( " + strWhereClause + " ) AND ";
										strWhereClause += tempWhereString;
									}
									else
									{
										strWhereClause = tempWhereString;
									}
								}
							}
							startWhere = System.Text.RegularExpressions.Regex.Replace(strWhereClause, @"\[[a-zA-Z_]*\]\.\[", "[");
							countObj = this.DataSet.Tables[this.TableName].Compute("COUNT(" + this.DataSet.Tables[this.TableName].Columns[0].ColumnName + ")", startWhere);
							if (countObj != null)
								totalRecordsSimilar = (int)countObj;
						}
						else
						{
							totalRecordsSimilar = totalRecordsExact;
						}

						// When there is exactly one exact match and one similar match, the row is
						// fetched with DataTable.Select on the exact clause, merged the same way.
						if (totalRecordsExact == 1 && totalRecordsSimilar == 1)
						{
							strWhereClause = this.WhereClause;
							if (string.IsNullOrEmpty(this.TableInformation.AdditionalWhereClause) == false)
							{
								string tempWhereString = string.Empty;
								if (this.TableInformation.AdditionalWhereClause.Trim().StartsWith("AND "))
									tempWhereString = this.TableInformation.AdditionalWhereClause.Trim().Substring(4);
								else
									tempWhereString = this.TableInformation.AdditionalWhereClause;
								if (strWhereClause.Contains(tempWhereString) == false)
								{
									if (!string.IsNullOrEmpty(strWhereClause))
									{
										strWhereClause = " ( " + strWhereClause + " ) AND ";
										strWhereClause += tempWhereString;
									}
									else
									{
										strWhereClause = tempWhereString;
									}
								}
							}
							startWhere = System.Text.RegularExpressions.Regex.Replace(strWhereClause, @"\[[a-zA-Z_]*\]\.\[", "[");
							DataRow[] dataRows = this.DataSet.Tables[this.TableName].Select(startWhere);
							if (dataRows.Length > 0)
								selectedDataRow = dataRows[0];

						}

					}
					catch (Exception)
					{

					}
				}
				else
				{
					// Without a DataSet the counts come from the database. OnGetSearchRecordCounts
					// leaves WhereClause set to the similar clause when the search is not exact.
					using (LorreviaConnection connection = new LorreviaConnection(this.ConnectionInformation))
					{

						connection.Open();
						if (this.TableInformation.IsSqlView || this.TableInformation.IsSqlViewBaseTable)
						{
							DataTools.SetIndexedViewSettings(connection);	
						}
						OnGetSearchRecordCounts(searchColumnName, 
							forceExactMatch, temporaryWhereClause, ref selectedDataRow, 
							sqlCount, ref totalRecordsExact, 
							ref totalRecordsSimilar, connection);

					}
				}
				// With no matches, the rows sorting before the searched value and the total rows
				// are both counted under the original clause. Together they show whether the value
				// lies past the end of the table.
				if (totalRecordsExact == 0 && totalRecordsSimilar == 0)
				{
					int totalRecordsBeforeKey = 0;
					int totalRecords = 0;
					using (LorreviaConnection connection = new LorreviaConnection(this.ConnectionInformation))
					{

						connection.Open();
						if (this.TableInformation.IsSqlView || this.TableInformation.IsSqlViewBaseTable)
						{
							DataTools.SetIndexedViewSettings(connection);	
						}
						// The active clause is swapped for the original only for these two
						// commands, and the finally block puts it back.
						string saveWhereClauseTemporary = this.WhereClause;
						try
						{
							this.WhereClause = origWhereClause;
							string commandText = this.GetSqlCountCommand();
							string commandTextBeforeKey = this.GetSqlCountCommandForRecordPosition(searchColumnName, value);
							// A position command that uses the noexpand hint also needs the
							// indexed-view settings on the connection.
							if (commandTextBeforeKey.Contains("with (noexpand)"))
							{
								DataTools.SetIndexedViewSettings(connection);	
							}
							using (LorreviaCommand cmd = new LorreviaCommand(connection.DBType, commandTextBeforeKey, connection))
							{
								object countObj = DataTools.ToType<int>(cmd.ExecuteScalar());
								if (countObj != null)
									totalRecordsBeforeKey = (int)countObj;

								cmd.CommandText = commandText;
								object countObj2 = DataTools.ToType<int>(cmd.ExecuteScalar());
								if (countObj2 != null)
									totalRecords = (int)countObj2;
							}
						}
						catch
						{

						}
						finally
						{
							this.WhereClause = saveWhereClauseTemporary;
						}
					}
					// For example, with 120 total rows and 120 rows before the key, the value
					// sorts after every row, so the handler is asked to show a no-results message.
					if (totalRecords > 0 && totalRecordsBeforeKey > 0 && totalRecordsBeforeKey >= totalRecords)
					{
						exactLookupWasNotSuccessful = true;
					}
					if (this.ForceExactLookup && totalRecordsExact == 0)
					{
						exactLookupWasNotSuccessful = true;
					}
				}

				// This is the search text passed to the handler. It is cleared when exact matches
				// exist, so the handler then receives an empty value.
				string strSearchValue = string.Empty;
				if (value != null)
					strSearchValue = value.ToString();

				// Any match keeps the similar clause active while the handler runs; no match
				// reverts to the original clause.
				if (totalRecordsExact == 0 && totalRecordsSimilar == 0)
				{
					//Reset the WhereClause.
					this.WhereClause = origWhereClause;
				}
				else
				{
					this.WhereClause = temporaryWhereClause;
					if (totalRecordsExact > 0)
						strSearchValue = string.Empty;
				}

				SearchResultsResult searchResult = new SearchResultsResult();
				//Check for only one record to be found.
				if (selectedDataRow != null)
				{
                    searchResult.Selected = true;
					searchResult.SelectedDataRow = selectedDataRow;
				}

				if (selectedDataRow == null)
				{
					if (this.SearchResultsRequested != null)
                    {
					    SearchResultsEventArgs args = new SearchResultsEventArgs(this.DataSet, searchColumnName, strSearchValue, this, forceExactMatch);
						args.DisplayNoResultsFound = exactLookupWasNotSuccessful;
						searchResult = this.SearchResultsRequested(args);
                    }
					selectedDataRow = searchResult.SelectedDataRow;
					if (!searchResult.Selected)
						retValue.UserCancelledSearch = true;
				}

				if (searchResult.Selected && selectedDataRow != null)
				{
					retValue.RecordSelected = true;
					retValue.SelectedKey = selectedDataRow[this.UniqueKeyName];
					// With an alternate sort column configured, the row must contain
					// AlternateSortColumnName, because the value is read from it by name.
					if (TableInformation.IndexColumns.ContainsKey(searchColumnName) && TableInformation.IndexColumns[searchColumnName].UseAlternateSortColumn)
					{
						string alternateColumnName = TableInformation.IndexColumns[searchColumnName].AlternateSortColumnName;
						retValue.SortColumnValue = selectedDataRow[alternateColumnName];
					}
					else
					{
						retValue.SortColumnValue = selectedDataRow[searchColumnName];
					}
					retValue.SelectedRow = selectedDataRow;
				}
			}
			finally
			{
				// The caller's WhereClause is restored on every exit path, including exceptions.
				this.WhereClause = origWhereClause;
			}

			return retValue;
		}

		/// <summary>
		/// Ons the get search record counts.
		/// </summary>
		/// <param name="searchColumnName">Name of the search column.</param>
		/// <param name="forceExactMatch">if set to <c>true</c> [force exact match].</param>
		/// <param name="temporaryWhereClause">The temporary where clause.</param>
		/// <param name="selectedDataRow">The selected data row.</param>
		/// <param name="countCommandText">The count command text.</param>
		/// <param name="totalRecordsExact">The total records exact.</param>
		/// <param name="totalRecordsSimilar">The total records similar.</param>
		/// <param name="connection">The connection.</param>
		private void OnGetSearchRecordCounts(string searchColumnName, 
			bool forceExactMatch, 
			string temporaryWhereClause, ref DataRow selectedDataRow, 
			string countCommandText, ref int totalRecordsExact, 
			ref int totalRecordsSimilar, LorreviaConnection connection)
		{
			//Execute count command 1 with forceExcatMath = false.
			using (LorreviaCommand cmd = new LorreviaCommand(this.ConnectionInformation.DBType, countCommandText, connection))
			{
				// The first count uses the command text built from the exact clause before this
				// method was called.
				object countObj = cmd.ExecuteScalar();
				if (countObj != null)
					totalRecordsExact = (int)countObj;
				
				if (!forceExactMatch)
				{
					// This leaves WhereClause holding the similar clause. SearchRecordsRequest
					// relies on its finally block to restore it.
					this.WhereClause = temporaryWhereClause;
					cmd.CommandText = this.GetSqlCountCommand();
					object countObj2 = cmd.ExecuteScalar();
					if (countObj2 != null)
						totalRecordsSimilar = (int)countObj2;
				}
				else
					totalRecordsSimilar = totalRecordsExact;
			}
			
			if (totalRecordsExact == 1 && totalRecordsSimilar == 1)
			{
				// Only a single match in both counts selects a row. Microsoft SQL uses the search
				// column's select template; other databases use the cache's first-match command.
				if (this.TableInformation.DatabaseType == DatabaseType.Microsoft_SQL)
					selectedDataRow = DataTools.GetDataRow(connection, this.GetSqlSelectRecordsCommandTemplate(searchColumnName));
				else
					selectedDataRow = DataTools.GetDataRow(connection, null, this.TableCache.GetFirstMatchCommand());
			}
			// Subscribers run last and can replace the counts and the selected row through their
			// ref parameters.
			if (this.GetRecordCountsForSearch != null)
				GetRecordCountsForSearch(this, searchColumnName, ref selectedDataRow, countCommandText, ref totalRecordsExact, ref totalRecordsSimilar, connection);
		}

		#endregion

		#region AppendWhereClause

		/// <summary>
		/// Appends additional restrictions to the current WhereClause. It is the functional equivalent of
		/// CreateWhereClause expect that it appends the result to the existing where clause.
		/// </summary>
		/// <param name="searchColumnName">Colum name of the field to which the search is restricted.</param>
		/// <param name="value">Value to search for. This can be any data type supported by DataTools.ToType.</param>
		/// <param name="forceExactMatch">True if the DataTools.CreateWhereClause function should only return an
		/// exact match for value in searchColumnName.</param>
		public void AppendWhereClause(string searchColumnName, object value, bool forceExactMatch)
		{
			string origWhereClause;
			string temporaryWhereClause;
			// CreateWhereClause leaves the exact condition ANDed with the current clause in
			// WhereClause. For a non-exact search that is replaced by the similar clause. For
			// example, with WhereClause "Region = 1" and a StartsWith search for "Sm", the result
			// is a LIKE condition on "Sm%" ANDed with Region = 1.
			this.CreateWhereClause(searchColumnName, value, forceExactMatch, out origWhereClause, out temporaryWhereClause);
			if (!forceExactMatch)
			{
				this.WhereClause = temporaryWhereClause;
			}
		}

		/// <summary>
		/// Modifies the WhereClause to take Inactive into account. This is performed upon initialization of
		/// the GridView object automatically. This function is useful when the table which has the Inactive field
		/// changes.
		/// </summary>
		private void RemoveInactiveFromWhereClause()
		{
			// Does nothing when no connection information is available.
			if (this.ConnectionInformation == null)
				return;
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(this.ConnectionInformation.DBType);
			string inactiveClause = this.GetInactiveWhereClause();
			// Everything from the inactive condition onward is cut off, including a directly
			// preceding " and " or " and ( ". Any conditions after it are dropped too; for
			// example, "A = 1 and Inactive = 0" becomes "A = 1".
			int idxIndex = this.WhereClause.IndexOf(inactiveClause);
			if (idxIndex >= 0)
			{
				if (idxIndex > 5)
				{
					if (this.WhereClause.Substring(idxIndex - 5, 5).ToLower() == " and ")
					{
						idxIndex -= 5;
					}
					else if (idxIndex >= 7 && this.WhereClause.Substring(idxIndex - 7, 7).ToLower() == " and ( ")
					{
						idxIndex -= 7;
					}
				}
				this.WhereClause = this.WhereClause.Substring(0, idxIndex);
			}
			this.WhereClause = this.WhereClause.Trim();
			if (!string.IsNullOrEmpty(this.WhereClause))
			{
				// A clause left with only parentheses, such as "(" after the cut, is emptied.
				if (string.IsNullOrEmpty(this.WhereClause.Replace("(", "").Replace(")", "").Trim()))
				{
					this.WhereClause = string.Empty;
				}
			}
		}

		/// <summary>
		/// Creates the SQL clause for the search on searchColumnName with the given value.
		/// </summary>
		/// <param name="searchColumnName">Name of search column</param>
		/// <param name="value">Value to be set</param>
		/// <param name="forceExactMatch">Determines if it should be an exact match search.</param>
		/// <param name="origWhereClause" >Returns the original WhereClause.</param>
		/// <param name="temporaryWhereClause">Returns the temporary WhereClause.</param>
		public void CreateWhereClause(string searchColumnName, object value, bool forceExactMatch, out string origWhereClause, out string temporaryWhereClause)
		{
			// Falls back to the Microsoft SQL provider when no connection information is
			// available.
			DatabaseType tableType = DatabaseType.Microsoft_SQL;
			if (this.ConnectionInformation != null)
				tableType = this.ConnectionInformation.DBType;
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(tableType);
			// origWhereClause is captured before the inactive condition is removed, so it holds
			// the caller's full clause.
			origWhereClause = this.WhereClause;
			if (this.TableInformation.InactiveIsValid)
			{
				// strSQLWhereClause below holds the clause without its inactive condition, and
				// both output clauses are built on top of it.
				RemoveInactiveFromWhereClause();
			}
			string strSQLWhereClause = this.WhereClause;
			// searchColumnName must be a key of IndexColumns; the indexer is used without a check.
			TableFieldInformation fieldInformation = this.TableInformation.IndexColumns[searchColumnName];
			string tableName = this.TableInformation.GetSortColumnString(provider, searchColumnName);
			// An alternate search field replaces both the column text used in the SQL and the data
			// type that picks the branch below.
			if (this.TableInformation.IndexColumns[searchColumnName].UseAlternateSearchField)
			{
				tableName = this.TableInformation.GetSortColumnString(provider, this.TableInformation.IndexColumns[searchColumnName].AlternateSearchField.DataBaseColumnName);
				fieldInformation = this.TableInformation.IndexColumns[searchColumnName].AlternateSearchField;
			}
			// This first pass builds the similar clause. A date matches on year, month and day and
			// must lie strictly inside the provider's MinDate and MaxDate. An out-of-range date
			// leaves WhereClause as the stripped clause.
			if (fieldInformation.DataType == typeof(DateTime))
			{
				DateTime date = DataTools.ToType<DateTime>(value);
				if (date > provider.MinDate && date < provider.MaxDate)
				{
					this.WhereClause = string.Format("year({0}) = {1} AND month({0}) = {2} AND day({0}) = {3}", tableName, provider.DelimitValue(date.Year), provider.DelimitValue(date.Month), provider.DelimitValue(date.Day));
				}
			}
			else if (fieldInformation.DataType == typeof(string))
			{
				if (value == null)
					value = string.Empty;
				string searchName = value.ToString();
				// Wildcards are added only for non-exact searches without %. For "Sm": StartsWith
				// gives "Sm%", EndsWith "%Sm" and Contains "%Sm%".
				if (forceExactMatch == false && !searchName.Contains("%"))
				{
					switch (fieldInformation.TextSearchMethod)
					{
						case TextSearchMethod.StartsWith:
							searchName += "%";
							break;
						case TextSearchMethod.EndsWith:
							searchName = "%" + searchName;
							break;
						case TextSearchMethod.Contains:
							searchName = "%" + searchName + "%";
							break;
						default:
							break;
					}
				}
				if (forceExactMatch == true)
				{
					this.WhereClause = DataTools.CreateWhereClause(provider, tableName, value, false);
				}
				else if (!string.IsNullOrEmpty(searchName) && !searchName.Equals("%"))
				{
					this.WhereClause = String.Format("{0} LIKE {1}", tableName, provider.DelimitValue(searchName));
				}
			}
			else if (searchColumnName.ToUpper() == this.MarkedFieldName.ToUpper())
			{
				// Alternate marking identifies the user by Id and plain marking by MarkingId. A
				// null LastSetUser gives 0.
				int lastSetUserId = 0;
				if (this.LastSetUser != null)
				{
					if (this.TableInformation.UseAlternateMarking)
					{
						lastSetUserId = this.LastSetUser.Id;
					}
					else
					{
						lastSetUserId = this.LastSetUser.MarkingId;
					}
				}
				string strFieldIsMarkedString = string.Empty;
				// A value of 0 selects unmarked rows and any other value selects marked rows.
				// Alternate marking compares a per-user marked-record count with 0 or 1; plain
				// marking tests the marked field itself.
				if (this.TableInformation.UseAlternateMarking)
				{
					if (DataTools.ToType<int>(value) == 0)
					{
						strFieldIsMarkedString = AlternateMarkTools.GetMarkedRecordCountString(provider, this.TableName, this.TableInformation.KeyField, lastSetUserId) + " = 0";
					}
					else
					{
						strFieldIsMarkedString = AlternateMarkTools.GetMarkedRecordCountString(provider, this.TableName, this.TableInformation.KeyField, lastSetUserId) + " = 1";
					}
				}
				else
				{
					if (DataTools.ToType<int>(value) == 0)
					{
						strFieldIsMarkedString = "NOT (" + MarkTools.GetIsMarkedString(tableName, lastSetUserId) + ")";
					}
					else
					{
						strFieldIsMarkedString = MarkTools.GetIsMarkedString(tableName, lastSetUserId);
					}
				}
				this.WhereClause = strFieldIsMarkedString;
			}
			else
			{
				this.WhereClause = DataTools.CreateWhereClause(provider, tableName, value, false);
			}
			// The new condition is ANDed with the prior clause. If it is empty or equal to the
			// prior clause, the prior clause is kept alone. A leading "and" is dropped, so "and X
			// = 1" becomes "(new) AND (  X = 1 ) ".
			if (!string.IsNullOrEmpty(strSQLWhereClause))
			{
				if (!string.IsNullOrEmpty(this.WhereClause) && this.WhereClause != strSQLWhereClause)
				{
					if (strSQLWhereClause.Trim().ToLower().StartsWith("and"))
					{
						string strTemp = strSQLWhereClause.Substring(3, strSQLWhereClause.Length - 3);
						this.WhereClause = "(" + this.WhereClause + ") AND ( " + strTemp + " ) ";
					}
					else
					{
						this.WhereClause = "(" + this.WhereClause + ") AND ( " + strSQLWhereClause + " ) ";
					}
				}
				else
				{
					this.WhereClause = strSQLWhereClause;
				}
			}
			// The similar clause is handed out here, before WhereClause is rebuilt as the exact
			// clause.
			temporaryWhereClause = this.WhereClause;
			//If the DataType of the search column is a DateTime, we need to do the search differently.
			if (fieldInformation.DataType == typeof(DateTime))
			{
				DateTime date = DataTools.ToType<DateTime>(value);
				if (date > provider.MinDate && date < provider.MaxDate)
					this.WhereClause = DataTools.CreateWhereClause(provider, tableName, date, false);
				else
					this.WhereClause = DataTools.CreateWhereClause(provider, "notUsed", tableName, null, false);
			}
			else if (searchColumnName.ToUpper() != this.MarkedFieldName.ToUpper())
			{
				this.WhereClause = DataTools.CreateWhereClause(provider, tableName, value, false);
			}
			// The exact clause is ANDed with the stripped prior clause whenever that clause is
			// non-empty.
			if (!string.IsNullOrEmpty(strSQLWhereClause))
			{
				this.WhereClause = " ( " + this.WhereClause + " ) AND ( " + strSQLWhereClause + " ) ";
			}
		}
		#endregion

		#region SortIndexComboChangedEvent

		/// <summary>
		/// Sorts the index combo changed event.
		/// </summary>
		/// <param name="dataGridViewColumns">The data grid view columns.</param>
		public void SortIndexComboChangedEvent(object dataGridViewColumns)
		{
			// Forwards the columns to subscribers and does nothing when there are none.
			if (this.SortIndexComboChanged != null)
				this.SortIndexComboChanged(dataGridViewColumns);
		}

		#endregion

		#region Get/Contruct TableViewColumns

		/// <summary>
		/// Abstract function that will return all of the grid view columns along with TableInformation and whether the
		/// column is visible (see TableViewInformationColumn).
		/// </summary>
		/// <returns>TableViewInformationColumn[].</returns>
		public abstract TableViewInformationColumn[] GetTableViewColumns();
		#endregion

		#region CellFormattingEvent

		/// <summary>
		/// Cells the formatting event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="TableViewInformationCellFormattingEventArgs"/> instance containing the event data.</param>
		public void CellFormattingEvent(object sender, TableViewInformationCellFormattingEventArgs e)
		{
			string columnName = e.ColumnName;
			// Only columns registered in IndexColumns are formatted; any other cell keeps its
			// value.
			if (this.TableInformation == null || !this.TableInformation.IndexColumns.ContainsKey(columnName))
				return;

			if (this.TableInformation.IndexColumns[columnName].IsIndexBasedField)
			{
				// Index-based cells must hold an Int32, Int16 or Byte. For example, 2 with the
				// values {"Low","Mid","High"} becomes "High", and an index outside the array
				// leaves the value unchanged.
				if (e.Value == null || (e.Value.GetType() != typeof(Int32) && e.Value.GetType() != typeof(Int16) && e.Value.GetType() != typeof(Byte)))
					return;

				int index = DataTools.ToType<int>(e.Value);
				string[] textValues = this.TableInformation.IndexColumns[columnName].IndexBasedStringValues;
				if (index >= 0 && index < textValues.Length)
				{
					e.Value = textValues[index];
					return;
				}
			}
			else if (!string.IsNullOrEmpty(this.TableInformation.MarkedFieldName)
				&& columnName.ToUpper() == this.TableInformation.MarkedFieldName.ToUpper())
			{ 
				// Marked-field cells already holding a string are left alone; any other value
				// becomes "Yes" or "No" for the last set user.
				if (e.Value != null && e.Value.GetType() != typeof(string))
				{
					int lastSetUserId = 0;
					if (this.LastSetUser != null)
					{
						// Display always uses MarkingId, even when the table uses alternate
						// marking.
						lastSetUserId = this.LastSetUser.MarkingId;
					}
					int val = DataTools.ToType<int>(e.Value);
					if (MarkTools.IsFieldMarked(val, lastSetUserId))
						e.Value = "Yes";
					else
						e.Value = "No";
					return;
				}
			}
			else
			{
				// A bool column shows "Yes" when its value converts to true and "No" otherwise.
				if (this.TableInformation.IndexColumns[columnName].DataType == typeof(bool))
				{
					if (!DataTools.ToType<bool>(e.Value))
					{
						e.Value = "No";
					}
					else
					{
						e.Value = "Yes";
					}
					return;
				}
				else if (this.TableInformation.IndexColumns[columnName].DataType == typeof(Int16) 
					&& string.IsNullOrEmpty(this.TableInformation.IndexColumns[columnName].CellFormat))
				{
					// An Int16 column without a CellFormat shows 0 as "No" and 1 as "Yes"; any
					// other number is left unchanged.
					if (DataTools.ToType<Int16>(e.Value) == 0)
					{
						e.Value = "No";
						return;
					}
					if (DataTools.ToType<Int16>(e.Value) == 1)
					{
						e.Value = "Yes";
					}
				}
			}
		}

		#endregion
		#endregion

	}
}
