/*
 * Holds one audited change to a single column: the column's name and display label, its old and
 * new values as text, the key and table of the changed row, and the kind of change. AuditRecord
 * builds these while it walks a DataRow and collects them in its Details list. The setters only
 * store the value, skipping the write when it is unchanged, and raise nothing. AuditTypesStrings
 * supplies display labels for the first four AuditTypes values.
 */
using System.Collections.Generic;
using MelveTor.Security.User;

namespace MelveTor.Data.Auditing
{
    public class AuditDetailItem
    {
        private string _ColumnName;
        public string ColumnName
        {
            get { return _ColumnName; }
            set
            {
                if (_ColumnName == value)
                {
                    return;
                }
                _ColumnName = value;
            }
        }

        private string _DisplayColumnName;
        public string DisplayColumnName
        {
            get { return _DisplayColumnName; }
            set
            {
                if (_DisplayColumnName == value)
                {
                    return;
                }
                _DisplayColumnName = value;
            }
        }

        private string _OldValue;
        public string OldValue
        {
            get { return _OldValue; }
            set
            {
                if (_OldValue == value)
                {
                    return;
                }
                _OldValue = value;
            }
        }

        private string _NewValue;
        public string NewValue
        {
            get { return _NewValue; }
            set
            {
                if (_NewValue == value)
                {
                    return;
                }
                _NewValue = value;
            }
        }

        /// <summary>
        /// Held as object so that any key type fits. The setter's == compares references, so an
        /// equal but separately boxed value is simply stored again.
        /// </summary>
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

        /// <summary>
        /// Defaults to UpdateRecord, though the constructor always overwrites it with its auditType
        /// argument.
        /// </summary>
        private AuditTypes _AuditType = AuditTypes.UpdateRecord;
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
        /// Neither the constructor nor AuditRecord's builders set this, so it stays false unless a
        /// caller sets it.
        /// </summary>
        private bool _ShowDetailForDeletedItem;
        public bool ShowDetailForDeletedItem
        {
            get { return _ShowDetailForDeletedItem; }
            set
            {
                if (_ShowDetailForDeletedItem == value)
                {
                    return;
                }
                _ShowDetailForDeletedItem = value;
            }
        }

        private bool _AllowLongDisplayName;
        public bool AllowLongDisplayName
        {
            get { return _AllowLongDisplayName; }
            set
            {
                if (_AllowLongDisplayName == value)
                {
                    return;
                }
                _AllowLongDisplayName = value;
            }
        }

        /// <summary>
        /// Starts true. AuditRecord's insert path sets it to true again explicitly, while update
        /// and delete details keep this default.
        /// </summary>
        private bool _GroupDetailsInPreviewWindow = true;
        public bool GroupDetailsInPreviewWindow
        {
            get { return _GroupDetailsInPreviewWindow; }
            set
            {
                if (_GroupDetailsInPreviewWindow == value)
                {
                    return;
                }
                _GroupDetailsInPreviewWindow = value;
            }
        }

        /// <summary>
        /// The dictionary is created once per item and never replaced, so callers fill it in place.
        /// An AuditRecord clone shares its detail items, and therefore shares these dictionaries
        /// too.
        /// </summary>
        private Dictionary<string, object> _CustomFields = new Dictionary<string, object>();
        public Dictionary<string, object> CustomFields
        {
            get { return _CustomFields; }
        }


        /// <summary>
        /// Assigns through the property setters. Any argument may be null or empty; the delete path
        /// passes empty column names and empty values.
        /// </summary>
        public AuditDetailItem(object referenceId, string tableName, string columnName, string displayName,
            string oldValue, string newValue, AuditTypes auditType)
        {
            ReferenceId = referenceId;
            ReferenceTable = tableName;
            ColumnName = columnName;
            DisplayColumnName = displayName;
            OldValue = oldValue;
            NewValue = newValue;
            AuditType = auditType;
        }
    }

    public static class AuditTypesStrings
    {
        /// <summary>
        /// Matches the Description attributes of InsertRecord, UpdateRecord, DeleteRecord and
        /// Other, in that order.
        /// </summary>
        public static readonly string[] Values = { "Record Inserted", "Record Updated", "Record Deleted", "Other" };
    }

}
