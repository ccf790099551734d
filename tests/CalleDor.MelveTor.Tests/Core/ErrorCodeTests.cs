using MelveTor;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    public class ErrorCodeTests
    {
        [Fact]
        public void CombinedErrorStringParsesBackIntoTheSameMessages()
        {
            // Combining into an empty code leaves its own message empty and adds the other code to
            // Messages. Parsing the combined string rebuilds that shape.
            var combined = new ErrorCode().CombineErrorCode(new ErrorCode(false, "Bad header", "Offset 12"));
            var parsed = new ErrorCode();
            parsed.ParseCombinedErrorStringIntoErrorCode(combined.GetCombinedErrorString());

            Assert.Equal(string.Empty, parsed.Message);
            Assert.Single(parsed.Messages);
            Assert.Equal("Bad header", parsed.Messages[0].Message);
            Assert.Equal("Offset 12", parsed.Messages[0].Details);

            var single = new ErrorCode(false, "old", "stale");
            // Parsing a single code's string replaces the message and details already held.
            single.ParseCombinedErrorStringIntoErrorCode(new ErrorCode(false, "Load failed", "File locked").GetCombinedErrorString());

            Assert.Equal("Load failed", single.Message);
            Assert.Equal("File locked", single.Details);
        }
    }
}
