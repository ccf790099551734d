using MelveTor.Data;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    public class TableViewCacheTests
    {
        [Fact]
        public void APageIsReadFromItsFirstRowWithTheQueryForThatRowsSortValue()
        {
            string template = "SELECT TOP {0} @k = id, @v = name ORDER BY name {1} SELECT @k, @v"
                + "<STARTISNULL> SELECT TOP {2} * WHERE name IS NULL ORDER BY name {3}<ENDISNULL>"
                + "<STARTNOTNULL> SELECT TOP {2} * WHERE name >= @v ORDER BY name {3}<ENDNOTNULL>";

            Assert.Equal("SELECT TOP 201 @k = id, @v = name ORDER BY name DESC SELECT @k, @v",
                TableViewCache.GetPageCommand(template, 200, 100, false, null));
            Assert.Equal("SELECT TOP 101 @k = id, @v = name ORDER BY name ASC SELECT @k, @v SELECT TOP 100 * WHERE name >= @v ORDER BY name ASC",
                TableViewCache.GetPageCommand(template, 100, 100, true, false));
            Assert.EndsWith("SELECT @k, @v SELECT TOP 100 * WHERE name IS NULL ORDER BY name ASC",
                TableViewCache.GetPageCommand(template, 0, 100, true, true));

            // a position count of 5 of 10 records: row 4 ascending, row 5 descending; never past the last row
            Assert.Equal(4, TableViewCache.ToRecordIndex(5, 10, true, true));
            Assert.Equal(5, TableViewCache.ToRecordIndex(5, 10, false, true));
            Assert.Equal(9, TableViewCache.ToRecordIndex(10, 10, true, false));
            Assert.Equal(0, TableViewCache.ToRecordIndex(0, 0, true, true));
        }

        [Fact]
        public void APagesFirstRowIsFoundInTheOrderThePageIsRead()
        {
            var info = new TableInformation(null, "Owners", "id", typeof(long), "lastName", null, (DatabaseConnectionInformation)null);
            info.IndexColumns["id"] = new TableFieldInformation(typeof(long), "id", "Id");
            info.IndexColumns["lastName"] = new TableFieldInformation(typeof(string), "lastName", "Name") { CombineWithField = "firstName" };

            string template = new TableCache(info, false).GetSqlSelectRecordsCommandTemplate("lastName");
            string anchor = template.Substring(0, template.IndexOf("<STARTISNULL>"));
            string page = template.Substring(template.IndexOf("<STARTNOTNULL>"));
            string pageOrder = page.Substring(page.IndexOf("ORDER BY")).Replace("<ENDNOTNULL>", string.Empty).Trim();
            Assert.Contains(pageOrder.Replace("{3}", "{1}"), anchor);
        }
    }
}
