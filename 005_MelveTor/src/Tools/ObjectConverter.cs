/*
 * Round-trips a value of T through BinaryFormatter bytes, writing with simple assembly names.
 * Reading back applies the same setting and resolves types through a DeserializationBinder.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using MelveTor.Tools.DeserializationBinders;

namespace MelveTor.Tools
{
    public class ObjectConverter<T>
    {
        // Convert an object to a byte array
        public static byte[] ObjectToByteArray(T data)
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.AssemblyFormat = FormatterAssemblyStyle.Simple;
            bf.Serialize(ms, data);
            // GetBuffer returns the stream's internal array, which can be longer than the bytes
            // written. Deserialize reads only one object graph and leaves any trailing bytes
            // unread.
            byte[] ba = ms.GetBuffer();
            ms.Close();
            return ba;
        }

        // Convert a byte array to an Object
        public static T ByteArrayToObject(byte[] bytes)
        {
            T data = default(T);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            bf.AssemblyFormat = FormatterAssemblyStyle.Simple;
            bf.Binder = new DeserializationBinder();
            // Throws InvalidCastException if the deserialized object is not a T.
            data = (T)bf.Deserialize(ms);
            ms.Close();
            return data;
        }

    }
}
