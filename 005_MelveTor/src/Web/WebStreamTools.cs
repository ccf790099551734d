namespace MelveTor.Web
{
    using System;
    using System.Data;
    using System.IO;
    using System.IO.Compression;

    using MelveTor.Tools;



    /// <summary>
    /// Reads the result buffer written by WebExtensions.BuildReturnWebBuffer.
    /// </summary>
    public static class WebStreamTools
    {
        #region ProcessResults

        /// <summary>
        /// The data stream is formatted as follows:
        /// *** First byte == return code with 0 indicating success and 1 indicating failure
        ///     if the return code is not 0, then the data is an ascii error string that is parsed into the error code.
        /// *** Second byte == 1 if the data is compressed
        /// *** Next 4 bytes == data size, followed by the data
        ///
        /// Note: Compressed data is decompressed before it is returned.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static WebStreamResponse ProcessResultStream(this Stream stream)
        {
            ErrorCode errorCode = new ErrorCode(true);

            try
            {
                Boolean success = false; // 0:success, 1:failure[error message string]

                // On an empty stream, success stays false and the buffer is empty, so the response
                // is reported as a failure.
                byte[] buffer = GetBytesFromStream(stream, ref success);

                if (!success)
                {
                    String error = System.Text.Encoding.ASCII.GetString(buffer).Trim();
                    ErrorCode tempErrorCode = new ErrorCode(false); // finish parsing the combined error below
                    tempErrorCode.ParseCombinedErrorStringIntoErrorCode(error);

                    if (!errorCode.Success)
                    {
                        errorCode.CombineErrorCode(tempErrorCode);
                    }
                    else
                    {
                        errorCode = tempErrorCode;
                    }

                    // On failure Result is null, and the error text lives only in the ErrorCode.
                    buffer = null;
                }

                return new WebStreamResponse(errorCode, buffer);
            }
            catch (Exception exc)
            {
                errorCode = ExceptionTools.GetErrorCode(exc, true);

                return new WebStreamResponse(errorCode, null);
            }
            finally
            {
                // The stream is always closed here, so callers must not reuse it.
                stream.Close();
                stream.Dispose();
            }
        }

        /// <summary>
        /// Reads the 6-byte header and returns the data, decompressed when flagged.
        /// </summary>
        private static byte[] GetBytesFromStream(Stream stream, ref Boolean success)
        {
            int successByte = stream.ReadByte();

            if (successByte < 0)
            {
                return new byte[0];
            }

            success = successByte == 0;

            // At end of stream ReadByte returns -1, which reads as not compressed.
            int compressByte = stream.ReadByte();
            bool compress = compressByte == 1;

            byte[] dataSizeBytes = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                var sizeByte = stream.ReadByte();
                dataSizeBytes[i] = (byte)sizeByte;
            }

            // Read in BitConverter byte order, the same order BuildReturnWebBuffer writes.
            int size = BitConverter.ToInt32(dataSizeBytes, 0);

            if (size < 0)
            {
                throw new InvalidDataException("Invalid data size in response stream.");
            }

            byte[] newMemBuffer;

            // Apart from this zero test, the size does not limit how many bytes are read.
            if (size == 0)
            {
                newMemBuffer = new byte[0];
            }
            else
            {
                // read everything up to the end of the stream; the buffer grows with the data actually received.
                using (MemoryStream memStream = new MemoryStream())
                {
                    stream.CopyTo(memStream);
                    newMemBuffer = memStream.ToArray();
                }
            }

            byte[] result = newMemBuffer;

            // The compression flag is honoured only when data was received.
            if (compress && newMemBuffer != null && newMemBuffer.Length > 0)
            {
                WebServiceDataCompressor zipCompressor = new WebServiceDataCompressor();
                result = zipCompressor.Decompress(newMemBuffer);
            }

            return result;
        }

        #endregion ProcessResults
    }
}
