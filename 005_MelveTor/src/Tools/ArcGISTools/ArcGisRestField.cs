/*
 * One named, typed value in a record. DataType, which defaults to string, decides which typed
 * getter of ArcGisDataRecord can return RawData.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System;

    public class ArcGisRestField
    {
        public Type DataType { get; private set; }

        public object RawData { get; set; }

        public string FieldName { get; private set; }

        public int MaxLength { get; private set; }

        public ArcGisRestField(ArcGisRestField field)
        {
            // RawData is copied as a reference, so a mutable value object is shared by both
            // fields.
            this.RawData = field.RawData;
            this.FieldName = field.FieldName;
            this.DataType = field.DataType;
            this.MaxLength = field.MaxLength;
        }

        public ArcGisRestField(string fieldName = "", Type outputType = null, int maxLength = -1)
        {
            // RawData starts as "" whatever the DataType; MaxLength -1 is the default when no
            // length is given.
            this.RawData = ""; // raw data is an evil object.
            this.FieldName = fieldName;
            this.DataType = outputType ?? typeof(string);
            this.MaxLength = maxLength;
        }
    }
}
