using MelveTor.Data.Address;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    public class OwnerAddressTests
    {
        [Fact]
        public void EarlierSuffix_StaysInItsPlaceInTheStreetName()
        {
            // Only the last word is taken as the suffix, upper-cased. The earlier "St" stays in
            // the street name with its case.
            var address = new OwnerAddress { Address = "100 Elm St Oak Way" }.CreatePropertyAddress();

            Assert.Equal("Elm St Oak", address.StreetName);
            Assert.Equal("WAY", address.StreetSuffix);
        }
    }
}
