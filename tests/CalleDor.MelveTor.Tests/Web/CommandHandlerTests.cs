using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MelveTor;
using MelveTor.Web;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class CommandHandlerTests
    {
        // An application's command processor: command 1 echoes its input reversed, 2 refuses, 3 fails.
        private class TestProcessor : IsCommandProcessorBase
        {
            public TestProcessor(ISCommandHandlerBase commandHandler) : base(commandHandler) { }

            public override IsCommandHandlerResponse Process(int functionId, byte[] paramBytes)
            {
                switch (functionId)
                {
                    case 1:
                        // The clone keeps the in-place reverse from changing the caller's buffer.
                        var answer = (byte[])paramBytes.Clone();
                        Array.Reverse(answer);
                        return new IsCommandHandlerResponse(answer);
                    case 2:
                        // A refusal is a normal response carrying a failed ErrorCode, not an
                        // exception.
                        return new IsCommandHandlerResponse(new ErrorCode(false, "Command refused"));
                    default:
                        // The handler must turn a thrown exception into an error response; the
                        // failure test reads its message back.
                        throw new InvalidOperationException("Processor failed");
                }
            }
        }

        private class TestCommandHandler : ISCommandHandlerBase
        {
            public TestCommandHandler(Dictionary<string, object> values) : base(values) { }

            public override IsCommandProcessorBase OnCreateIsCommandProcessor() { return new TestProcessor(this); }
        }

        // The values the real-time service hands a plug-in (see 009's SiteInformation).
        private static TestCommandHandler CreateHandler()
        {
            // The dictionary keys are the names under which the handler reads its values.
            return new TestCommandHandler(new Dictionary<string, object>
            {
                { "ConnectionInformation.DatabaseName", "D026TEST" },
                { "ConnectionInformation.ServerName", "127.0.0.1" },
                { "UserInfo.IsUserName", "webuser" },
                { "UserInfo.UserData", new byte[0] }
            });
        }

        private static WebStreamResponse Answer(int functionId, string input)
        {
            // The reply is the raw response stream, and ProcessResultStream splits it into error
            // and result.
            byte[] reply = CreateHandler().ProcessCommand(functionId, Encoding.ASCII.GetBytes(input));
            return WebStreamTools.ProcessResultStream(new MemoryStream(reply));
        }

        [Fact]
        public void ProcessCommand_AnswersThroughTheApplicationsProcessor()
        {
            var response = Answer(1, "abc");

            Assert.True(response.ErrorCode.Success);
            Assert.Equal("cba", Encoding.ASCII.GetString(response.Result));
        }

        [Fact]
        public void ProcessCommand_RefusalAndFailureComeBackAsErrors()
        {
            var refused = Answer(2, "abc");
            var failed = Answer(3, "abc");

            Assert.False(refused.ErrorCode.Success);
            Assert.Contains("Command refused", refused.ErrorCode.GetCombinedErrorString());
            Assert.False(failed.ErrorCode.Success);
            Assert.Contains("Processor failed", failed.ErrorCode.GetCombinedErrorString());
        }

        [Fact]
        public void ProcessCommand_WithoutAProcessorSaysSo()
        {
            // This handler has no processor, and the error text must name
            // OnCreateIsCommandProcessor.
            var handler = new PlainCommandHandler(new Dictionary<string, object>());
            var response = WebStreamTools.ProcessResultStream(new MemoryStream(handler.ProcessCommand(1, new byte[0])));

            Assert.False(response.ErrorCode.Success);
            Assert.Contains("OnCreateIsCommandProcessor", response.ErrorCode.GetCombinedErrorString());
        }

        private class PlainCommandHandler : ISCommandHandlerBase
        {
            public PlainCommandHandler(Dictionary<string, object> values) : base(values) { }
        }
    }
}
