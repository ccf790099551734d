namespace MelveTor.Web
{
    /// <summary>
    /// The answer of a command handler to one command: its outcome and the data that goes back to
    /// the caller. WebExtensions.ToBytes packs it into the web buffer.
    /// </summary>
    public class IsCommandHandlerResponse
    {
        public ErrorCode Error { get; private set; }

        public byte[] ResponseData { get; private set; }

        public IsCommandHandlerResponse(ErrorCode error) : this(error, null)
        {
        }

        public IsCommandHandlerResponse(byte[] responseData) : this(new ErrorCode(), responseData)
        {
        }

        public IsCommandHandlerResponse(ErrorCode error, byte[] responseData)
        {
            Error = error;
            ResponseData = responseData;
        }
    }
}
