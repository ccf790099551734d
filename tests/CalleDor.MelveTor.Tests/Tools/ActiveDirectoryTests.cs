using MelveTor.Tools.ActiveDirectory;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    public class ActiveDirectoryTests
    {
        [Fact]
        public void Filter_WithNameOnly_IsOneEqualityComparison()
        {
            Assert.Equal("(cn=Bob)", ActiveDirectory.GetFilter("Bob", null).ToString());
        }
    }
}
