using System;
using System.IO;
using System.Web;
using MelveTor.Web;

namespace MelveTor.Tools
{
    /// <summary>
    /// Framing used by every method here: a 4-byte length from BitConverter (machine byte order,
    /// little-endian on x86) followed by the payload.
    /// </summary>
    public static class StreamTools
    {
        // Initial read buffer size; the buffer grows as more data arrives
        private const int InitialReadBufferSize = 81920;
        /// <summary>
        /// Creates a new stream that contains the byte length at the start of the 
        /// stream (first 4 bytes), and the input bytes
        /// </summary>
        /// <returns></returns>
        public static Stream CreateStream(byte[] input)
        {
            if (input == null)
            {
                // A null input is written as a zero-length payload, so the reader gets back an
                // empty array rather than null.
                input = new byte[0];
            }

            // Always 4 bytes; for a 10-byte input the stream is 14 bytes long and starts with 0A
            // 00 00 00 on a little-endian machine.
            byte[] byteLengthOfInput = BitConverter.GetBytes(input.Length);

            byte[] fullStreamBytes = new byte[input.Length + byteLengthOfInput.Length];
            for (int i = 0; i < byteLengthOfInput.Length; i++)
            {
                fullStreamBytes[i] = byteLengthOfInput[i];
            }
            Array.Copy(input, 0, fullStreamBytes, byteLengthOfInput.Length, input.Length);

            return new MemoryStream(fullStreamBytes);
        }

        /// <summary>
        /// Reads the output stream, returning bytes in the result param, and the error
        /// code as the return value
        /// </summary>
        /// <returns>bool</returns>
        public static bool GetBytesFromStream(Stream stream, out byte[] resultBytes)
        {
            // Callers get an empty array, never null, even when the header is short or negative.
            resultBytes = new byte[0];

            // get the arraylength
            byte[] lengthBytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                int length = stream.ReadByte();
                // Fewer than 4 header bytes means the stream is truncated; nothing is returned.
                if (length == -1)
                {
                    return false;
                }

                lengthBytes[i] = (byte)length;
            }

            Int32 byteLength = BitConverter.ToInt32(lengthBytes, 0);
            // A negative length cannot come from CreateStream, so the header is rejected.
            if (byteLength < 0)
            {
                return false;
            }

            // retrieve the byte data
            byte[] serverBytes = new byte[Math.Min(byteLength, InitialReadBufferSize)];
            // The header length only sizes the first buffer; reading continues until the stream
            // ends, so the result can be longer or shorter than the header says.
            int totalBytesRead = 0;
            int fragRead = 0;
            while ((fragRead = stream.Read(serverBytes, totalBytesRead, serverBytes.Length - totalBytesRead)) > 0)
            {
                totalBytesRead += fragRead;

                // buffer needs resized
                if (totalBytesRead == serverBytes.Length)
                {
                    // A full buffer does not mean the stream is finished, so one more byte is
                    // probed before doubling; an 81920-byte buffer grows to 163840 holding 81921
                    // bytes.
                    int nextByte = stream.ReadByte();
                    if (nextByte == -1)
                    {
                        break;
                    }

                    // Resize the buffer to be twice as large plus one (for the next byte)
                    byte[] output = new byte[serverBytes.Length * 2];
                    Array.Copy(serverBytes, output, serverBytes.Length);

                    // Assign the new array
                    output[totalBytesRead] = (byte)nextByte;
                    serverBytes = output;
                    totalBytesRead++;
                }
            }

            // Trim the buffer to what was actually read, e.g. a 163840-byte buffer holding 90000
            // bytes becomes 90000 bytes.
            if (totalBytesRead != serverBytes.Length)
            {
                // Buffer size differs from the bytes read, resize array to match
                byte[] output = new byte[totalBytesRead];
                Array.Copy(serverBytes, output, totalBytesRead);

                resultBytes = output;
            }
            else
            {
                resultBytes = serverBytes;
            }

            return true;
        }

        /// <summary>
        /// Reads the output stream, returning the decompressed bytes in the result param, and the error
        /// code as the return value
        /// </summary>
        /// <returns>ErrorCode</returns>
        public static ErrorCode GetBytesFromOutputStreamCompressed(Stream outputStream, out byte[] streamDataBytes)
        {
            streamDataBytes = null;

            byte[] streamBytes;
            // Uses the GetBytes extension, so the same 4-byte length framing is expected here.
            if (!outputStream.GetBytes(out streamBytes))
            {
                return new ErrorCode(false, "Unable to read data stream.");
            }

            WebServiceDataCompressor compressor = new WebServiceDataCompressor();
            try
            {
                streamDataBytes = compressor.Decompress(streamBytes);
            }
            catch (Exception e)
            {
                // See if it's just error from decompression, likely this web service doesn't
                // expect compressed data
                if (e.Message == "Block length does not match with its complement.")
                {
                    // Uncompressed data is passed through as-is when decompression fails with this
                    // exact message; any other failure leaves the output null and returns a
                    // failed ErrorCode.
                    streamDataBytes = streamBytes;
                }
                else
                {
                    return new ErrorCode(false, "Unable to decompress data stream: " + e.Message);
                }
            }

            return new ErrorCode();
        }

        /// <summary>
        /// Creates a new stream that contains the compressed byte length at the start of the 
        /// stream (first 4 bytes), and the compressed input bytes
        /// </summary>
        /// <returns></returns>
        public static Stream WriteBytesToStreamCompressed(byte[] input)
        {
            // The payload is compressed before framing, so the length header counts compressed
            // bytes, not original ones.
            WebServiceDataCompressor compressor = new WebServiceDataCompressor(WebServiceDataCompressor.CompressionMode.Deflate, WebServiceDataCompressor.CompressionLevel.Maximum);
            // Compress the input bytes, reduce download size
            byte[] compressedData = compressor.Compress(input);

            return CreateStream(compressedData);
        }
    }
}
