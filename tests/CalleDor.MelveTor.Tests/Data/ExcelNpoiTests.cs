using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MelveTor;
using MelveTor.Data;
using MelveTor.ExcelNPOI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    public class ExcelNpoiTests
    {
        private static TableInformation Vendors()
        {
            var info = new TableInformation(null, "Vendors", "id", typeof(long), "name", string.Empty, (DatabaseConnectionInformation)null);
            info.IndexColumns["id"] = new TableFieldInformation(typeof(long), "id", "Id");
            info.IndexColumns["name"] = new TableFieldInformation(typeof(string), "name", "Name");
            info.IndexColumns["status"] = new TableFieldInformation(typeof(int), "status", "Status");
            info.IndexColumns["status"].SetColumnAsIndexBased(new[] { "Active", "Inactive" }, ColumnStringsTypes.Enumeration);
            return info;
        }

        private static DataTable VendorRows()
        {
            var table = new DataTable("Vendors");
            table.Columns.Add("id", typeof(long));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("status", typeof(int));
            table.Rows.Add(7L, "Acme", 1);
            table.Rows.Add(9L, "Bolt", 0);
            return table;
        }

        [Fact]
        public void ExportsKeyNamesAndEnumTextAndTheImporterRejectsUnknownColumns()
        {
            var info = Vendors();
            var export = new DataTableExporter(VendorRows(), info, new Dictionary<string, TableInformation> { { "Vendors", info } }).Export();
            Assert.True(export.Success);
            HSSFWorkbook book = export.Result;

            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal("Vendors", sheet.SheetName);
            // The export also holds a second sheet, which is hidden.
            Assert.True(book.IsSheetHidden(1));
            IRow header = sheet.GetRow(DataTableExporter.HeaderRowIndex);
            // Header cells hold the field names ("id"), not the display names ("Id").
            Assert.Equal(new[] { "id", "name", "status" }, header.Cells.Select(c => c.StringCellValue));
            Assert.True(sheet.IsColumnHidden(0));                                  // the key field
            IRow first = sheet.GetRow(DataTableExporter.DataRowStartIndex);
            Assert.Equal(7, first.GetCell(0).NumericCellValue);
            Assert.Equal("Acme", first.GetCell(1).StringCellValue);
            Assert.Equal("Inactive", first.GetCell(2).StringCellValue);            // index 1 as its text

            // A header naming a column the table information lacks must make the whole import
            // fail.
            header.GetCell(2).SetCellValue("color");
            using (var stream = new MemoryStream())
            {
                book.Write(stream, true);
                // Writing leaves the stream at its end, so it is rewound before the import reads
                // it.
                stream.Position = 0;
                var status = new DataTableImporter(VendorRows(), info).Import(stream);
                Assert.False(status.Success);
                Assert.Contains("The column 'color' is not supported.", status.ToString());
            }
        }
    }
}
