/*
 * Reads fixed-layout records from a file through BtLib native calls and writes their fields as
 * pipe-separated text to a temporary file in the configured backup folder, which
 * CopyAsciiDataToSQLTable then loads into an SQL Server table with BULK INSERT. The position
 * block, data buffer and key buffer are shared by every native call, so OpenFile must come before
 * ReadRecord and CloseFile. Each record is written field by field through the
 * WriteFieldToAsciiFile or WriteDateToAsciiFile overloads, with the last field flagged, and
 * WriteNewLineToAsciiFile ends the row. Dispose deletes the text file.
 */
namespace LanbeLia.Database.Conversion
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using LanbeLia.Data.SqlClient;
    using LanbeLia.UserInterface;

    using MelveTor.Data;

    using BtLib;

    public class BtrieveToMSSQLConversion
    {
        /// <summary>
        /// Holds the return code of the last ReadRecord call; ReadRecord treats any non-zero value
        /// as no record.
        /// </summary>
        private short _Status = 0;
        public short Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string FileAndPath = "";
        /// <summary>
        /// Zero-terminated ASCII bytes of the input path, passed by OpenFile as the key buffer with
        /// its full length.
        /// </summary>
        private byte[] keyBuf;
        /// <summary>
        /// The same 128-byte array is passed to every native call, so whatever the library keeps in
        /// it carries from OPEN through the reads to CLOSE.
        /// </summary>
        private byte[] positionBlock = new byte[128];
        /// <summary>
        /// Serves as the data buffer for OPEN and CLOSE and as the key buffer for the reads.
        /// </summary>
        private byte[] dataBuffer = new byte[128];
        private short keyBufLen = 128;
        private IntPtr ptr;
        private Encoding enc;

        /// <summary>
        /// Selects GET_FIRST for the first ReadRecord and GET_NEXT afterwards; it is never reset,
        /// so reading from the start again needs a new instance.
        /// </summary>
        private bool isFirstRecord = true;
        private ArrayList records = new ArrayList();
        private string outputPath = "";
        private FileStream fs;
        private StreamWriter sw;

        public BtrieveToMSSQLConversion(string inputFileAndPath)
        {
            this.FileAndPath = inputFileAndPath;
            // The terminator makes the path zero-terminated, so "C:\a.dat" (8 characters) becomes
            // 9 bytes in keyBuf.
            this.FileAndPath += "\0";
            keyBuf = System.Text.Encoding.ASCII.GetBytes(FileAndPath);
            enc = Encoding.GetEncoding("us-ascii");

            // GetTempFileName creates an empty file in the system temp folder; it is moved under
            // the same name into the backup folder, and the BULK INSERT later reads it from there.
            this.outputPath = Path.GetTempFileName();

            string tempFileName = System.IO.Path.GetFileName(this.outputPath);

            System.IO.File.Move(this.outputPath, LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.BackupFolder + "\\" + tempFileName);

            this.outputPath = LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.BackupFolder + "\\" + tempFileName;

            this.fs = File.Open(outputPath, FileMode.OpenOrCreate);
            this.sw = new StreamWriter(this.fs);

        }

        /// <summary>
        /// Closes the stream and deletes the text file, so call it only after
        /// CopyAsciiDataToSQLTable has loaded the data.
        /// </summary>
        public void Dispose()
        {
            if (this.fs != null)
            {
                fs.Close();
            }

            File.Delete(this.outputPath);
        }

        public int OpenFile()
        {
            ushort length = 0;
            short retStatus = BtLib.Native.BtrCall(BtLib.Operation.OPEN,
                positionBlock,
                dataBuffer,
                ref length,
                keyBuf,
                (short)keyBuf.Length, (short)0);
            return retStatus;
        }

        /// <summary>
        /// Closes the native file and then the writer and stream, so no field can be written
        /// afterward.
        /// </summary>
        public int CloseFile()
        {
            ushort length = 0;
            short retStatus = BtLib.Native.BtrCall(BtLib.Operation.CLOSE,
                positionBlock,
                dataBuffer,
                ref length,
                keyBuf,
                keyBufLen, (short)0);

            this.sw.Close();
            this.fs.Close();

            return retStatus;
        }

        /// <summary>
        /// Each overload writes the value and then "|" unless last is true; writing 7, then 8 with
        /// last set, then a newline gives the row "7|8".
        /// </summary>
        public void WriteFieldToAsciiFile(int data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(long data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(short data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        /// <summary>
        /// Invariant culture keeps a point as the decimal separator, so 1.5 is written as "1.5" on
        /// any machine.
        /// </summary>
        public void WriteFieldToAsciiFile(float data, bool last)
        {
            this.sw.Write(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(ushort data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(uint data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(double data, bool last)
        {
            this.sw.Write(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        /// <summary>
        /// Bytes are decoded as US-ASCII, so a zero byte becomes a NUL character in the text; null
        /// writes an empty field.
        /// </summary>
        public void WriteFieldToAsciiFile(byte[] data, bool last)
        {
            this.sw.Write(data == null ? "" : enc.GetString(data));
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(string data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        /// <summary>
        /// The bytes are day, month, year low, year high: {15, 6, 0xD2, 0x07} gives 7*256+210 =
        /// 2002, written as "2002-06-15". Any failure leaves the field empty while the separator is
        /// still written: a null or short array, a year before 1975, a month or day out of range.
        /// </summary>
        public void WriteDateToAsciiFile(byte[] date, bool last)
        {
            try
            {
                if (date.Length < 4)
                {
                    throw new Exception("Date Array not long enough");
                }

                int year = Convert.ToInt32(date[2]) + Convert.ToInt32(date[3]) * 256;
                int month = Convert.ToInt32(date[1]);
                int day = Convert.ToInt32(date[0]);

                if (year < 1975)
                {
                    throw new Exception("Year not after 1975");
                }

                if (month < 1 || month > 12)
                {
                    throw new Exception("Month not in valid range");
                }

                if (day < 1 || day > 31)
                {
                    throw new Exception("Day not in valid range");
                }

                // The DateTime constructor throws for a day past the month's end, such as 31
                // April; the empty catch absorbs it as well.
                DateTime newDate = new DateTime(year, month, day);
                this.sw.Write(newDate.ToString("yyyy-MM-dd"));
            }
            catch
            {
            }

            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteNewLineToAsciiFile()
        {
            this.sw.Write(System.Environment.NewLine);
        }

        /// <summary>
        /// Serializes with BinaryFormatter and returns an empty array when the object cannot be
        /// serialized.
        /// </summary>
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

        /// <summary>
        /// T needs a layout that Marshal.SizeOf accepts; that size is both the unmanaged buffer
        /// size and the length passed to the read. A fresh T is marshalled in first, the native
        /// read fills the buffer, and the result is marshalled back before the buffer is freed.
        /// Callers loop until Status is non-zero, at which point default(T) is returned.
        /// </summary>
        public T ReadRecord<T>()
            where T : new()
        {
            T returnValue = new T();

            Type t = typeof(T);
            ushort length = (ushort)Marshal.SizeOf(t);
            this.ptr = Marshal.AllocCoTaskMem(length);
            Marshal.StructureToPtr(returnValue, ptr, false);
            this.Status = BtLib.Native.BtrCall((this.isFirstRecord ? BtLib.Operation.GET_FIRST : BtLib.Operation.GET_NEXT),
                positionBlock,
                ptr,
                ref length,
                dataBuffer,
                keyBufLen, (short)0);
            // Cleared even when the read fails, so every later call uses GET_NEXT.
            this.isFirstRecord = false;
            returnValue = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeCoTaskMem(ptr);

            if (this.Status != 0)
            {
                returnValue = default(T);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns true only once the command has run; any exception is shown in a message box and
        /// the method returns false.
        /// </summary>
        public bool CopyAsciiDataToSQLTable(DatabaseConnectionInformation dbConn, string sqlTableName)
        {
            bool success = false;
            try
            {
                // A closed StreamWriter has a null BaseStream, so this skips the flush when
                // CloseFile already closed the writer; otherwise closing here writes buffered rows
                // to disk before the load.
                if (this.sw.BaseStream != null)
                {
                    this.sw.Flush();
                    this.sw.Close();
                }
                this.fs.Close();

                // Single quotes in the path are doubled to fit the T-SQL string literal, turning
                // a'b into a''b. BULK INSERT opens the path on the database server, so the backup
                // folder must be reachable from there.
                string bulkCopyStatement = "BULK INSERT " + sqlTableName + " FROM '"
                    + this.fs.Name.Replace("'", "''") + "' WITH ( FIELDTERMINATOR = '|' )";

                using (LorreviaConnection sqlConn = new LorreviaConnection(dbConn.ConnectionString))
                {
                    sqlConn.Open();
                    using (LorreviaCommand sqlCommand = new LorreviaCommand(bulkCopyStatement, sqlConn))
                    {

                        // Gives a large file up to 300 seconds to load.
                        sqlCommand.CommandTimeout = 300;
                        sqlCommand.ExecuteNonQuery();
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                BMessageBox.Show(e.Message);
            }

            return success;
        }

        /// <summary>
        /// Pairs a value with its field name and size; FieldSize stays -1 when the two-argument
        /// constructor is used.
        /// </summary>
        public class FieldInformation
        {
            public object Value = null;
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
