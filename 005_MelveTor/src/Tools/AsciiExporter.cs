/*
 * Writes the rows of a query to a delimited or fixed-width text file. Run opens its own writer on
 * FileAndPath, and GatherAndExtractData loads a DataTable and keeps or drops each column by the
 * include/exclude list stored under TableName. Each kept value is formatted by
 * HandleCustomColumnSettings from the attributes registered for that table and lowercased column,
 * then delimited, quoted or padded, giving one line per row. A separate path, OpenFile, the two
 * stream writers and CloseFile or Dispose, shares privateWriter so callers can build lines
 * themselves, for example with the string overload of AppendDataRowColumnToBuffer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MelveTor.Data;
using System.IO;

namespace MelveTor.Tools
{
   public class AsciiExporter : IDisposable
   {
      /// <summary>
      /// Separates fields in delimited mode only; it defaults to a comma, and fixed-width output
      /// never contains it.
      /// </summary>
      string _AsciiDelimiter = ",";
      #region Properties
      public string AsciiDelimiter
      {
         get { return this._AsciiDelimiter; }
         set
         {
            if (this._AsciiDelimiter == value)
            {
               return;
            }

            this._AsciiDelimiter = value;
         }
      }

      private string _FileAndPath;
      public string FileAndPath
      {
         get { return this._FileAndPath; }
      }

      private ExportFieldsType _ExportFieldsType;
      public ExportFieldsType ExportFieldsType
      {
         get { return this._ExportFieldsType; }
      }

      /// <summary>
      /// Maps a table name to column names, compared case-sensitively; with
      /// ExportFieldsType.Inclusive only listed columns are written, with any other type listed
      /// columns are skipped.
      /// </summary>
      Dictionary<string, List<string>> includeExcludeCollection = new Dictionary<string, List<string>>();
      /// <summary>
      /// Maps a table name, then a lowercased column name, to formatting attributes; table keys are
      /// compared exactly as given, so they must match TableName.
      /// </summary>
      Dictionary<string, Dictionary<string, CustomColumnAttributes>> customColumns = new Dictionary<string, Dictionary<string, CustomColumnAttributes>>();


      /// <summary>
      /// The export looks up both dictionaries with this value rather than the DataTable's own
      /// name, so it must equal the table names used when registering fields and attributes.
      /// </summary>
      private string _TableName;
      public string TableName
      {
         get { return this._TableName; }
         set
         {
            if (this._TableName == value) { return; }

            this._TableName = value;
         }
      }

      /// <summary>
      /// Overrides both UseQuotesOnAllFields and the default quoting of string columns in the
      /// DataTable overload; the string overload quotes regardless of either flag.
      /// </summary>
      public bool NeverUseQuotes { get; set; }

      private bool _UseQuotesOnAllFields = false;
      public bool UseQuotesOnAllFields
      {
         get { return this._UseQuotesOnAllFields; }
         set
         {
            if (this._UseQuotesOnAllFields == value) { return; }

            this._UseQuotesOnAllFields = value;
         }
      }
      #endregion

      bool isFixedWidth;
      // The line that took the last field: the next field on it is separated even when that field was empty.
      StringBuilder lineWithField;

      #region Constructors
      public AsciiExporter(string fileAndPath, string tableName, ExportFieldsType exportFieldsType, bool isFixedWidth)
      {
         this._TableName = tableName;
         this._FileAndPath = fileAndPath;
         this._ExportFieldsType = exportFieldsType;
         this.isFixedWidth = isFixedWidth;
      }
      #endregion

      #region Methods
      /// <summary>
      /// A repeated column name is ignored, so each table's list holds each name once.
      /// </summary>
      public void AddInclusionExclusionField(string tableName, string columnName)
      {
         if (!this.includeExcludeCollection.ContainsKey(tableName))
         {
            this.includeExcludeCollection.Add(tableName, new List<string>());
         }

         if (!this.includeExcludeCollection[tableName].Contains(columnName))
         {
            this.includeExcludeCollection[tableName].Add(columnName);
         }
      }

      /// <summary>
      /// Returns null if either key is missing; column keys were stored lowercased, so the name
      /// must be given in lowercase to be found.
      /// </summary>
      public CustomColumnAttributes GetAttribute(string tableName, string columnName)
      {
         if (this.customColumns.ContainsKey(tableName) && this.customColumns[tableName].ContainsKey(columnName))
         {
            return this.customColumns[tableName][columnName];
         }

         return null;
      }

      /// <summary>
      /// One attribute per schema column: an index column's CellFormat wins, otherwise DateTime
      /// gets MM/dd/yyyy, Double gets n2 and other types get no format. MaxLength becomes the fixed
      /// length; DataColumn reports -1 when no limit is set. Columns that already have an attribute
      /// keep it.
      /// </summary>
      public void AddColumnAttributesFromSchema(TableInformation tableInformation, DataTable schemaTable)
      {
         foreach (DataColumn col in schemaTable.Columns)
         {
            string fieldFormat = null;
            if (tableInformation.IndexColumns.ContainsKey(col.ColumnName))
            {
               fieldFormat = tableInformation.IndexColumns[col.ColumnName].CellFormat;
            }
            else if (col.DataType == typeof(DateTime))
            {
               fieldFormat = "MM/dd/yyyy";
            }
            else if (col.DataType == typeof(Double))
            {
               fieldFormat = "n2";
            }

            AddCustomColumnAttribute(new CustomColumnAttributes(tableInformation.TableName, col.ColumnName, fieldFormat, col.MaxLength));
         }
      }

      /// <summary>
      /// The first attribute registered for a table and column wins unless overrideExisting is
      /// true, so calling AddColumnAttributesFromSchema first makes later custom attributes for the
      /// same columns ignored by default.
      /// </summary>
      public void AddCustomColumnAttribute(CustomColumnAttributes columnAttribute, bool overrideExisting = false)
      {
         if (!this.customColumns.ContainsKey(columnAttribute.TableName))
         {
            this.customColumns.Add(columnAttribute.TableName, new Dictionary<string, CustomColumnAttributes>());
         }

         if (!this.customColumns[columnAttribute.TableName].ContainsKey(columnAttribute.ColumnName.ToLower()))
         {
            this.customColumns[columnAttribute.TableName].Add(columnAttribute.ColumnName.ToLower(), columnAttribute);
         }
         else
         {
            if (overrideExisting)
            {
               this.customColumns[columnAttribute.TableName][columnAttribute.ColumnName.ToLower()] = columnAttribute;
            }
         }
      }

      /// <summary>
      /// Creates or overwrites the file for WriteLineToStream and WriteToStream; any exception is
      /// swallowed and reported as a failed ErrorCode naming only the path.
      /// </summary>
      public virtual ErrorCode OpenFile()
      {
         try
         {
            this.privateWriter = new System.IO.StreamWriter(this._FileAndPath);
            return new ErrorCode();
         }
         catch (Exception)
         {
            return new ErrorCode(false, "Failed to open file " + this._FileAndPath);
         }
      }

      public void CloseFile()
      {
         Cleanup();
      }

      public void Dispose()
      {
         Cleanup();
      }
      /// <summary>
      /// Opens a writer of its own, so it needs no OpenFile call and overwrites the file. Any
      /// failure in the query or writing becomes a failed ErrorCode whose details hold the message
      /// and inner messages without a stack trace.
      /// </summary>
      public ErrorCode Run(DatabaseConnectionInformation connectionInformation, string queryString)
		{
			try
			{
				using (System.IO.StreamWriter writer = new System.IO.StreamWriter(this._FileAndPath))
				{
					GatherAndExtractData(connectionInformation, queryString, writer);

					writer.Close();
				}
			}
			catch (Exception ex)
			{
				return new ErrorCode(false, "Error exporting data", ExceptionTools.GetExceptionDetailsString(ex, null));
			}

			return new ErrorCode(true);
		}

      /// <summary>
      /// Nulls the writer after closing it, so CloseFile and Dispose may both be called, and later
      /// stream writes become silent no-ops.
      /// </summary>
      protected virtual void Cleanup()
      {
         if (this.privateWriter != null)
         {
            this.privateWriter.Close();
            this.privateWriter.Dispose();
            this.privateWriter = null;
         }
      }

      /// <summary>
      /// Every row gets a fresh StringBuilder, which never equals lineWithField, so no line starts
      /// with a delimiter.
      /// </summary>
      private void GatherAndExtractData(DatabaseConnectionInformation connectionInformation, string queryString, StreamWriter writer)
      {
         DataTable dt = DataTools.GetDataTable(connectionInformation, queryString);
         foreach (DataRow row in dt.Rows)
         {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn col in dt.Columns)
            {
               // If no list exists for TableName, every column is skipped and each row writes an
               // empty line.
               if (this.ExportFieldsType == ExportFieldsType.Inclusive)
               {
                  if (!this.includeExcludeCollection.ContainsKey(this.TableName))
                  {
                     continue;
                  }
                  else if (!this.includeExcludeCollection[this.TableName].Contains(col.ColumnName))
                  {
                     continue;
                  }
               }
               else
               {
                  if (this.includeExcludeCollection.ContainsKey(this.TableName)
                      && this.includeExcludeCollection[this.TableName].Contains(col.ColumnName))
                  {
                     continue;
                  }
               }

               AppendDataRowColumnToBuffer(dt, row, sb, col);
            }
            // Writes through the writer passed in by Run, not through privateWriter.
            writer.WriteLine(sb.ToString());
         }
      }

      /// <summary>
      /// Quotes every delimited value, ignoring NeverUseQuotes and the column type; fixed-width
      /// mode appends the text unchanged.
      /// </summary>
      public void AppendDataRowColumnToBuffer(StringBuilder sb, string asciiData)
      {
         if(this.isFixedWidth)
         {
            sb.Append(asciiData);
            return;
         }

         if (!string.IsNullOrEmpty(asciiData))
         {
            asciiData = asciiData.Replace("\"", "\"\"");
         }

         // For example, appending "" then "x" to a new line gives "","x": the comma comes from the
         // first field's length, or from lineWithField when that field added nothing.
         if (sb.Length > 0 || sb == this.lineWithField)
         {
            sb.Append(this.AsciiDelimiter);
         }
         this.lineWithField = sb;

         sb.Append("\"" + asciiData + "\"");
      }

      public void AppendDataRowColumnToBuffer(DataTable table, DataRow row, StringBuilder sb, DataColumn column)
      {
         // Plain text of the cell; HandleCustomColumnSettings replaces it only when an attribute
         // matches.
         string asciiData = DataTools.ToType<string>(row[column]);
         asciiData = HandleCustomColumnSettings(table, row, column, asciiData);

         // Fixed-width values skip escaping, delimiters and quotes; any padding comes from the
         // column's FixedLength in HandleCustomColumnSettings.
         if (this.isFixedWidth)
         {
            sb.Append(asciiData);
            return;
         }

         // Embedded quotes are doubled even when the field is later left unquoted: ab"c becomes
         // ab""c.
         if (!string.IsNullOrEmpty(asciiData))
         {
            asciiData = asciiData.Replace("\"", "\"\"");
         }

         // With NeverUseQuotes, an empty first field appends nothing but still sets lineWithField,
         // so a following "x" gives ",x" instead of "x".
         if (sb.Length > 0 || sb == this.lineWithField)
         {
            sb.Append(this.AsciiDelimiter);
         }
         this.lineWithField = sb;

         // Strings, or every column when UseQuotesOnAllFields is set, are quoted unless
         // NeverUseQuotes is on; a quoted value returns early, and other cases fall through to
         // plain text.
         if (column.DataType == typeof(string) || this.UseQuotesOnAllFields)
         {
            if (!this.NeverUseQuotes)
            {
               sb.Append("\"" + asciiData + "\"");
               return;
            }
         }

         sb.Append(asciiData);
      }

      /// <summary>
      /// Drops the line silently when OpenFile has not succeeded or the file was already closed.
      /// </summary>
      public virtual void WriteLineToStream(string line)
      {
         if (this.privateWriter == null)
         {
            return;
         }

         this.privateWriter.WriteLine(line);
      }

      public virtual void WriteToStream(string text)
      {
         if (this.privateWriter == null)
         {
            return;
         }

         this.privateWriter.Write(text);
      }
      #endregion

      public string HandleCustomColumnSettings(DataTable table, DataRow row, DataColumn column, string asciiData)
      {
         string columnName = column.ColumnName.ToLower();
         if (this.customColumns.ContainsKey(this.TableName)
            && this.customColumns[this.TableName].ContainsKey(columnName))
         {
            CustomColumnAttributes attribute = this.customColumns[this.TableName][columnName];
            // Converting to the column's own type first lets the casts below match; asciiData is
            // then reset from this value before any type-specific formatting.
            object data = DataTools.ToType(row[column], column.DataType);

            asciiData = DataTools.ToType<string>(data);

            // DateTime precedence is FormatString, then DateFormatString, then MM-dd-yyyy; a null
            // or empty format counts as unset.
            if (column.DataType == typeof(DateTime))
            {
               if (!string.IsNullOrEmpty(attribute.FormatString))
               {
                  asciiData = ((DateTime)data).ToString(attribute.FormatString);
               }
               else if (!string.IsNullOrEmpty(attribute.DateFormatString))
               {
                  asciiData = ((DateTime)data).ToString(attribute.DateFormatString);
               }
               else
               {
                  asciiData = ((DateTime)data).ToString("MM-dd-yyyy");
               }
            }
            else if (column.DataType == typeof(string))
            {
               // FormatString is a composite format with the value as {0}, e.g. "[{0}]" turns ab
               // into [ab]; otherwise fixed width pads to FixedLength, left-aligned unless Right:
               // ab at 5 gives "ab   ".
               if (!string.IsNullOrEmpty(attribute.FormatString))
               {
                  asciiData = string.Format(attribute.FormatString, asciiData);
               }
               else if (this.isFixedWidth == true)
               {
                  string format = "{0, -" + attribute.FixedLength.ToString() + "}";
                  if (attribute.Alignment == ColumnAlignment.Right)
                  {
                     format = "{0, " + attribute.FixedLength.ToString() + "}";
                  }

                  asciiData = string.Format(format, asciiData);
               }
            }
            else if (column.DataType == typeof(long) || column.DataType == typeof(int) || column.DataType == typeof(short))
            {
               if (!string.IsNullOrEmpty(attribute.FormatString))
               {
                  asciiData = Convert.ToInt64(data).ToString(attribute.FormatString);
               }
               else if (this.isFixedWidth == true)
               {
                  // Integers align right unless Left, the opposite of strings; f0 drops decimals,
                  // so 42 at FixedLength 5 gives "   42".
                  string format = "{0, " + attribute.FixedLength.ToString() + ":f0}";
                  if (attribute.Alignment == ColumnAlignment.Left)
                  {
                     format = "{0, -" + attribute.FixedLength.ToString() + ":f0}";
                  }

                  asciiData = string.Format(format, Convert.ToInt64(data));
               }
            }
            else if (column.DataType == typeof(double))
            {
               if (!string.IsNullOrEmpty(attribute.FormatString))
               {
                  asciiData = ((double)data).ToString(attribute.FormatString);
               }
               else if (this.isFixedWidth == true)
               {
                  // N applies the current culture's number format with group separators, e.g.
                  // 1234.5 at width 10 under en-US gives "  1,234.50".
                  string format = "{0, " + attribute.FixedLength.ToString() + ":N}";
                  if (attribute.Alignment == ColumnAlignment.Left)
                  {
                     format = "{0, -" + attribute.FixedLength.ToString() + ":N}";
                  }

                  asciiData = string.Format(format, (double)data);
               }

               // Removes every literal period after formatting: 12.5 with FormatString 0.00
               // becomes 12.50 and then 1250.
               if (attribute.ImpliedDecimals == true)
               {
                  asciiData = asciiData.Replace(".", "");
               }
            }
            else if (column.DataType == typeof(decimal))
            {
               if (!string.IsNullOrEmpty(attribute.FormatString))
               {
                  asciiData = ((decimal)data).ToString(attribute.FormatString);
               }
               else if (this.isFixedWidth == true)
               {
                  // Same rules as double: N formatting, right-aligned unless Left.
                  string format = "{0, " + attribute.FixedLength.ToString() + ":N}";
                  if (attribute.Alignment == ColumnAlignment.Left)
                  {
                     format = "{0, -" + attribute.FixedLength.ToString() + ":N}";
                  }

                  asciiData = string.Format(format, (decimal)data);
               }

               if (attribute.ImpliedDecimals == true)
               {
                  asciiData = asciiData.Replace(".", "");
               }
            }
         }

         // The input comes back unchanged when no attribute matches, for unlisted types such as
         // bool, and for strings with neither FormatString nor fixed width.
         return asciiData;
      }

      /// <summary>
      /// Used only by the OpenFile, WriteLineToStream, WriteToStream and Cleanup path; it is null
      /// before opening and after closing.
      /// </summary>
      StreamWriter privateWriter;
   }
}
