/*
 * Generates an Excel data dictionary for a SQL Server database chosen through two combo boxes: the
 * application type drives which databases are listed, and the database choice builds the
 * connection information that every query uses. Run checks the file name, then does the work on a
 * ProgressDialog's BackgroundWorker. CreateDataDictionary fills three sheets in turn (columns,
 * indexes, stored procedures) by querying system catalogs and writing through shared fields:
 * currentSheet is the target sheet and currentRow is the 1-based row each Print method advances.
 * Failures come back through e.Result, the Excel objects are released in a finally block, and the
 * form closes only on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static LanbeLia.UserInterface.ControlTools;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;


namespace LanbeLia.Database.DataDictionary
{
    public partial class DataDictionaryForm : BRALANORForm
    {
        /// <summary>
        /// Built by UpdateConnectionInformation from the global server and credentials plus the
        /// selected application type and database; every query in a run uses it.
        /// </summary>
        DatabaseConnectionInformation _ConnectionInfo;
        /// <summary>
        /// Created once, when the form is constructed, for the globally configured database type;
        /// UpdateDatabaseList changes its ApplicationType, and its Delimit methods build all query
        /// text.
        /// </summary>
        LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.DatabaseType);
        /// <summary>
        /// Cache of systypes rows loaded by GetColumnTypes and read by GetColumnDataType for each
        /// column.
        /// </summary>
        DataTable columnTypes;
        /// <summary>
        /// Held as fields rather than locals so the finally block in BackgroundWorker_DoWork can
        /// close and release them even if CreateDataDictionary throws partway through.
        /// </summary>
        ExcelApplication excelApplication;
        ExcelWorkbook excelWorkbook;
        /// <summary>
        /// Next worksheet row to write, 1-based; it is reset to 1 at the start of each sheet and
        /// advanced by the Print methods.
        /// </summary>
        int currentRow = 1;
        ExcelSheet currentSheet;

        public DataDictionaryForm()
        {
            this.InitializeComponent();
            // One display/value pair per ApplicationType enum value, labelled through
            // ApplicationTypeStrings.
            List<DisplayValuePair> applicationTypes = new List<DisplayValuePair>();
            ApplicationType[] types = (ApplicationType[])Enum.GetValues(typeof(ApplicationType));
            foreach (ApplicationType type in types)
            {
                DisplayValuePair pair = new DisplayValuePair(ApplicationTypeStrings.GetString(type), type);
                applicationTypes.Add(pair);
            }

            cbApplication.Items.AddRange(applicationTypes.ToArray());

            // Preselects the entry that matches the application's own type; UpdateDatabaseList
            // reads the selected item, so this selection must be made first.
            for (int i = 0; i < cbApplication.Items.Count; i++)
            {
                DisplayValuePair pair = cbApplication.Items[i] as DisplayValuePair;
                if ((ApplicationType)pair.Value == ApplicationGlobal.ApplicationConstants.ApplicationType)
                {
                    cbApplication.SelectedIndex = i;
                    break;
                }
            }

            // Order matters: the database list must be filled and its first entry selected before
            // UpdateConnectionInformation reads the database selection.
            this.UpdateDatabaseList();
            this.UpdateConnectionInformation();
            // Handlers are attached only after the initial selections have been made.
            this.btnRun.Click += new EventHandler(btnRun_Click);
            this.cbApplication.SelectionChangeCommitted += new EventHandler(cbApplication_SelectionChangeCommitted);
            this.cbDatabases.SelectionChangeCommitted += new EventHandler(cbDatabases_SelectionChangeCommitted);
        }

        private void cbDatabases_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.UpdateConnectionInformation();
        }

        /// <summary>
        /// A new application type changes which databases are listed, so the list is rebuilt before
        /// the connection information.
        /// </summary>
        private void cbApplication_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.UpdateDatabaseList();
            this.UpdateConnectionInformation();
        }

        private void UpdateDatabaseList()
        {
            this.cbDatabases.Items.Clear();
            DisplayValuePair pair = this.cbApplication.SelectedItem as DisplayValuePair;
            // The provider's ApplicationType is set before listing, because ListDatabases runs on
            // the same provider instance with the global server and credentials.
            provider.ApplicationType = (ApplicationType)pair.Value;
            List<string> databases = provider.ListDatabases(ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName, ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser, ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword);
            this.cbDatabases.Items.AddRange(databases.ToArray());

            // Selecting the first database gives UpdateConnectionInformation a name to use; if no
            // databases are returned, nothing is selected.
            if (this.cbDatabases.Items.Count > 0)
            {
                this.cbDatabases.SelectedIndex = 0;
            }
        }

        private void UpdateConnectionInformation()
        {
            String databaseName = StringTools.GetString(this.cbDatabases.SelectedItem);
            // With no database selected the method returns early, so _ConnectionInfo keeps its
            // previous value, or null if it was never built.
            if (String.IsNullOrEmpty(databaseName))
            {
                return;
            }

            // Only the database type, server, user and password come from global settings; the
            // application type and database name come from the current combo selections.
            _ConnectionInfo = new DatabaseConnectionInformation(ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType, (ApplicationType)(this.cbApplication.SelectedItem as DisplayValuePair).Value, ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName, databaseName, ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser, ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword, String.Empty);
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // An empty file name shows an error balloon anchored to the file box's text box and
            // returns before any work starts.
            if (String.IsNullOrEmpty(this.bfbFileName.SelectedFileString))
            {
                String message = "You must enter a file name";
                String caption = "Error";
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(this.bfbFileName.BTextBox, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloonTip.Show();
                return;
            }

            // The event handlers are attached before ShowDialog, and the using block disposes the
            // dialog once it closes.
            using (ProgressDialog dialog = new ProgressDialog("Generating Data Dictionary...", "Data Dictionary", this.bfbFileName.SelectedFileString))
            {
                dialog.Style = ProgressBarStyle.Marquee;
                dialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                dialog.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
                dialog.ShowDialog();
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork stores any exception in e.Result, so a non-null Result means failure: the
            // error is shown and the form stays open for another attempt.
            if (e.Result != null)
            {
                BMessageBoxWithDetails.ShowError("Unexpected error generating spreadsheet:", e.Result as Exception);
                return;
            }

            // Reached only when DoWork finished without storing an exception.
            this.Close();
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument is read as the target file name, and exceptions are caught and placed in
            // e.Result instead of propagating.
            try
            {
                this.CreateDataDictionary(StringTools.GetString(e.Argument));
            }
            catch (Exception exception)
            {
                e.Result = exception;
            }
            finally
            {
                // Runs on success and on failure, closing the workbook before quitting the Excel
                // application, so the objects CreateDataDictionary created are released on both
                // paths.
                if (this.excelWorkbook != null)
                {
                    this.excelWorkbook.Close();
                    this.excelWorkbook.Dispose();
                }

                if (this.excelApplication != null)
                {
                    this.excelApplication.Quit();
                    this.excelApplication.Dispose();
                }
            }
        }

        private void CreateDataDictionary(string fileName)
        {
            this.excelApplication = new ExcelApplication();
            this.excelWorkbook = this.excelApplication.AddNewWorkbook();
            DataTable tables = this.GetUserDefinedTables();
            // Pads the new workbook to at least three sheets, because sheets 1, 2 and 3 are each
            // used below.
            while (this.excelWorkbook.WorkSheets.Count < 3)
            {
                this.excelWorkbook.WorkSheets.AddNewWorksheet();
            }

            // Sheet 1 gets one block per user table: a name row, a heading row, the data rows,
            // then currentRow += 2 leaves one blank row. For example, starting at row 1 with a
            // three-column table, the name is on row 1, the headings on row 2 and the data on rows
            // 3-5; currentRow is left at 5, and the next table starts at row 7.
            this.currentRow = 1;
            this.currentSheet = this.excelWorkbook.WorkSheets.GetWorksheet(1);
            this.currentSheet.Name = "Columns";
            // Must run before PrintColumnsForTable, whose GetColumnDataType calls read the cached
            // columnTypes.
            this.GetColumnTypes();
            foreach (DataRow tableRow in tables.Rows)
            {
                long tableId = DataTools.ToType<long>(tableRow["id"]);
                this.PrintTableHeaderForColumns(tableRow);
                DataTable columns = this.GetColumnsInTable(tableId);
                this.PrintColumnsForTable(columns);
                this.currentRow += 2;
            }

            // Widths are applied from row 1 to the final currentRow; the four columns hold name,
            // type, length and description.
            this.currentSheet.SetColumnWidth(String.Format("A1:A{0}", this.currentRow), 40);
            this.currentSheet.SetColumnWidth(String.Format("B1:B{0}", this.currentRow), 20);
            this.currentSheet.SetColumnWidth(String.Format("C1:C{0}", this.currentRow), 10);
            this.currentSheet.SetColumnWidth(String.Format("D1:D{0}", this.currentRow), 50);
            this.currentRow = 1;
            this.currentSheet = this.excelWorkbook.WorkSheets.GetWorksheet(2);
            this.currentSheet.Name = "Indexes";
            // Tables with no qualifying indexes are skipped entirely, so the Indexes sheet can
            // list fewer tables than the Columns sheet.
            foreach (DataRow tableRow in tables.Rows)
            {
                long tableId = DataTools.ToType<long>(tableRow["id"]);
                DataTable indexes = this.GetIndexesForTable(tableId);
                if (indexes.Rows.Count > 0)
                {
                    this.PrintTableHeaderForIndexes(tableRow);
                    this.PrintIndexesForTable(indexes);
                    this.currentRow += 2;
                }
            }
            this.currentSheet.SetColumnWidth(String.Format("A1:A{0}", this.currentRow), 40);
            this.currentSheet.SetColumnWidth(String.Format("B1:B{0}", this.currentRow), 50);
            this.currentRow = 1;
            this.currentSheet = this.excelWorkbook.WorkSheets.GetWorksheet(3);
            this.currentSheet.Name = "Stored Procedures";
            DataTable storedProcedure = this.GetStoredProceduresInDatabase();
            // The stored procedure block is written only when at least one procedure is found;
            // otherwise the sheet has only its name and column widths.
            if (storedProcedure.Rows.Count > 0)
            {
                this.PrintStoredProcedures(storedProcedure);
            }

            this.currentSheet.SetColumnWidth(String.Format("A1:A{0}", this.currentRow), 40);
            this.currentSheet.SetColumnWidth(String.Format("B1:B{0}", this.currentRow), 50);
            // Saving comes last, after all three sheets are written.
            this.excelWorkbook.SaveAs(fileName);
        }

        private DataTable GetUserDefinedTables()
        {
            // In the SQL Server sysobjects catalog, xtype 'U' marks user tables; ordering by name
            // makes both sheets list tables alphabetically.
            String queryString = String.Format("SELECT {0} FROM dbo.sysobjects WHERE {1} ORDER BY {2} ASC", this.provider.DelimitColumns("name", "id"), this.provider.DelimitEqual("xtype", "U"), this.provider.DelimitColumn("name"));
            return DataTools.GetDataTable(this._ConnectionInfo, queryString);
        }

        private DataTable GetColumnsInTable(long tableId)
        {
            // Returns one table's columns from syscolumns in colid (definition) order; xusertype
            // is kept for the type lookup.
            String queryString = String.Format("SELECT {0} FROM syscolumns WHERE {1} ORDER BY {2} ASC", this.provider.DelimitColumns("name", "xtype", "xusertype", "length"), this.provider.DelimitEqual("id", tableId), this.provider.DelimitColumns("colid"));
            return DataTools.GetDataTable(this._ConnectionInfo, queryString);
        }

        private DataTable GetIndexesForTable(long tableId)
        {
            // Returns sys.indexes rows for one table, excluding the primary key and index_id 0 (a
            // heap, which is not an index), ordered by index_id.
            String queryString = String.Format("SELECT {0} FROM sys.indexes WHERE {1} AND {2} AND {3}>0 ORDER BY {4} ASC", this.provider.DelimitColumns("name", "index_id", "object_id"), this.provider.DelimitEqual("object_id", tableId), this.provider.DelimitEqual("is_primary_key", 0), this.provider.DelimitColumn("index_id"), this.provider.DelimitColumn("index_id"));
            return DataTools.GetDataTable(this._ConnectionInfo, queryString);
        }

        private void GetColumnTypes()
        {
            // Loads every systypes row once per run.
            String queryString = String.Format("SELECT {0} FROM systypes ORDER BY {1}", this.provider.DelimitColumns("xtype", "xusertype", "name"), this.provider.DelimitColumn("xtype"));
            this.columnTypes = DataTools.GetDataTable(this._ConnectionInfo, queryString);
        }

        private void PrintTableHeaderForColumns(DataRow tableRow)
        {
            // Writes the table name in bold and underlined on the current row, then the four
            // headings on the next row with a thick double bottom border; currentRow ends on the
            // row after the headings.
            using (ExcelRange cells = new ExcelRange(this.currentSheet))
            {
                cells.SetRange(String.Format("A{0}", this.currentRow));
                cells.SetValues(tableRow["name"]);
                cells.SetBold(true);
                cells.SetUnderline(ExcelFont.UnderlineType.Single);
                this.currentRow++;
                cells.SetRange(String.Format("A{0}:D{0}", this.currentRow));
                cells.SetValues("Column Name", "Data Type", "Length", "Description");
                String range = String.Format("A{0}:D{0}", this.currentRow);
                this.currentSheet.SetBorderLineStyle(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Double);
                this.currentSheet.SetBorderWeight(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.BorderWeight.Thick);
            }

            this.currentRow++;
        }

        private void PrintTableHeaderForIndexes(DataRow tableRow)
        {
            // Same layout as PrintTableHeaderForColumns, but with two headings in columns A and B.
            using (ExcelRange cells = new ExcelRange(this.currentSheet))
            {
                cells.SetRange(String.Format("A{0}", this.currentRow));
                cells.SetValues(tableRow["name"]);
                cells.SetBold(true);
                cells.SetUnderline(ExcelFont.UnderlineType.Single);
                this.currentRow++;
                cells.SetRange(String.Format("A{0}:B{0}", this.currentRow));
                cells.SetValues("Index Name", "Columns In Index");
                String range = String.Format("A{0}:B{0}", this.currentRow);
                this.currentSheet.SetBorderLineStyle(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Double);
                this.currentSheet.SetBorderWeight(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.BorderWeight.Thick);
            }

            this.currentRow++;
        }

        private void PrintColumnsForTable(DataTable columnTable)
        {
            // Rows are gathered into a two-dimensional array so the whole block is written with
            // one SetValues call over a range of matching size.
            Object[,] columns = new object[columnTable.Rows.Count, 4];
            for (int i = 0; i < columnTable.Rows.Count; i++)
            {
                columns[i, 0] = columnTable.Rows[i]["name"];
                columns[i, 1] = this.GetColumnDataType(columnTable.Rows[i]);
                columns[i, 2] = columnTable.Rows[i]["length"];
                // The description is generated from the column name; for example, a column Id gets
                // "Stores the Id".
                columns[i, 3] = String.Format("Stores the {0}", columnTable.Rows[i]["name"]);
            }

            using (ExcelRange cells = new ExcelRange(this.currentSheet))
            {
                // The range spans Rows.Count rows from currentRow: with currentRow 3 and three
                // columns it is A3:D5.
                cells.SetRange(String.Format("A{0}:D{1}", this.currentRow, this.currentRow + columnTable.Rows.Count - 1));
                cells.SetValues(columns);
                cells.SetAlternatingRowColors(1);
            }

            // Leaves currentRow on the last written row, not after it; the closing border goes
            // under this row, and the caller then adds 2.
            this.currentRow += columnTable.Rows.Count - 1;
            String range = String.Format("A{0}:D{0}", this.currentRow);
            this.currentSheet.SetBorderLineStyle(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Double);
            this.currentSheet.SetBorderWeight(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.BorderWeight.Thick);
        }

        private void PrintIndexesForTable(DataTable indexTable)
        {
            Object[,] columns = new object[indexTable.Rows.Count, 2];
            for (int i = 0; i < indexTable.Rows.Count; i++)
            {
                columns[i, 0] = indexTable.Rows[i]["name"];
                // Each index cell holds a comma-separated column list built by a separate query
                // for that index.
                columns[i, 1] = this.GetColumnsInIndex(indexTable.Rows[i]);
            }

            using (ExcelRange cells = new ExcelRange(this.currentSheet))
            {
                cells.SetRange(String.Format("A{0}:B{1}", this.currentRow, this.currentRow + indexTable.Rows.Count - 1));
                cells.SetValues(columns);
                cells.SetAlternatingRowColors(1);
            }

            this.currentRow += indexTable.Rows.Count - 1;
            String range = String.Format("A{0}:B{0}", this.currentRow);
            this.currentSheet.SetBorderLineStyle(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Double);
            this.currentSheet.SetBorderWeight(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.BorderWeight.Thick);
        }

        private void PrintStoredProcedures(DataTable spTable)
        {
            String range = String.Empty;
            using (ExcelRange cells = new ExcelRange(this.currentSheet))
            {
                // Writes a fixed title and column headings at the current row, in the same style
                // as the table headers.
                cells.SetRange(String.Format("A{0}", this.currentRow));
                cells.SetValues("Stored Procedures");
                cells.SetBold(true);
                cells.SetUnderline(ExcelFont.UnderlineType.Single);
                this.currentRow++;
                cells.SetRange(String.Format("A{0}:B{0}", this.currentRow));
                cells.SetValues("Procedure Name", "Description");
                range = String.Format("A{0}:B{0}", this.currentRow);
                this.currentSheet.SetBorderLineStyle(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Double);
                this.currentSheet.SetBorderWeight(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.BorderWeight.Thick);
            }

            this.currentRow++;
            Object[,] columns = new object[spTable.Rows.Count, 2];
            for (int i = 0; i < spTable.Rows.Count; i++)
            {
                columns[i, 0] = spTable.Rows[i]["ROUTINE_NAME"];
                // The description column is left empty.
                columns[i, 1] = String.Empty;
            }

            using (ExcelRange cells = new ExcelRange(this.currentSheet))
            {
                cells.SetRange(String.Format("A{0}:B{1}", this.currentRow, this.currentRow + spTable.Rows.Count - 1));
                cells.SetValues(columns);
                cells.SetAlternatingRowColors(1);
            }

            // As in the other Print methods, currentRow ends on the last procedure row, where the
            // bottom border is drawn.
            this.currentRow += spTable.Rows.Count - 1;
            range = String.Format("A{0}:B{0}", this.currentRow);
            this.currentSheet.SetBorderLineStyle(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Double);
            this.currentSheet.SetBorderWeight(range, ExcelBorders.Borders.EdgeBottom, ExcelBorders.BorderWeight.Thick);
        }

        private String GetColumnsInIndex(DataRow indexRow)
        {
            // Joins sys.index_columns to syscolumns on table id and column id to get one index's
            // column names, ordered by index_column_id so the list follows key order.
            String queryString = String.Format("SELECT {0} FROM sys.index_columns JOIN syscolumns ON {1}={2} AND {3}={4} WHERE {5} AND {6} ORDER BY {7} ASC", this.provider.DelimitColumns("name"), this.provider.DelimitColumn("object_id"), this.provider.DelimitColumn("syscolumns", "id"), this.provider.DelimitColumn("syscolumns", "colid"), this.provider.DelimitColumn("column_id"), this.provider.DelimitEqual("syscolumns", "id", indexRow["object_id"]), this.provider.DelimitEqual("index_id", indexRow["index_id"]), this.provider.DelimitColumn("index_column_id"));
            DataTable columns = DataTools.GetDataTable(this._ConnectionInfo, queryString);
            String columnsInIndex = String.Empty;
            // Joins the names with ", ": an index on Id then Name yields "Id, Name", and an index
            // with no rows yields an empty string.
            foreach (DataRow columnRow in columns.Rows)
            {
                if (!String.IsNullOrEmpty(columnsInIndex))
                {
                    columnsInIndex += ", ";
                }

                columnsInIndex += StringTools.GetString(columnRow["name"]);
            }

            return columnsInIndex;
        }

        /// <summary>
        /// Resolves the type name from the cached systypes rows by xusertype. The filter text from
        /// DelimitEqual goes to DataTable.Select, so it must also be valid DataTable expression
        /// syntax. xusertype is unique within systypes, so a single row identifies the type.
        /// </summary>
        private String GetColumnDataType(DataRow columnRow)
        {
            // xusertype is used rather than xtype because in systypes a user-defined type shares
            // its xtype with its base type, and only xusertype tells them apart.
            int xType = DataTools.ToType<int>(columnRow["xusertype"]);
            String filter = this.provider.DelimitEqual("xusertype", xType);
            DataRow[] selected = this.columnTypes.Select(filter);
            return StringTools.GetString(selected[0]["name"]);
        }

        private DataTable GetStoredProceduresInDatabase()
        {
            // Procedures come from INFORMATION_SCHEMA.ROUTINES of the database named in the
            // connection string; names whose first three characters are sp_, xp_ or ms_ are
            // excluded.
            string queryString = String.Format("SELECT {0} FROM [{1}].INFORMATION_SCHEMA.ROUTINES WHERE {2} AND LEFT({0},3) NOT IN ({3},{4},{5})", this.provider.DelimitColumn("ROUTINE_NAME"), this.provider.GetDatabaseNameFromConnectionString(this._ConnectionInfo.ConnectionString), this.provider.DelimitEqual("ROUTINE_TYPE", "PROCEDURE"), this.provider.DelimitValue("sp_"), this.provider.DelimitValue("xp_"), this.provider.DelimitValue("ms_"));
            return DataTools.GetDataTable(this._ConnectionInfo, queryString);
        }
    }
}
