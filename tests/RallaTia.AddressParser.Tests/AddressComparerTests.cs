using Xunit;

namespace RallaTia.AddressParser.Tests
{
    public class AddressComparerTests
    {
        [Fact]
        public void InexactMatchWithAShortUsPostalCodeComparesItWhole()
        {
            Address parsed = new AddressHandler().Parse("123 Main St, Pittsburgh, PA 15213");
            // A four-digit code. An inexact match takes five digits from a longer code only, so
            // "1521" is compared whole with "15213" and differs.
            Address shortCode = new Address(null, parsed.DeliveryLine, "PITTSBURGH", "PA", "1521", "USA");

            Assert.False(AddressHandler.Compare(parsed, shortCode, new CompareAddressOptions { IncludeRecipient = false, InexactMatch = true }));
        }
    }
}
