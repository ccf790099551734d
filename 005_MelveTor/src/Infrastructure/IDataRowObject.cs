/*
 * Contract for objects whose properties mirror a DataRow, with methods to copy values from row to
 * properties and back, set a single column or property, and keep extra row data in a name-keyed
 * dictionary. PropertyValueSetEvent uses the PropertyValueSetEventHandler signature.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using MelveTor.Infrastructure.PropertySynchronization;
using Newtonsoft.Json;

namespace MelveTor.Infrastructure
{
    public interface IDataRowObject : IPropertySynchronizable, INotifyPropertyChanged
    {
        event PropertyValueSetEventHandler PropertyValueSetEvent;

        Dictionary<string, object> ExtendedRowData { get; set; }

        void UpdatePropertiesFromDataRow(DataRow dataRow);
        void UpdateDataRowFromProperties(DataRow dataRow);
        void SetDataRowDataColumnValue(DataRow dataRow, DataColumn dataColumn, object value);
        void SetPropertyValueFromDataRow(string propertyName, object value);
    }
}
