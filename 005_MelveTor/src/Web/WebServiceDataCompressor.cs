using System.IO;

namespace MelveTor.Web
{
    /// <summary>
    /// Compresses the data that the web services and the real-time service send each other, and
    /// restores it on the other side. The data is a raw deflate stream.
    /// </summary>
    public class WebServiceDataCompressor
    {
        public enum CompressionMode
        {
            Deflate
        }

        public enum CompressionLevel
        {
            Normal,
            Maximum
        }

        private readonly CompressionMode _mode;
        private readonly CompressionLevel _level;

        public WebServiceDataCompressor() : this(CompressionMode.Deflate, CompressionLevel.Normal)
        {
        }

        public WebServiceDataCompressor(CompressionMode mode, CompressionLevel level)
        {
            _mode = mode;
            _level = level;
        }

        public byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                // Normal maps to Fastest and Maximum maps to Optimal.
                var level = _level == CompressionLevel.Maximum ? System.IO.Compression.CompressionLevel.Optimal : System.IO.Compression.CompressionLevel.Fastest;
                // leaveOpen keeps output usable after the deflate stream is disposed. Disposing
                // writes the final block, so ToArray must come after this using ends.
                using (var deflate = new System.IO.Compression.DeflateStream(output, level, true))
                {
                    deflate.Write(data, 0, data.Length);
                }

                return output.ToArray();
            }
        }

        /// <summary>
        /// Expects raw deflate data with no zlib or gzip header, as Compress writes it.
        /// </summary>
        public byte[] Decompress(byte[] data)
        {
            using (var input = new MemoryStream(data))
            using (var deflate = new System.IO.Compression.DeflateStream(input, System.IO.Compression.CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                deflate.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
