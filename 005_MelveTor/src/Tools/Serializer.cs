/*
 * Converts a value to and from its raw unmanaged byte layout with Marshal. Serializing sizes the
 * value with Marshal.SizeOf, copies it into an unmanaged buffer and then into a byte array;
 * deserializing does the reverse for a given type. The unmanaged buffer is freed in finally either
 * way.
 */
using System;
using System.Runtime.InteropServices;


namespace MelveTor.Tools
{
    public class Serializer
    {
        public static byte[] RawSerialize(object anything)
        {
            int rawsize = Marshal.SizeOf(anything);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            byte[] rawdatas = null;
            try
            {
                Marshal.StructureToPtr(anything, buffer, false);
                rawdatas = new byte[rawsize];
                Marshal.Copy(buffer, rawdatas, 0, rawsize);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            return rawdatas;
        }

        public static object RawDeserialize(byte[] rawdatas, Type anytype)
        {
            int rawsize = Marshal.SizeOf(anytype);
            // A shorter array gives null, and extra bytes are ignored: an 8-byte type read from a
            // 10-byte array uses only the first 8.
            if (rawsize > rawdatas.Length)
            {
                return null;
            }

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            object retobj = null;
            try
            {
                Marshal.Copy(rawdatas, 0, buffer, rawsize);
                retobj = Marshal.PtrToStructure(buffer, anytype);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return retobj;
        }
    }
}
