/*
 * Turns a ClassInfo into SQL Server CREATE TABLE text: an identity id column, then one or more
 * columns per field, then a unique index on id. GenerateScript walks the fields in order, can fold
 * underscores out of each name, maps C++-style type names to SQL types, and picks a column form
 * from the type and size. It writes the new name and type back into each FieldInformation, so a
 * second call works on fields that are already changed.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace MelveTor.DataBase.Conversions.MSSQL
{
    public class ScriptGenerator
    {
        /// <summary>
        /// Defaults to true; ClassToScriptHelper turns it off, so its prefixed names keep their
        /// underscores.
        /// </summary>
        public bool ModifyUnderscores
        {
            get { return _ModifyUnderscores; }
            set
            {
                if (_ModifyUnderscores == value) return;
                _ModifyUnderscores = value;
            }
        }

        private ClassInfo classObject;
        private bool _ModifyUnderscores = true;

        public ScriptGenerator(ClassInfo classObject)
        {
            this.classObject = classObject;
        }

        public string GenerateScript()
        {
            StringBuilder sqlCreateScript = new StringBuilder();
            sqlCreateScript.Append("CREATE TABLE ");
            sqlCreateScript.Append(classObject.ClassName.Trim());
            // The id column line already ends with a comma, so the first field column needs no
            // separator.
            sqlCreateScript.Append("(id INT IDENTITY (1,1) NOT NULL, \n");
            bool first = true;
            foreach (object field in classObject.Fields.ToArray())
            {
                // columnStart and separatorEnd let a field that adds no column be undone, by
                // cutting the separator off again at the end of the pass.
                int columnStart = sqlCreateScript.Length;
                if (!first)
                {
                    sqlCreateScript.Append(",\n ");
                }
                int separatorEnd = sqlCreateScript.Length;
                FieldInformation fieldInformation = (FieldInformation)field;
                // With ModifyUnderscores on, each underscore is removed and the following part is
                // capitalized, with the rest made lower case. Example: ORDER_DATE becomes
                // ORDERDate. A trailing underscore is just removed.
                Int32 lookForIndex = fieldInformation.FieldName.IndexOf("_");
                string fName = fieldInformation.FieldName;
                if (ModifyUnderscores)
                {
                    // Each pass removes one underscore, so the loop ends; for a_b_c the passes
                    // give aB_c and then aBC.
                    while (lookForIndex >= 0)
                    {
                        string p1 = fName.Substring(0, lookForIndex);
                        string p2 = fName.Substring(lookForIndex + 1);
                        string start = p2.Length > 0 ? p2.Substring(0, 1).ToUpper() : string.Empty;
                        string last = p2.Length > 0 ? p2.Substring(1).ToLower() : string.Empty;
                        p2 = start + last;
                        fName = p1 + p2;
                        lookForIndex = fName.IndexOf("_");
                    }
                }
                // Written back even when unchanged, so the FieldInformation keeps the folded name
                // after the script is built.
                fieldInformation.FieldName = fName;

                // Only these names are rewritten, for example tUnsigned8 to tinyint; any other
                // type name goes on unchanged to the checks below.
                switch (fieldInformation.FieldTypeName.Trim().ToUpper())
                {
                    case "UNSIGNED CHAR" : fieldInformation.SetFieldType("char"); break;
                    case "UNSIGNED SHORT": fieldInformation.SetFieldType("smallint"); break;
                    case "UNSIGNED LONG": fieldInformation.SetFieldType("int"); break;
                    case "UNSIGNED INT": fieldInformation.SetFieldType("bigint"); break;
                    case "UNSIGNED FLOAT": fieldInformation.SetFieldType("decimal"); break;
                    case "TBOOLEAN": fieldInformation.SetFieldType("bit"); break;
                    case "TSIGNED8": fieldInformation.SetFieldType("char"); break;
                    case "TSIGNED16" : fieldInformation.SetFieldType("smallint"); break;
                    case "TSIGNED32": fieldInformation.SetFieldType("int"); break;
                    case "TSIGNED64": fieldInformation.SetFieldType("bigint"); break;
                    case "TUNSIGNED8": fieldInformation.SetFieldType("tinyint"); break;
                    case "TUNSIGNED16": fieldInformation.SetFieldType("smallint"); break;
                    case "TUNSIGNED32": fieldInformation.SetFieldType("bigint"); break;
                    case "TUNSIGNED64": fieldInformation.SetFieldType("bigint"); break;
                    case "TFLOAT32": fieldInformation.SetFieldType("float"); break;
                    case "TFLOAT64": fieldInformation.SetFieldType("float"); break;
                }
                
                //the space is not needed in the database
                if (!fieldInformation.FieldName.ToLower().CompareTo("space").Equals(0))
                {
                    //if the field type is a string / char array (a byte array is text too)
                    if ((fieldInformation.FieldTypeName.ToUpper().IndexOf("CHAR") >= 0 || fieldInformation.FieldTypeName.ToUpper().Equals("BYTE")) &&
                        fieldInformation.FieldSize > 1)
                    {
                        // if the field is a date or a time then use the datetime data type.
                        if (fieldInformation.FieldSize == 4 && fieldInformation.FieldName.ToUpper().IndexOf("DATE") >= 0)
                        {
                            // A four-byte char field whose name contains DATE or TIME becomes
                            // datetime; any other size keeps it a string.
                            sqlCreateScript.Append(fieldInformation.FieldName + " datetime ");
                        }
                        else if (fieldInformation.FieldSize == 4 && fieldInformation.FieldName.ToUpper().IndexOf("TIME") >= 0)
                        {
                            sqlCreateScript.Append(fieldInformation.FieldName + " datetime ");
                        }
                        else if (fieldInformation.FieldTypeName.Trim().ToUpper() == "UNSIGNED CHAR")
                        {
                            int fieldSize = 2;
                            sqlCreateScript.Append(fieldInformation.FieldName + " VARCHAR(" + fieldSize.ToString() + ")");
                        }
                        else
                        {
                            // The column is one shorter than the field: a char field of size 21
                            // gives VARCHAR(20).
                            sqlCreateScript.Append(fieldInformation.FieldName + " VARCHAR(" + (fieldInformation.FieldSize - 1).ToString() + ") ");
                        }
                    }//if the field type is a primitive .net type 
                    else if (GetNonCustomDataTypes().Contains(fieldInformation.FieldTypeName.Trim().ToLower()) || IsRemappedSqlType(fieldInformation.FieldTypeName))
                    {
                        // Reached for single-value types and for char or byte with size 0 or 1,
                        // which become CHAR(1).
                        string fieldTypeTemp = string.Empty;
                        if (fieldInformation.FieldTypeName.ToUpper().Equals("BYTE") || fieldInformation.FieldTypeName.ToUpper().Equals("CHAR"))
                        {
                            if (fieldInformation.FieldSize == 1 || fieldInformation.FieldSize == 0)
                            {
                                fieldTypeTemp = "CHAR(1)";
                            }
                        }
                        // These tests run after the CHAR(1) test and none of them match byte or
                        // char, so that result is kept.
                        if (fieldInformation.FieldTypeName.ToUpper().Equals("ULONG") || fieldInformation.FieldTypeName.ToUpper().Equals("INT64") ||
                            fieldInformation.FieldTypeName.ToUpper().Equals("UINT32") || fieldInformation.FieldTypeName.ToUpper().Equals("UINT64"))
                        {
                            fieldTypeTemp = "bigint";
                        }
                        else if (fieldInformation.FieldTypeName.ToUpper().Equals("USHORT") || fieldInformation.FieldTypeName.ToUpper().Equals("UINT16"))
                        {
                            fieldTypeTemp = "smallint";
                        }
                        else if (fieldInformation.FieldTypeName.ToUpper().Equals("SHORT") || fieldInformation.FieldTypeName.ToUpper().Equals("INT16"))
                        {
                            fieldTypeTemp = "smallint";
                        }
                        else if (fieldInformation.FieldTypeName.ToUpper().Equals("DOUBLE") ||
                        fieldInformation.FieldTypeName.ToUpper().Equals("FLOAT") ||
                        fieldInformation.FieldTypeName.ToUpper().Equals("SINGLE"))
                        {
                            fieldTypeTemp = "float";
                        }
                        else if (fieldInformation.FieldTypeName.ToUpper().Equals("LONG"))
                        {
                            fieldTypeTemp = "int";
                        }
                        else if (fieldInformation.FieldTypeName.ToUpper().Equals("INT") || fieldInformation.FieldTypeName.ToUpper().Equals("INT32"))
                        {
                            fieldTypeTemp = "int";
                        }
                        else if (IsRemappedSqlType(fieldInformation.FieldTypeName))
                        {
                            // Names the switch already mapped, such as smallint or bit, are used
                            // as they are.
                            fieldTypeTemp = fieldInformation.FieldTypeName.Trim().ToLower();
                        }
                        // A listed type that matches no branch, such as uint, leaves fieldTypeTemp
                        // empty and produces no column.
                        if (!string.IsNullOrEmpty(fieldTypeTemp))
                        {
                            if (fieldInformation.FieldSize <= 1)
                            {
                                sqlCreateScript.Append(fieldInformation.FieldName + " " + fieldTypeTemp + " ");
                            }
                            else
                            {
                                // Sizes above 1 on a numeric type give one column per element: an
                                // int named vals with size 3 gives vals_0 int, vals_1 int and
                                // vals_2 int.
                                for (Int32 idNum = 0; idNum < fieldInformation.FieldSize; idNum++)
                                {
                                    sqlCreateScript.Append(fieldInformation.FieldName + "_" + idNum.ToString() + " " + fieldTypeTemp + " ");
                                    if (idNum < fieldInformation.FieldSize - 1)
                                    {
                                        sqlCreateScript.Append(", ");
                                    }
                                }
                            }
                        }
                    }
                }
                // Nothing was written after the separator, for example for a field named space or
                // an unmapped type, so the separator is removed and first keeps its value.
                if (sqlCreateScript.Length == separatorEnd)
                {
                    sqlCreateScript.Length = columnStart;
                }
                else
                {
                    first = false;
                }
            }
            // Closes the column list; the index statement follows in the same string, separated
            // only by a newline.
            sqlCreateScript.Append(")\n ");

            // The index is always on the identity column and always named UK_id.
            sqlCreateScript.Append("CREATE UNIQUE INDEX UK_id ON " + classObject.ClassName + " (id ASC)");

            return sqlCreateScript.ToString();
        }

        /// <summary>
        /// Recognizes the SQL type names that the switch in GenerateScript produces and that
        /// GetNonCustomDataTypes does not list, so such fields still reach the numeric branch.
        /// </summary>
        private static bool IsRemappedSqlType(string typeName)
        {
            switch (typeName.Trim().ToLower())
            {
                case "smallint":
                case "bigint":
                case "tinyint":
                case "bit":
                case "decimal":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds a new list on every call; GenerateScript checks it with Contains against the
        /// lowercased, trimmed type name.
        /// </summary>
        public static ArrayList GetNonCustomDataTypes()
        {
            ArrayList primitiveDataTypes = new ArrayList();
            primitiveDataTypes.Add("int");
            primitiveDataTypes.Add("int64");
            primitiveDataTypes.Add("uint64");
            primitiveDataTypes.Add("char");
            primitiveDataTypes.Add("double");
            primitiveDataTypes.Add("long");
            primitiveDataTypes.Add("float");
            primitiveDataTypes.Add("single");
            primitiveDataTypes.Add("byte");
            primitiveDataTypes.Add("int32");
            primitiveDataTypes.Add("int16");
            primitiveDataTypes.Add("uint32");
            primitiveDataTypes.Add("uint16");
            primitiveDataTypes.Add("short");
            primitiveDataTypes.Add("unsigned int");
            primitiveDataTypes.Add("unsigned char");
            primitiveDataTypes.Add("unsigned float");
            primitiveDataTypes.Add("unsigned long");
            primitiveDataTypes.Add("unsigned short");
            primitiveDataTypes.Add("uint");
            primitiveDataTypes.Add("uchar");
            primitiveDataTypes.Add("ufloat");
            primitiveDataTypes.Add("ulong");
            primitiveDataTypes.Add("ushort");
            primitiveDataTypes.Add("tBoolean");
            primitiveDataTypes.Add("tSigned8");
            primitiveDataTypes.Add("tSigned16");
            primitiveDataTypes.Add("tSigned32");
            primitiveDataTypes.Add("tSigned64");
            primitiveDataTypes.Add("tUnsigned8");
            primitiveDataTypes.Add("tUnsigned16");
            primitiveDataTypes.Add("tUnsigned32");
            primitiveDataTypes.Add("tUnsigned64");
            primitiveDataTypes.Add("tFloat32");
            primitiveDataTypes.Add("tFloat64");
            primitiveDataTypes.Add("tFloat80");
            return primitiveDataTypes;
        }
    }
}
