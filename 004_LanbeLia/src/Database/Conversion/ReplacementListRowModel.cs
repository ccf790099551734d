/*
 * Wraps one DataRow of a replacement list and exposes its columns as typed properties. Each getter
 * and setter passes a column name and type to GetValue or SetValue on that row. The model keeps no
 * copy of the values, so every read and write goes through the wrapped row.
 */
using System;
using System.Data;

namespace LanbeLia.Database.Conversion
{
    public class ReplacementListRowModel
    {
		private DataRow _replacementListRow;
		/// <summary>
		/// Returns the wrapped instance itself, so a caller holding it sees each change made
		/// through the properties below.
		/// </summary>
		public DataRow DataRow
		{
			get { return _replacementListRow; }
		}

		public ReplacementListRowModel(DataRow replacementListRow)
        {
            _replacementListRow = replacementListRow;
        }

        /// <summary>
        /// Each property names its column by a string literal, so these names must match the
        /// columns of the row's table.
        /// </summary>
        public System.Guid Guid
        {
            get { return _replacementListRow.GetValue<System.Guid>("Guid"); }
            set { _replacementListRow.SetValue<System.Guid>("Guid", value); }
        }

		public System.DateTime DateTimeCreated
        {
            get { return _replacementListRow.GetValue<System.DateTime>("DateTimeCreated"); }
            set { _replacementListRow.SetValue<System.DateTime>("DateTimeCreated", value); }
        }

		public System.DateTime DateTimeModified
        {
            get { return _replacementListRow.GetValue<System.DateTime>("DateTimeModified"); }
            set { _replacementListRow.SetValue<System.DateTime>("DateTimeModified", value); }
        }

		public string TableName
        {
            get { return _replacementListRow.GetValue<string>("TableName"); }
            set { _replacementListRow.SetValue<string>("TableName", value); }
        }

		public string ColumnName
        {
            get { return _replacementListRow.GetValue<string>("ColumnName"); }
            set { _replacementListRow.SetValue<string>("ColumnName", value); }
        }

		/// <summary>
		/// Typed as a nullable int, unlike the Guid and DateTime columns, so this property can
		/// carry null.
		/// </summary>
		public int? EnumValue
        {
            get { return _replacementListRow.GetValue<int?>("EnumValue"); }
            set { _replacementListRow.SetValue<int?>("EnumValue", value); }
        }

		public string OldValue
        {
            get { return _replacementListRow.GetValue<string>("OldValue"); }
            set { _replacementListRow.SetValue<string>("OldValue", value); }
        }

		public string NewValue
        {
            get { return _replacementListRow.GetValue<string>("NewValue"); }
            set { _replacementListRow.SetValue<string>("NewValue", value); }
        }
    }
}
