/*
 * Turns a WebStreamResponse payload into a DataSet, keeping the response's error code on failure
 * and otherwise the deserialization's result.
 */
namespace MelveTor.Web
{
    using System;
    using System.Data;
    using System.IO.Compression;


    public class WebStreamResponseAsDataSet
    {
        private DataSet _DataSet;

        public DataSet DataSet
        {
            get
            {
                return _DataSet;
            }
        }

        public ErrorCode ErrorCode
        {
            get
            {
                return _ErrorCode;
            }
        }
        private ErrorCode _ErrorCode = new ErrorCode();


        public WebStreamResponseAsDataSet(WebStreamResponse response)
        {
            _ErrorCode = response.ErrorCode;

            // A failed response skips deserialization, so DataSet stays null.
            if (!this.ErrorCode.Success)
            {
                return;
            }

            DataSet dsResult = null;

            _ErrorCode = response.Result.Deserialize(out dsResult);

            if (_ErrorCode.Success)
            {
                _DataSet = dsResult;
                // AcceptChanges marks every loaded row unchanged, so no pending edits show.
                _DataSet.AcceptChanges();
            }
        }
    }
}
