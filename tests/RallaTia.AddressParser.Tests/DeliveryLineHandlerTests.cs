using Xunit;

namespace RallaTia.AddressParser.Tests
{
    public class DeliveryLineHandlerTests
    {
        [Fact]
        public void LastPieceStartingWithAHyphenJoinsThePieceBeforeIt()
        {
            // The trailing "-A" is joined to "12" with no space, and the whole line comes back
            // upper-cased.
            Assert.Equal("123 MAIN ST APT 12-A", new DeliveryLineHandler().Parse("123 Main St Apt 12 -A").ToString());
        }
    }
}
