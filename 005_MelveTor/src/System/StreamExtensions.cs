using System;
using System.IO;
using System.Text;
using MelveTor;
using MelveTor.Web;

namespace System
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Processes the WebResponse as if it was a DataSet (from GetData call)
        /// and packages it into a WebStreamResponseAsDataSet object containing
        /// the DataSet or the failure ErrorCode
        /// </summary>
        public static WebStreamResponseAsDataSet AsDataSetResponse(this Stream stream)
        {
            // Whatever state the reply carries goes into the wrapper; no failure check happens
            // here.
            return new WebStreamResponseAsDataSet(stream.ProcessResultStream());
        }

        /// <summary>
        /// Processes the WebResponse and expects an ErrorCode object in return
        /// </summary>
        public static ErrorCode AsErrorCodeResponse(this Stream stream)
        {
            var webResult = stream.ProcessResultStream();
            return webResult.ErrorCode;
        }

        /// <summary>
        /// Processes the WebResponse and expects a string as the return value
        /// </summary>
        public static ErrorResult<string> AsStringResultResponse(this Stream stream)
        {
            var webResult = stream.ProcessResultStream();
            // On failure the caller gets the error code alone, with no string result.
            if (webResult.ErrorCode.Failed)
                return new ErrorResult<string>(webResult.ErrorCode);

            // The payload is read as ASCII and trimmed of surrounding whitespace, so other byte
            // values do not come back as they were sent.
            return new ErrorResult<string>(Encoding.ASCII.GetString(webResult.Result).Trim(), new ErrorCode(true));
        }
    }
}
