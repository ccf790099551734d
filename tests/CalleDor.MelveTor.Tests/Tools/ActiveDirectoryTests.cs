using MelveTor.Tools.ActiveDirectory;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    public class ActiveDirectoryTests
    {
        [Fact]
        public void Filter_WithNameOnly_HasNoEmptyObjectClassComparison()
        {
            Assert.DoesNotContain("objectClass", ActiveDirectory.GetFilter("Bob", null).ToString());
        }
    }
}
