/*
 * Adds a generic Deserialize that wraps any TextReader in a JsonTextReader before handing it to
 * the serializer.
 */
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Newtonsoft.Json
{
    public static class JsonSerializerExtensions
    {
        public static T Deserialize<T>(this JsonSerializer serializer, TextReader reader)
        {
            return serializer.Deserialize<T>(new JsonTextReader(reader));
        }
    }
}
