using System.IO;
using MelveTor.DataBase.Conversions.MSSQL;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    /// <summary>The delimited file that a legacy-data conversion bulk loads into SQL Server.</summary>
    public class BulkInsertFileTests
    {
        /// <summary>
        /// Writes one row: a text cell, a bool and three four-byte dates. It then reads the file
        /// back and always removes the random folder.
        /// </summary>
        private static string Write(bool tryRollBackInvalidDates)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var writer = new MSSQLAsciiFileDataWriter(folder, ",", ";") { TryRollBackInvalidDates = tryRollBackInvalidDates };
                writer.WriteCellsToFile("Acme", true, new byte[] { 15, 6, 0xD0, 0x07 }, new byte[] { 31, 4, 0xD0, 0x07 }, new byte[] { 0, 0, 0, 0 });
                writer.Close();
                return File.ReadAllText(writer.GetFilePathAndName());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LegacyFourByteDatesAreWrittenAsSqlDates()
        {
            // Without rollback the second date gives an empty field, and with rollback it comes
            // out as 2000-04-30. The last date is empty either way, and the bool is written as 1.
            Assert.Equal("Acme,1,2000-06-15,,;", Write(false));
            Assert.Equal("Acme,1,2000-06-15,2000-04-30,;", Write(true));
        }

        [Fact]
        public void SingleColumnRowsAreEachTerminated()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var writer = new MSSQLAsciiFileDataWriter(folder, ",", ";");
                writer.WriteCellsToFile("Acme");
                writer.WriteCellsToFile("Bolt");
                writer.Close();
                Assert.Equal("Acme;Bolt;", File.ReadAllText(writer.GetFilePathAndName()));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
