/*
 * Exposes one row of ArcGIS REST results as an IDataRecord, so code that reads ADO.NET records can
 * consume it, with an optional SqlGeometry attached. Values live in the ArcGisRestField list the
 * caller passes in. The list is held by reference, so GetFieldList returns that same list and
 * changes to it show up in the record. Typed getters go through Get<T>, which hands back the raw
 * value only when the field's declared DataType is exactly T. Name lookup ignores case. Byte and
 * char streams, nested readers and GetValues throw NotSupportedException.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    
    using Microsoft.SqlServer.Types;

    public class ArcGisDataRecord : IDataRecord
    {
        // Data
        protected List<ArcGisRestField> fields;

        public int FieldCount
        {
            get
            {
                return this.fields.Count;

            }
        }


        public object this[string name]
        {
            get
            {
                // look up the ordinal
                var i = this.GetOrdinal(name);
                // A name that matches no field yields null instead of an exception, so callers
                // cannot tell a missing column from a field whose RawData is null.
                return i < 0 ? null : this[i];
            }
        }

        public object this[int i]
        {
            get
            {
                return this.fields[i].RawData;
            }
        }

        /// <summary>
        /// Null when the one-argument constructor is used; the STX/STY getters then report 0.
        /// </summary>
        public SqlGeometry Geometry { get; set; }

        public ArcGisDataRecord(List<ArcGisRestField> fieldList)
        {
            this.fields = fieldList;
            this.Geometry = null;
        }

        public ArcGisDataRecord(List<ArcGisRestField> fieldList, SqlGeometry geometry)
            : this(fieldList)
        {

            this.Geometry = geometry;

        }

        public bool GetBoolean(int i)
        {
            return this.Get<bool>(i);
        }

        public byte GetByte(int i)
        {
            return this.Get<byte>(i);
        }

        /// <summary>
        /// Unsupported
        /// </summary>
        /// <param name="i"></param>
        /// <param name="fieldOffset"></param>
        /// <param name="buffer"></param>
        /// <param name="bufferoffset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new System.NotSupportedException();
        }

        public char GetChar(int i)
        {
            return this.Get<char>(i);
        }

        /// <summary>
        /// Unsupported
        /// </summary>
        /// <param name="i"></param>
        /// <param name="fieldoffset"></param>
        /// <param name="buffer"></param>
        /// <param name="bufferoffset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Unsupported
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public IDataReader GetData(int i)
        {
            throw new System.NotSupportedException();
        }

        public string GetDataTypeName(int i)
        {
            // Reports the CLR type's short name, such as "String" or "Int32", not a database type
            // name.
            return this.GetFieldType(i).Name;
        }

        public System.DateTime GetDateTime(int i)
        {
            return this.Get<System.DateTime>(i);
        }

        public decimal GetDecimal(int i)
        {
            return this.Get<decimal>(i);
        }

        public double GetDouble(int i)
        {
            return this.Get<double>(i);
        }

        public System.Type GetFieldType(int i)
        {
            return this.fields[i].DataType;
        }

        public float GetFloat(int i)
        {
            return this.Get<float>(i);
        }

        public System.Guid GetGuid(int i)
        {
            return this.Get<System.Guid>(i);
        }

        public short GetInt16(int i)
        {
            return this.Get<short>(i);
        }

        public int GetInt32(int i)
        {
            return this.Get<int>(i);
        }

        public long GetInt64(int i)
        {
            return this.Get<long>(i);
        }

        public string GetName(int i)
        {
            if (this.fields[i].FieldName.EqualsIgnoreCase("UNIT") && 
                this.fields[i].RawData.ToString().EndsWith("-"))
            {
                System.Console.WriteLine("blah");
            }
            return this.fields[i].FieldName;
        }

        public int GetOrdinal(string name)
        {
            var field = this.fields.FirstOrDefault(f => f.FieldName.EqualsIgnoreCase(name));
            // The match ignores case and takes the first field with that name, so with duplicate
            // names the earlier ordinal wins; -1 means no match.
            return field == null ? -1 : this.fields.IndexOf(field);

        }

        public string GetString(int i)
        {
            return this.Get<string>(i);
        }

        public object GetValue(int i)
        {
            return this.fields[i].RawData;
        }

        /// <summary>
        /// Unsupported
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public int GetValues(object[] values)
        {
            throw new System.NotSupportedException();
        }

        public bool IsDBNull(int i)
        {
            // True only when RawData is DBNull.Value; a null RawData or the constructor's default
            // "" reads as not null.
            return System.Convert.IsDBNull(this.fields[i].RawData);
        }

        public List<ArcGisRestField> GetFieldList()
        {
            return this.fields;
        }

        public double GetGeometrySTX()
        {
            // With no geometry attached, both coordinate getters return 0, which cannot be told
            // apart from a real coordinate of 0.
            return this.Geometry != null ? (double)this.Geometry.STX : 0;
        }

        public double GetGeometrySTY()
        {
            return this.Geometry != null ? (double)this.Geometry.STY : 0;
        }

        protected T Get<T>(int i)
        {
            // There is no conversion. Example: a field with DataType int and RawData 5 gives
            // GetInt32 5, but GetInt64 and GetDouble 0. When the types do match but the value is
            // not really a T, such as the default "" on an int field, the cast throws
            // InvalidCastException.
            return this.fields[i].DataType != typeof(T) ? default(T) : (T)this.fields[i].RawData;
        }
    }
}
