using System.Runtime.InteropServices;
using MelveTor.DataBase.Conversions.MSSQL;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    /// <summary>The CREATE TABLE script that a legacy-data conversion builds from a record struct.</summary>
    public class ClassToScriptHelperTests
    {
        public struct Day { public int Number; }
        public struct Stamp { public Day Date; }
        public struct Record { public Stamp Head; public int Total; public bool Flag; public int Count; }
        public struct Tally { public uint Count; [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)] public string Code; }

        [Fact]
        public void NestedAndUnmappedFieldsGiveValidColumns()
        {
            Assert.Equal("CREATE TABLE Record(id INT IDENTITY (1,1) NOT NULL, \nHead_Date_Number int ,\n Total int ,\n Count int )\n CREATE UNIQUE INDEX UK_id ON Record (id ASC)",
                         new ClassToScriptHelper().GetScript<Record>());
        }

        [Fact]
        public void UnsignedAndOneCharacterFieldsKeepTheirColumns()
        {
            Assert.Equal("CREATE TABLE Tally(id INT IDENTITY (1,1) NOT NULL, \nCount bigint ,\n Code CHAR(1) )\n CREATE UNIQUE INDEX UK_id ON Tally (id ASC)",
                         new ClassToScriptHelper().GetScript<Tally>());
        }
    }
}
