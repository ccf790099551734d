/*
 * Builds and holds one audit entry for a change to a DataRow: who made it, when, which table and
 * key, up to four labelled reference values that identify the row, and a list of per-column
 * AuditDetailItem entries. CreateAuditRecord reads the row's key and reference fields and resolves
 * labels through GetColumnDisplayName. It then picks one of three detail builders from the row
 * state: every non-empty column for an insert, a single summary item for a delete, and only the
 * changed columns for an update. TableInformation supplies the key column, record type name,
 * reference field names, column descriptions and enumeration labels. Clone copies the record-level
 * values into a new entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor.Data.DataBase;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace MelveTor.Data.Auditing
{
    public class AuditRecord
    {
        /// <summary>
        /// Set to the time of construction; CreateAuditRecord sets it again to the time of the
        /// call.
        /// </summary>
        private DateTime _AuditDate = DateTime.Now;
        public DateTime AuditDate
        {
            get { return _AuditDate; }
            set
            {
                if (_AuditDate == value)
                {
                    return;
                }
                _AuditDate = value;
            }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set
            {
                if (_Description == value)
                {
                    return;
                }
                _Description = value;
            }
        }

        private object _ReferenceId;
        public object ReferenceId
        {
            get { return _ReferenceId; }
            set
            {
                if (_ReferenceId == value)
                {
                    return;
                }
                _ReferenceId = value;
            }
        }

        /// <summary>
        /// The code here never sets this, so it stays 0 until a caller assigns it; Clone carries it
        /// over.
        /// </summary>
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                {
                    return;
                }
                _Id = value;
            }
        }

        /// <summary>
        /// ReferenceField1 to 4 hold display text for the table's configured AuditReferenceField1
        /// to 4 columns, and ReferenceFieldLabel1 to 4 hold their matching labels. Each pair stays
        /// null when the field is not configured or the table lacks that column.
        /// </summary>
        private string _ReferenceField1;
        public string ReferenceField1
        {
            get { return _ReferenceField1; }
            set
            {
                if (_ReferenceField1 == value)
                {
                    return;
                }
                _ReferenceField1 = value;
            }
        }

        private string _ReferenceField2;
        public string ReferenceField2
        {
            get { return _ReferenceField2; }
            set
            {
                if (_ReferenceField2 == value)
                {
                    return;
                }
                _ReferenceField2 = value;
            }
        }

        private string _ReferenceField3;
        public string ReferenceField3
        {
            get { return _ReferenceField3; }
            set
            {
                if (_ReferenceField3 == value)
                {
                    return;
                }
                _ReferenceField3 = value;
            }
        }

        private string _ReferenceField4;
        public string ReferenceField4
        {
            get { return _ReferenceField4; }
            set
            {
                if (_ReferenceField4 == value)
                {
                    return;
                }
                _ReferenceField4 = value;
            }
        }

        private string _ReferenceFieldLabel1;
        public string ReferenceFieldLabel1
        {
            get { return _ReferenceFieldLabel1; }
            set
            {
                if (_ReferenceFieldLabel1 == value)
                {
                    return;
                }
                _ReferenceFieldLabel1 = value;
            }
        }

        private string _ReferenceFieldLabel2;
        public string ReferenceFieldLabel2
        {
            get { return _ReferenceFieldLabel2; }
            set
            {
                if (_ReferenceFieldLabel2 == value)
                {
                    return;
                }
                _ReferenceFieldLabel2 = value;
            }
        }

        private string _ReferenceFieldLabel3;
        public string ReferenceFieldLabel3
        {
            get { return _ReferenceFieldLabel3; }
            set
            {
                if (_ReferenceFieldLabel3 == value)
                {
                    return;
                }
                _ReferenceFieldLabel3 = value;
            }
        }

        private string _ReferenceFieldLabel4;
        public string ReferenceFieldLabel4
        {
            get { return _ReferenceFieldLabel4; }
            set
            {
                if (_ReferenceFieldLabel4 == value)
                {
                    return;
                }
                _ReferenceFieldLabel4 = value;
            }
        }

        private string _ReferenceTable;
        public string ReferenceTable
        {
            get { return _ReferenceTable; }
            set
            {
                if (_ReferenceTable == value)
                {
                    return;
                }
                _ReferenceTable = value;
            }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set
            {
                if (_UserName == value)
                {
                    return;
                }
                _UserName = value;
            }
        }

        /// <summary>
        /// Has no initial value, so it is InsertRecord (0) until set. CreateAuditRecord leaves it
        /// at that value for row states other than Added, Deleted and Modified.
        /// </summary>
        private AuditTypes _AuditType;
        public AuditTypes AuditType
        {
            get { return _AuditType; }
            set
            {
                if (_AuditType == value)
                {
                    return;
                }
                _AuditType = value;
            }
        }

        /// <summary>
        /// Nullable, and the builders here never set it; Clone copies it as is.
        /// </summary>
        private int? _FilterType;
        public int? FilterType
        {
            get { return _FilterType; }
            set
            {
                if  (_FilterType == value)
                {
                    return;
                }
                _FilterType = value;
            }
        }

        /// <summary>
        /// The Add...AuditDetailRecords helpers append to this list; the list object itself is
        /// never replaced.
        /// </summary>
        private List<AuditDetailItem> _Details = new List<AuditDetailItem>();
        public List<AuditDetailItem> Details
        {
            get { return _Details; }
        }

        private Dictionary<string, object> _CustomFields = new Dictionary<string, object>();
        public Dictionary<string, object> CustomFields
        {
            get { return _CustomFields; }
        }

        public AuditRecord()
        {
            
        }

        /// <summary>
        /// Uses the row's own RowState. An Unchanged row therefore yields a record with no details
        /// and no suffix on its description.
        /// </summary>
        public static AuditRecord CreateAuditRecord(DataRow dataRow, TableInformation tableInfo,
            User user)
        {
            return CreateAuditRecord(dataRow, tableInfo, user, dataRow.RowState);
        }

        /// <summary>
        /// The rowState argument picks the audit type and the detail builder. The version used to
        /// read values comes from the row's own RowState instead, so the two can differ when a
        /// caller passes another state.
        /// </summary>
        public static AuditRecord CreateAuditRecord(DataRow dataRow, TableInformation tableInfo, 
            User user, DataRowState rowState)
        {
            // A deleted DataRow has only its Original version, and reading Current from it throws.
            // Deleted rows are therefore read from Original, and all other rows from Current.
            var rowVersion = dataRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
            var template = new AuditRecord();
            template.UserName = user.Username;
            template.ReferenceTable = dataRow.Table.TableName;
            // Throws if tableInfo.KeyField is not a column of the row's table. The reference
            // fields below are checked for existence first, but the key is not.
            template.ReferenceId = dataRow[tableInfo.KeyField, rowVersion];
            template.AuditDate = DateTime.Now;
            template.Description = tableInfo.RecordTypeName;

            // Reference field 1 is filled only when a name is configured and the table has that
            // column. The same steps repeat for fields 2 to 4.
            if (!String.IsNullOrEmpty(tableInfo.AuditReferenceField1))
            {
                if (dataRow.Table.Columns.Contains(tableInfo.AuditReferenceField1))
                {
                    // Starts as the stored value converted to text; for an enumeration column it
                    // is then replaced by its label.
                    var value = dataRow[tableInfo.AuditReferenceField1, rowVersion].ToType<string>();
                    if (tableInfo.IndexColumns.ContainsKey(tableInfo.AuditReferenceField1)
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField1].IsIndexBasedField
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField1].ColumnStringType == ColumnStringsTypes.Enumeration)
                    {
                        var strEnums = tableInfo.IndexColumns[tableInfo.AuditReferenceField1].IndexBasedStringValues;
                        var indexValue = dataRow[tableInfo.AuditReferenceField1, rowVersion].ToType<int>();
                        // Out-of-range indexes keep the raw text. With three entries in
                        // IndexBasedStringValues, a stored 2 becomes strEnums[2], while a stored 5
                        // or -1 stays as its digits.
                        if (indexValue >= 0 && indexValue < strEnums.Length)
                        {
                            value = strEnums[indexValue];
                        }
                    }
                    template.ReferenceField1 = value;
                    // The label is resolved from the same column name as the value, so value and
                    // label always describe one column.
                    template.ReferenceFieldLabel1 = GetColumnDisplayName(dataRow, tableInfo, tableInfo.AuditReferenceField1);
                }
            }

            if (!String.IsNullOrEmpty(tableInfo.AuditReferenceField2))
            {
                if (dataRow.Table.Columns.Contains(tableInfo.AuditReferenceField2))
                {
                    var value = dataRow[tableInfo.AuditReferenceField2, rowVersion].ToType<string>();
                    if (tableInfo.IndexColumns.ContainsKey(tableInfo.AuditReferenceField2)
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField2].IsIndexBasedField
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField2].ColumnStringType == ColumnStringsTypes.Enumeration)
                    {
                        var strEnums = tableInfo.IndexColumns[tableInfo.AuditReferenceField2].IndexBasedStringValues;
                        var indexValue = dataRow[tableInfo.AuditReferenceField2, rowVersion].ToType<int>();
                        if (indexValue >= 0 && indexValue < strEnums.Length)
                        {
                            value = strEnums[indexValue];
                        }
                    }
                    template.ReferenceField2 = value;
                    template.ReferenceFieldLabel2 = GetColumnDisplayName(dataRow, tableInfo, tableInfo.AuditReferenceField2);
                }
            }

            if (!String.IsNullOrEmpty(tableInfo.AuditReferenceField3))
            {
                if (dataRow.Table.Columns.Contains(tableInfo.AuditReferenceField3))
                {
                    var value = dataRow[tableInfo.AuditReferenceField3, rowVersion].ToType<string>();
                    if (tableInfo.IndexColumns.ContainsKey(tableInfo.AuditReferenceField3)
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField3].IsIndexBasedField
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField3].ColumnStringType == ColumnStringsTypes.Enumeration)
                    {
                        var strEnums = tableInfo.IndexColumns[tableInfo.AuditReferenceField3].IndexBasedStringValues;
                        var indexValue = dataRow[tableInfo.AuditReferenceField3, rowVersion].ToType<int>();
                        if (indexValue >= 0 && indexValue < strEnums.Length)
                        {
                            value = strEnums[indexValue];
                        }
                    }
                    template.ReferenceField3 = value;
                    template.ReferenceFieldLabel3 = GetColumnDisplayName(dataRow, tableInfo, tableInfo.AuditReferenceField3);
                }
            }

            if (!String.IsNullOrEmpty(tableInfo.AuditReferenceField4))
            {
                if (dataRow.Table.Columns.Contains(tableInfo.AuditReferenceField4))
                {
                    var value = dataRow[tableInfo.AuditReferenceField4, rowVersion].ToType<string>();
                    if (tableInfo.IndexColumns.ContainsKey(tableInfo.AuditReferenceField4)
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField4].IsIndexBasedField
                        && tableInfo.IndexColumns[tableInfo.AuditReferenceField4].ColumnStringType == ColumnStringsTypes.Enumeration)
                    {
                        var strEnums = tableInfo.IndexColumns[tableInfo.AuditReferenceField4].IndexBasedStringValues;
                        var indexValue = dataRow[tableInfo.AuditReferenceField4, rowVersion].ToType<int>();
                        if (indexValue >= 0 && indexValue < strEnums.Length)
                        {
                            value = strEnums[indexValue];
                        }
                    }
                    template.ReferenceField4 = value;
                    template.ReferenceFieldLabel4 = GetColumnDisplayName(dataRow, tableInfo, tableInfo.AuditReferenceField4);
                }
            }

            // Unchanged and Detached rows match no case. The record then keeps AuditType
            // InsertRecord from its default, the bare record type name as its description, and an
            // empty Details list.
            switch (rowState)
            {
                case DataRowState.Added:
                    template.AuditType = AuditTypes.InsertRecord;
                    // The suffix is appended to RecordTypeName, so "Invoice" becomes "Invoice
                    // Added"; a null name yields " Added".
                    template.Description += " Added";
                    AddAddedAuditDetailRecords(dataRow, tableInfo, template);
                        
                    break;
                    case DataRowState.Deleted:
                    template.AuditType = AuditTypes.DeleteRecord;
                    template.Description += " Deleted";
                    // Only the delete builder receives rowVersion, because it must read Original.
                    // The insert and update builders read the default version or Original
                    // directly.
                    AddDeletedAuditDetailRecords(dataRow, tableInfo, template,rowVersion);
                    break;
                    case DataRowState.Modified:
                    template.AuditType = AuditTypes.UpdateRecord;
                    template.Description += " Modified";
                        AddModifiedAuditDetailRecords(dataRow, tableInfo, template);
                    break;
            }

            return template;
        }

        /// <summary>
        /// Record-level values are copied. The Details list is new but holds the same
        /// AuditDetailItem instances, and custom field values are shared by reference, so changing
        /// a detail through either record shows in both.
        /// </summary>
        public AuditRecord Clone()
        {
            var clone = new AuditRecord();
            clone.AuditDate = this.AuditDate;
            clone.AuditType = this.AuditType;
            clone.Description = this.Description;
            clone.AddAuditDetails(this.Details);
            clone.FilterType = this.FilterType;
            clone.Id = this.Id;
            clone.ReferenceField1 = this.ReferenceField1;
            clone.ReferenceField2 = this.ReferenceField2;
            clone.ReferenceField3 = this.ReferenceField3;
            clone.ReferenceField4 = this.ReferenceField4;
            clone.ReferenceFieldLabel1 = this.ReferenceFieldLabel1;
            clone.ReferenceFieldLabel2 = this.ReferenceFieldLabel2;
            clone.ReferenceFieldLabel3 = this.ReferenceFieldLabel3;
            clone.ReferenceFieldLabel4 = this.ReferenceFieldLabel4;
            clone.ReferenceId = this.ReferenceId;
            clone.ReferenceTable = this.ReferenceTable;
            clone.UserName = this.UserName;
            clone.CustomFields.Clear();
            // Keys are copied one at a time into the clone's own dictionary, so adding or removing
            // keys later affects only one record.
            foreach (var key in this.CustomFields.Keys)
            {
                clone.CustomFields.Add(key,this.CustomFields[key]);
            }
            return clone;
        }

        private void AddAuditDetails(List<AuditDetailItem> newDetails)
        {
            _Details.AddRange(newDetails);
        }

        /// <summary>
        /// Resolves labels in this order: an entry in tableInfo.ColumnDescriptions, then the
        /// DataColumn's Caption when it is not empty, and last the column name passed through
        /// SpaceString and ToTitleCase. If a name has no description and is not a column of the
        /// table, Columns[name] returns null and the Caption read throws.
        /// </summary>
        private static string GetColumnDisplayName(DataRow dataRow, TableInformation tableInfo, string dbColumnName)
        {
            if (tableInfo.ColumnDescriptions.ContainsKey(dbColumnName))
            {
                return  tableInfo.ColumnDescriptions[dbColumnName] ;
            }
            if (!String.IsNullOrEmpty(dataRow.Table.Columns[dbColumnName].Caption))
            {
                return dataRow.Table.Columns[dbColumnName].Caption;
            }
            return dbColumnName.SpaceString().ToTitleCase();
        }

        /// <summary>
        /// Adds one detail for each column that holds a value in the inserted row, with the current
        /// value as NewValue.
        /// </summary>
        private static void AddAddedAuditDetailRecords(DataRow dataRow, TableInformation tableInfo, AuditRecord auditRecord)
        {
            foreach (DataColumn dataColumn in dataRow.Table.Columns)
            {
                var value = dataRow[dataColumn.ColumnName];
                // Empty and auto-increment columns produce no detail, so an insert lists only the
                // values that were supplied.
                if (value !=null && value!=DBNull.Value 
                    && !dataColumn.AutoIncrement)
                {
                    // A column opts out by carrying an extended property DontSave that converts to
                    // true. A missing key or a false value keeps the column in the audit.
                    if (dataColumn.ExtendedProperties == null ||
                        !dataColumn.ExtendedProperties.ContainsKey("DontSave") ||
                        !dataColumn.ExtendedProperties["DontSave"].ToType<bool>())
                    {
                        var friendlyName = GetColumnDisplayName(dataRow, tableInfo, dataColumn.ColumnName);
                        var oldValue = String.Empty;
                        // A newly added row normally has no Original version, so OldValue stays
                        // empty. Checking HasVersion first avoids the exception a direct read
                        // would throw.
                        if (dataRow.HasVersion(DataRowVersion.Original))
                        {
                            oldValue = dataRow[dataColumn, DataRowVersion.Original].ToType<string>();
                        }
                        var newValue = dataRow[dataColumn].ToString();
                        // The key is read from the current version for every column, so each
                        // detail carries the same key as the record.
                        var keyVal = dataRow[tableInfo.KeyField];
                        var item = new AuditDetailItem(keyVal,
                            tableInfo.TableName,
                            dataColumn.ColumnName,
                            friendlyName, oldValue, newValue, AuditTypes.InsertRecord);
                        item.GroupDetailsInPreviewWindow = true;
                        auditRecord.Details.Add(item);    
                    }
                    
                }
            }
        }

        /// <summary>
        /// Produces exactly one detail for the whole row. It carries the row's key and empty column
        /// names. Its OldValue is the raw text of reference field 1 when that field is configured
        /// and present, and an empty string otherwise.
        /// </summary>
        private static void AddDeletedAuditDetailRecords(DataRow dataRow, TableInformation tableInfo,
            AuditRecord auditRecord,DataRowVersion rowVersion)
        {
            var value = dataRow[tableInfo.KeyField, rowVersion];

            if (!String.IsNullOrEmpty(tableInfo.AuditReferenceField1)
                && dataRow.Table.Columns.Contains(tableInfo.AuditReferenceField1))
            {
                // Unlike CreateAuditRecord, this does no enumeration lookup, so an enumeration
                // field keeps its stored index as text.
                auditRecord.Details.Add(new AuditDetailItem(value,
                    tableInfo.TableName,
                    String.Empty,
                    String.Empty, dataRow[tableInfo.AuditReferenceField1, rowVersion].ToType<string>(), String.Empty, AuditTypes.DeleteRecord));
            }
            else
            {
                auditRecord.Details.Add(new AuditDetailItem(value,
                    tableInfo.TableName,
                    String.Empty,
                    String.Empty, string.Empty, string.Empty, AuditTypes.DeleteRecord));
            }
        }

        /// <summary>
        /// Compares each column's Original and current values as strings, including the key column,
        /// and adds a detail only for the columns that differ.
        /// </summary>
        private static void AddModifiedAuditDetailRecords(DataRow dataRow, TableInformation tableInfo,
            AuditRecord auditRecord)
        {
            foreach (DataColumn dataColumn in dataRow.Table.Columns)
            {
                var friendlyName = GetColumnDisplayName(dataRow, tableInfo, dataColumn.ColumnName);
                // Reading Original requires the row to have that version, which a Modified row
                // does. DBNull converts to an empty string, so a change between DBNull and empty
                // text is not recorded.
                var oldValue = dataRow[dataColumn, DataRowVersion.Original].ToString();
                var newValue = dataRow[dataColumn].ToString();
                var keyVal = dataRow[tableInfo.KeyField];
                // The comparison ignores case, so a change from "abc" to "ABC" yields no detail,
                // while "abc" to "abd" does.
                if (!newValue.Equals(oldValue, StringComparison.InvariantCultureIgnoreCase))
                {
                    var item = new AuditDetailItem(keyVal,
                        tableInfo.TableName,
                        dataColumn.ColumnName,
                        friendlyName, oldValue, newValue, AuditTypes.UpdateRecord);
                    auditRecord.Details.Add(item);
                }
            }
        }
    }
}
