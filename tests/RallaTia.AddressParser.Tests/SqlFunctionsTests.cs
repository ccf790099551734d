using System.Data.SqlTypes;
using System.Linq;
using RallaTia.AddressParser.Sql;
using Xunit;

namespace RallaTia.AddressParser.Tests
{
    public class SqlFunctionsTests
    {
        [Fact]
        public void SqlNullGivesSqlNullNotTheTextNull()
        {
            Assert.True(SqlFunctions.acProperCase(SqlString.Null).IsNull);
            // Each table function yields a single row holding null rather than no rows at all.
            Assert.Null(SqlFunctions.acParseDeliveryLine(SqlString.Null).Cast<object>().Single());
            Assert.Null(SqlFunctions.acParseAddress(SqlString.Null).Cast<object>().Single());
        }
    }
}
