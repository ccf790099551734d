/*
 * Reads records from a Btrieve file through BtLib's Native.BtrCall, turning each fixed-size record
 * into a marshalled .NET object and reading the index and record counts from the Stat data. The
 * constructor builds the quoted, NUL-terminated file name bytes, OpenFile must run before any
 * read, and CloseFile or Dispose ends the session. Every call shares positionBlock, which carries
 * the file position from one call to the next, and dataBuffer, which serves as the key buffer, so
 * SetIndex and SetKey must come before the Equal and range reads. Each read stores its result code
 * in Status and the length Btrieve returned in RecordSize.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using BtLib;
using MelveTor.Tools;

namespace MelveTor.DataBase.Conversions
{
    public class BtrieveFileReader : IDisposable
    {
        /// <summary>
        /// The Btrieve status codes that callers compare Status and OpenFile with; 0 is a successful call.
        /// </summary>
        public enum StatusCodes
        {
            Successful = 0
        }

        /// <summary>
        /// Holds the quoted, NUL-terminated name built by the constructor; keyBuf is built once
        /// there, so setting this property later does not change which file OpenFile opens.
        /// </summary>
        public string FileAndPath { 
            get { return _FileAndPath; }
            set
            {
                if (_FileAndPath == value) return;
                _FileAndPath = value;
            }
        }

        /// <summary>
        /// The file status of the btrieve file processing
        /// This returns 0 if the data could be read
        /// </summary>
        public Int16 Status { get { return _Status; } set { _Status = value; } }
        /// <summary>
        /// Stays 0 until GetBtrieveFileStats succeeds; a failing Stat call leaves the earlier value
        /// in place.
        /// </summary>
        public short IndexCount
        {
            get { return _IndexCount; }
            set
            {
                if (_IndexCount == value) return;
                _IndexCount = value;
            }
        }

        
        /// <summary>
        /// Set only by GetBtrieveFileStats, from the four bytes at offset 6 of the Stat data.
        /// </summary>
        public Int32 RecordCount
        {
            get { return _RecordCount; }
            set
            {
                if (_RecordCount == value) return;
                _RecordCount = value;
            }
        }
        /// <summary>
        /// Overwritten by every Btrieve call with the length that call returned, so after CloseFile
        /// or a Stat call it holds that call's length, not a record length.
        /// </summary>
        public Int32 RecordSize { get { return _RecordSize; } }

        /// <summary>
        /// Last result code from a read, Stat or SetIndex; the SetKey overloads also set it, using
        /// 1 for a key longer than dataBuffer.
        /// </summary>
        private short _Status;
        /// <summary>
        /// ASCII bytes of the file name, passed as the key buffer to Open and Close.
        /// </summary>
        private byte[] keyBuf;
        /// <summary>
        /// Cursor state that Btrieve keeps between calls; the same array goes to every call on this
        /// file and is never replaced.
        /// </summary>
        private byte[] positionBlock = new byte[128];
        /// <summary>
        /// This is the data buffer it is used for the btrieve API operations.
        /// 
        /// </summary>
        private byte[] dataBuffer = new byte[128];
		/// <summary>
		/// Unmanaged record buffer for the read in progress; it is a field because GetTypedRecord
		/// copies from it, so it is only valid between AllocCoTaskMem and FreeCoTaskMem within one
		/// read.
		/// </summary>
		IntPtr ptr;
        /// <summary>
        /// Determines first record read
        /// </summary>
        private bool isFirstRecord = true;
        /// <summary>
        /// Index number passed to every read and Stat call; 0 from the constructor until SetIndex
        /// changes it, while Close always passes 0.
        /// </summary>
        private short keyNum;
        /// <summary>
        /// The number of indexes in the btrieve file
        /// </summary>
        private short _IndexCount;
        /// <summary>
        /// The number of total records / rows in the btrieve file.
        /// </summary>
        private int _RecordCount;
        private int _RecordSize;
        /// <summary>
        /// Key length passed with dataBuffer on reads and Stat; it equals the 128 bytes of
        /// dataBuffer.
        /// </summary>
        private const short keyBufLen = 128;
        private string _FileAndPath = "";
        /// <summary>
        /// Optional hook; when set, the typed read methods hand it the raw record bytes before
        /// deserializing them.
        /// </summary>
        private ManipulateRawBtrieveDataDelegate manipulateRawBtrieveDataDelegate;
        public BtrieveFileReader(string inputFileAndPath)
        {
            // Example: C:\data\cust.dat becomes "C:\data\cust.dat" plus a NUL, and keyBuf then
            // holds one byte per character.
            FileAndPath = inputFileAndPath;            
            // IndexOf returns -1 when there is no quote at all, which also differs from 0, so any
            // name not starting with a quote gets one.
            if (inputFileAndPath.IndexOf("\"") != 0)
            {
                FileAndPath = "\"" + FileAndPath;
            }
            // Tests the original argument, so a name that already ends with a quote is left as it
            // is.
            if (inputFileAndPath.LastIndexOf("\"") < inputFileAndPath.Length - 1)
            {
                FileAndPath += "\"";
            }
            // The NUL terminator is part of keyBuf and so of the length OpenFile passes.
            FileAndPath += "\0";
            keyBuf = Encoding.ASCII.GetBytes(FileAndPath);
            keyNum = 0;
        }

        /// <summary>
        /// Joins path and file with a backslash; a path that already ends in one yields two.
        /// </summary>
        public BtrieveFileReader(string inputFile, string inputPath) : 
            this(inputPath + "\\" + inputFile)
        {
            
        }

        /// <summary>
        /// Closes the file; the Close result code is discarded.
        /// </summary>
        public void Dispose()
        {
            CloseFile();
        }

        /// <summary>
        /// Replacing or clearing the delegate affects the typed reads that follow; ReadRecord(Type,
        /// bool) never calls it.
        /// </summary>
        public void SetRawDataManipulationDelegate(ManipulateRawBtrieveDataDelegate manipulateRawBtrieveDataDelegate)
        {
            this.manipulateRawBtrieveDataDelegate = manipulateRawBtrieveDataDelegate;
        }

        /// <summary>
        /// Opens the file.  Does not do anything automatically like close the file, or read the record.  This must be called for file handle to be generated and ready for processing.
        /// </summary>
        /// <returns></returns>
        public Int32 OpenFile()
        {
            ushort dataLength = 0;
            // Open passes keyBuf with its full length, so the NUL terminator is included; the
            // result is returned, not stored in Status.
            Int16 retVal = Native.BtrCall(Operation.Open, positionBlock, dataBuffer, ref dataLength, keyBuf, (Int16)keyBuf.Length, keyNum);
            // dataLength goes in as 0, and whatever Btrieve writes back becomes RecordSize.
            _RecordSize = (Int32)dataLength;
            return retVal;
        }

        /// <summary>
        /// Reads the first record on the first call and the next record on later calls, into a new instance of the given type.
        /// </summary>
        /// <returns></returns>
        public Object ReadRecord(Type recordType)
        {
            return ReadRecord(recordType, false);
        }
        /// <summary>
        /// Reads the first record on the first call and the next record on later calls, into a new instance of the given type.
        /// </summary>
        /// <param name="useStepCommands">When true it uses the step commands, when false it us the get commands.  There is a difference between getting the first, next, and prev commands vs. the step first, next, and prev commands.  The get commands follow the keys value on the specified index where as the step commands go in physical order that the records were allocated.</param>
        /// <returns></returns>
        public Object ReadRecord(Type recordType, bool useStepCommands)
        {
            // The default instance is marshalled into the buffer first, so the unmanaged memory
            // starts from the type's default field values.
            Object returnDataType = Activator.CreateInstance(recordType);
            int ptrSize = Marshal.SizeOf(recordType);
            // The length sent is the marshalled size of recordType cast to 16 bits, so the type
            // must marshal to at most 65535 bytes.
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            Operation operation;
            if (useStepCommands)
            {
                // isFirstRecord picks First on the first read after construction and Next
                // afterwards; it is never set back to true, so SetIndex does not restart the scan.
                operation = isFirstRecord ? Operation.StepFirst : Operation.StepNext;
            }
            else
            {
                operation = isFirstRecord ? Operation.First : Operation.Next;
            }
            // dataBuffer is passed as the key buffer; Btrieve writes the record into ptr and the
            // returned length into dataLength.
            _Status = Native.BtrCall(operation, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            // Cleared even when the call fails, so the next call asks for Next.
            isFirstRecord = false;
            // Unlike the generic reads, this path does not go through GetTypedRecord, so the raw
            // data delegate is never applied.
            returnDataType = Marshal.PtrToStructure(ptr, recordType);
            Marshal.FreeCoTaskMem(ptr);
            if (_Status != 0)
            {
                // On failure a fresh default instance is returned rather than null, so callers
                // must check Status to tell a failed read from an empty record.
                returnDataType = Activator.CreateInstance(recordType);
            }
            return returnDataType;
        }
        /// <summary>
        /// Same first/next choice as ReadRecord(Type, bool), but the bytes pass through
        /// GetTypedRecord and a failed read returns default(T), which is null for a class type.
        /// </summary>
        public T ReadRecord<T>(bool useStepCommands) where T : new()
        {
            T returnDataType = new T();
            int ptrSize = Marshal.SizeOf(typeof(T));
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            Operation operation;
            if (useStepCommands)
            {
                operation = isFirstRecord ? Operation.StepFirst : Operation.StepNext;
            }
            else
            {
                operation = isFirstRecord ? Operation.First : Operation.Next;
            }
            _Status = Native.BtrCall(operation, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            // Runs before FreeCoTaskMem because GetTypedRecord reads from the ptr field.
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }
        /// <summary>
        /// Uses the keyed First/Next operations on the current index.
        /// </summary>
        public T ReadRecord<T>() where T : new()
        {
            return ReadRecord<T>(false);
        }
        /// <summary>
        /// Always asks for the first record by the current index, whatever isFirstRecord holds,
        /// then clears it so a following ReadRecord continues with Next.
        /// </summary>
        public T GetFirstRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.First, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Continues from the position an earlier read left in positionBlock.
        /// </summary>
        public T GetNextRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.Next, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Same as GetNextRecord, but moves back by one entry of the current index.
        /// </summary>
        public T GetPrevRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.Previous, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Starts at the first record in physical order; no key value is used to choose it.
        /// </summary>
        public T StepFirstRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.StepFirst, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Continues in physical order from the position left by a step read.
        /// </summary>
        public T StepNextRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.StepNext, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Looks up the key already placed in dataBuffer by SetKey, on the index chosen by
        /// SetIndex; with no key set, the zeroed or leftover buffer contents are what is searched
        /// for.
        /// </summary>
        public T GetEqualRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.Equal, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Uses the same dataBuffer key as GetEqualRecord but takes the first entry whose key is at
        /// least that value.
        /// </summary>
        public T GetGreaterOrEqualRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.GetGreaterOrEqual, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Takes the last entry whose key is at most the dataBuffer key.
        /// </summary>
        public T GetLessOrEqualRecord<T>() where T : new()
        {
            T returnDataType = new T();
            Type objectType = typeof(T);
            int ptrSize = Marshal.SizeOf(objectType);
            ushort dataLength = (ushort)ptrSize;
            ptr = Marshal.AllocCoTaskMem(ptrSize);
            Marshal.StructureToPtr(returnDataType, ptr, false);
            _Status = Native.BtrCall(Operation.GetLessOrEqual, positionBlock, ptr, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            isFirstRecord = false;
            returnDataType = GetTypedRecord<T>(returnDataType, ptrSize, dataLength);
            Marshal.FreeCoTaskMem(ptr);

            if (_Status != 0)
            {
                returnDataType = default(T);
            }
            return returnDataType;
        }

        /// <summary>
        /// Clears Status so a code from an earlier call does not linger; the key in dataBuffer is
        /// kept.
        /// </summary>
        public void SetIndex(short index)
        {
            keyNum = index;
            _Status = 0;
        }

        public void SetKey(byte[] key)
        {
            // Bytes past key.Length are not cleared here, unlike in the string overloads, so a
            // shorter key leaves earlier key bytes behind; call ZeroKey first when that matters.
            if (key.Length <= dataBuffer.Length)
            {
                for (int i = 0; i < key.Length; i++)
                {
                    dataBuffer[i] = key[i];
                }
                _Status = 0;
            }
            else
            {
                // This 1 is set by this class, not returned by Btrieve, and the buffer is left
                // unchanged.
                _Status = 1;
            }
        }

        public void SetKey(string key)
        {
            // Zeroed first even when the key turns out too long, so a rejected key leaves an
            // all-zero buffer.
            ZeroKey();
            if (key.Length <= dataBuffer.Length)
            {
                for (int i = 0; i < key.Length; i++)
                {
                    // Each char becomes one byte through DataTools.ToType<byte>.
                    dataBuffer[i] = DataTools.ToType<byte>(key[i]);
                }
                _Status = 0;
            }
            else
            {
                _Status = 1;
            }
        }

        /// <summary> Set the 2nd segment of the index key, using an offset.
        /// 
        /// </summary>
        /// <param name="segment1">1st segment.</param>
        /// <param name="segment2">2nd segment.</param>
        /// <param name="segment2Offset">The offset position of the second segment in the index key.</param>
        public void SetKey(string segment1, string segment2, UInt16 segment2Offset)
        {
            // Example: segment1 "AB", segment2 "CD" and offset 5 give the bytes A B 0 0 0 C D;
            // segments may overlap, and the later one wins.
            int i = 0;
            int j = 0;
            _Status = 0;
            ZeroKey();

            //
            //Segment 1
            //
            for (i = 0; i < segment1.Length; i++)
            {
                // Characters past the 128-byte buffer are dropped silently and Status stays 0.
                if (i < dataBuffer.Length)
                {
                    dataBuffer[i] = DataTools.ToType<byte>(segment1[i]);
                }
            }
            j = segment2Offset;

            for (i = 0; i < segment2.Length; i++, j++)
            {
                if (j < dataBuffer.Length)
                {
                    dataBuffer[j] = DataTools.ToType<byte>(segment2[i]);
                }
            }
        }

        /// <summary> Set the 2nd and 3rd segment of the index key, using an offset.
        /// 
        /// </summary>
        /// <param name="segment1">1st segment.</param>
        /// <param name="segment2">2nd segment.</param>
        /// <param name="segment3">3rd segment.</param>
        /// <param name="segment2Offset">The offset position of the second segment in the index key.</param>
        /// <param name="segment3Offset">The offset position of the third segment in the index key.</param>
        public void SetKey(string segment1, string segment2, string segment3, UInt16 segment2Offset, UInt16 segment3Offset)
        {
            // Segments are written in the order 1, 2, 3 over a zeroed buffer, so overlapping
            // ranges keep the later segment's bytes, and nothing past byte 127 is written.
            int i = 0;
            int j = 0;
            int k = 0;

            _Status = 0;
            ZeroKey();

            //
            //Segment 1
            //
            for (i = 0; i < segment1.Length; i++)
            {
                if (i < dataBuffer.Length)
                {
                    dataBuffer[i] = DataTools.ToType<byte>(segment1[i]);
                }
            }

            //
            //Segment 2
            //
            j = segment2Offset;

            for (i = 0; i < segment2.Length; i++, j++)
            {
                if (j < dataBuffer.Length)
                {
                    dataBuffer[j] = DataTools.ToType<byte>(segment2[i]);
                }
            }

            //
            //Segment 3
            //
            k = segment3Offset;
            for (i = 0; i < segment3.Length; i++, k++)
            {
                if (k < dataBuffer.Length)
                {
                    dataBuffer[k] = DataTools.ToType<byte>(segment3[i]);
                }
            }
        }

        /// <summary>
        /// Clears all 128 bytes of dataBuffer, which is both the key for reads and the data buffer
        /// for Open and Close.
        /// </summary>
        public void ZeroKey()
        {
            for (int i = 0; i < dataBuffer.Length; i++)
            {
                dataBuffer[i] = 0;
            }
        }


        /// <summary>
        /// This is to close the file using the btrieve api
        /// </summary>
        /// <returns></returns>
        public Int32 CloseFile()
        {
            ushort dataLength = 0;
            // Passes index 0 whatever SetIndex chose; the result code is returned, not stored in
            // Status.
            Int16 retVal = Native.BtrCall(Operation.Close, positionBlock, dataBuffer, ref dataLength, keyBuf, keyBufLen, (Int16)0);
            _RecordSize = (Int32)dataLength;
            return retVal;
        }
        /// <summary>
        /// Asks for up to 4000 bytes of Stat data; IndexCount and RecordCount are updated only if
        /// the call succeeds.
        /// </summary>
        public void GetBtrieveFileStats()
        {
            ushort dataLength = 4000;
            byte[] data = new byte[4000];
            Status = Native.BtrCall(Operation.Stat, positionBlock, data, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            if (Status == 0)
            {
                //this.IndexCount - retrieve + 2 byte short that is at position 4
                byte[] indexCntByte = new byte[2];
                byte[] recordCntByte = new byte[4];

                // One loop fills both arrays, taking bytes 4 to 5 for the index count and bytes 6
                // to 9 for the record count.
                for (int fillIndxCount = 0; fillIndxCount < 4; fillIndxCount++)
                {
                    if (fillIndxCount < 2)
                    {
                        indexCntByte[fillIndxCount] = data[fillIndxCount + 4];
                    }
                    recordCntByte[fillIndxCount] = data[fillIndxCount + 6];
                }
                // Serializer.RawDeserialize turns the copied bytes into the number.
                IndexCount = (Int16)Serializer.RawDeserialize(indexCntByte, typeof(Int16));
                RecordCount = (Int32)Serializer.RawDeserialize(recordCntByte, typeof(Int32));
            }
        }

        /// <summary>
        /// Each segment is read from a 16-byte slot that starts at byte 16 of the Stat data, with
        /// the length at offset 2 in the slot; for segNo 1 that is bytes 34 and 35.
        /// </summary>
        public Int16 GetBtrieveIndexSegLen(Int32 segNo)
        {
            ushort dataLength = 4000;
            byte[] data = new byte[4000];
            Int16 returnVal = 0;
            Status = Native.BtrCall(Operation.Stat, positionBlock, data, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            // Both bytes must lie inside the returned length: for segNo 0, bytes 18 and 19 need
            // dataLength above 19. Otherwise, or if Stat fails, 0 is returned.
            if (Status == 0 && 16 + (segNo * 16) + 2 + 1 < dataLength)
            {
                byte[] indexCntByte = new byte[2];
                for (int fillIndxCount = 0; fillIndxCount < 2; fillIndxCount++)
                {
                    indexCntByte[fillIndxCount] = data[16 + (segNo * 16) + 2 + fillIndxCount];
                }
                returnVal = (Int16)Serializer.RawDeserialize(indexCntByte, typeof(Int16));
            }
            return returnVal;
        }

        /// <summary>
        /// Reads the first two bytes of the same 16-byte slot; segNo 2 reads bytes 48 and 49.
        /// </summary>
        public Int16 GetBtrieveIndexSegPos(Int32 segNo)
        {
            ushort dataLength = 4000;
            byte[] data = new byte[4000];
            // Returned when Stat fails or when the slot lies past the returned length.
            Int16 returnVal = -1;
            Status = Native.BtrCall(Operation.Stat, positionBlock, data, ref dataLength, dataBuffer, keyBufLen, keyNum);
            _RecordSize = (Int32)dataLength;
            if (Status == 0 && 16 + (segNo * 16) + 1 < dataLength)
            {
                byte[] indexCntByte = new byte[2];
                for (int fillIndxCount = 0; fillIndxCount < 2; fillIndxCount++)
                {
                    indexCntByte[fillIndxCount] = data[16 + (segNo * 16) + fillIndxCount];
                }
                returnVal = (Int16)Serializer.RawDeserialize(indexCntByte, typeof(Int16));
            }
            return returnVal;
        }

        /// <summary>
        /// dataLength is the marshalled size used for the array and dataLength2 the length Btrieve
        /// returned, so a shorter record leaves the tail of the array zero; ptr must still hold the
        /// record just read.
        /// </summary>
        private T GetTypedRecord<T>(T returnDataType, Int32 dataLength, ushort dataLength2) where T : new()
        {
            if (manipulateRawBtrieveDataDelegate != null)
            {
                byte[] rawData = new byte[dataLength];
                Marshal.Copy(ptr, rawData, 0, (Int32)dataLength2);
                // RecordSize equals the length just returned; the delegate gets the array by ref,
                // so it may change bytes or swap in a new array before deserializing.
                manipulateRawBtrieveDataDelegate(RecordSize, ref rawData);
                returnDataType = (T)Serializer.RawDeserialize(rawData, typeof(T));
            }
            else
            {
                // Without a delegate the record is marshalled straight from unmanaged memory;
                // neither path uses the instance passed in.
                returnDataType = (T)Marshal.PtrToStructure(ptr, typeof(T));
            }
            return returnDataType;
        }
    }
}
