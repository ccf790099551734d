/*
 * Reads records through BtLib's Native.BtrCall into marshaled structs, and writes records as bytes
 * into a temporary file that an external BUTIL -LOAD run then loads into a .mkd file. The
 * constructor creates the temp file and keeps a stream open on it, and every Write method appends
 * to that stream. WriteRecordToAsciiFile picks each field's byte format by reflection over its
 * MarshalAs attribute. Reads share the position block and the isFirstRecord flag, so the first
 * ReadRecord fetches with GetFirst and later calls with GetNext. All writing must finish before
 * CloseFile or CopyAsciiDataToSQLTable close the stream, and the copy must run before Dispose
 * deletes the temp file.
 */
using LanbeLia.UserInterface;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Text;
using BtLib;
using System.Linq;

namespace LanbeLia.Database.Conversion
{
    public class BtrieveFile : IDisposable
    {

        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName")]
        private static extern uint GetShortPathName(string lpszLongPath,
        [Out]
            StringBuilder lpszShortPath, uint cchBuffer);

        /// <summary>
        /// Holds the status code of the most recent ReadRecord call. OpenFile and CloseFile return
        /// their codes instead of storing them here.
        /// </summary>
        private short _Status;
        private string FileAndPath = "";
        /// <summary>
        /// Holds the ASCII bytes of the path plus a trailing NUL. OpenFile passes them as the key
        /// buffer.
        /// </summary>
        private byte[] keyBuf;
        /// <summary>
        /// This position block is passed to every BtrCall on this instance, so the open, the reads
        /// and the close must all go through the same object.
        /// </summary>
        private byte[] positionBlock = new byte[128];
        private byte[] dataBuffer = new byte[128];
        private short keyBufLen = 128;

        private IntPtr ptr;
        private Encoding enc;
        private int btrBufferSize;
        /// <summary>
        /// Makes ReadRecord use GetFirst on its first call and GetNext afterwards. Nothing resets
        /// it.
        /// </summary>
        private bool isFirstRecord = true;
        /// <summary>
        /// Because this list is a field and is never cleared, each ReadAllRecords call appends to
        /// the records gathered by earlier calls.
        /// </summary>
        ArrayList records = new ArrayList();

        /// <summary>
        /// Stream over the temp file at outputPath. It stays open until CloseFile,
        /// CopyAsciiDataToSQLTable or Dispose closes it.
        /// </summary>
        FileStream fs;
        string outputPath = "";

        /// <summary>
        /// Names of fields that WriteRecordToAsciiFile leaves out entirely.
        /// </summary>
        ArrayList excludedOutputFields = new ArrayList();
        /// <summary>
        /// Names of fixed-size fields that get no leading NUL indicator byte.
        /// </summary>
        ArrayList excludedNullFields = new ArrayList();

        /// <summary>
        /// Fills a 256-character buffer through GetShortPathName and returns whatever text the call
        /// wrote into it.
        /// </summary>
        public static string ToShortPathName(string longName)
        {
            StringBuilder shortNameBuffer = new StringBuilder(256);
            uint bufferSize = Convert.ToUInt32(shortNameBuffer.Capacity);
            uint result = GetShortPathName(longName, shortNameBuffer, bufferSize);
            return shortNameBuffer.ToString();

        }

        public BtrieveFile(string inputFileAndPath, int bufferSize)
        {
            FileAndPath = inputFileAndPath;
            // The NUL terminator counts toward keyBuf's length, which OpenFile passes as the key
            // length. For example, a 10-character path gives 11 bytes.
            FileAndPath += "\0";
            keyBuf = Encoding.ASCII.GetBytes(FileAndPath);
            enc = System.Text.Encoding.GetEncoding("us-ascii");

            // GetTempFileName already creates an empty file, so OpenOrCreate opens that file.
            outputPath = System.IO.Path.GetTempFileName();
            fs = File.Open(outputPath, FileMode.OpenOrCreate);
            btrBufferSize = bufferSize;
        }

        public void Dispose()
        {
            if (fs != null)
            {
                fs.Close();
            }
            // Deleting the temp file here means CopyAsciiDataToSQLTable must run before Dispose.
            File.Delete(outputPath);
        }

        public int OpenFile()
        {
            ushort lgt = 0;
            // The path travels in the key buffer together with its own length. The data length is
            // zero.
            return Native.BtrCall(BtLib.Operation.Open, positionBlock, dataBuffer, ref lgt, keyBuf, System.Convert.ToInt16(keyBuf.Length), 0);
        }

        public int CloseFile()
        {
            ushort lgt = 0;
            short result = Native.BtrCall(Operation.Close, positionBlock, dataBuffer, ref lgt, keyBuf, keyBufLen, 0);
            // This also closes the temp stream, so every Write call must come before CloseFile.
            fs.Close();
            return result;
        }

        public void AddFieldToExcludeFromAsciiWrite(String fieldName)
        {
            excludedOutputFields.Add(fieldName);
        }

        public void AddNonNullFieldForAsciiWrite(String fieldName)
        {
            excludedNullFields.Add(fieldName);
        }

        /// <summary>
        /// Each numeric overload writes the value's BitConverter bytes (for example 4 bytes for
        /// Int32) through the byte-array overload. That overload prepends the NUL indicator when
        /// nullable is true.
        /// </summary>
        public void WriteFieldToAsciiFile(Int32 data, bool nullable)
        {
            WriteFieldToAsciiFile(System.BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(Int64 data, bool nullable)
        {
            WriteFieldToAsciiFile(System.BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(Int16 data, bool nullable)
        {
            WriteFieldToAsciiFile(System.BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(Single data, bool nullable)
        {
            WriteFieldToAsciiFile(System.BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(UInt16 data, bool nullable)
        {
            WriteFieldToAsciiFile(System.BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(UInt32 data, bool nullable)
        {
            WriteFieldToAsciiFile(System.BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(Double data, bool nullable)
        {
            WriteFieldToAsciiFile(System.BitConverter.GetBytes(data), nullable);
        }

        public void WriteLongVarCharDataToAsciiFile(String data, int offset, bool nullable)
        {
            if (nullable)
            {
                // Writes the one-byte null indicator. With an empty string, size 0 and varchar
                // true, the string overload pads to one space and then turns it into a single NUL
                // byte.
                WriteFieldToAsciiFile(String.Empty, 0, false, true);
            }

            // Only the trimmed length and the given offset are written, each as four bytes; the
            // text itself is not. For example, " abc " gives a length of 3.
            data = data.Trim();

            int size = data.Length;
            WriteFieldToAsciiFile(size, false);
            WriteFieldToAsciiFile(offset, false);

        }

        public void WriteFieldToAsciiFile(Byte[] data, bool nullable)
        {
            if (nullable)
            {
                WriteFieldToAsciiFile(String.Empty, 0, false, true);
            }
            fs.Write(data, 0, data.Length);


        }

        public void WriteFieldToAsciiFile(byte data, bool nullable)
        {

            if (nullable)
            {
                WriteFieldToAsciiFile(String.Empty, 0, false, true);
            }

            Byte[] byteData = { data };

            fs.Write(byteData, 0, byteData.Length);
        }

        public void WriteFieldToAsciiFile(String data, int fixedSize, bool nullable, bool varchar)
        {


            // A varchar field gets one extra byte, so even text that fills fixedSize is followed
            // by a NUL.
            int varSize = fixedSize;
            if (varchar)
            {
                varSize++;
            }
            int startSize = data.Length;
            // The "{0,-N}" format left-aligns the text and pads it with spaces but never truncates
            // it, so text longer than varSize is written in full.
            String outData = String.Format("{0,-" + varSize.ToString() + "}", data);
            Byte[] rawData;

            if (nullable)
            {
                Byte[] nonZeroData = Encoding.ASCII.GetBytes(outData);
                rawData = new Byte[nonZeroData.Length + 1];
                // This prepends a NUL indicator byte. varSize and startSize then shift by one so
                // the padding indices below still point just past the text.
                rawData[0] = System.Convert.ToByte('\0');
                int i = 1;
                foreach (Byte bite in nonZeroData)
                {
                    rawData[i] = bite;
                    i++;
                }
                varSize++;
                startSize++;
            }
            else
            {
                rawData = Encoding.ASCII.GetBytes(outData);
            }


            // Replaces the padding spaces with NULs. For "AB", fixedSize 4, varchar true and
            // nullable false, varSize is 5 and the bytes are A B 0 0 0. With nullable true they
            // are 0 A B 0 0 0.
            if (varchar)
            {
                for (int i = startSize; i < varSize; i++)
                {
                    rawData[i] = System.Convert.ToByte('\0');
                }
            }

            fs.Write(rawData, 0, rawData.Length);
        }

        public void WriteBufferSize()
        {

            // Writes the constructor's buffer size as decimal text followed by a comma; for
            // example, 120 becomes "120,".
            String bufData = btrBufferSize.ToString() + ",";

            Byte[] rawData = Encoding.ASCII.GetBytes(bufData);

            fs.Write(rawData, 0, rawData.Length);

        }

        public void WriteBufferSize(int size)
        {

            String bufData = size.ToString() + ",";

            Byte[] rawData = Encoding.ASCII.GetBytes(bufData);

            fs.Write(rawData, 0, rawData.Length);

        }

        public void WriteNewLineToAsciiFile()
        {
            // Environment.NewLine ends each record's line, which is CR LF on Windows.
            String NewLine = System.Environment.NewLine;

            Byte[] rawData = Encoding.ASCII.GetBytes(NewLine);

            fs.Write(rawData, 0, rawData.Length);
        }

        public void WriteRecordToAsciiFile(Object obj)
        {
            Type structType = obj.GetType();
            ArrayList al = new ArrayList();
            // GetFields returns public fields only, and the output order follows the order it
            // returns them in.
            FieldInfo[] objFields = structType.GetFields();

            foreach (FieldInfo fInfo in objFields)
            {
                // Only fields carrying MarshalAs are collected; fields without it are never
                // written.
                foreach (Attribute attr in fInfo.GetCustomAttributes(typeof(MarshalAsAttribute), true))
                {
                    MarshalAsAttribute ma = attr as MarshalAsAttribute;
                    if (ma != null)
                    {
                        FieldInformation fi;

                        // A SizeConst of 0 leaves FieldSize at -1, which sends the field down the
                        // raw-byte branch below.
                        if (ma.SizeConst > 0)
                        {
                            fi = new FieldInformation(fInfo.GetValue(obj), fInfo.Name, ma.SizeConst);

                        }
                        else
                        {
                            fi = new FieldInformation(fInfo.GetValue(obj), fInfo.Name);
                        }

                        if (!excludedOutputFields.Contains(fInfo.Name))
                        {
                            al.Add(fi);
                        }
                    }
                }
            }

            foreach (Object fi in al.ToArray())
            {

                FieldInformation curObj = (FieldInformation)fi;

                // Fields with a MarshalAs SizeConst are written as a NUL indicator, unless registered
                // as non-null, followed by the value's text padded to SizeConst, or by its bytes
                // zero-padded to SizeConst for a byte array. Primitive fields are written as raw
                // bytes, all other fields fall back to BinaryFormatter bytes.
                if (curObj.FieldSize > 0)
                {
                    string val = curObj.Value.ToString();

                    string nullData = "\0";

                    if (!excludedNullFields.Contains(curObj.FieldName))
                    {
                        byte[] rawNullData = Encoding.ASCII.GetBytes(nullData);
                        fs.Write(rawNullData, 0, rawNullData.Length);
                    }

                    String outData = String.Format("{0,-" + curObj.FieldSize.ToString() + "}", val);

                    Byte[] rawData = Encoding.ASCII.GetBytes(outData);
                    // For a byte array, the ToString text is discarded and the bytes are copied
                    // into a buffer of exactly FieldSize. With SizeConst 5, three bytes are
                    // followed by two zeros, and seven bytes are cut to the first five.
                    Byte[] rawValue = curObj.Value as Byte[];
                    if (rawValue != null)
                    {
                        rawData = new Byte[curObj.FieldSize];
                        Array.Copy(rawValue, rawData, Math.Min(rawValue.Length, rawData.Length));
                    }
                    fs.Write(rawData, 0, rawData.Length);
                }
                else
                {
                    // Primitive values go through TextFile.PrimitiveToByteArray. Everything else,
                    // null included, goes through ObjectToByteArray.
                    Byte[] dsData = (curObj.Value != null && curObj.Value.GetType().IsPrimitive)
                        ? TextFile.PrimitiveToByteArray(curObj.Value)
                        : ObjectToByteArray(curObj.Value);

                    fs.Write(dsData, 0, dsData.Length);
                }

            }

            // Every record ends with a newline after all of its fields.
            WriteNewLineToAsciiFile();

        }

        /// <summary>
        /// Carries one field's value, name and MarshalAs SizeConst. FieldSize stays -1 when the
        /// constructor is called without a size.
        /// </summary>
        public class FieldInformation
        {
            public object Value;
            public int FieldSize = -1;
            public string FieldName = "";

            public FieldInformation(object value, String fieldName, Int32 fieldSize)
            {
                Value = value;
                FieldName = fieldName;
                FieldSize = fieldSize;
            }

            public FieldInformation(object value, String fieldName)
            {
                Value = value;
                FieldName = fieldName;
            }
        }

        /// <summary>
        /// Serializes the object with BinaryFormatter. A SerializationException, such as for a type
        /// not marked serializable, yields an empty array, so that field adds zero bytes to the
        /// output.
        /// </summary>
        public static Byte[] ObjectToByteArray(Object obj)
        {
            Byte[] returnValue = new Byte[0];

            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            try
            {
                bf.Serialize(ms, obj);
                returnValue = ms.ToArray();
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
            finally
            {
                ms.Close();
            }

            return returnValue;
        }

        public T[] ReadAllRecords<T>() where T : new()
        {

            T s = ReadRecord<T>();

            while (s != null)
            {
                // For a value-type T, s is never null, so the loop ends only when ReadRecord
                // leaves a nonzero Status.
                if (Status != 0)
                {
                    break;
                }
                records.Add(s);

                s = ReadRecord<T>();
            }

            return (T[])records.ToArray(typeof(T));
        }

        public T ReadRecord<T>() where T : new()
        {
            // A fresh T is copied into the unmanaged buffer first, so the buffer holds the
            // struct's default marshaled contents before the call fills it.
            T s = new T();

            Type structType = typeof(T);
            // The marshaled size is both the allocation size and the data length passed to the
            // call. As a ushort, it limits struct layouts to 65535 bytes.
            ushort dataBufferLength = (ushort)Marshal.SizeOf(structType);

            ptr = Marshal.AllocCoTaskMem(dataBufferLength);
            Marshal.StructureToPtr(s, ptr, false);

            // Here dataBuffer is passed as the key buffer, with keyBufLen 128.
            Status = Native.BtrCall((isFirstRecord ? Operation.GetFirst : Operation.GetNext), positionBlock, ptr, ref dataBufferLength, dataBuffer, keyBufLen, 0);

            // The flag clears even when the first call fails, so every later call uses GetNext.
            isFirstRecord = false;

            s = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            // On a nonzero status, the marshaled result is discarded and default(T) is returned:
            // null for a class and a zeroed struct for a value type.
            if (Status != 0)
            {
                s = default(T);
            }

            return s;
        }

        public bool CopyAsciiDataToSQLTable(String sqlTableName, String databasePath)
        {
            bool successfulCopy = false;

            try
            {
                // Closing the stream first flushes everything written, so BUTIL reads the complete
                // temp file.
                fs.Close();

                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "BUTIL.exe";
                p.StartInfo.WorkingDirectory = @"C:\PVSW\BIN";
                // For example, databasePath D:\Data and table Orders give -LOAD "<temp file>"
                // "D:\Data\Orders.mkd". Each part is trimmed and has its double quotes removed.
                p.StartInfo.Arguments = @" -LOAD """ + outputPath.Trim().Replace("\"", "") + @""" """ + databasePath.Trim().Replace("\"", "") + @"\" + sqlTableName.Trim().Replace("\"", "") + @".mkd""";

                p.Start();
                p.WaitForExit();

                if (p.ExitCode == 0)
                {
                    successfulCopy = true;
                }
            }
            catch (Exception exc)
            {
                // An exception is reported by showing its stack trace and is not rethrown, so the
                // method returns false.
                BMessageBox.Show(exc.StackTrace.ToString());
            }



            return successfulCopy;
        }

        public short Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Reads day, month and a two-byte little-endian year, then returns DateTime.ToBinary. For
        /// example, {15, 6, 208, 7} gives year 7*256+208 = 2000, so 15 June 2000, shifted one day
        /// to 16 June 2000. Any zero byte among the four returns the binary of default(DateTime).
        /// </summary>
        public static long GetDateBinary(byte[] dateArray)
        {
            long datetimeBinary = 0;
            DateTime defaultDateTime;
            defaultDateTime = new DateTime();
            // A decoded date equal to this one is treated the same as an empty date and returns
            // the default.
            DateTime falseDefaultDate = new DateTime(2, 11, 30);

            if (dateArray[0] == 0 || dateArray[1] == 0 || dateArray[2] == 0 || dateArray[3] == 0)
            {
                datetimeBinary = defaultDateTime.ToBinary();
            }
            else
            {
                int year = dateArray[3] * 256 + dateArray[2];
                DateTime newDate;
                newDate = new DateTime(year, dateArray[1], dateArray[0]);
                if (newDate.CompareTo(falseDefaultDate) != 0)
                {

                    newDate = newDate.AddDays(1);
                    datetimeBinary = newDate.ToBinary();
                }
                else
                {
                    datetimeBinary = defaultDateTime.ToBinary();
                }
            }
            return datetimeBinary;
        }

        /// <summary>
        /// Returns the first four bytes in reverse order, so {1,2,3,4} becomes {4,3,2,1}. An array
        /// shorter than four throws IndexOutOfRangeException.
        /// </summary>
        private static byte[] reverseTime(byte[] btrTime)
        {
            byte[] switchedByte = { btrTime[3], btrTime[2], btrTime[1], btrTime[0] };
            return switchedByte;
        }
    }
}
