using System;
using System.Collections.Generic;
using System.Data;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Tools;

namespace MelveTor.RecordManagement {
    /// <summary>
	/// Summary description for AuditControlFieldDisplayCacheHelperBase.
	/// </summary>
	public abstract class AuditControlFieldDisplayCacheHelperBase {

        /// <summary>
        /// Public field holding a delegate; it is not used anywhere in this class.
        /// </summary>
        public ModifyControlInfoEvent ModifyControlInfo;
        protected Dictionary<string, TableInformation> TableInformationDictionary;
        protected TableInformation tableInformation;

		/// <summary>
		/// The keys are the table names. The values are dictionaries that contain the associated AuditControlInformation
		/// objects for each column of the related table. The columns are stored under a dictionary with the key being the column name and the value
		/// being the AuditControlInformation object associated with the linked control for that column.
		/// </summary>
        protected Dictionary<string, Dictionary<string, AuditControlInformation>> controlInformationCache = new Dictionary<string, Dictionary<string, AuditControlInformation>>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// This method needs to return the old and new value of a column for audit trial purposes.
		/// These values should be the user displayable values. This method is separated out from the
		/// AddAuditRecordDetailItems method to allow this class to be inherited and have any unusual
		/// cases where the table name and column name would not be enough to figure out what value
		/// is being displayed to a user be handled.
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="columnName"></param>
		/// <param name="oldValueObject"></param>
		/// <param name="newValueObject"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		/// <param name="isNewRecord"></param>
        public abstract void GetAuditTrailOldAndNewValueStrings(string tableName, string columnName, object oldValueObject, object newValueObject, ref string oldValue, ref string newValue, bool isNewRecord);
        public abstract void AddBoundControlsToCache(string dataSourceName, object bindingSource);

        #region Construction

        public AuditControlFieldDisplayCacheHelperBase(TableInformation tableInformation, Dictionary<string, TableInformation> tableInformationDictionary) {
            TableInformationDictionary = tableInformationDictionary;
            this.tableInformation = tableInformation;
        }

        #endregion

        #region Methods

        public void ClearCache() {
			controlInformationCache.Clear();
		}

		public void AddAuditControlLink(AuditControlInformation auditControlInformation) {
			// The outer cache ignores case, but each inner column dictionary uses the default
			// comparer, so column lookups are case-sensitive.
			if (!controlInformationCache.ContainsKey(auditControlInformation.TableName)) controlInformationCache.Add(auditControlInformation.TableName, new Dictionary<string, AuditControlInformation>());

			// Both branches do the same thing: a second link for the same table and column
			// replaces the first.
			if (!controlInformationCache[auditControlInformation.TableName].ContainsKey(auditControlInformation.ColumnName)) {
				controlInformationCache[auditControlInformation.TableName][auditControlInformation.ColumnName] = auditControlInformation;
			}
			else {
				controlInformationCache[auditControlInformation.TableName][auditControlInformation.ColumnName] = auditControlInformation;
			}
		}

		/// <summary>
		/// Returns null when the table or column has never been linked. Callers use null to mean
		/// "don't audit this column".
		/// </summary>
		public virtual AuditControlInformation GetAuditControlLink(string tableName, string dbColumnName) {
			if (!controlInformationCache.ContainsKey(tableName)) return null;
			if (!controlInformationCache[tableName].ContainsKey(dbColumnName)) return null;

			return controlInformationCache[tableName][dbColumnName];
		}

		/// <summary>
		/// This function returns the display name that should be presented to the 
		/// user for the table name passed in. This function uses the ColumnDescriptions
		/// for the table selected. If there is no entry in ColumnDescriptions for
		/// the column, the controlInformationCache will be used. This information is
		/// populated in the MelveTor AddControls methods no where else in the code
		/// is it populated. If the desired display text will not be found, the
		/// dbColumnName is reformated to make it ligible and returned.
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="dbColumnName"></param>
		/// <returns></returns>
		public string GetColumnDisplayName(string tableName, string dbColumnName) {
			// Column descriptions from table information take priority over control display names.
			if (TableInformationDictionary.ContainsKey(tableName)
				&& TableInformationDictionary[tableName].ColumnDescriptions.ContainsKey(dbColumnName)) {
				return TableInformationDictionary[tableName].ColumnDescriptions[dbColumnName];
			}
				
			else {
				if (!controlInformationCache.ContainsKey(tableName)) return FormatDefaultDatabaseColumnName(dbColumnName);
				if (!controlInformationCache[tableName].ContainsKey(dbColumnName)) return FormatDefaultDatabaseColumnName(dbColumnName);

				string name = controlInformationCache[tableName][dbColumnName].DisplayName;
				// A display name made only of blanks counts as missing, so the formatted column
				// name is used instead.
				if (name.Trim().Length == 0) return FormatDefaultDatabaseColumnName(dbColumnName);
				return name.Trim();
			}
		}

		/// <summary>
		/// This method fills in the reference fields in case they are based
		/// off of field items that would casue the audit controls to not
		/// be loaded. An example would be your are updating a situation
		/// record but the grid used to represent the data is loaded
		/// when it is initially shown and never shown again to the user.
		/// </summary>
		/// <param name="auditRecord"></param>
		/// <param name="row"></param>
		public void FillAuditReferenceFields(MelveTor.Data.Auditing.AuditRecord auditRecord, DataRow row) {
			// Reference fields are filled only for rows of the table this helper was built for,
			// compared without regard to case.
			if (tableInformation == null) return;

			DataRowVersion version;
			
			// A deleted row has no Current version, so its values are read from Original.
			if (row.RowState == DataRowState.Deleted) {
				version = DataRowVersion.Original;
			}
			else {
				version = DataRowVersion.Current;
			}

			if (row.Table.TableName.ToLower() != tableInformation.TableName.ToLower()) return;

			// Each of the four reference fields is optional; it is skipped when it is empty or the
			// row's table lacks that column.
			if (tableInformation.AuditReferenceField1 != string.Empty && row.Table.Columns.Contains(tableInformation.AuditReferenceField1)) {
				string referenceField1 = row[tableInformation.AuditReferenceField1, version].ToType<string>();

				// For enumeration index columns, the stored integer is turned into its display
				// string. Example: 2 with values {"A","B","C"} gives "C". An out-of-range value
				// keeps the raw text.
				if (tableInformation.IndexColumns.ContainsKey(tableInformation.AuditReferenceField1)
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField1].IsIndexBasedField
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField1].ColumnStringType == ColumnStringsTypes.Enumeration) {
					string[] values = tableInformation.IndexColumns[tableInformation.AuditReferenceField1].IndexBasedStringValues;

					int val = row[tableInformation.AuditReferenceField1, version].ToType<int>();

					if (val >= 0 && val < values.Length) referenceField1 = values[val];
				}

				auditRecord.ReferenceField1 = referenceField1;
				auditRecord.ReferenceFieldLabel1 = GetColumnDisplayName(tableInformation.TableName, tableInformation.AuditReferenceField1);
			}

			if (tableInformation.AuditReferenceField2 != string.Empty && row.Table.Columns.Contains(tableInformation.AuditReferenceField2)) {
				string referenceField2 = row[tableInformation.AuditReferenceField2, version].ToType<string>();

				if (tableInformation.IndexColumns.ContainsKey(tableInformation.AuditReferenceField2)
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField2].IsIndexBasedField
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField2].ColumnStringType == ColumnStringsTypes.Enumeration) {
					string[] values = tableInformation.IndexColumns[tableInformation.AuditReferenceField2].IndexBasedStringValues;

					int val = row[tableInformation.AuditReferenceField2, version].ToType<int>();

					if (val >= 0 && val < values.Length) referenceField2 = values[val];
				}

				auditRecord.ReferenceField2 = referenceField2;
				auditRecord.ReferenceFieldLabel2 = GetColumnDisplayName(tableInformation.TableName, tableInformation.AuditReferenceField2);
			}

			if (tableInformation.AuditReferenceField3 != string.Empty && row.Table.Columns.Contains(tableInformation.AuditReferenceField3)) {
				string referenceField3 = row[tableInformation.AuditReferenceField3, version].ToType<string>();

				if (tableInformation.IndexColumns.ContainsKey(tableInformation.AuditReferenceField3)
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField3].IsIndexBasedField
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField3].ColumnStringType == ColumnStringsTypes.Enumeration) {
					string[] values = tableInformation.IndexColumns[tableInformation.AuditReferenceField3].IndexBasedStringValues;

					int val = row[tableInformation.AuditReferenceField3, version].ToType<int>();

					if (val >= 0 && val < values.Length) referenceField3 = values[val];
				}

				auditRecord.ReferenceField3 = referenceField3;
				auditRecord.ReferenceFieldLabel3 = GetColumnDisplayName(tableInformation.TableName, tableInformation.AuditReferenceField3);
			}

			if (tableInformation.AuditReferenceField4 != string.Empty && row.Table.Columns.Contains(tableInformation.AuditReferenceField4)) {
				string referenceField4 = row[tableInformation.AuditReferenceField4, version].ToType<string>();

				if (tableInformation.IndexColumns.ContainsKey(tableInformation.AuditReferenceField4)
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField4].IsIndexBasedField
					&& tableInformation.IndexColumns[tableInformation.AuditReferenceField4].ColumnStringType == ColumnStringsTypes.Enumeration) {
					string[] values = tableInformation.IndexColumns[tableInformation.AuditReferenceField4].IndexBasedStringValues;

					int val = row[tableInformation.AuditReferenceField4, version].ToType<int>();

					if (val >= 0 && val < values.Length) referenceField4 = values[val];
				}

				auditRecord.ReferenceField4 = referenceField4;
				auditRecord.ReferenceFieldLabel4 = GetColumnDisplayName(tableInformation.TableName, tableInformation.AuditReferenceField4);
			}
		}

		/// <summary>
		/// This function adds the data detail items to an already created AuditRecord. The
		/// object is actually altered and no return value is used. This function uses the
		/// database row passed in to audit the data changes. This allows the audit to
		/// take place when the user does not send to change back to the database.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="auditRecord"></param>
		public void AddAuditRecordDetailItems(DataRow row, AuditRecord auditRecord) {
			AddAuditRecordDetailItems(row, auditRecord, null);
		}

		public void AddAuditRecordDetailItems(DataRow row, AuditRecord auditRecord, object identityValue) {
			AddAuditRecordDetailItems(row, auditRecord, identityValue, false);
		}

		public void AddAuditRecordDetailItems(DataRow row, AuditRecord auditRecord, object identityValue, bool expandDetailsInPreview) {
			// A table can opt out of auditing through its SkipAudit extended property.
			if (row.Table.ExtendedProperties.Contains("SkipAudit") && row.Table.ExtendedProperties["SkipAudit"].ToType<bool>()) return;

			DataRowVersion version;

			if (row.RowState == DataRowState.Deleted) {
				version = DataRowVersion.Original;
			}
			else {
				version = DataRowVersion.Current;
			}

			DataColumnCollection columns = row.Table.Columns;
			string tablename = row.Table.TableName;
			// Needs a primary key column; the identity value is read before the row-state branches
			// because a deleted row only has its Original version.
			string identityColumnName = DataSetTools.GetPrimaryKey(row);
			Object identityValueObject =  row[identityColumnName, version];

			// Reference fields are filled for every row state before any detail items are added.
			FillAuditReferenceFields(auditRecord, row);

			if (row.RowState == DataRowState.Added) {
				foreach (DataColumn column in columns) {
					object currentValue = row[column.ColumnName];
					// For inserts, null and DBNull values and auto-increment columns are left out,
					// so only values the user supplied are recorded.
					if (currentValue == null || currentValue == System.DBNull.Value || column.AutoIncrement == true) continue;

					if (column.ExtendedProperties != null && column.ExtendedProperties.ContainsKey("DontSave") && column.ExtendedProperties["DontSave"].ToType<bool>()) continue;

					string columnname = column.ColumnName;
					
					// Only columns linked to a control are audited, so unlinked columns never show
					// up in the trail.
					if (GetAuditControlLink(tablename, columnname) != null) {
						string displayName = GetColumnDisplayName(tablename, columnname);

						string oldValue = String.Empty;
						string newValue = String.Empty;

						GetAuditTrailOldAndNewValues(tablename, row, column.ColumnName, out oldValue, out newValue);

						// Insert details take the identity value the caller passes in rather than
						// the row's own key, since the stored key may not exist yet.
						AuditDetailItem item = new AuditDetailItem(identityValue, tablename, columnname, displayName, oldValue, newValue, AuditTypes.InsertRecord);
						// Insert details are grouped in the preview unless the caller asks for
						// them to be expanded.
						item.GroupDetailsInPreviewWindow = !expandDetailsInPreview;
						auditRecord.Details.Add(item);
					}
				}

			}
			else if (row.RowState == DataRowState.Deleted) {
				// A delete adds one detail item without a column. If the first reference field is
				// present, its original value goes in as the old value.
				if (tableInformation != null && tableInformation.AuditReferenceField1 != string.Empty && row.Table.Columns.Contains(tableInformation.AuditReferenceField1)) auditRecord.Details.Add(new AuditDetailItem(identityValueObject, tablename, string.Empty, string.Empty, row[tableInformation.AuditReferenceField1, DataRowVersion.Original].ToType<string>(), string.Empty, AuditTypes.DeleteRecord));
				else auditRecord.Details.Add(new AuditDetailItem(identityValueObject, tablename, string.Empty, string.Empty, string.Empty, string.Empty, AuditTypes.DeleteRecord));
			}
			else if (row.RowState == DataRowState.Modified) {
				// This value is not used later in the method.
				object newIdentityValue = row[identityColumnName, version];
			
				foreach (DataColumn column in columns) {
					string columnname = column.ColumnName;

					if (column.ExtendedProperties != null && column.ExtendedProperties.ContainsKey("DontSave") && column.ExtendedProperties["DontSave"].ToType<bool>()) continue;

					object newValue = row[columnname];
					object oldValue = DBNull.Value;
					if (row.HasVersion(DataRowVersion.Original)) oldValue = row[columnname, DataRowVersion.Original];

					// The primary key column is never audited as a change, whatever its case.
					// Equals is called on the new value, which is DBNull rather than null for
					// empty cells.
					if (!newValue.Equals(oldValue) && !StringComparer.InvariantCultureIgnoreCase.Equals(identityColumnName, columnname)) {
						// For string columns, a change between DBNull and empty text is not
						// recorded; there must be real text on at least one side.
						if (column.DataType != typeof(string) || (newValue != DBNull.Value && !StringTools.IsEmpty(newValue)) || (oldValue != DBNull.Value && !StringTools.IsEmpty(oldValue))) {
							if (GetAuditControlLink(tablename, columnname) != null) {
								string displayName = GetColumnDisplayName(tablename, columnname);

								string oldValueString = String.Empty;
								string newValueString = String.Empty;

								GetAuditTrailOldAndNewValues(tablename, row, column.ColumnName, out oldValueString, out newValueString);

								AuditDetailItem item = new AuditDetailItem(identityValueObject, tablename, columnname, displayName, oldValueString, newValueString, AuditTypes.UpdateRecord);
								auditRecord.Details.Add(item);
							}
						}
					}
				}
			}
		}

		private void GetAuditTrailOldAndNewValues(string tableName, DataRow row, string columnName, out string oldValue, out string newValue) {
			object oldValueObject = null;
			object newValueObject = null;
			DataRowVersion version;
			
			if (row.RowState == DataRowState.Deleted) {
				version = DataRowVersion.Original;
			}
			else {
				version = DataRowVersion.Current;
			}
			
			oldValue = string.Empty;
			// Added rows have no Original version, so their old value stays empty and
			// oldValueObject stays null.
			if (row.RowState != DataRowState.Added) {
				oldValue = row[columnName, DataRowVersion.Original].ToType<string>();
				oldValueObject = row[columnName, DataRowVersion.Original];
			}
			newValue = row[columnName, version].ToType<string>();
			newValueObject = row[columnName, version];

			// Lets the subclass replace the raw strings with the values the user actually saw,
			// such as combo text.
			GetAuditTrailOldAndNewValueStrings(tableName, columnName, oldValueObject, newValueObject, ref oldValue, ref newValue, row.RowState == DataRowState.Added);
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// This functions is used when no display text can be
		/// found for the database column name passed in. This
		/// is usually due to an enum not being defined for
		/// the table name, or the cache being set up incorrectly.
		/// If the data population functions are used properly
		/// this function is very rarely used.
		/// </summary>
		/// <param name="dbColumnName"></param>
		/// <returns></returns>
		private string FormatDefaultDatabaseColumnName(string dbColumnName) {
			string name = dbColumnName;
			// A name that is one character long is not capitalised; longer names get an upper-case
			// first letter before spacing.
			if (name.Length > 1) {
				string firstLetter = name.Substring(0, 1).ToUpper();
				name = firstLetter + name.Substring(1);
			}

			return name.SpaceString();
		}

		#endregion

	}
}
