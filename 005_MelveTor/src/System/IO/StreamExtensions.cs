using MelveTor.Tools;

namespace System.IO
{
    public static class StreamExtensions
    {
        /// <summary>
        /// This will return the underlying memory as a byte array only if it's possible,
        /// otherwise it'll write it into a memorystream first
        /// </summary>
        /// <param name="stream">The stream from which to get bytes</param>
        /// <param name="result">The underlying byte array (or copy)</param>
        public static bool GetBytes(this Stream stream, out byte[] result)
        {
            // When the underlying array cannot be reached directly, the result is a copy, so
            // writing to it may not change the stream.
            return StreamTools.GetBytesFromStream(stream, out result);
        }
    }
}
