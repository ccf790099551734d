/*
 * Pairs an error code with the payload bytes that ProcessResultStream reads from a response
 * stream; Result stays null when only an error is given.
 */
namespace MelveTor.Web
{
    using System.IO.Compression;



    public class WebStreamResponse
    {
        public ErrorCode ErrorCode { get; protected set; }

        public byte[] Result { get; private set; }

        public WebStreamResponse(ErrorCode errorCode, byte[] result)
        {
            this.ErrorCode = errorCode;
            this.Result = result;
        }

        public WebStreamResponse(ErrorCode error)
        {
            this.ErrorCode = error;
        }
    }
}
