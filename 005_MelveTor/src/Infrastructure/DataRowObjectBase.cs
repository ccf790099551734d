using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using MelveTor.Infrastructure.PropertySynchronization;

namespace MelveTor.Infrastructure
{
    /// <summary>
    /// An object whose public properties mirror the columns of a DataRow: a column maps to the
    /// property of the same name (ignoring case), and a column with no property is kept in
    /// ExtendedRowData.
    /// </summary>
    public abstract class DataRowObjectBase : IDataRowObject
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyValueSetEventHandler PropertyValueSetEvent;

        public Dictionary<string, object> ExtendedRowData { get; set; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private PropertyInfo GetPropertyInfo(string propertyName)
        {
            PropertyInfo property = GetType().GetProperty(propertyName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
            return property != null && property.Name != "ExtendedRowData" && property.GetIndexParameters().Length == 0 ? property : null;
        }

        public object GetPropertyValue(string propertyName)
        {
            PropertyInfo property = GetPropertyInfo(propertyName);
            if (property != null)
                return property.GetValue(this, null);
            object value;
            return ExtendedRowData.TryGetValue(propertyName, out value) ? value : null;
        }

        /// <summary>
        /// Converts the value to the property's type; a name with no writable property goes to
        /// ExtendedRowData.
        /// </summary>
        public void SetPropertyValue(string propertyName, object value)
        {
            PropertyInfo property = GetPropertyInfo(propertyName);
            if (property != null && property.CanWrite)
                property.SetValue(this, value.ToType(property.PropertyType), null);
            else
                ExtendedRowData[propertyName] = value == DBNull.Value ? null : value;
        }

        public void UpdatePropertiesFromDataRow(DataRow dataRow)
        {
            foreach (DataColumn column in dataRow.Table.Columns)
                SetPropertyValueFromDataRow(column.ColumnName, dataRow[column]);
        }

        public void UpdateDataRowFromProperties(DataRow dataRow)
        {
            foreach (DataColumn column in dataRow.Table.Columns)
            {
                if (GetPropertyInfo(column.ColumnName) != null || ExtendedRowData.ContainsKey(column.ColumnName))
                    SetDataRowDataColumnValue(dataRow, column, GetPropertyValue(column.ColumnName));
            }
        }

        /// <summary>
        /// Null is stored as DBNull; read-only columns are left as they are.
        /// </summary>
        public virtual void SetDataRowDataColumnValue(DataRow dataRow, DataColumn dataColumn, object value)
        {
            if (dataColumn.ReadOnly)
                return;
            object newValue = value ?? DBNull.Value;
            if (!Equals(dataRow[dataColumn], newValue))
                dataRow[dataColumn] = newValue;
        }

        public virtual void SetPropertyValueFromDataRow(string propertyName, object value)
        {
            SetPropertyValue(propertyName, value == DBNull.Value ? null : value);
        }

        protected virtual void OnPropertyValueSet(string propertyName, object value)
        {
            PropertyValueSetEvent?.Invoke(this, new PropertyValueSetEventArgs(propertyName, value));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
