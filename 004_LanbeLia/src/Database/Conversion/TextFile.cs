namespace LanbeLia.Database.Conversion
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Diagnostics;

    using MelveTor.Data;
    using BtLib;

    /** @class TextFile: Opens a specified Filename and prepares it
     * to be read from and written to */

    public class TextFile : IDisposable
    {

        /// <summary>Returns the status code of the file.</summary>
        /// <remarks>
        ///		This will return <b>0</b> if all is well, otherwise an error
        ///		status code is returned.
        /// </remarks>
        private short _Status = 0;

        /// <summary>Sets the status code of the file.</summary>
        /// <remarks>
        ///		This will <b>set</b> the status code of the file,
        ///		if all is well, <b>0</b> will be set, otherwise some sort of error
        ///		status code should be set.
        ///	</remarks>
        public short Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        // The name of the filename
        private string FileAndPath = "";

        /*! This is the FCB (File Control Block) */
        private byte[] positionBlock = new byte[128];

        // This is for a buffer to hold the returned data
        private byte[] dataBuffer = new byte[128];

        // This is the pointer for the buffer
        private IntPtr ptr;

        /*! Determine which Character Set you desire to encode the strings to */
        private Encoding enc;

        /// <summary>
        /// This is the record length written before each record by WriteBufferSize(), giving the
        /// "length,data,newline" layout passed to BUTIL -LOAD.
        /// </summary>
        private int btrBufferSize = 0;
        private int offset;

        private ArrayList records = new ArrayList();
        private string outputPath = "";
        private FileStream fs;
        private FileStream fsFileOpen;



        /** @brief Constructor for the TextFile class
         *
         * @param  inputFileAndPath full file path designating the Filename to open
         * @param  bufferSize size of a record buffer
         */
        public TextFile(string inputFileAndPath, int bufferSize)
        {
            this.FileAndPath = inputFileAndPath;
            this.enc = Encoding.GetEncoding("us-ascii");

            this.outputPath = Path.GetTempFileName();
            this.fs = File.Open(outputPath, FileMode.OpenOrCreate);
            this.btrBufferSize = bufferSize;
        }

        public void Dispose()
        {
            if (this.fs != null)
            {
                this.fs.Close();
            }

            if (this.fsFileOpen != null)
            {
                this.fsFileOpen.Close();
            }

            File.Delete(this.outputPath);
        }

        /** @brief Opens the input file for reading
         *
         * @retval     int    0: Successful operation, 1: the file could not be opened
         */
        public int OpenFile()
        {
            short retStatus = 0;
            try
            {
                this.fsFileOpen = File.Open(this.FileAndPath, FileMode.Open);
            }
            catch
            {
                retStatus = 1;
            }
            return retStatus;
        }

        /** @brief Closes the opened input file and the output file
         *
         * @retval     int    0: Successful operation
         */
        public int CloseFile()
        {
            short retStatus = 0;

            this.fsFileOpen.Close();

            this.fs.Close();

            return retStatus;
            
        }

        private ArrayList excludedOutputFields = new ArrayList();

        public void AddFieldToExcludeFromAsciiWrite(string fieldName)
        {
            this.excludedOutputFields.Add(fieldName);
        }

        private ArrayList excludedNullFields = new ArrayList();

        public void AddNonNullFieldForAsciiWrite(string fieldName)
        {
            this.excludedNullFields.Add(fieldName);
        }

        /// <summary>
        /// Numbers are written as raw little-endian bytes, not as text. For example, int 1 becomes
        /// 01 00 00 00, in the same layout Btrieve stores.
        /// </summary>
        public void WriteFieldToAsciiFile(int data, bool nullable)
        {
            this.WriteFieldToAsciiFile(BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(long data, bool nullable)
        {
            this.WriteFieldToAsciiFile(BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(short data, bool nullable)
        {
            this.WriteFieldToAsciiFile(BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(float data, bool nullable)
        {
            this.WriteFieldToAsciiFile(BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(ushort data, bool nullable)
        {
            this.WriteFieldToAsciiFile(BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(uint data, bool nullable)
        {
            this.WriteFieldToAsciiFile(BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(double data, bool nullable)
        {
            this.WriteFieldToAsciiFile(BitConverter.GetBytes(data), nullable);
        }

        public void WriteFieldToAsciiFile(byte[] data, bool nullable)
        {
            // A nullable field is preceded by a single zero byte. The empty string with size 0 as
            // a varchar pads to one space, and the loop in the string overload then overwrites
            // that space with zero.
            if (nullable)
            {
                this.WriteFieldToAsciiFile(string.Empty, 0, false, true);
            }

            this.fs.Write(data, 0, data.Length);
        }

        public void WriteFieldToAsciiFile(byte data, bool nullable)
        {
            if (nullable)
            {
                this.WriteFieldToAsciiFile(string.Empty, 0, false, true);
            }

            byte[] byteArray = { data };
            this.fs.Write(byteArray, 0, byteArray.Length);
        }

        /// <summary>
        /// Pads the text with spaces to fixedSize, plus one for a varchar terminator, then
        /// zero-fills a varchar after its text. For example, "AB" with size 5 as a varchar gives A,
        /// B, 0, 0, 0, 0. Non-ASCII characters become '?'.
        /// </summary>
        public void WriteFieldToAsciiFile(string data, int fixedSize, bool nullable, bool varchar)
        {
            int tempFixedSize = fixedSize;
            if (varchar)
            {
                tempFixedSize++;
            }
            int zeroValue = data.Length;

            string tempDataValue = string.Format ("{0,-"+ tempFixedSize.ToString() + "}", data);

            byte[] tempDataStream;

            if (nullable)
            {
                byte[] nullStreams = Encoding.ASCII.GetBytes(tempDataValue);
                tempDataStream = new byte[nullStreams.Length + 1];
                // The leading zero byte is the null indicator. The counters below shift by one so
                // the zero-fill still begins right after the text.
                tempDataStream[0] = Convert.ToByte('\0');
                int count = 1;
                foreach (byte b in nullStreams)
                {
                    tempDataStream[count] = b;
                    count++;
                }
                tempFixedSize++;
                zeroValue++;
            }
            else
            {
                tempDataStream = Encoding.ASCII.GetBytes(tempDataValue);
            }

            if (varchar)
            {
                // The fill runs from the end of the text to the padded width, so only the padding
                // is replaced with zeros.
                for (int i = zeroValue; i < tempFixedSize; i++)
                {
                    tempDataStream[i] = Convert.ToByte('\0');
                }
            }

            this.fs.Write(tempDataStream, 0, tempDataStream.Length);
        }

        /// <summary>
        /// Writes the record length and a comma in front of a record.
        /// </summary>
        public void WriteBufferSize()
        {
            string tempString = this.btrBufferSize.ToString() + ",";
            byte[] tempDataStream = Encoding.ASCII.GetBytes(tempString);
            this.fs.Write(tempDataStream, 0, tempDataStream.Length);
        }

        public void WriteBufferSize(int size)
        {
            string tempString = size.ToString() + ",";
            byte[] tempDataStream = Encoding.ASCII.GetBytes(tempString);
            this.fs.Write(tempDataStream, 0, tempDataStream.Length);
        }

        public void WriteNewLineToAsciiFile()
        {
            string tempDataValue = System.Environment.NewLine;
            byte[] tempDataStream = Encoding.ASCII.GetBytes(tempDataValue);
            this.fs.Write(tempDataStream, 0, tempDataStream.Length);
        }

        /// <summary>
        /// Only fields carrying MarshalAs are written. A field with SizeConst is written as a zero
        /// byte, unless registered as non-null, followed by its text padded with spaces, or by its
        /// bytes zero-padded to SizeConst when it is a byte array. A primitive field is written as
        /// raw little-endian bytes. Any other field is written in BinaryFormatter form.
        /// </summary>
        public void WriteRecordToAsciiFile(object obj)
        {
            Type t = obj.GetType();
            ArrayList al = new ArrayList();
            FieldInfo[] fis = t.GetFields();
            foreach (FieldInfo fi in fis)
            {
                 object[] attributes;

                attributes = fi.GetCustomAttributes(typeof(MarshalAsAttribute), true);
                foreach (Attribute attr in attributes)
                {
                    MarshalAsAttribute ma = attr as MarshalAsAttribute;
                    if (ma != null)
                    {
                        FieldInformation tempFieldInfo;
                        if (ma.SizeConst > 0)
                        {
                            tempFieldInfo = new FieldInformation(fi.GetValue(obj), fi.Name, ma.SizeConst);
                        }
                        else
                        {
                            tempFieldInfo = new FieldInformation(fi.GetValue(obj), fi.Name);
                        }

                        // Exclusion matches the field name exactly.
                        if (!excludedOutputFields.Contains(fi.Name))
                        {
                            al.Add(tempFieldInfo);
                        }
                    }
                }
            }

            foreach (object o in al.ToArray())
            {
                FieldInformation tempFieldInfo = (FieldInformation)o;

                if (tempFieldInfo.FieldSize > 0)
                {
                    string tempDataValue = tempFieldInfo.Value.ToString();

                    string tempNull = "\0";

                    if (!excludedNullFields.Contains(tempFieldInfo.FieldName))
                    {
                        byte[] values1 = Encoding.ASCII.GetBytes(tempNull);
                        this.fs.Write(values1, 0, values1.Length);
                    }

                    tempDataValue = string.Format("{0,-" + tempFieldInfo.FieldSize.ToString() + "}", tempDataValue);

                    byte[] values = Encoding.ASCII.GetBytes(tempDataValue);
                    byte[] rawValue = tempFieldInfo.Value as byte[];
                    if (rawValue != null)
                    {
                        values = new byte[tempFieldInfo.FieldSize];
                        Array.Copy(rawValue, values, Math.Min(rawValue.Length, values.Length));
                    }
                    this.fs.Write(values, 0, values.Length);
                }
                else
                {
                    byte[] values = (tempFieldInfo.Value != null && tempFieldInfo.Value.GetType().IsPrimitive)
                        ? TextFile.PrimitiveToByteArray(tempFieldInfo.Value)
                        : TextFile.ObjectToByteArray(tempFieldInfo.Value);
                    this.fs.Write(values, 0, values.Length);
                }
            }

            // The newline ends the record in the load file.
            this.WriteNewLineToAsciiFile();
        }

        public static byte[] ObjectToByteArray(Object obj)
        {
            byte[] returnValue = new byte[0];
            System.IO.MemoryStream mStream = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            try
            {
                bf.Serialize(mStream, obj);
                returnValue = mStream.ToArray();
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
            finally
            {
                mStream.Close();
            }
            return returnValue;
        }

        internal static byte[] PrimitiveToByteArray(object value)
        {
            Array single = Array.CreateInstance(value.GetType(), 1);
            single.SetValue(value, 0);
            byte[] returnValue = new byte[Buffer.ByteLength(single)];
            Buffer.BlockCopy(single, 0, returnValue, 0, returnValue.Length);
            return returnValue;
        }
        /** @brief Generic to read all the records
        *
        * @retval     returnValue    class array returned
        */
        public T[] ReadAllRecords<T>() where T : new()
        {
            // Reading stops at the first null record or non-zero status. The records list is never
            // cleared, so a second call also returns the earlier records.
            T record = this.ReadRecord<T>();
            while (record != null && this.Status == 0)
            {
                records.Add(record);
                record = this.ReadRecord<T>();
            }

            return (T[])records.ToArray(typeof(T));
        }

        /** @brief Reads the next record of type T from the opened file
         *
         * @note If Status is bad, it will return the default of T
         *
         * @retval     T    Returns the object of type T
         */
        public T ReadRecord<T>()
            where T : new()
        {
            T returnValue = new T();

            Type t = typeof(T);
            // A record is read as exactly the marshalled size of T.
            short length = (short)Marshal.SizeOf(t);
            this.ptr = Marshal.AllocCoTaskMem(length);
            Marshal.StructureToPtr(returnValue, this.ptr, false);

            byte[] fileArray = new byte[length];

            try
            {
                // A short final read leaves the rest of the buffer zero, and that partial record
                // is still returned with status 0.
                int bytesRead = this.fsFileOpen.Read(fileArray, 0, length);
                this.offset = this.offset + bytesRead;

                int count = 0;
                foreach (byte b in fileArray)
                {
                    Marshal.WriteByte(this.ptr, count, b);
                    count++;
                }
                returnValue = (T)Marshal.PtrToStructure(this.ptr, typeof(T));
                Marshal.FreeCoTaskMem(this.ptr);
                // Status is 1 only when no bytes were read, which is the end of the file.
                this.Status = (short)(bytesRead > 0 ? 0 : 1);
            }
            catch
            {
                this.Status = 1;
            }
            

            if (this.Status != 0)
            {
                returnValue = default(T);
            }
            return returnValue;
        }

        public bool CopyAsciiDataToSQLTable(string sqlTableName, string databasePath)
        {
            bool success = false;
            try
            {
                // The file must be closed before BUTIL can open it.
                this.fs.Close();

                System.Diagnostics.Process p = new Process();
                p.StartInfo.FileName = "BUTIL.exe";
                p.StartInfo.WorkingDirectory = "C:\\PVSW\\BIN";
                // Loads the output file into databasePath\sqlTableName.mkd. Quotes are removed
                // from both parts so the quoted arguments stay intact.
                string flags = " -LOAD \"" + this.outputPath.Trim() + "\" \"" + databasePath.Trim().Replace("\"", string.Empty)
                    + "\\" + sqlTableName.Trim().Replace("\"", string.Empty) + ".mkd\"";
                p.StartInfo.Arguments = flags;
                p.Start();
                // Blocks until BUTIL exits, and only exit code 0 counts as success.
                p.WaitForExit();


                if (p.ExitCode == 0)
                {
                    success = true;
                }
            }
            catch (Exception e)
            {
                LanbeLia.UserInterface.BMessageBox.Show(e.StackTrace.ToString());
            }

            return success;
        }

        /// <summary>
        /// Reverses the first four bytes, so {1, 2, 3, 4} becomes {4, 3, 2, 1}. An array shorter
        /// than 4 throws.
        /// </summary>
        private static byte[] reverseTime(byte[] btrTime)
        {
            byte[] newTime = {
                               btrTime[3],
                               btrTime[2],
                               btrTime[1],
                               btrTime[0]
                             };
            return newTime;
        }

        /** @brief Converts byte array bytes to DateTime binary
         * 
         * @param dateArray  Input Byte array of the date.
         * 
         * @return 
         *     Returns a long DateTime binary
         */
        public static long GetDateBinary(byte[] dateArray)
        {
            long returnDate = 0;
            DateTime other;
            other = new DateTime();
            DateTime compareDate = new DateTime(2, 11, 30);
            // If any byte is zero, the result is the binary form of the default DateTime.
            if (dateArray[0] == 0 || dateArray[1] == 0 ||
                dateArray[2] == 0 || dateArray[3] == 0)
            {
                returnDate = other.ToBinary();
            }
            else
            {
                // The bytes are day, month, then a little-endian year. For example, {15, 6, 207,
                // 7} decodes to 1999-06-15, and 1999-06-16 is returned, because one day is added.
                int year = dateArray[3] * 256 + dateArray[2];
                DateTime newDate = new DateTime(year, dateArray[1], dateArray[0]);
                // A date equal to compareDate is also returned as the default DateTime.
                if (newDate.CompareTo(compareDate) != 0)
                {
                    newDate = newDate.AddDays(1);
                    returnDate = newDate.ToBinary();
                }
                else
                {
                    returnDate = other.ToBinary();
                }
            }

            return returnDate;
        }

        /** @class FieldInformation
         *
         * @brief Size Information
         *
         * This class holds the Value And the Size of the
         * corresponding field of which it is attached.
         * 
         */
        public class FieldInformation
        {
            /*! This is the value. */
            public object Value = null;

            /*! This is to determine a size limit.  
             * It will be GT 0 otherwise */
            public int FieldSize = -1;

            public string FieldName = "";

            public FieldInformation(object value, string fieldName, int fieldSize)
            {
                this.Value = value;
                this.FieldName = fieldName;
                this.FieldSize = fieldSize;
            }

            public FieldInformation(object value, string fieldName)
            {
                this.Value = value;
                this.FieldName = fieldName;
            }
        }
    }
}
