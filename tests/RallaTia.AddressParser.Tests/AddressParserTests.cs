using System.Data.SqlTypes;
using System.Linq;
using RallaTia.AddressParser;
using RallaTia.AddressParser.Sql;
using Xunit;

namespace RallaTia.AddressParser.Tests
{
    public class AddressParserTests
    {
        [Fact]
        public void ParseSplitsUsAndCanadianAddressesIntoTheirParts()
        {
            var handler = new AddressHandler();

            Address us = handler.Parse("John Smith, 123 N Main St Apt 4, Pittsburgh, PA 15213");
            // Parsed parts come back in upper case.
            Assert.Equal("JOHN SMITH", us.Recipient);
            Assert.Equal(new[] { "123", "N", "MAIN", "ST", "APT", "4" },
                new[] { us.DeliveryLine.StreetNumber, us.DeliveryLine.PreDirectional, us.DeliveryLine.StreetName, us.DeliveryLine.Suffix, us.DeliveryLine.UnitType, us.DeliveryLine.UnitNumber });
            Assert.Equal(new[] { "PITTSBURGH", "PA", "15213", "USA" }, new[] { us.City, us.StateProvince, us.PostalCode, us.Country });

            // A state written out and a Canadian code written without its space are normalized.
            Address canadian = handler.Parse("Jane Doe\n100 Queen St W\nToronto, Ontario M5H2N2");
            Assert.Equal("100 QUEEN ST W", canadian.DeliveryLine.ToString());
            Assert.Equal(new[] { "JANE DOE", "TORONTO", "ON", "M5H 2N2", "CANADA" },
                new[] { canadian.Recipient, canadian.City, canadian.StateProvince, canadian.PostalCode, canadian.Country });
        }

        [Fact]
        public void CompareMatchesAddressesByTheChosenOptions()
        {
            var handler = new AddressHandler();

            // The second address is split by pipes, and its spelled-out words and state name match
            // the abbreviations.
            Assert.True(handler.Compare("John Smith, 123 N Main St Apt 4, Pittsburgh, PA 15213",
                "John Smith|123 North Main Street Apt 4|Pittsburgh|Pennsylvania 15213", new CompareAddressOptions()));

            // Only an inexact match compares the first five digits of a ZIP+4 code.
            var withoutRecipient = new CompareAddressOptions { IncludeRecipient = false };
            // The exact match fails on the ZIP+4 code alone; "Bob" is ignored with the recipient
            // left out.
            Assert.False(handler.Compare("123 Main St, Pittsburgh, PA 15213-1234", "Bob, 123 Main St, Pittsburgh, PA 15213", withoutRecipient));
            withoutRecipient.InexactMatch = true;
            Assert.True(handler.Compare("123 Main St, Pittsburgh, PA 15213-1234", "Bob, 123 Main St, Pittsburgh, PA 15213", withoutRecipient));
        }

        [Theory]
        [InlineData("12 north Main Street southwest apartment 4", AddressType.Street, "12 N MAIN ST SW APT 4")]
        [InlineData("Apt 2 45 2nd Ave SW", AddressType.Street, "45 2ND AVE SW APT 2")]
        [InlineData("P.O. Box 12", AddressType.POBox, "PO BOX 12")]
        [InlineData("Rural Route 1 Box 23", AddressType.RuralRoute, "RR 1 BOX 23")]
        [InlineData("Highway Contract Route 2 Box 15", AddressType.HighwayContractRoute, "HC 2 BOX 15")]
        [InlineData("General Delivery", AddressType.GeneralDelivery, "GENERAL DELIVERY")]
        [InlineData("US Hwy 1", AddressType.Highway, "US HIGHWAY 1")]
        public void ParseDeliveryLineFindsItsTypeAndStandardForm(string line, AddressType type, string standardForm)
        {
            DeliveryLine deliveryLine = new DeliveryLineHandler().Parse(line);

            Assert.Equal(type, deliveryLine.AddressType);
            Assert.Equal(standardForm, deliveryLine.ToString());
        }

        [Fact]
        public void CompareDeliveryLinesExactAndInexact()
        {
            var handler = new DeliveryLineHandler();
            var exact = new CompareDeliveryLineOptions();
            var inexact = new CompareDeliveryLineOptions { InexactMatch = true };

            Assert.True(handler.Compare("123 North Main Street Apartment 4", "123 N Main St Apt 4", ParseType.USPSPublication28, exact));
            // A spelled ordinal matches its numeric form.
            Assert.True(handler.Compare("10 First Ave", "10 1st Ave", ParseType.USPSPublication28, exact));
            // Even an inexact match needs the same street number.
            Assert.False(handler.Compare("10 Main St", "12 Main St", ParseType.USPSPublication28, inexact));
            // A part that one line leaves out matches only inexactly.
            Assert.False(handler.Compare("123 Main St", "123 N Main St Apt 4", ParseType.USPSPublication28, exact));
            Assert.True(handler.Compare("123 Main St", "123 N Main St Apt 4", ParseType.USPSPublication28, inexact));
        }

        [Fact]
        public void SqlFunctionsParseMatchAndCompare()
        {
            // The SQL functions return row sets, each holding the single parsed row.
            var row = (Address)SqlFunctions.acParseAddress("John Smith, 123 N Main St Apt 4, Pittsburgh, PA 15213").Cast<object>().Single();
            Assert.Equal("123 N MAIN ST APT 4", row.DeliveryLine.ToString());
            var line = (DeliveryLine)SqlFunctions.acParseDeliveryLine("RR 1 Box 23").Cast<object>().Single();
            Assert.Equal(AddressType.RuralRoute, line.AddressType);
            // In "12-345" the first number is the unit and the second the street number.
            var canadianLine = (DeliveryLine)SqlFunctions.acParseDeliveryLineCA("12-345 Rue Principale").Cast<object>().Single();
            Assert.Equal(new[] { "345", "12" }, new[] { canadianLine.StreetNumber, canadianLine.UnitNumber });

            // A NULL argument leaves its part out of the match.
            Assert.True(SqlFunctions.acMatchDeliveryLine("123 N Main St Apt 4", "123", SqlString.Null, "MAIN", SqlString.Null, SqlString.Null, SqlString.Null, SqlString.Null, SqlBoolean.False).IsTrue);
            // "KING" does not match the street name "QUEEN", and the NULL arguments do not rescue
            // it.
            Assert.False(SqlFunctions.acMatchDeliveryLineCA("100 Queen St W", "100", SqlString.Null, "KING", SqlString.Null, SqlString.Null, SqlString.Null, SqlString.Null, SqlBoolean.False).IsTrue);
            Assert.True(SqlFunctions.acMatchAddress("John Smith, 123 N Main St, Pittsburgh, PA 15213", SqlString.Null, "123", SqlString.Null, "MAIN", SqlString.Null, SqlString.Null, SqlString.Null, SqlString.Null,
                "PITTSBURGH", "PA", "15213", SqlString.Null, SqlBoolean.False).IsTrue);

            Assert.True(SqlFunctions.acCompareAddresses("123 Main St, Pittsburgh, PA 15213", "123 Main Street, Pittsburgh, Pennsylvania 15213",
                true, true, true, true, true, true, true, true, true, true, true, true, false).IsTrue);
            // The apartment present in only one line makes these differ.
            Assert.False(SqlFunctions.acCompareDeliveryLines("123 Main St", "123 Main Street Apt 4", true, true, true, true, true, true, true, false).IsTrue);
            Assert.True(SqlFunctions.acCompareDeliveryLinesCA("100 Queen St W", "100 Queen Street West", true, true, true, true, true, true, true, false).IsTrue);
            // Upper-case input comes back with each word capitalised.
            Assert.Equal("John Smith", SqlFunctions.acProperCase("JOHN SMITH").Value);
        }

        [Fact]
        public void EmptyAddressGivesEmptyPartsAndMatchesNothing()
        {
            Address empty = new AddressHandler().Parse("");

            // An empty input gives null parts, not empty strings.
            Assert.All(new[] { empty.Recipient, empty.City, empty.StateProvince, empty.PostalCode, empty.Country }, Assert.Null);
            Assert.Null(empty.DeliveryLine);
            // Separators alone give no delivery line.
            Assert.Null(new DeliveryLineHandler().Parse(" , "));
            // An empty address does not match even itself.
            Assert.False(AddressHandler.Compare(empty, empty, new CompareAddressOptions()));
        }
    }
}
