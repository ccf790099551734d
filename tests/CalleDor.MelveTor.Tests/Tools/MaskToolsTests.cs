using MelveTor.Tools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    public class MaskToolsTests
    {
        /// <summary>The extracted prefix becomes fixed text; the digit places after it stay for the user to fill.</summary>
        [Fact]
        public void ModifiedParcelMaskKeepsTheUnfilledDigitPlaces()
        {
            Assert.Equal("12-000-\\0", MaskTools.GetModifiedParcelMask("00-000-\\0", "12-345-0", 2));
        }
    }
}
