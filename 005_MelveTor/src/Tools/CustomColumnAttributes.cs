/*
 * Holds export settings for one column of one table: alignment, format string, fixed length,
 * implied decimals and date format. AsciiExporter keys it by TableName and the lowercased
 * ColumnName and reads it while formatting each value. All constructors chain to the five-argument
 * one, and unset values keep the field defaults.
 */
namespace MelveTor.Tools
{
   public class CustomColumnAttributes
   {
      private ColumnAlignment _Alignment;
      public ColumnAlignment Alignment
      {
         get { return this._Alignment; }
         set
         {
            if (this._Alignment == value) { return; }

            this._Alignment = value;
         }
      }

      private string _FormatString = string.Empty;
      public string FormatString
      {
         get { return this._FormatString; }
         set 
         {
            if (this._FormatString == value) { return; }

            this._FormatString = value;
         }
      }

      /// <summary>
      /// Defaults to -1 when no length is given; the exporter inserts it into an alignment format
      /// in fixed-width mode.
      /// </summary>
      private int _FixedLength = -1;
      public int FixedLength
      {
         get { return this._FixedLength; }
         set 
         {
            if (this._FixedLength == value) { return; }

            this._FixedLength = value;
         }
      }

      private string _ColumnName;
      public string ColumnName
      {
         get { return this._ColumnName; }
         set 
         {
            if (this._ColumnName == value) { return; }

            this._ColumnName = value;
         }
      }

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

      private int _DecimalPlaces;
      public int DecimalPlaces
      {
         get { return this._DecimalPlaces; }
         set 
         {
            if (this._DecimalPlaces == value) { return; }

            this._DecimalPlaces = value;
         }
      }

      /// <summary>
      /// When true, the exporter strips periods from formatted double and decimal values.
      /// </summary>
      public bool ImpliedDecimals { get; set; }

      /// <summary>
      /// Read only for DateTime columns, and only when FormatString is null or empty.
      /// </summary>
      public string DateFormatString { get; set; }

      public CustomColumnAttributes(string tableName, string columnName, ColumnAlignment alignment, string formatString, int fixedLength)
      {
         this._TableName = tableName;
         this._ColumnName = columnName;
         this._Alignment = alignment;
         this._FormatString = formatString;
         this._FixedLength = fixedLength;
      }

      /// <summary>
      /// A null formatString is stored as null; the exporter's IsNullOrEmpty checks treat it the
      /// same as empty.
      /// </summary>
      public CustomColumnAttributes(string tableName, string columnName, string formatString, int fixedLength)
         :this(tableName, columnName, ColumnAlignment.Default, formatString, fixedLength)
      {}
      public CustomColumnAttributes(string tableName, string columnName, int fixedLength)
         : this(tableName, columnName, ColumnAlignment.Default, string.Empty, fixedLength)
      { }

   }
}
