/*
 * Holds one field-level change to an employee record: the table and field names, the column data
 * type, the old and new values, and the employee id. The id comes from the constructor or the
 * EmployeeId property, and SetChangeData fills the other change fields in one call. GetXmlString
 * and FromXmlString turn an instance into XML text and back through XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace MelveTor.Web.Structures
{
    /// <summary>
    /// This is an individual piece of a request to submit a change to an employee.  Each change request will
    /// consist of 1 - N of these items.
    /// </summary>
    [Serializable]
    public class EmployeeSelfServiceChangeRequest
    {
        /// <summary>
        /// Typed as Object, so the setter's early-return test compares references, not values; the
        /// assignment after it gives the same result either way.
        /// </summary>
        public Object NewValue {
            get {
                return _NewValue;
            }
            set {
                if (_NewValue == value) return;
                _NewValue = value;
            }
        }
        private Object _NewValue;

        public Object OldValue {
            get {
                return _OldValue;
            }
            set {
                if (_OldValue == value) return;
                _OldValue = value;
            }
        }
        private Object _OldValue;

        public String ColumnDataType {
            get {
                return _ColumnDataType;
            }
            set {
                if (_ColumnDataType == value) return;
                _ColumnDataType = value;
            }
        }
        private String _ColumnDataType;

        public String TableName {
            get {
                return _TableName;
            }
            set {
                if (_TableName == value) return;
                _TableName = value;
            }
        }
        private String _TableName;

        public String FieldName {
            get {
                return _FieldName;
            }
            set {
                if (_FieldName == value) return;
                _FieldName = value;
            }
        }
        private String _FieldName;
        
        public long EmployeeId {
            get {
                return _EmployeeId;
            }
            set {
                if (_EmployeeId == value) return;
                _EmployeeId = value;
            }
        }
        private long _EmployeeId;

        public EmployeeSelfServiceChangeRequest(long employeeId)
        {
            EmployeeId = employeeId;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the instance in
        /// FromXmlString; EmployeeId stays 0 until it is set.
        /// </summary>
        public EmployeeSelfServiceChangeRequest() { }

        /// <summary>
        /// The parameters run table, field, data type, old value, new value; nothing checks them,
        /// so swapping oldValue and newValue at a call site records the change backwards.
        /// </summary>
        public void SetChangeData( String tableName, String fieldName, String dataType, Object oldValue, Object newValue )
        {
            NewValue = newValue;
            OldValue = oldValue;
            ColumnDataType = dataType;
            FieldName = fieldName;
            TableName = tableName;
        }

        /// <summary>
        /// Uses the runtime type from GetType, so an instance of a derived class is written under
        /// its own type.
        /// </summary>
        public String GetXmlString()
        {
            using (StringWriter textWriter = new StringWriter()) {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Always reads the XML as EmployeeSelfServiceChangeRequest and passes the deserialized
        /// object through ToType.
        /// </summary>
        public static EmployeeSelfServiceChangeRequest FromXmlString(String xmlString)
        {
            using (StringReader textReader = new StringReader(xmlString)) {
                XmlSerializer serializer = new XmlSerializer(typeof(EmployeeSelfServiceChangeRequest));
                return serializer.Deserialize(textReader).ToType<EmployeeSelfServiceChangeRequest>();
            }
        }
    }
}
