using System;
using MelveTor.Web;

namespace System
{
    public static class WebByteExtensions
    {
        /// <summary>
        /// Compresses the BufferIndex when it's larger than 100 bytes
        /// and converts the BufferIndex to the Web' BufferIndex format
        /// which includes IsCompressed and Success, followed by a byte
        /// array of the actual BufferIndex itself
        /// </summary>
        public static byte[] BuildAndCompressWebResponseBuffer(this byte[] resultBuffer, bool success)
        {
            // A null buffer or one of 100 bytes or fewer goes out uncompressed with the flag
            // false; at 101 bytes compression starts.
            var isCompressed = false;
            var returnBuffer = resultBuffer;
            if (resultBuffer != null && resultBuffer.Length > 100)
            {
                isCompressed = true;
                returnBuffer = new WebServiceDataCompressor().Compress(resultBuffer);
            }

            // The packed header carries the compression flag, which DecompressByteData reads back
            // to choose whether to decompress.
            return WebExtensions.BuildReturnWebBuffer(isCompressed, success, returnBuffer);
        }

        /// <summary>
        /// A common method for decompressing a byte array that represents a receipt
        /// of a server request
        /// </summary>
        public static byte[] DecompressByteData(this byte[] inputDataCompressed, bool containsSuccessAsFirstByte)
        {
            // Header length: one byte for the compression flag, or two when a success byte comes
            // first, so the flag sits at offset 1.
            var indexToSlice = 1;
            if (containsSuccessAsFirstByte)
                indexToSlice *= 2;

            byte[] returnBuffer = inputDataCompressed;
            // Null input, or input no longer than the header, is handed back as it is, header
            // bytes included.
            if (inputDataCompressed == null || inputDataCompressed.Length <= indexToSlice)
                return returnBuffer;

            var returnBufferWithoutSuccess = new byte[inputDataCompressed.Length - indexToSlice];
            Array.Copy(inputDataCompressed, indexToSlice, returnBufferWithoutSuccess, 0, returnBufferWithoutSuccess.Length);
            // The flag is the last header byte, and only the value 1 means compressed.
            var isCompressed = inputDataCompressed[indexToSlice - 1] == 1;
            if (!isCompressed)
                return returnBufferWithoutSuccess;

            var cmp = new WebServiceDataCompressor();
            return cmp.Decompress(returnBufferWithoutSuccess);
        }
    }
}
