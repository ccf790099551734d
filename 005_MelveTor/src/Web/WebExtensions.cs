namespace MelveTor.Web
{
    using System;
    using System.Collections.Generic;
    using System.IO.Compression;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Text;

    using MelveTor.Tools;


    /// <summary>
    /// String, reflection and response-buffer helpers for the web layer.
    /// </summary>
    public static class WebExtensions
    {
        /// <summary>
        /// The text with everything but letters and digits taken out, as names are sent to the
        /// account services.
        /// </summary>
        public static string StripNonAlphanumeric(this string value)
        {
            // Only ASCII letters and digits are kept, so accented letters are dropped too. For
            // example, "St. Mary's 2" becomes "StMarys2".
            return value == null ? null : Regex.Replace(value, "[^A-Za-z0-9]", string.Empty);
        }

        /// <summary>
        /// The values of TSource's public fields and properties (static ones included) that are
        /// TValues, as the closed sets of feature packs and API features list themselves.
        /// </summary>
        public static IEnumerable<TValue> GetProperties<TSource, TValue>(this TSource source)
        {
            // Static members are read with a null target. Indexers are skipped, fields come before
            // properties, and null values are dropped by OfType.
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
            var fields = typeof(TSource).GetFields(flags)
                                        .Where(field => typeof(TValue).IsAssignableFrom(field.FieldType))
                                        .Select(field => field.GetValue(field.IsStatic ? null : (object)source));
            var properties = typeof(TSource).GetProperties(flags)
                                            .Where(property => typeof(TValue).IsAssignableFrom(property.PropertyType) && property.CanRead && property.GetIndexParameters().Length == 0)
                                            .Select(property => property.GetValue(source, null));
            return fields.Concat(properties).OfType<TValue>();
        }

        /// <summary>
        /// A failure sends the combined error text as ASCII, so non-ASCII characters become '?'.
        /// The result is never marked compressed.
        /// </summary>
        public static byte[] ToBytes(this IsCommandHandlerResponse commandHandlerResponse)
        {
            byte[] buffer = null;
            Boolean success = commandHandlerResponse.Error.Success;

            if (success)
            {
                buffer = commandHandlerResponse.ResponseData;
            }
            else
            {
                buffer = Encoding.ASCII.GetBytes(commandHandlerResponse.Error.GetCombinedErrorString());
            }

            return BuildReturnWebBuffer(false, success, buffer);
        }

        ///<summary>
        /// [1 byte - success/failure] [1 byte - compression on/off] [4 bytes - data size] [0-N bytes - data]
        ///</summary>
        internal static byte[] BuildReturnWebBuffer(bool compress, bool success, byte[] resultBuffer)
        {
            if (resultBuffer == null)
            {
                resultBuffer = new byte[0];
            }

            // The header is 2 + 4 = 6 bytes. For example, 10 data bytes give a 16-byte buffer with
            // the length at offsets 2 to 5.
            int len_size = sizeof(byte) * 2 + sizeof(int);

            int len_data = resultBuffer.Length;

            byte[] compressedBuffer = new byte[len_size + len_data];

            // 0 means success, which is the reverse of the bool. GetBytesFromStream reads it the
            // same way.
            compressedBuffer[0] = (byte)(success ? 0 : 1);
            compressedBuffer[1] = (byte)(compress ? 1 : 0);

            Array.Copy(BitConverter.GetBytes(len_data), 0, compressedBuffer, 2, 4);

            if (len_data > 0)
            {
                Array.Copy(resultBuffer, 0, compressedBuffer, len_size, len_data);
            }

            return compressedBuffer;
        }
    }
}
