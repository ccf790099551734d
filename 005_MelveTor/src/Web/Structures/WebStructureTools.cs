using System;
using System.Linq;
using MelveTor;
using System.Data;
using MelveTor.Data;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Schema;
using MelveTor.Tools;

namespace MelveTor.Web.Structures
{
    public static partial class WebStructureTools
    {
        /// <summary>
        /// Any failure gives default(T), which is null for reference types, so the reason for the
        /// failure is lost. Use the ErrorCode overloads when the reason matters.
        /// </summary>
        public static T FillStructureFromDataTable<T>( byte[] dataSetBytes ) where T: new()
        {
            DataSet dataSet = new DataSet();

            if (!dataSetBytes.Deserialize( out dataSet ).Success) {
                return default(T);
            }

            // This value is replaced by the out parameter below.
            T resultType = new T();

            if (!FillStructureFromDataTable(out resultType, dataSet).Success) {
                return default(T);
            }

            return resultType;
        }


        /// <summary>
        /// Given a series of variables in a structure as a series of columns from the 0th row of the dataTable, it fills in
        /// the data from that one row into the property/field values for the class, using the type supplied.
        /// 
        /// Note that reverse-engineering a structure by name from the 0th table's 0th column is done, so matching the
        /// column/property/field NAMES must be consistent.
        /// </summary>
        public static ErrorCode FillStructureFromDataTable<T>( out T structure, byte[] dataSetBytes ) where T: new()
        {
            // structure is always assigned, so callers get a new T() even on failure.
            structure = new T();

            DataSet dataSet = new DataSet();

            ErrorCode error = dataSetBytes.Deserialize( out dataSet );

            if (!error.Success) {
                return error;
            }

            return FillStructureFromDataTable<T>( out structure, dataSet );
        }


        /// <summary>
        /// Given a series of variables in a structure as a series of columns from the 0th row of the dataTable, it fills in
        /// the data from that one row into the property/field values for the class, using the type supplied.
        /// 
        /// Note that reverse-engineering a structure by name from the 0th table's 0th column is done, so matching the
        /// column/property/field NAMES must be consistent.
        /// </summary>
        public static ErrorCode FillStructureFromDataTable<T>( out T structure, DataSet dataSet ) where T : new()
        {
            // On every failure path the caller still receives a fresh new T(), not the previous
            // value.
            structure = new T();

            if (dataSet == null) {
                return new ErrorCode(false, "FillStructureFromDataTable Failed: Dataset is NULL");
            }

            // new T() is null only for nullable value types.
            if (structure == null) {
                return new ErrorCode(false, "FillStructureFromDataTable Failed: structure is NULL");
            }

            if (dataSet.Tables.Count == 0) {
                return new ErrorCode(false, "FillStructureFromDataTable Failed: Dataset has no tables");
            }

            // Only row 0 of table 0 is read. Any further rows or tables are ignored.
            if (dataSet.Tables[0].Rows.Count == 0) {
                return new ErrorCode(false, "FillStructureFromDataTable Failed: Dataset's table has no rows");
            }

            return FillStructureFromDataRow<T>( out structure, dataSet.Tables[0].Rows[0] );
        }



        /*
         * This is an alternate approach that should make working with objects stored back and forth in
         * a WebContext more consistent.
         */

        /// <summary>
        /// Takes the supplied structure and converts it into a Dataset and then serializes that dataset
        /// to an array of bytes, which may then be viewed back-and-forth in viewstate without any additional
        /// work.
        /// </summary>
        public static ErrorCode GetDataTableForStructure( Object structure, out Byte[] dataSetBytes )
        {
            // Stays null whenever the ErrorCode reports failure.
            dataSetBytes = null;

            DataSet dataSet;

            ErrorCode result = GetDataTableForStructure( structure, out dataSet );

            if (!result.Success) {
                return result;
            }

            // The schema is included so the column types come back on deserialize. Without it, row
            // 0 could not be mapped back onto typed members.
            dataSetBytes = dataSet.Serialize( MelveTor.Tools.DataSetSerializationOption.IncludeSchema );

            return new ErrorCode(true);
        }



        /// <summary>
        /// Creates a DataSet holding one table with a column per writable member of the structure and a single
        /// row with the structure's values
        /// </summary>
        public static ErrorCode GetDataTableForStructure( Object structure, out DataSet dataSet )
        {
            // Stays null if the structure is null.
            dataSet = null;

            if (structure == null) {
                return new ErrorCode( false, "GetDataTableForStructure Failed: structure is NULL" );
            }

            Type type = structure.GetType();

            // For example, a type named Foo produces a DataSet "FooDataSet" holding a table "Foo".
            dataSet = new DataSet( type.Name + "DataSet" );
            DataTable dataTable = new DataTable( type.Name );

            dataSet.Tables.Add( dataTable );

            return AddStructureToDataTable( new Object[] { structure }, type, dataTable );
        }



        /// <summary>
        /// Every structure is read with the members of the one type given. Passing objects of a
        /// different type makes the reflection calls throw, and the catch below turns that into a
        /// failed ErrorCode.
        /// </summary>
        public static ErrorCode AddStructureToDataTable( Object[] structures, Type type, DataTable table )
        {
            // GetMembers returns public members only, so private state is neither copied to
            // columns nor read back.
            MemberInfo[] members = type.GetMembers();

            try {
                // Add columns first
                for (int i = 0; i < members.Length; i++) {
                    // All columns are created before any row is built, so every row has the same
                    // shape.
                    if (members[i].MemberType == MemberTypes.Field ||
                        members[i].MemberType == MemberTypes.Property) {

                        if (members[i].MemberType == MemberTypes.Property) {
                            PropertyInfo pi = type.GetProperty( members[i].Name );

                            if (pi != null) {
                                
                                Object[] ignore = pi.GetCustomAttributes( typeof( XmlIgnoreAttribute ), true );

                                // These are the same XmlIgnore and writable rules that
                                // GetWritablePropertyInfo applies. Keep them in step so a round
                                // trip restores every column.
                                if (ignore.Length == 0) {
                                    if (pi.CanWrite) {
                                        String columnName = pi.Name;

                                        // Existing columns are kept. An existing column with a
                                        // different type is not changed.
                                        if (!table.Columns.Contains( columnName )) {
                                            // DataColumn rejects Nullable<T> types by throwing.
                                            // That exception ends here as a failed ErrorCode, and
                                            // columns added before the failure remain in the
                                            // table.
                                            table.Columns.Add( new DataColumn( pi.Name, pi.PropertyType ) );
                                        }
                                    }
                                }
                            }
                        } else if (members[i].MemberType == MemberTypes.Field) {
                            FieldInfo fi = type.GetField( members[i].Name );

                            if (fi != null) {
                                String columnName = fi.Name;

                                if (!table.Columns.Contains( columnName )) {
                                    table.Columns.Add( new DataColumn( fi.Name, fi.FieldType ) );
                                }
                            }
                        }
                    }
                }

                // Then add rows
                foreach (var structure in structures) {
                    DataRow row = table.NewRow();

                    foreach (DataColumn column in table.Columns) {
                        // Values are found by column name. Properties are tried before fields, so
                        // a property wins when both share a name.
                        PropertyInfo columnPropertyInfo = type.GetProperty( column.ColumnName );

                        if (columnPropertyInfo != null) {
                            row[column] = columnPropertyInfo.GetValue( structure, null );
                            continue;
                        }

                        FieldInfo columnFieldInfo = type.GetField( column.ColumnName );

                        if (columnFieldInfo != null) {
                            row[column] = columnFieldInfo.GetValue( structure );
                            continue;
                        }
                    }

                    // If an exception occurs, rows added before it stay in the table even though
                    // failure is returned.
                    table.Rows.Add( row );
                }
            } catch (Exception ex) {
                // This message names GetDataTableForStructure even when this method is called
                // directly.
                return new ErrorCode(false, "GetDataTableForStructure failed with the following error: " + ex.Message);
            }

            return new ErrorCode(true);
        }



        /// <summary>
        /// Copies public fields and properties whose name and member kind match on both types.
        /// Anything else is skipped silently.
        /// </summary>
        public static ErrorCode CopyStructureToStructure<TSource, TDestination>( TSource source, TDestination destination ) where TSource: class where TDestination: class
        {
            if (source == null) {
                return new ErrorCode(false, "CopyStructureToStructure() source is NULL");
            }

            if (destination == null) {
                return new ErrorCode(false, "CopyStructureToStructure() destination is NULL");
            }

            try {
                Type sourceType = source.GetType();
                MemberInfo[] sourceMembers = sourceType.GetMembers();

                Type destinationType = destination.GetType();
                MemberInfo[] destinationMembers = destinationType.GetMembers();

                for( int i = 0; i < sourceMembers.Length; i++ ) { 
                    MemberInfo member = sourceMembers[i];

                    // A property on one side and a field of the same name on the other do not
                    // match, and are skipped.
                    if (member.MemberType == MemberTypes.Field ||
                        member.MemberType == MemberTypes.Property) {

                        MemberInfo destinationMember = destinationMembers.FirstOrDefault( m => (m.Name == member.Name) && (m.MemberType == member.MemberType ) );

                        if (destinationMember == null) {
                            // ignore
                            continue;
                        }

                        if (member.MemberType == MemberTypes.Property) {
                            // The source property also needs a setter and no XmlIgnore, because
                            // the same filter is applied to both sides.
                            PropertyInfo sourcePropertyInfo = GetWritablePropertyInfo( sourceType, member );
                            PropertyInfo destinationPropertyInfo = GetWritablePropertyInfo( destinationType, destinationMember );

                            if (sourcePropertyInfo == null || destinationPropertyInfo == null ) {
                                continue;
                            }

                            // Values are assigned without conversion, so matching names with
                            // incompatible types throw. The catch then returns failure after a
                            // partial copy.
                            destinationPropertyInfo.SetValue( destination, sourcePropertyInfo.GetValue( source, null ), null );
                        } else if (member.MemberType == MemberTypes.Field) {
                            FieldInfo sourceFieldInfo = sourceType.GetField( member.Name );
                            FieldInfo destinationFieldInfo = destinationType.GetField( destinationMember.Name );

                            if (sourceFieldInfo == null || destinationFieldInfo == null) {
                                continue;
                            }

                            destinationFieldInfo.SetValue( destination, sourceFieldInfo.GetValue( source ) );
                        }
                    }
                }
            } catch (Exception ex) {
                return new ErrorCode(false, "CopyStructureToStructure failed with the following error: " + ex.Message);
            }

            // Success uses the parameterless ErrorCode.
            return new ErrorCode();
        }


        /// <summary>
        /// Assumes member is a valid type, and consults the "Member.Name" to find/return a matching PropertyInfo object.
        /// Then a series of tests are applied: does it have the XMLIgnore attribute, does it not have a Setter - if it passes
        /// all of the tests it is returned otherwise a NULL
        /// </summary>
        private static PropertyInfo GetWritablePropertyInfo( Type type, MemberInfo member )
        {
            // Looks the property up by name alone, not by the MemberInfo passed in.
            PropertyInfo pi = type.GetProperty( member.Name );

            if (pi == null) {
                return null;
            }

            object[] ignore = pi.GetCustomAttributes( typeof( XmlIgnoreAttribute ), true );

            if (ignore.Length > 0) {
                return null;
            }

            if (!pi.CanWrite) {
                return null;
            }

            return pi;
        }
    }
}
