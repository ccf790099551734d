using System;
using System.Data;
using System.Reflection;
using System.Xml.Serialization;

namespace MelveTor.Web.Structures
{
    public static partial class WebStructureTools
    {
        /// <summary>
        /// Fills the structure's writable members from the row's columns of the same names, the
        /// reverse of AddStructureToDataTable; a column with no such member, or a null value,
        /// leaves the member as it is.
        /// </summary>
        public static ErrorCode FillStructureFromDataRow<T>( out T structure, DataRow row ) where T : new()
        {
            structure = new T();
            object boxed = structure;

            try {
                foreach (DataColumn column in row.Table.Columns) {
                    object value = row[column];
                    if (value == DBNull.Value) {
                        continue;
                    }

                    PropertyInfo pi = GetWritablePropertyInfo( typeof( T ), column.ColumnName );
                    if (pi != null) {
                        pi.SetValue( boxed, ConvertValue( value, pi.PropertyType ), null );
                        continue;
                    }

                    FieldInfo fi = typeof( T ).GetField( column.ColumnName );
                    if (fi != null) {
                        fi.SetValue( boxed, ConvertValue( value, fi.FieldType ) );
                    }
                }
            } catch (Exception ex) {
                return new ErrorCode( false, "FillStructureFromDataRow failed with the following error: " + ex.Message );
            }

            structure = (T)boxed;
            return new ErrorCode( true );
        }

        /// <summary>
        /// The public property of that name that AddStructureToDataTable makes a column of: writable
        /// and not XmlIgnore'd.
        /// </summary>
        private static PropertyInfo GetWritablePropertyInfo( Type type, string name )
        {
            PropertyInfo pi = type.GetProperty( name );
            if (pi == null || !pi.CanWrite || pi.GetCustomAttributes( typeof( XmlIgnoreAttribute ), true ).Length > 0) {
                return null;
            }

            return pi;
        }

        private static object ConvertValue( object value, Type type )
        {
            Type target = Nullable.GetUnderlyingType( type ) ?? type;
            if (target.IsInstanceOfType( value )) {
                return value;
            }

            return target.IsEnum ? Enum.ToObject( target, value ) : Convert.ChangeType( value, target );
        }
    }
}
