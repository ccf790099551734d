/*
 * Describes how a table's fields should appear as grid columns and builds those column
 * descriptions. TableViewInformationGeneric walks the index columns of a TableInformation and
 * turns each kept field into a number, date or text column. It then applies the width, sort-mode
 * and display-order overrides that callers registered beforehand through its Add and Set methods.
 * TableViewInformationManager keeps one such description per table name, creating generic ones on
 * request. The cell-formatting arguments carry one cell's column, row and value, along with a flag
 * a handler can set.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.TableViewInformation {
   /// <summary>
   /// Carries one cell's column name, column index, row index and value. The -1 defaults for the
   /// indexes never survive construction, because the constructor assigns all four fields.
   /// </summary>
   public class TableViewInformationCellFormattingEventArgs {
      private bool _FormattingApplied;
      /// <summary>
      /// Gets or sets a value indicating whether [formatting applied].
      /// </summary>
      /// <value><c>true</c> if [formatting applied]; otherwise, <c>false</c>.</value>
      public bool FormattingApplied {
         get { return _FormattingApplied; }
         set {
            // Setters throughout these classes return early when the value is unchanged; nothing
            // else happens in them, so the check only skips a redundant store.
            if(_FormattingApplied == value) return;
            _FormattingApplied = value;
         }
      }

      private string _ColumnName = null;
      /// <summary>
      /// Gets the name of the column.
      /// </summary>
      /// <value>The name of the column.</value>
      public string ColumnName {
         get { return _ColumnName; }
         set {
            if(_ColumnName == value) return;
            _ColumnName = value;
         }
      }

      private int _ColumnIndex = -1;
      /// <summary>
      /// Gets the index of the column.
      /// </summary>
      /// <value>The index of the column.</value>
      public int ColumnIndex {
         get { return _ColumnIndex; }
         set {
            if(_ColumnIndex == value) return;
            _ColumnIndex = value;
         }
      }

      private int _RowIndex = -1;
      /// <summary>
      /// Gets the index of the row.
      /// </summary>
      /// <value>The index of the row.</value>
      public int RowIndex {
         get { return _RowIndex; }
         set {
            if(_RowIndex == value) return;
            _RowIndex = value;
         }
      }

      private object _Value = null;
      /// <summary>
      /// Gets the value.
      /// </summary>
      /// <value>The value.</value>
      public object Value {
         get { return _Value; }
         set {
            // For object, == compares references, so two separately boxed 5s count as different
            // and the store still happens, with the same result.
            if(_Value == value) return;
            _Value = value;
         }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TableViewInformationCellFormattingEventArgs"/> class.
      /// </summary>
      /// <param name="columnName">Name of the column.</param>
      /// <param name="columnIndex">Index of the column.</param>
      /// <param name="rowIndex">Index of the row.</param>
      /// <param name="value">The value.</param>
      public TableViewInformationCellFormattingEventArgs(string columnName, int columnIndex, int rowIndex, object value) {
         // Fields are set directly here, bypassing the setters' equality checks.
         this._ColumnName = columnName;
         this._ColumnIndex = columnIndex;
         this._RowIndex = rowIndex;
         this._Value = value;
      }
   }

   /// <summary>
   /// A new column defaults to read-only, visible, automatically sorted, 100 wide, display index 0
   /// and no format; GetTableViewColumns overrides these per field.
   /// </summary>
   public class TableViewInformationColumn {
      private string _Name = string.Empty;
      /// <summary>
      /// Gets or sets the name.
      /// </summary>
      /// <value>The name.</value>
      public string Name {
         get { return _Name; }
         set {
            if(_Name == value) return;
            _Name = value;
         }
      }

      private string _HeaderText = string.Empty;
      /// <summary>
      /// Gets or sets the header text.
      /// </summary>
      /// <value>The header text.</value>
      public string HeaderText {
         get { return _HeaderText; }
         set {
            if(_HeaderText == value) return;
            _HeaderText = value;
         }
      }

      private bool _ReadOnly = true;
      public bool ReadOnly {
         get { return _ReadOnly; }
         set {
            if(_ReadOnly == value) return;
            _ReadOnly = value;
         }
      }

      private bool _Visible = true;
      /// <summary>
      /// Gets or sets a value indicating whether [visible].
      /// </summary>
      /// <value><c>true</c> if [visible]; otherwise, <c>false</c>.</value>
      public bool Visible {
         get { return _Visible; }
         set {
            if(_Visible == value) return;
            _Visible = value;
         }
      }

      private int _Width = 100;
      /// <summary>
      /// Gets or sets the width.
      /// </summary>
      /// <value>The width.</value>
      public int Width {
         get { return _Width; }
         set {
            if(_Width == value) return;
            _Width = value;
         }
      }

      private TableViewInformationColumnSortMode _SortMode = TableViewInformationColumnSortMode.Automatic;
      /// <summary>
      /// Gets or sets the sort mode.
      /// </summary>
      /// <value>The sort mode.</value>
      public TableViewInformationColumnSortMode SortMode {
         get { return _SortMode; }
         set {
            if(_SortMode == value) return;
            _SortMode = value;
         }
      }

      /// <summary>
      /// GetTableViewColumns sets this to DateTime for date fields that are not excluded from
      /// formatting; otherwise it keeps whatever the default column factory gave it.
      /// </summary>
      private System.Type _ValueType;
      /// <summary>
      /// Gets or sets the type of the value.
      /// </summary>
      /// <value>The type of the value.</value>
      public System.Type ValueType {
         get { return _ValueType; }
         set {
            if(_ValueType == value) return;
            _ValueType = value;
         }
      }

      /// <summary>
      /// Empty means no format; for formatted date fields it becomes MM/dd/yyyy unless the field's
      /// own CellFormat replaces it.
      /// </summary>
      private string _CellFormat = string.Empty;
      public string CellFormat {
         get { return _CellFormat; }
         set {
            if(_CellFormat == value) return;
            _CellFormat = value;
         }
      }

      /// <summary>
      /// Stays at the factory value unless SetDisplayIndex registered an index under exactly this
      /// column's Name.
      /// </summary>
      private int _DisplayIndex = 0;
      /// <summary>
      /// Gets or sets the index of the display.
      /// </summary>
      /// <value>The index of the display.</value>
      public int DisplayIndex {
         get { return _DisplayIndex; }
         set {
            if(_DisplayIndex == value) return;
            _DisplayIndex = value;
         }
      }
   }

   /// <summary>
   /// Used for double and decimal fields, and for int, long and formatted short fields that are not
   /// index based; the integer cases get DecimalPlaces 0.
   /// </summary>
   public class TableViewInformationNumberBoxColumn : TableViewInformationColumn {
      private int _DecimalPlaces;
      /// <summary>
      /// Gets or sets the decimal places.
      /// </summary>
      /// <value>The decimal places.</value>
      public int DecimalPlaces {
         get { return _DecimalPlaces; }
         set {
            if(_DecimalPlaces == value) return;
            _DecimalPlaces = value;
         }
      }

      /// <summary>
      /// GetTableViewColumns clears this when the field has a CellFormat, then sets it again if
      /// that format starts with N or C in either case: "n2" or "C0" give true, "0.00" gives false.
      /// </summary>
      private bool _UseComma;
      /// <summary>
      /// Gets or sets a value indicating whether [use comma].
      /// </summary>
      /// <value><c>true</c> if [use comma]; otherwise, <c>false</c>.</value>
      public bool UseComma {
         get { return _UseComma; }
         set {
            if(_UseComma == value) return;
            _UseComma = value;
         }
      }
   }

   public class TableViewInformationTextBoxColumn : TableViewInformationColumn { }

   public class TableViewInformationDateTextBoxColumn : TableViewInformationColumn { }

   public class TableViewInformationCheckBoxColumn : TableViewInformationColumn {

   }

   public class TableViewInformationGeneric : TableViewInformationBase {
      /// <summary>
      /// Snapshot of customWidths, taken by SaveCurrentCustomWidths and copied back by
      /// RestoreCustomWidths; like customWidths and sortModes, it matches field names ignoring
      /// case.
      /// </summary>
      private Dictionary<string, int> savedCustomWidths = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
      private Dictionary<string, int> customWidths = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
      private Dictionary<string, TableViewInformationColumnSortMode> sortModes = new Dictionary<string, TableViewInformationColumnSortMode>(StringComparer.InvariantCultureIgnoreCase);
      /// <summary>
      /// Unlike the other maps, this one uses the default case-sensitive comparer, and its keys are
      /// later matched to column names with ==, so "Name" and "name" are separate entries.
      /// </summary>
      private Dictionary<string, int> displayIndexes = new Dictionary<string, int>();
      /// <summary>
      /// Lists DateTime fields that get a plain text column with no date format; List.Contains
      /// matches names case-sensitively.
      /// </summary>
      private List<string> dateColumnsToNotFormat = new List<string>();

      /// <summary>
      /// Raised at the start of each GetTableViewColumns call, before any field is read, so
      /// handlers can still change widths, sort modes or display indexes for that build.
      /// </summary>
      public event EventHandler CreatingTableViewColumns;

      /// <summary>
      /// Names the one field left out of the view; the constructor sets it to "id", and the match
      /// in GetTableViewColumns is case-sensitive.
      /// </summary>
      private string _SkipField;
      /// <summary>
      /// Gets or sets the skip field.
      /// </summary>
      /// <value>The skip field.</value>
      public string SkipField {
         get { return _SkipField; }
         set {
            if(_SkipField == value) return;
            _SkipField = value;
         }
      }

      private object _CustomData;
      public object CustomData {
         get { return _CustomData; }
         set {
            if(_CustomData == value) return;
            _CustomData = value;
         }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TableViewInformationGeneric"/> class.
      /// </summary>
      /// <param name="tableInformation">The table information.</param>
      public TableViewInformationGeneric(MelveTor.Data.TableInformation tableInformation) :
          this(tableInformation, new Data.GetConnectionInformationDelegate(() => { return tableInformation.ConnectionInformation; })) { }

      /// <summary>
      /// Initializes a new instance of the <see cref="TableViewInformationGeneric"/> class.
      /// </summary>
      /// <param name="tableInformation">The table information.</param>
      /// <param name="getConnectionInformationDelegate">The get connection information delegate.</param>
      public TableViewInformationGeneric(MelveTor.Data.TableInformation tableInformation, Data.GetConnectionInformationDelegate getConnectionInformationDelegate) : base(tableInformation) {
         // Passes on the delegate itself rather than a connection value; with the single-argument
         // constructor, the delegate reads tableInformation.ConnectionInformation each time it is
         // called.
         this.ConnectionInformationDelegate = getConnectionInformationDelegate;
         this.SkipField = "id";

         // Default widths; the map ignores case, so fields named "Name" or "SORTNAME" also get
         // 250, and later AddCustomWidth calls with the default overload replace them.
         AddCustomWidth("name", 250);
         AddCustomWidth("sortName", 250);
      }

      /// <summary>
      /// Duplicates are ignored, but the check is case-sensitive, so "DueDate" and "duedate" become
      /// two entries.
      /// </summary>
      public void AddDateColumnNotToFormat(string fieldName) {
         if(!dateColumnsToNotFormat.Contains(fieldName))
            dateColumnsToNotFormat.Add(fieldName);
      }

      /// <summary>
      /// Replaces any earlier snapshot rather than merging; clearing first keeps Add from throwing
      /// on a key saved before.
      /// </summary>
      public void SaveCurrentCustomWidths() {
         savedCustomWidths.Clear();
         foreach(KeyValuePair<string, int> kvp in customWidths)
            savedCustomWidths.Add(kvp.Key, kvp.Value);
      }

      /// <summary>
      /// Drops widths added since the last save; if nothing was saved yet, this leaves no custom
      /// widths at all, not even the name and sortName defaults.
      /// </summary>
      public void RestoreCustomWidths() {
         customWidths.Clear();
         foreach(KeyValuePair<string, int> kvp in savedCustomWidths)
            customWidths.Add(kvp.Key, kvp.Value);
      }

      /// <summary>
      /// With replaceIfAlreadyExists false, an existing width wins: after AddCustomWidth("name",
      /// 300, false), the constructor's 250 stays.
      /// </summary>
      public void AddCustomWidth(string field, int width, bool replaceIfAlreadyExists) {
         if(!replaceIfAlreadyExists && customWidths.ContainsKey(field)) return;
         customWidths[field] = width;
      }

      /// <summary>
      /// Always replaces, so the last call for a field wins.
      /// </summary>
      public void AddCustomWidth(string field, int width) {
         this.AddCustomWidth(field, width, true);
      }

      public void ClearCustomWidths() {
         customWidths.Clear();
      }

      /// <summary>
      /// Only takes effect for columns that GetTableViewColumns actually builds; entries for
      /// skipped or unknown fields do nothing.
      /// </summary>
      public void SetDisplayIndex(string field, int index) {
         displayIndexes[field] = index;
      }

      public void AddSortMode(string field, TableViewInformationColumnSortMode sortMode) {
         sortModes[field] = sortMode;
      }

      public void ClearSortModes() {
         sortModes.Clear();
      }

      /// <summary>
      /// Builds one column per kept field, in the order of the IndexColumns keys. The type decides
      /// the column kind first, and per-field overrides come after, so overrides win over factory
      /// defaults.
      /// </summary>
      public override TableViewInformationColumn[] GetTableViewColumns() {
         if(CreatingTableViewColumns != null)
            CreatingTableViewColumns.Invoke(this, new EventArgs());

         List<TableViewInformationColumn> InformationColumns = new List<TableViewInformationColumn>();
         foreach(string fieldName in this.TableInformation.IndexColumns.Keys) {
            var tableFieldInformation = this.TableInformation.IndexColumns[fieldName];
            // Leaves out SkipField and any field marked SkipFieldInTableView; a skipped field gets
            // no column, so its width, sort or display-index entries go unused.
            if(fieldName == SkipField || tableFieldInformation.SkipFieldInTableView)
               continue;

            TableViewInformationColumn ic;
            // double and decimal keep the decimal places GetDefaultNumberBoxColumn gave them; only
            // the comma flag is adjusted here.
            if(tableFieldInformation.DataType == typeof(double) || tableFieldInformation.DataType == typeof(decimal)) {
               TableViewInformationNumberBoxColumn numberBoxColumn = GetDefaultNumberBoxColumn(fieldName, tableFieldInformation.DisplayName);
               if(!string.IsNullOrEmpty(tableFieldInformation.CellFormat)) numberBoxColumn.UseComma = false;
               // With CellFormat "N2", the line above clears UseComma and this line sets it back
               // to true; with "0.##" it stays false; with no CellFormat, neither line runs and
               // the factory's value stays.
               if(!numberBoxColumn.UseComma && !string.IsNullOrEmpty(tableFieldInformation.CellFormat) && (tableFieldInformation.CellFormat.ToUpper().StartsWith("N") || tableFieldInformation.CellFormat.ToUpper().StartsWith("C"))) numberBoxColumn.UseComma = true;
               ic = numberBoxColumn;
            } else if((tableFieldInformation.DataType == typeof(short) && !string.IsNullOrEmpty(tableFieldInformation.CellFormat)) ||
                      (tableFieldInformation.DataType == typeof(int) || tableFieldInformation.DataType == typeof(long)))
            {
               // Reached for every int and long, and for short only when it has a CellFormat; an
               // unformatted short falls through to the plain text column. Index-based fields
               // become text columns rather than number boxes.
               if(!tableFieldInformation.IsIndexBasedField)
               {
                  TableViewInformationNumberBoxColumn numberBoxColumn = GetDefaultNumberBoxColumn(fieldName, tableFieldInformation.DisplayName);
                  // Integer columns show no decimals.
                  numberBoxColumn.DecimalPlaces = 0;
                  if(!string.IsNullOrEmpty(tableFieldInformation.CellFormat)) numberBoxColumn.UseComma = false;
                  if(!numberBoxColumn.UseComma && !string.IsNullOrEmpty(tableFieldInformation.CellFormat) && (tableFieldInformation.CellFormat.ToUpper().StartsWith("N") || tableFieldInformation.CellFormat.ToUpper().StartsWith("C"))) numberBoxColumn.UseComma = true;
                  ic = numberBoxColumn;
               }
               else
                  ic = GetDefaultTextBoxColumn(fieldName, tableFieldInformation.DisplayName);
            }
            else if(tableFieldInformation.DataType == typeof(System.DateTime) && !dateColumnsToNotFormat.Contains(fieldName)) {
               // Only DateTime fields not listed through AddDateColumnNotToFormat get a date
               // column; excluded dates fall through to the plain text column.
               TableViewInformationDateTextBoxColumn dateTextBox = GetDefaultDateTextBoxColumn(fieldName, tableFieldInformation.DisplayName);
               ic = dateTextBox;
            } else
               ic = GetDefaultTextBoxColumn(fieldName, tableFieldInformation.DisplayName);

            // Width from AddCustomWidth, matched ignoring case; fields without one keep the
            // factory width.
            if(customWidths.ContainsKey(fieldName))
               ic.Width = customWidths[fieldName];
            if(sortModes.ContainsKey(fieldName))
               ic.SortMode = sortModes[fieldName];
            // Applies to the same date fields as the branch above; the fixed format shows a
            // two-digit month and day with a four-digit year, and a field CellFormat below
            // replaces it.
            if(!dateColumnsToNotFormat.Contains(fieldName) && tableFieldInformation.DataType == typeof(System.DateTime)) {
               ic.ValueType = typeof(System.DateTime);
               ic.CellFormat = "MM/dd/yyyy";
            }
            // Hidden fields still get a column, only not visible, so they keep a place in the
            // returned array.
            if(!tableFieldInformation.ShowField)
               ic.Visible = false;

            // These are a better way to get the field formatting.
            if(!string.IsNullOrEmpty(tableFieldInformation.CellFormat))
               ic.CellFormat = tableFieldInformation.CellFormat;

            InformationColumns.Add(ic);
         }

         // Display indexes go on only after every column exists. Each key updates the first column
         // whose Name equals it exactly; keys with no such column are ignored.
         foreach(var fieldName in displayIndexes.Keys) {
            foreach(var informationColumn in InformationColumns) {
               if(informationColumn.Name == fieldName) {
                  informationColumn.DisplayIndex = displayIndexes[fieldName];
                  break;
               }
            }
         }

         return InformationColumns.ToArray();
      }
   }

   /// <summary>
   /// Holds one view description per table name, matched ignoring case.
   /// </summary>
   public class TableViewInformationManager {
      private Dictionary<string, TableViewInformationBase> tables = new Dictionary<string, TableViewInformationBase>(StringComparer.InvariantCultureIgnoreCase);

      public TableViewInformationManager() { }

      public TableViewInformationBase GetTableViewInformation(string tableName) {
         // Unknown names give null rather than an exception.
         if(tables.ContainsKey(tableName)) return tables[tableName];
         return null;
      }

      public void Clear() {
         tables.Clear();
      }

      public void Add(TableViewInformationBase table) {
         // Keeps the first registration: a later Add with the same table name, in any case, is
         // ignored.
         if(tables.ContainsKey(table.TableName)) return;
         tables[table.TableName] = table;
      }

      public TableViewInformationGeneric Add(MelveTor.Data.TableInformation tableInformation) {
         Data.GetConnectionInformationDelegate conn = new Data.GetConnectionInformationDelegate(() => { return tableInformation.ConnectionInformation; });
         return Add(tableInformation, conn);
      }

      public TableViewInformationGeneric Add(MelveTor.Data.TableInformation tableInformation, Data.GetConnectionInformationDelegate getConnectionInformationDelegate) {
         TableViewInformationGeneric table = new TableViewInformationGeneric(tableInformation, getConnectionInformationDelegate);
         // Unlike Add(TableViewInformationBase), this overload replaces any existing entry. It
         // returns the new object so the caller can set widths and sort modes on it.
         tables[tableInformation.TableName] = table;
         return table;
      }
   }
}
