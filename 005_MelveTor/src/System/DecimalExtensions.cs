using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Always yields 16 bytes: four ints from decimal.GetBits, each as 4 bytes in the machine's
        /// byte order. Example: 1m gives 01 followed by fifteen zero bytes on little-endian
        /// hardware.
        /// </summary>
        public static byte[] GetBytes(this decimal dec)
        {
            //load the decimal into a list of ints using the built in function
            Int32[] bits = decimal.GetBits(dec);

            //because ints are 32 bits each, we need to take each one and put in in the correct place
            //in a byte array.  Thus the byte array will end up being of size 16.
            List<byte> bytes = new List<byte>();
            foreach (Int32 i in bits)
            {
                bytes.AddRange(BitConverter.GetBytes(i));
            }

            return bytes.ToArray();
        }


        /// <summary>
        /// Inverse of GetBytes; only bytes written with the same byte order round-trip.
        /// </summary>
        public static decimal FromBytes(byte[] bytes)
        {
            //decimals are serialized as 16 bytes because it is composed of four 32 bit ints.  If a list of bytes
            //is not 16 long, we will not be able to serialize it.
            if (bytes.Length != 16)
            {
                throw new Exception("A decimal must be created from exactly 16 bytes");
            }

            //allocate four 32 bit signed Int32s, and store the first byte from the serialized byte array at 
            //the byte position in the integer.
            Int32[] bits = new Int32[4];
            // i steps 0, 4, 8, 12, so bits[0..3] take bytes 0-3, 4-7, 8-11 and 12-15.
            for (int i = 0; i <= 15; i += 4)
            {
                bits[i / 4] = BitConverter.ToInt32(bytes, i);
            }

            //with the mapping from bytes to ints worked out, we will use the built in constructor that takes in 
            //an int[] and create a Decimal out of it.
            return (new Decimal(bits));
        }
    }
}
