using System;
using System.Data;
using System.IO;
using System.Text;
using MelveTor;
using MelveTor.Data;
using MelveTor.Tools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    public class AsciiExportTests
    {
        private static DataTable Vendors()
        {
            var table = new DataTable("Vendors");
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("paid", typeof(DateTime));
            table.Columns.Add("count", typeof(int));
            table.Columns.Add("amount", typeof(decimal));
            table.Rows.Add("Acme \"Tools\"", new DateTime(2024, 1, 31), 3, 125.5m);
            return table;
        }

        /// <summary>
        /// Exports the table's first row to a temp file and returns the one line written. The
        /// exporter is disposed before the file is read, so the line is on disk.
        /// </summary>
        private static string Export(DataTable table, bool isFixedWidth, params CustomColumnAttributes[] attributes)
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var exporter = new AsciiExporter(file, table.TableName, ExportFieldsType.Exclusive, isFixedWidth))
                {
                    foreach (var attribute in attributes) exporter.AddCustomColumnAttribute(attribute);
                    Assert.True(exporter.OpenFile().Success);
                    var line = new StringBuilder();
                    // Columns are appended in table order into one line buffer.
                    foreach (DataColumn column in table.Columns) exporter.AppendDataRowColumnToBuffer(table, table.Rows[0], line, column);
                    exporter.WriteLineToStream(line.ToString());
                }
                return File.ReadAllLines(file)[0];
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WritesQuotedDelimitedLinesWithTheColumnFormats()
        {
            string line = Export(Vendors(), false,
                new CustomColumnAttributes("Vendors", "paid", 0) { DateFormatString = "yyyyMMdd" },
                new CustomColumnAttributes("Vendors", "amount", "0.00", 0) { ImpliedDecimals = true });
            // Text is quoted with its inner quotes doubled, while dates and numbers are not.
            // ImpliedDecimals with "0.00" drops the point, so 125.5 becomes 12550.
            Assert.Equal("\"Acme \"\"Tools\"\"\",20240131,3,12550", line);
        }

        [Fact]
        public void KeepsTheSeparatorOfAnEmptyFirstFieldAndUsesTheSchemaFormats()
        {
            var table = new DataTable("Vendors");
            table.Columns.Add("count", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("amount", typeof(decimal));
            table.Rows.Add(DBNull.Value, "a", 5m);
            // A DBNull first field is written empty but keeps its separator, so the later fields
            // stay in place.
            Assert.Equal(",\"a\",5", Export(table, false));

            table = Vendors();
            table.Rows[0]["amount"] = 125.54m;
            var info = new TableInformation(null, "Vendors", "id", typeof(long), "name", string.Empty, (DatabaseConnectionInformation)null);
            info.IndexColumns["amount"] = new TableFieldInformation(typeof(decimal), "amount", "Amount") { CellFormat = "0.0" };
            // With no file, this exporter only derives column attributes from the schema and is
            // never opened.
            var schema = new AsciiExporter(null, "Vendors", ExportFieldsType.Exclusive, false);
            schema.AddColumnAttributesFromSchema(info, table);
            // Without a format the date comes out as 01/31/2024. The schema's CellFormat "0.0"
            // turns 125.54 into 125.5.
            Assert.Equal("\"Acme \"\"Tools\"\"\",01/31/2024,3,125.5",
                         Export(table, false, schema.GetAttribute("Vendors", "paid"), schema.GetAttribute("Vendors", "amount")));
        }

        [Fact]
        public void PadsFixedWidthColumnsByTheirAlignment()
        {
            string line = Export(Vendors(), true,
                new CustomColumnAttributes("Vendors", "name", 15),
                new CustomColumnAttributes("Vendors", "paid", 0),
                new CustomColumnAttributes("Vendors", "count", 4),
                new CustomColumnAttributes("Vendors", "amount", ColumnAlignment.Left, null, 8));
            // Fixed width uses no quotes and no separators. The 12-character name is padded to 15,
            // and width 0 keeps the date's own length. The count is right-aligned in 4, and the
            // amount is left-aligned in 8 with the N format.
            Assert.Equal("Acme \"Tools\"   01-31-2024   3" + string.Format("{0,-8:N}", 125.5m), line);
        }
    }
}
