/*
 * Reads one fixed-length binary record from the start of a file into a new T. ReadData sizes the
 * record with Marshal.SizeOf, LoadDataFromFile reads that many bytes, and Marshal.PtrToStructure
 * copies the pinned buffer into the object.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace MelveTor.DataBase.Conversions
{
    public class AsciiFileReader
    {
        #region fields
        /// <summary>
        /// Input file with its path
        /// </summary>        
        private string inputFileAndPath = string.Empty;
        #endregion

        #region constructors
        public AsciiFileReader(string inputFileAndPath)
        {
            this.inputFileAndPath = inputFileAndPath;
        }
        /// <summary>
        /// Joins folder and file name with a backslash, so a folder already ending in one gives a
        /// doubled separator.
        /// </summary>
        public AsciiFileReader(string inputPath, string inputFile)
            : this(inputPath + "\\" + inputFile)
        { }
        #endregion

        #region read methods
        public T ReadData<T>(ref bool success) where T : new()
        {
            success = false;
            T returnValue = new T();
            Type type = typeof(T);
            int fixedRecordLength = Marshal.SizeOf(type);
            byte[] data = LoadDataFromFile(fixedRecordLength);

            GCHandle pinnedRecord = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                Marshal.PtrToStructure(pinnedRecord.AddrOfPinnedObject(), returnValue);
                // success is cleared at the start and set only after the copy returns, so an
                // exception from opening the file or copying leaves it false.
                success = true;
            }
            finally
            {
                pinnedRecord.Free();
            }

            return returnValue;
        }

        private byte[] LoadDataFromFile(int bufferSize)
        {
            //Make Buffers
            byte[] buffer = new byte[bufferSize];  //binary buffer from file

            using (FileStream fs = File.Open(inputFileAndPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // A single Read call; any bytes it does not fill stay zero.
                fs.Read(buffer, 0, bufferSize);
            }

            return buffer;
        }
        #endregion
        
    }
}
