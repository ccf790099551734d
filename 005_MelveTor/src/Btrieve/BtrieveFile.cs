using BtLib;
using MelveTor.Tools;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;

namespace MelveTor.Btrieve
{
    using Native = BtLib.Native;

    /// <summary>Represents a Btrieve File.</summary>
    /// <typeparam name="T">Class representing the datatypes of the Btrieve file.</typeparam>
    /// <remarks>
    /// <b>All specific Btrieve File classes should derive from Btrieve File.</b>
    /// Btrieve File handles all the raw functionality of opening, closing, searching, deleting, updating, inserting, and other manipulation tasks.
    /// Derived classes wrap up the raw functionality columns and provide a layer to access columns by some meaningful name instead of something like a zero index.
    /// Thus, developers are abstracted from dealing with Btrieve's raw methods of manipulation.
    /// </remarks>
    public class BtrieveFile<T> : IBtrieveFile, IDisposable where T : new()
    {
        /// <summary>
        /// Set only as the constructor's last step. Dispose closes the file only when this is true,
        /// so an object whose constructor threw part-way, for example in Marshal.SizeOf, never
        /// reaches Btrieve from its finalizer.
        /// </summary>
        private bool initializedCorrectly = false;

        /// <summary>Path and filename of the Btrieve data file.</summary>
        public string FileAndPath
        {
            get
            {
                return _FileAndPath;
            }
            set
            {
                if (_FileAndPath == value)
                {
                    return;
                }
                else
                {
                    _FileAndPath = value;
                }
            }
        }

        /// <summary>Gets or sets the Btrieve status of the Btrieve file (returns 0 if successful).</summary>
        public short Status
        {
            get
            {
                return _Status;
            }

            set
            {
                _Status = value;
            }
        }

        /// <summary>Gets or sets the number of indexes in the Btrieve file.</summary>
        public short IndexCount
        {
            get
            {
                return _IndexCount;
            }
            set
            {
                if (_IndexCount == value)
                {
                    return;
                }
                else
                {
                    _IndexCount = value;
                }
            }
        }

        /// <summary>Gets or sets the number of records in the Btrieve file.</summary>
        public int RecordCount
        {
            get
            {
                return _RecordCount;
            }
            set
            {
                if (_RecordCount == value)
                {
                    return;
                }
                else
                {
                    _RecordCount = value;
                }
            }
        }

        /// <summary>
        /// Btrieve keeps this file's cursor state in this block. It must be the same array for
        /// every call from open to close, and it is never shared with another file.
        /// </summary>
        private byte[] positionBlock = new byte[128];
        /// <summary>
        /// Shared key buffer: SetKey writes the search key here, reads send it, and the key-only
        /// methods return this same array rather than a copy. A caller that keeps a returned key
        /// must copy it before the next call.
        /// </summary>
        private byte[] dataBuffer = new byte[128];
        /// <summary>
        /// Decides FIRST versus NEXT in ReadRecord. Every positioning call clears it and nothing
        /// here sets it back to true, so ReadRecord continues from wherever the last read left the
        /// cursor.
        /// </summary>
        private bool isFirstRecord = true;

        /// <summary>
        /// Matches the 128-byte dataBuffer. It is sent as the key length on every read.
        /// </summary>
        private short keyBufLen = 128;

        private string _FileAndPath = "";

        /// <summary>Base class for Btrieve data files.  This class provides primitives for opening, closing, creating queries and reading records.</summary>
        /// <param name="inputFileAndPath">The path to the file.</param>
        public BtrieveFile(string inputFileAndPath)
        {
            // The path is stored with a trailing zero and then encoded, because the open call
            // reads the file name from the key buffer as a zero-terminated string. For example,
            // "a.dat" becomes 6 bytes. FileAndPath keeps the trailing "\0" afterwards.
            FileAndPath = inputFileAndPath;
            FileAndPath += "\0";
            // Encoding.ASCII turns any non-ASCII character into '?', so such paths do not open the
            // intended file.
            keyBuf = System.Text.Encoding.ASCII.GetBytes(FileAndPath);
            // On open, the key number field carries the open mode, and 0 is the normal mode. The
            // same field is the index for later reads until SetIndex changes it.
            keyNum = 0;

            recordType = typeof(T);
            // T must marshal to at most 32767 bytes, because the size is cast to short and a
            // larger value would wrap.
            recordTypeSize = (short)Marshal.SizeOf(recordType);

            // Record-sized scratch buffer. The key-only calls pass it as their data buffer, since
            // only the key coming back in dataBuffer is used.
            if(junkBuffer == null)
            {
                junkBuffer = new byte[recordTypeSize];
            }

            // Each BtrCall overload is looked up once here. Reflection is needed because the
            // key-only calls pass boxed arguments through Invoke.
            methodBtrCallPtrPtr = GetBtrCallMethod(true, true);
            methodBtrCallPtrByte = GetBtrCallMethod(true, false);
            methodBtrCallBytePtr = GetBtrCallMethod(false, true);
            methodBtrCallByteByte = GetBtrCallMethod(false, false);
            // Must stay after every field above is set; see initializedCorrectly.
            initializedCorrectly = true;
        }

        /// <summary>Base class for Btrieve data files.  This class provides primitives opening, closing, creating queries and reading records.</summary>
        /// <param name="inputFile">The name of the file.</param>
        /// <param name="inputPath">The path to the file.</param>
        public BtrieveFile(string inputFile, string inputPath) : this(inputPath + "\\" + inputFile) { }

        /// <summary>
        /// Destructor for the Btrieve file that automatically clears up the GC resources.
        /// </summary>
        ~BtrieveFile()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Performs explicit cleanup of all the GC resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) below.
            Dispose(true);
            // Dispose(true) has already closed the file, so the finalizer is not needed and would
            // only repeat a guarded no-op.
            GC.SuppressFinalize(this);
        }

        /*** BTRIEVE METHODS ***/

        /// <summary>Performs the Btrieve open file operation and returns the Btrieve status.</summary>
        /// <returns>See Btrieve status codes for possible return values.</returns>
        public int OpenFile()
        {
            // A zero length means no owner name or other data goes with the open request.
            ushort bufferLength = 0;

            // The status is returned but not stored in Status.
            return Native.BtrCall(Operation.B_OPEN_FILE, positionBlock, dataBuffer, ref bufferLength, keyBuf, (short)keyBuf.Length, keyNum);
        }

        /// <summary>
        /// Retrieves the first record on the first call and the next record on later calls.
        /// </summary>
        /// <param name="useStepCommands">Indicates if step commands will be used to get the record (thus moving the cursor position).</param>
        /// <returns>Returns a record from the Btrieve file.</returns>
        public T ReadRecord(bool useStepCommands)
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            Operation operation;
            // Step operations move in physical order and ignore keyNum. Get operations follow the
            // order of the index in keyNum.
            if(useStepCommands == true)
            {
                if(isFirstRecord == true)
                {
                    operation = Operation.B_STEP_FIRST;
                }
                else
                {
                    operation = Operation.B_STEP_NEXT;
                }
            }
            else
            {
                if(isFirstRecord == true)
                {
                    operation = Operation.B_GET_FIRST;
                }
                else
                {
                    operation = Operation.B_GET_NEXT;
                }
            }

            //do the thing
            Status = Native.BtrCall(operation,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            // Cleared even when the call fails, so after a failed first read the next call issues
            // NEXT, not FIRST.
            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            // ptr is a field reused by every method, so calls on one instance must not overlap.
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                // Any nonzero status, not only end-of-file, gives default(T), which is null for a
                // class T. Status holds the actual code.
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Retrieves the first record on the first call and the next record on later calls.
        /// </summary>
        /// <returns>Returns a record from the Btrieve file.</returns>
        public T ReadRecord()
        {
            // The parameterless form walks in key order, using GET rather than STEP.
            return ReadRecord(false);
        }

        /// <summary>Retrieves the key of the first record based on the defined key.</summary>
        /// <returns>Byte array of the first record's key.</returns>
        public byte[] GetFirstRecordKeyOnly()
        {
            // Key-only operation: Btrieve writes the key into dataBuffer, and the record buffer's
            // contents are not used.
            object[] arguments = new object[] { (int)Operation.B_GET_FIRST_KEY, positionBlock, junkBuffer, recordTypeSize, dataBuffer, keyBufLen, keyNum };

            // Invoke with a null target calls the static method. Values of ref parameters are
            // written back into the arguments array, not into the fields.
            object result = methodBtrCallByteByte.Invoke(null, arguments);

            Status = result.ToType<short>();

            // On failure the caller gets null, and the status is left in Status.
            if(Status != 0)
            {
                return null;
            }

            // The same array that SetKey fills, so the next search key starts from this value.
            return dataBuffer;
        }

        /// <summary>
        /// Retrieves the first record of the Btrieve database based on the defined key.
        /// </summary>
        /// <returns>Returns a record from the Btrieve file.</returns>
        public T GetFirstRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_FIRST,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            // A following ReadRecord continues with NEXT from this record.
            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>Retrieves the key of the next record based on the defined key.</summary>
        /// <returns>The next record's key.</returns>
        public byte[] GetNextRecordKeyOnly()
        {
            //make argumentsList if its null
            if(argumentsNextRecordKeyOnly == null)
            {
                // The array is built once and reused. The buffers are shared by reference, while
                // the operation and lengths are the values boxed on the first call.
                argumentsNextRecordKeyOnly = new object[] { (int)Operation.B_GET_NEXT_KEY, positionBlock, junkBuffer, recordTypeSize, dataBuffer, keyBufLen, keyNum };
            }

            // The key number follows the current index on every call.
            argumentsNextRecordKeyOnly[6] = keyNum;

            //invoke
            object result = methodBtrCallByteByte.Invoke(null, argumentsNextRecordKeyOnly);

            // Direct unboxing works because the overload returns a boxed short.
            Status = (short)result;

            if(Status != 0)
            {
                return null;
            }

            return dataBuffer;
        }

        /// <summary>
        /// Retrieves the next record of the Btrieve database based on the defined key.
        /// </summary>
        /// <returns>Returns the next record from the Btrieve file.</returns>
        public T GetNextRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_NEXT,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Retrieves the previous record of the Btrieve database based on the defined key.
        /// </summary>
        /// <returns>Returns the previous record from the Btrieve file.</returns>
        public T GetPrevRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_PREVIOUS,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Retrieves the physically first record of the Btrieve database.
        /// </summary>
        /// <returns>Returns a record from the Btrieve file.</returns>
        public T StepFirstRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_STEP_FIRST,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Retrieves the physically next record of the Btrieve database.
        /// </summary>
        /// <returns>Returns the next record from the Btrieve file.</returns>
        public T StepNextRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_STEP_NEXT,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Performs an "Equal" Btrieve query by searching for an exact record based on a defined primary key.
        /// </summary>
        /// <returns>Returns a record from the Btrieve file with the defined keys.</returns>
        public T GetEqualRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_EQUAL,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Performs a "Greater Than or Equal To" Btrieve query by searching for a record based on a defined primary key.
        /// </summary>
        /// <returns>Returns the key of a record from the Btrieve file with the defined keys.</returns>
        public byte[] GetGreaterOrEqualRecordKeyOnly()
        {
            object[] arguments = new object[] { (int)Operation.B_GET_GREATER_OR_EQUAL_KEY, positionBlock, junkBuffer, recordTypeSize, dataBuffer, keyBufLen, keyNum };

            // note - we can't call from here because it will always dispatch the first overload it finds
            object result = methodBtrCallByteByte.Invoke(null, arguments);

            Status = result.ToType<short>();

            isFirstRecord = false;

            if(Status != 0)
            {
                return null;
            }

            return dataBuffer;
        }

        /// <summary>
        /// Performs a "Greater Than or Equal To" Btrieve query by searching for a record based on a defined primary key.
        /// </summary>
        /// <returns>Returns a record from the Btrieve file with the defined keys.</returns>
        public T GetGreaterOrEqualRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_GREATER_OR_EQUAL,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Performs a query on the Btrieve table based on position.
        /// </summary>
        /// <param name="positionBytes">The array of bytes that represents the position of the record.</param>
        /// <returns>The key of the record matching the position, if found.</returns>
        public byte[] GetDirectKeyOnly(byte[] positionBytes)
        {
            //set position bytes
            junkBuffer[0] = positionBytes[0];
            // The 4-byte position from GetPosition goes in the first bytes of the data buffer.
            // positionBytes must have at least 4 elements. The bytes stay in junkBuffer for later
            // key-only calls.
            junkBuffer[1] = positionBytes[1];
            junkBuffer[2] = positionBytes[2];
            junkBuffer[3] = positionBytes[3];

            object[] arguments = new object[] { (int)Operation.B_GET_DIRECT_KEY, positionBlock, junkBuffer, recordTypeSize, dataBuffer, keyBufLen, keyNum };

            // note - we can't call from here because it will always dispatch the first overload it finds
            object result = methodBtrCallByteByte.Invoke(null, arguments);

            Status = result.ToType<short>();

            isFirstRecord = false;

            if(Status != 0)
            {
                return null;
            }

            return dataBuffer;
        }

        /// <summary>
        /// Performs a query on the Btrieve table based on position.
        /// </summary>
        /// <param name="positionBytes">The array of bytes that represents the position of the record.</param>
        /// <returns>The record matching the position, if found.</returns>
        public T GetDirect(byte[] positionBytes)
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //set position bytes
            Marshal.WriteByte(ptr, 0, positionBytes[0]);
            // The position overwrites the first 4 bytes of the default record. On success, Btrieve
            // writes the found record over the whole buffer.
            Marshal.WriteByte(ptr, 1, positionBytes[1]);
            Marshal.WriteByte(ptr, 2, positionBytes[2]);
            Marshal.WriteByte(ptr, 3, positionBytes[3]);

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_DIRECT,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Retrieves the position of the current Btrieve record.
        /// </summary>
        /// <returns>Returns an array of bytes containing the position of the current record.</returns>
        public byte[] GetPosition()
        {
            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = 4;
            // A Btrieve record position is 4 bytes, so the data length is fixed at 4.
            byte[] posBuffer = new byte[4] { 0, 0, 0, 0 };

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_POSITION,
                                    positionBlock,
                                    posBuffer,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            // null on failure; the code is in Status.
            if(Status != 0)
            {
                return null;
            }
            else
            {
                return posBuffer;
            }
        }

        /// <summary>Returns the true value of the current key.</summary>
        /// <returns>Returns an array of bytes containing the value of the current key.</returns>
        public byte[] GetCurrentKeyValue()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            short dataLength = (short)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            // The pointer overload is used because the data buffer here is unmanaged memory. Only
            // the key area in dataBuffer is returned.
            object[] arguments = new object[] { (int)Operation.B_STAT_FILE, positionBlock, ptr, dataLength, dataBuffer, keyBufLen, keyNum };

            // note - we can't call from here because it will always dispatch the first overload it finds
            object result = methodBtrCallPtrByte.Invoke(null, arguments);

            Status = result.ToType<short>();

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            if(Status != 0)
            {
                return null;
            }

            return dataBuffer;
        }

        /// <summary>
        /// Performs a "Less Than or Equal To" Btrieve query by searching for a record based on a defined primary key.
        /// </summary>
        /// <returns>Returns a record from the Btrieve file with the defined keys.</returns>
        public T GetLessOrEqualRecord()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //do the thing
            Status = Native.BtrCall(Operation.B_GET_LESS_OR_EQUAL,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    dataBuffer,
                                    keyBufLen,
                                    keyNum);

            // A following ReadRecord continues with NEXT from this record.
            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>
        /// Updates a record in the supplies Btrieve file based on the defined key.
        /// </summary>
        /// <param name="record">Btrieve data type containing the record to update.</param>
        /// <returns>See Btrieve status codes for possible return values.</returns>
        public int UpdateRecord(T record)
        {
            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //no need to include the primary key so thats why notordered is passed
            keyBuf = new byte[keyBufLen];

            //do the thing
            Status = Native.BtrCall(Operation.B_UPDATE,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    keyBuf,
                                    keyBufLen,
                                    0);

            //free the pointer
            Marshal.FreeCoTaskMem(ptr);
            // Btrieve updates the record at the current position in positionBlock, so a read must
            // precede this call. The status is returned and also kept in Status. keyBuf, which
            // held the file name for open, is now a zeroed 128-byte array that CloseFile passes
            // on.
            return Status;
        }

        /// <summary>
        /// Inserts a record in the supplies Btrieve file.
        /// </summary>
        /// <param name="record">Btrieve data type containing the record to insert.</param>
        /// <returns>See Btrieve status codes for possible return values.</returns>
        public int InsertRecord(T record)
        {
            //get the Type info
            Type recordType = typeof(T);

            //get the size
            ushort dataLength = (ushort)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //no need to include the primary key so thats why notordered is passed
            keyBuf = new byte[keyBufLen];

            //do the thing
            Status = Native.BtrCall(Operation.B_INSERT,
                                    positionBlock,
                                    ptr,
                                    ref dataLength,
                                    keyBuf,
                                    keyBufLen,
                                    0);

            //free the pointer
            Marshal.FreeCoTaskMem(ptr);
            // Insert uses key number 0. The status is returned and also kept in Status.
            return Status;
        }

        /// <summary>Finds the percentage of the given position relative to the beginning of the btrieve file.</summary>
        /// <param name="position">The array of bytes that represents the position of the record.</param>
        /// <returns>Returns the percentage relative to the given position.</returns>
        public int FindByPercent(byte[] position)
        {
            // The buffer length comes from position, so position must have at least 4 bytes and at
            // most 32767.
            short positionBufferLength = (short)position.Length;
            byte[] positionBuffer = new byte[positionBufferLength];
            positionBuffer[0] = position[0];
            positionBuffer[1] = position[1];
            positionBuffer[2] = position[2];
            positionBuffer[3] = position[3];

            // Key number -1 asks for the percentage by physical position rather than by a key.
            short index = -1;

            object[] arguments = new object[] { (int)Operation.B_GET_POSITION_BY_PERCENTAGE, positionBlock, positionBuffer, positionBufferLength, dataBuffer, keyBufLen, index };

            // note - we can't call from here because it will always dispatch the first overload it finds
            object result = methodBtrCallByteByte.Invoke(null, arguments);

            // On failure the returned value is not a percentage; the code is in Status.
            Status = result.ToType<short>();

            // The percentage comes back in the first two bytes, in hundredths of a percent from 0
            // to 10000. For example, bytes 0x88 0x13 read as 5000, which is halfway.
            short returnValue = BitConverter.ToInt16(positionBuffer, 0);

            return returnValue.ToType<int>();
        }

        /// <summary>Finds the percentage of the current record relative to the beginning of the btrieve file.</summary>
        /// <returns>Returns the percentage of the current record.</returns>
        public int FindByPercent()
        {
            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            //get the size
            short dataLength = (short)Marshal.SizeOf(recordType);

            // A record-sized buffer; the percentage of the current record comes back in its first
            // two bytes.
            byte[] percentBuffer = new byte[dataLength];

            //call B_GET_POSITION_BY_PERCENTAGE on a btrieve file; returns position.
            object[] arguments = new object[] { (int)Operation.B_GET_POSITION_BY_PERCENTAGE, positionBlock, percentBuffer, dataLength, dataBuffer, keyBufLen, keyNum };

            // note - we can't call from here because it will always dispatch the first overload it finds
            object result = methodBtrCallByteByte.Invoke(null, arguments);
            Status = result.ToType<short>();

            short returnValue = BitConverter.ToInt16(percentBuffer, 0);

            return returnValue.ToType<int>();
        }

        /// <summary>Performs a query on the Btrieve table based on percent.</summary>
        /// <param name="percent">The percent of the record.</param>
        /// <returns>The key of the record matching the percent, if found.</returns>
        public byte[] GetPercentKeyOnly(int percent)
        {
            // The percentage goes in the first two bytes, low byte first. For example, 2500
            // becomes 0xC4 0x09. Values above 32767 wrap when cast to short.
            byte[] percentBuffer = new byte[recordTypeSize];
            byte[] percentAsByteArray = BitConverter.GetBytes((short)percent);
            percentBuffer[0] = percentAsByteArray[0];
            percentBuffer[1] = percentAsByteArray[1];

            object[] arguments = new object[] { (int)Operation.B_GET_PERCENTAGE_KEY, positionBlock, percentBuffer, recordTypeSize, dataBuffer, keyBufLen, keyNum };

            // note - we can't call from here because it will always dispatch the first overload it finds
            object result = methodBtrCallByteByte.Invoke(null, arguments);

            // The status is checked here but not stored in Status.
            int results = result.ToType<int>();

            if(results != 0)
            {
                return null;
            }

            return dataBuffer;
        }

        /// <summary>Builds a record whose first bytes hold the given percent.</summary>
        /// <param name="percent">The percent of the record.</param>
        /// <returns>The record, or the default if the last status was not successful.</returns>
        public T GetPercent(int percent)
        {
            MethodInfo btrCallMethod = GetBtrCallMethod(true, false);

            //make a record
            T record = new T();

            //get the Type info
            Type recordType = typeof(T);

            byte[] percentAsByteArray = BitConverter.GetBytes((short)percent);

            //get the size
            short dataLength = (short)Marshal.SizeOf(recordType);

            //make a pointer
            ptr = Marshal.AllocCoTaskMem(dataLength);
            //copy the structure to the pointer
            Marshal.StructureToPtr(record, ptr, false);

            //set position bytes
            Marshal.WriteByte(ptr, 0, percentAsByteArray[0]);
            // The percent fills the first two bytes of the record buffer, as in GetPercentKeyOnly.
            // It is copied back into the returned record.
            Marshal.WriteByte(ptr, 1, percentAsByteArray[1]);

            object[] arguments = new object[] { (int)Operation.B_GET_PERCENTAGE_KEY, positionBlock, ptr, dataLength, dataBuffer, keyBufLen, keyNum };

            isFirstRecord = false;

            //copy the structure from the pointer, clear the pointer
            record = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            //return the default for not-found errors (or anything other than success)
            if(Status != 0)
            {
                // This method sets no status itself, so the check reads Status as the last call
                // left it.
                record = default(T);
            }

            //return
            return record;
        }

        /// <summary>Sets the Btrieve query to use a specific key number.</summary>
        /// <param name="index">The index used to access the Btrieve file.</param>
        public void SetIndex(short index)
        {
            keyNum = index;
            // Changing the index clears Status, including a failure left there by SetKey.
            _Status = 0;
        }

        /// <summary>Sets the Btrieve query to search on a supplied value for the set index.</summary>
        /// <param name="key">The key parameter to search for in the Btrieve file.</param>
        public void SetKey(byte[] key)
        {
            // A key longer than the 128-byte buffer sets Status to 1 and leaves the buffer
            // unchanged. The buffer is not zeroed first, so bytes past key.Length keep the
            // previous key. An empty key writes nothing and sets Status to 0.
            if(key.Length <= dataBuffer.Length)
            {
                for(int i = 0; i < key.Length; i++)
                {
                    dataBuffer[i] = key[i];
                }
                this._Status = 0;
            }
            else
            {
                this._Status = 1;
            }
        }

        /// <summary>Sets the Btrieve query to search on a supplied value for the set index.</summary>
        /// <param name="key">The key parameter to search for in the Btrieve file.</param>
        public void SetKey(string key)
        {
            // Zeroed first so that a shorter key leaves no bytes of the previous key behind.
            this.ZeroKey();
            if(key.Length <= dataBuffer.Length)
            {
                for(int i = 0; i < key.Length; i++)
                {
                    // One byte per character; the key is not encoded any other way.
                    dataBuffer[i] = key[i].ToType<byte>();
                }
                this._Status = 0;
            }
            else
            {
                // Too long: Status is 1 and the buffer stays all zero.
                this._Status = 1;
            }
        }

        /// <summary>Sets the Btrieve query searching key with a series of segmented strings with an offset for the second string.</summary>
        /// <param name="segment1">The value that will be used in the first position of the key.</param>
        /// <param name="segment2">The value that will be used in the second position of the key.</param>
        /// <param name="segment2Offset">Sets the offset in which the second value will be placed in the key.</param>
        public void SetKey(string segment1, string segment2, ushort segment2Offset)
        {
            int i = 0;
            int j = 0;
            int index = 0;

            this._Status = 0;
            this.ZeroKey();

            // segment1 is cut off at the 128-byte buffer end.
            for(i = 0; (i < segment1.Length && i < dataBuffer.Length); i++)
            {
                dataBuffer[i] = segment1[i].ToType<byte>();
            }

            //add offset
            //(may not work for other indexes, might expect keys to be laid out in a certain way)
            index += segment2Offset;

            // segment2 starts at segment2Offset whatever segment1's length. For example, "AB" with
            // offset 10 leaves bytes 2–9 zero. If segment1 is longer than the offset, segment2
            // overwrites its tail. An offset of 128 or more writes nothing, and Status stays 0.
            for(i = 0, j = index; (i < segment2.Length && j < dataBuffer.Length); j++, i++)
            {
                dataBuffer[j] = segment2[i].ToType<byte>();
            }
        }

        /// <summary>Sets the Btrieve query searching key with a series of segmented strings with an offset for the second string and another offset for the third string.</summary>
        /// <param name="segment1">The value that will be used in the first portion of the key.</param>
        /// <param name="segment2">The value that will be used in the second portion of the key.</param>
        /// <param name="segment3">The value that will be used in the third portion of the key.</param>
        /// <param name="segment2Offset">Sets the offset in which the second value will be placed in the key.</param>
        /// <param name="segment3Offset">Sets the offset in which the third value will be placed in the key.</param>
        public void SetKey(string segment1, string segment2, string segment3, ushort segment2Offset, ushort segment3Offset)
        {
            int i = 0;
            int j = 0;
            int k = 0;

            this._Status = 0;
            this.ZeroKey();

            for(i = 0; (i < segment1.Length && i < dataBuffer.Length); i++)
            {
                dataBuffer[i] = segment1[i].ToType<byte>();
            }

            // Same placement rule as segment2. Later segments overwrite earlier ones where they
            // overlap.
            j = segment2Offset;

            for(i = 0; (i < segment2.Length && j < dataBuffer.Length); j++, i++)
            {
                dataBuffer[j] = segment2[i].ToType<byte>();
            }

            // Offsets are absolute from the buffer start, not relative to segment2.
            k = segment3Offset;

            for(i = 0; (i < segment3.Length && k < dataBuffer.Length); k++, i++)
            {
                dataBuffer[k] = segment3[i].ToType<byte>();
            }
        }

        /// <summary>
        /// Sets the array of bytes supplied by Btrieve to all zeroes.
        /// </summary>
        public void ZeroKey()
        {
            // Clears all 128 bytes, not just the length of the last key.
            for(int i = 0; i < dataBuffer.Length; i++)
            {
                dataBuffer[i] = 0;
            }
        }

        /// <summary>
        /// Closes the Btrieve file.  Should always be the last thing this object does before it is garbage collected.
        /// </summary>
        /// <returns>See Btrieve status codes for possible return values.</returns>
        public int CloseFile()
        {
            ushort bufferLength = 0;

            // Key number 0, with whatever keyBuf was last assigned. The status is returned but not
            // stored in Status.
            return Native.BtrCall(Operation.B_CLOSE_FILE, positionBlock, dataBuffer, ref bufferLength, keyBuf, this.keyBufLen, 0);
        }

        /// <summary>
        /// Reads the Btrieve file's statistics (index count and record count).
        /// </summary>
        public void GetBtrieveFileStats()
        {
            // 4000 bytes leaves room for the file and key specifications that stat returns after
            // the fixed header.
            ushort dataBufferLength = 4000;
            byte[] buffer = new byte[4000];

            //do the thing
            this.Status = Native.BtrCall(Operation.B_STAT_FILE,
                                         positionBlock,
                                         buffer,
                                         ref dataBufferLength,
                                         dataBuffer,
                                         keyBufLen,
                                         this.keyNum);

            if(Status == 0)
            {
                byte[] indexCountBytes = new byte[2];
                byte[] recordCountBytes = new byte[4];

                // The stat header holds the index count at bytes 4–5 and the record count at bytes
                // 6–9. For example, bytes 4–5 = 03 00 give 3 indexes.
                for(int i = 0; i < 4; i++)
                {
                    if(i < 2)
                    {
                        indexCountBytes[i] = buffer[i + 4];
                    }

                    recordCountBytes[i] = buffer[i + 6];
                }

                IndexCount = (short)Serializer.RawDeserialize(indexCountBytes, typeof(short));
                RecordCount = (int)Serializer.RawDeserialize(recordCountBytes, typeof(int));
            }
        }

        /// <summary>
        /// Picks the first BtrCall with at least 7 parameters that passes both checks. Parameter 2
        /// is the data buffer and parameter 4 the key buffer in the argument order used here. A
        /// false flag rejects IntPtr at that position, while a true flag allows any type there.
        /// Returns null if nothing matches.
        /// </summary>
        protected MethodInfo GetBtrCallMethod(bool secondParamIsIntPtr, bool fourthParamIsIntPtr)
        {
            MethodInfo result = null;

            // handle multiple overloads of BtrCall
            MethodInfo[] mis = typeof(BtLib.Native).GetMethods();
            foreach (MethodInfo mi in mis)
            {
                if (mi.Name != "BtrCall")
                    continue;

                ParameterInfo[] parms = mi.GetParameters();

                if (parms.Length < 7)
                    continue;

                if ((parms[2].ParameterType == typeof(System.IntPtr)) && (secondParamIsIntPtr == false))
                    continue;

                if ((parms[4].ParameterType == typeof(System.IntPtr)) && (fourthParamIsIntPtr == false))
                    continue;

                result = mi;

                break;
            }

            return result;
        }

        /// <summary>Dispose the object here.</summary>
        protected virtual void Dispose(bool disposing)
        {
            // Runs once. The same close happens whether it is called from Dispose or from the
            // finalizer, since disposing is not consulted.
            if(!this.disposed)
            {
                if(initializedCorrectly)
                {
                    CloseFile();
                }

                disposed = true;
            }
        }

        /// <summary>
        /// SetIndex clears Status, so a too-long value from SetKey does not show after this, and
        /// the search runs on the all-zero key.
        /// </summary>
        protected virtual T GetData(string value, short index)
        {
            this.ZeroKey();
            this.SetKey(value);
            this.SetIndex(index);
            return this.GetEqualRecord();
        }

        private MethodInfo methodBtrCallPtrPtr;

        private MethodInfo methodBtrCallPtrByte;

        private MethodInfo methodBtrCallBytePtr;

        private MethodInfo methodBtrCallByteByte;

        private System.Type recordType;

        private short recordTypeSize;

        /// <summary>
        /// Also carries the position bytes written by GetDirectKeyOnly into later key-only calls.
        /// </summary>
        private byte[] junkBuffer;

        private bool disposed = false;

        private byte[] keyBuf;

        /// <summary>
        /// Allocated and freed inside each record method; never held between calls.
        /// </summary>
        private IntPtr ptr;

        private short _Status;

        /// <summary>
        /// The index for every keyed read. It is 0 from construction until SetIndex.
        /// </summary>
        private short keyNum;

        private short _IndexCount;

        private int _RecordCount;

        /// <summary>
        /// Built on the first GetNextRecordKeyOnly call and reused afterwards.
        /// </summary>
        private object[] argumentsNextRecordKeyOnly;
    }
}
