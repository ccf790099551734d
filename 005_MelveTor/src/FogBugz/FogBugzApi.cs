using System.Collections.Generic;

namespace MelveTor.FogBugz
{
    /// <summary>
    /// The bug-tracker client that IFBApi describes; it holds the event type that IFBApi's
    /// ApiCalled uses.
    /// </summary>
    public class FogBugzApi
    {
        /// <summary>
        /// Raised for each API call, with the command and its arguments.
        /// </summary>
        public delegate void ApiEvent(string cmd, Dictionary<string, string> args);
    }
}
