/*
 * Collects pipe-separated rows in a temporary file and loads them into an SQL Server table with
 * BULK INSERT. Callers write each field with the WriteFieldToAsciiFile or WriteDateToAsciiFile
 * overloads, which append "|" unless the field is flagged as last, and end each row with
 * WriteNewLineToAsciiFile. They then call CopyAsciiDataToSQLTable once, since it closes the
 * writer, and Dispose deletes the file.
 */
namespace LanbeLia.Database.Conversion
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using LanbeLia.Data.SqlClient;
    using LanbeLia.UserInterface;

    using MelveTor.Data;

    using BtLib;

    public class MSSQLTextFile
    {
        /// <summary>
        /// GetTempFileName has already created this empty file in the system temp folder, which is
        /// why the constructor opens it with OpenOrCreate.
        /// </summary>
        private string outputPath = "";
        private FileStream fs;
        private StreamWriter sw;

        public MSSQLTextFile()
        {
            this.outputPath = Path.GetTempFileName();
            this.fs = File.Open(outputPath, FileMode.OpenOrCreate);
            this.sw = new StreamWriter(this.fs);

        }

        /// <summary>
        /// Closes the stream and deletes the file, so call it only after the bulk load.
        /// </summary>
        public void Dispose()
        {
            if (this.fs != null)
            {
                fs.Close();
            }

            File.Delete(this.outputPath);
        }

        /// <summary>
        /// The one-argument overloads pass last as false, so they always append "|"; a row's final
        /// field needs the two-argument form, as in WriteFieldToAsciiFile(3) then
        /// WriteFieldToAsciiFile(4, true) giving "3|4".
        /// </summary>
        public void WriteFieldToAsciiFile(int data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        public void WriteFieldToAsciiFile(int data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(long data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        public void WriteFieldToAsciiFile(long data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(short data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        public void WriteFieldToAsciiFile(short data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(float data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        /// <summary>
        /// Invariant culture keeps a point as the decimal separator, so 2.25 is written as "2.25"
        /// whatever the machine's culture.
        /// </summary>
        public void WriteFieldToAsciiFile(float data, bool last)
        {
            this.sw.Write(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(ushort data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        public void WriteFieldToAsciiFile(ushort data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(uint data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        public void WriteFieldToAsciiFile(uint data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(double data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        public void WriteFieldToAsciiFile(double data, bool last)
        {
            this.sw.Write(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(byte[] data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        /// <summary>
        /// Bytes are written as uppercase hex without dashes: {0x0A, 0xFF} becomes "0A-FF" from
        /// BitConverter and then "0AFF". Null and empty arrays both give an empty field.
        /// </summary>
        public void WriteFieldToAsciiFile(byte[] data, bool last)
        {
            this.sw.Write(data == null ? "" : BitConverter.ToString(data).Replace("-", ""));
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteFieldToAsciiFile(string data)
        {
            this.WriteFieldToAsciiFile(data, false);
        }

        public void WriteFieldToAsciiFile(string data, bool last)
        {
            this.sw.Write(data);
            if (!last)
            {
                this.sw.Write("|");
            }
        }

        public void WriteDateToAsciiFile(byte[] date)
        {
            this.WriteDateToAsciiFile(date, false);
        }

        /// <summary>
        /// The bytes are day, month, year low, year high: {1, 12, 0xC8, 0x07} gives 7*256+200 =
        /// 1992, written as "1992-12-01". A null or short array, a year before 1975, or a month or
        /// day out of range leaves the field empty; the separator is still written.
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

                // The DateTime constructor throws for impossible dates such as 30 February, and
                // the empty catch leaves that field empty too.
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
        /// Flushes and closes the writer before the server reads the file. A second call fails on
        /// the closed writer, shows the error and returns false.
        /// </summary>
        public bool CopyAsciiDataToSQLTable(DatabaseConnectionInformation dbConn, string sqlTableName)
        {
            bool success = false;
            try
            {
                this.sw.Flush();
                this.sw.Close();
                this.fs.Close();

                // Doubling single quotes keeps the path a valid T-SQL literal, turning a'b into
                // a''b. BULK INSERT opens the path on the database server, so the temp folder must
                // be reachable from there.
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
                // Any failure, from flushing to executing, is shown in a message box, and the
                // method returns false.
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
