using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MelveTor.WorkFlow
{
    /// <summary>
    /// Groups, levels and links keep extra settings as name/value rows in their properties
    /// tables (FlowGroupProperties, FlowLevelProperties, FlowLinkProperties).
    /// </summary>
    public partial class WorkFlowDataSet
    {
        /// <summary>A group whose property is 1 does not require approvals.</summary>
        public const string DoesNotRequireApprovalsProperty = "doesNotRequireApprovals";

        /// <summary>
        /// The value of the property row named fieldName in the given version, converted to T;
        /// default(T) when there is no such row or value (a new row has no original version).
        /// </summary>
        internal static T GetProperty<T>(DataRow[] propertyRows, string fieldName, DataRowVersion version)
        {
            foreach (DataRow row in propertyRows)
            {
                // A new row has no Original version and a deleted row has no Current version, so
                // such rows are skipped rather than read. Names match without regard to case.
                if (!row.HasVersion(version) || !string.Equals(row["fieldName", version] as string, fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                object value = row["value", version];
                // A blank value reads the same as a missing row. SetProperty stores null as "",
                // and that reads back here as default(T).
                if (value == DBNull.Value || (value as string) == string.Empty)
                {
                    return default(T);
                }
                // Convert.ChangeType cannot target Nullable<T>, so for int? the text "1" is
                // converted to int and then boxed back as 1.
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                // Invariant culture makes "1.5" read as 1.5 whatever the thread culture is. When T
                // is object, the stored value is returned without conversion.
                return type == typeof(object) ? (T)value : (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            return default(T);
        }

        /// <summary>Sets the property row named fieldName, adding it (through newRow) when missing.</summary>
        internal static void SetProperty(DataRow[] propertyRows, string fieldName, object value, Func<DataRow> newRow)
        {
            // Deleted rows are excluded because reading their current fields throws. If a name
            // occurs twice, only the first live row is updated.
            DataRow row = propertyRows.FirstOrDefault(r => r.RowState != DataRowState.Deleted && string.Equals(r["fieldName"] as string, fieldName, StringComparison.OrdinalIgnoreCase));
            // Values are stored as invariant text: 1.5 becomes "1.5" and true becomes "True". Null
            // becomes "".
            string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            if (row == null)
            {
                row = newRow();
                row["fieldName"] = fieldName;
                row["value"] = text;
                // Both columns are filled before the row is added, so it never sits in the table
                // without a name or value.
                row.Table.Rows.Add(row);
            }
            else if (!Equals(row["value"], text))
            {
                // The value is written only when the text differs, so an unchanged row keeps its
                // Unchanged state.
                row["value"] = text;
            }
        }

        public partial class FlowGroupsRow
        {
            /// <summary>
            /// Child rows are fetched in the same version that is read. This lets Original values
            /// come from the rows as they were before the current edits.
            /// </summary>
            public T GetProperty<T>(string fieldName, DataRowVersion version = DataRowVersion.Current) => WorkFlowDataSet.GetProperty<T>(GetChildRows(Table.ChildRelations["FK_FlowGroups_FlowGroupProperties"], version), fieldName, version);

            public void SetProperty(string fieldName, object value) => WorkFlowDataSet.SetProperty(GetFlowGroupPropertiesRows(), fieldName, value, () =>
            {
                FlowGroupPropertiesRow row = ((WorkFlowDataSet)Table.DataSet).FlowGroupProperties.NewFlowGroupPropertiesRow();
                // The key set here ties the row to this group. SetProperty adds the row to the
                // table after it fills the name and value.
                row.flowGroupID = id;
                return row;
            });
        }

        public partial class FlowLevelsRow
        {
            public T GetProperty<T>(string fieldName, DataRowVersion version = DataRowVersion.Current) => WorkFlowDataSet.GetProperty<T>(GetChildRows(Table.ChildRelations["FK_FlowLevels_FlowLevelProperties"], version), fieldName, version);

            public void SetProperty(string fieldName, object value) => WorkFlowDataSet.SetProperty(GetFlowLevelPropertiesRows(), fieldName, value, () =>
            {
                FlowLevelPropertiesRow row = ((WorkFlowDataSet)Table.DataSet).FlowLevelProperties.NewFlowLevelPropertiesRow();
                row.flowGroupID = flowGroupID;
                row.flowLevelID = id;
                return row;
            });
        }

        public partial class FlowLinksRow
        {
            public T GetProperty<T>(string fieldName, DataRowVersion version = DataRowVersion.Current) => WorkFlowDataSet.GetProperty<T>(GetChildRows(Table.ChildRelations["FK_FlowLinks_FlowLinkProperties"], version), fieldName, version);

            public void SetProperty(string fieldName, object value) => WorkFlowDataSet.SetProperty(GetFlowLinkPropertiesRows(), fieldName, value, () =>
            {
                FlowLinkPropertiesRow row = ((WorkFlowDataSet)Table.DataSet).FlowLinkProperties.NewFlowLinkPropertiesRow();
                row.flowGroupID = flowGroupID;
                row.flowLinkID = id;
                return row;
            });
        }
    }
}
