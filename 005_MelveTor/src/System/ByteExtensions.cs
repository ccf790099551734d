using System.IO;
using System.Data;

using MelveTor;
using MelveTor.Tools;

namespace System
{
    public static class ByteExtensions
    {
        #region DataSetExtensions
        /// <summary>
        /// DataSetSerializer reads the bytes into a new T, which is what the caller receives.
        /// </summary>
        public static ErrorCode Deserialize<T>(this byte[] bytes, out T data) where T : DataSet, new()
        {
            return DataSetSerializer.Deserialize(bytes, out data);
        }

        public static ErrorCode Deserialize(this byte[] dataSetBytes, out DataSet dataSet)
        {
            return DataSetSerializer.Deserialize(dataSetBytes, out dataSet);
        }
        #endregion DataSetExtensions

        /// <summary>
        /// Takes a byte array and creates a stream out of it
        /// </summary>
        /// <param name="input">The byte array to convert into a stream</param>
        /// <returns>A stream created from the byte array.</returns>
        public static Stream CreateStream(this byte[] input)
        {
            return StreamTools.CreateStream(input);
        }

        /// <summary>
        /// Bytes above 127 decode as '?'. Only leading and trailing NUL characters are removed, so
        /// fixed-width padding is dropped while inner NULs stay.
        /// </summary>
        public static string ToAsciiString(this byte[] input)
        {
            return System.Text.Encoding.ASCII.GetString(input).Trim('\0');
        }
    }
}
