/*
 * Writes values to a delimited ASCII text file in a folder the caller names, then loads that file
 * into a SQL Server table through MSSQLBulkInsert. Rows arrive in one of two ways. Whole DataRows
 * get their row terminator at once. Single cells hold back the terminator of a finished row until
 * the next cell arrives or the file is closed. Every finished row goes through CheckBatchWrite,
 * which, when batching is on, bulk-inserts the file and reopens an empty one every
 * BulkBatchInsertSize rows. Each field is turned into text by its exact runtime type, with nulls
 * and out-of-range dates written as empty fields, and Dispose deletes the file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.Tools.LegacyTools;

namespace MelveTor.DataBase.Conversions.MSSQL
{
    public class MSSQLAsciiFileDataWriter : IDisposable
    {
        /// <summary>
        /// Rows per bulk-insert batch. CheckBatchWrite uses it as a modulus, so with batching on a
        /// value of zero throws DivideByZeroException on the first row.
        /// </summary>
        private int _BulkBatchInsertSize = 10000;

        /// <summary>
        /// When true, no batch asks MSSQLBulkInsert to reseed the identity; when false, only the
        /// first batch does.
        /// </summary>
        private bool _NeverResetIdentitySeed = false;
        [DefaultValue(false)]
        public bool NeverResetIdentitySeed
        {
            get { return _NeverResetIdentitySeed; }
            set
            {
                if (_NeverResetIdentitySeed == value)
                {
                    return;
                }

                _NeverResetIdentitySeed = value;
            }
        }

        /// <summary>
        /// Passed to FourByteDateTools each time a four-byte date is converted; its effect lies in
        /// that conversion.
        /// </summary>
        private bool _TryRollBackInvalidDates = false;
        [DefaultValue(false)]
        public bool TryRollBackInvalidDates
        {
            get { return _TryRollBackInvalidDates; }
            set
            {
                if (_TryRollBackInvalidDates == value)
                {
                    return;
                }

                _TryRollBackInvalidDates = value;
            }
        }

        /// <summary>
        /// Copied to MSSQLBulkInsert.IsBaseTableForSqlView, which makes its DELETE and insert
        /// connections apply indexed-view settings first.
        /// </summary>
        private bool _BulkInsertIsTableBaseSqlViewTable = false;
        [DefaultValue(false)]
        public bool BulkInsertIsTableBaseSqlViewTable
        {
            get { return _BulkInsertIsTableBaseSqlViewTable; }
            set
            {
                if (_BulkInsertIsTableBaseSqlViewTable == value)
                {
                    return;
                }

                _BulkInsertIsTableBaseSqlViewTable = value;
            }
        }

        /// <summary>
        /// Called once per batch in BatchWrite with BulkInsertProgressDisplay and
        /// BulkInsertSavingToDatabaseMessage; when null, no progress is reported.
        /// </summary>
        private ReportProgressEvent _ReportProgressDelegate;
        public ReportProgressEvent ReportProgressDelegate
        {
            get { return _ReportProgressDelegate; }
            set
            {
                if (_ReportProgressDelegate == value)
                {
                    return;
                }

                _ReportProgressDelegate = value;
            }
        }

        private int _BulkInsertProgressDisplay;
        [DefaultValue(0)]
        public int BulkInsertProgressDisplay
        {
            get { return _BulkInsertProgressDisplay; }
            set
            {
                if (_BulkInsertProgressDisplay == value)
                {
                    return;
                }

                _BulkInsertProgressDisplay = value;
            }
        }

        /// <summary>
        /// Off by default. Rows are then only counted, and nothing reaches the database until
        /// BatchWrite is called directly.
        /// </summary>
        private bool _UseBulkBatchInserts = false;
        [DefaultValue(false)]
        public bool UseBulkBatchInserts
        {
            get { return _UseBulkBatchInserts; }
            set
            {
                if (_UseBulkBatchInserts == value)
                {
                    return;
                }

                _UseBulkBatchInserts = value;
            }
        }

        [DefaultValue(10000)]
        public int BulkBatchInsertSize
        {
            get { return _BulkBatchInsertSize; }
            set
            {
                if (_BulkBatchInsertSize == value)
                {
                    return;
                }

                _BulkBatchInsertSize = value;
            }
        }

        /// <summary>
        /// Target table name. MSSQLBulkInsert wraps it in the provider's delimiters unless it
        /// already starts or ends with one of them.
        /// </summary>
        private string _BulkInsertDatabaseTable = string.Empty;
        [DefaultValue("")]
        public string BulkInsertDatabaseTable
        {
            get { return _BulkInsertDatabaseTable; }
            set
            {
                if (_BulkInsertDatabaseTable == value)
                {
                    return;
                }

                _BulkInsertDatabaseTable = value;
            }
        }

        private string _BulkInsertSavingToDatabaseMessage = "Saving data to database...";
        [DefaultValue("Saving data to database...")]
        public string BulkInsertSavingToDatabaseMessage
        {
            get { return _BulkInsertSavingToDatabaseMessage; }
            set
            {
                if (_BulkInsertSavingToDatabaseMessage == value)
                {
                    return;
                }

                _BulkInsertSavingToDatabaseMessage = value;
            }
        }

        /// <summary>
        /// Connection details used for every statement of a batch. If null, BatchWrite fails as
        /// soon as MSSQLBulkInsert reads its DBType.
        /// </summary>
        private DatabaseConnectionInformation _BulkInsertDatabaseConnection;
        public DatabaseConnectionInformation BulkInsertDatabaseConnection
        {
            get { return _BulkInsertDatabaseConnection; }
            set
            {
                if (_BulkInsertDatabaseConnection == value)
                {
                    return;
                }

                _BulkInsertDatabaseConnection = value;
            }
        }

        /// <summary>
        /// Chooses how the first batch empties the table: true uses DELETE FROM, false uses
        /// TRUNCATE TABLE. It is only consulted when ClearDataBeforeFirstInsert is true.
        /// </summary>
        private bool _BulkInsertDeleteDataTableFirst = false;
        [DefaultValue(false)]
        public bool BulkInsertDeleteDataTableFirst
        {
            get { return _BulkInsertDeleteDataTableFirst; }
            set
            {
                if (_BulkInsertDeleteDataTableFirst == value)
                {
                    return;
                }

                _BulkInsertDeleteDataTableFirst = value;
            }
        }

        /// <summary>
        /// Becomes the FIRE_TRIGGERS option of the BULK INSERT statement, so insert triggers run
        /// during each load.
        /// </summary>
        private bool _BulkInsertFireTriggures = true;
        [DefaultValue(true)]
        public bool BulkInsertFireTriggures
        {
            get { return _BulkInsertFireTriggures; }
            set { _BulkInsertFireTriggures = value; }
        }

        /// <summary>
        /// When true, the first batch empties the target table before loading and later batches
        /// append to it.
        /// </summary>
        private bool _ClearDataBeforeFirstInsert = true;
        [DefaultValue(true)]
        public bool ClearDataBeforeFirstInsert
        {
            get { return _ClearDataBeforeFirstInsert; }
            set
            {
                if (_ClearDataBeforeFirstInsert == value)
                {
                    return;
                }

                _ClearDataBeforeFirstInsert = value;
            }
        }

        /// <summary>
        /// Becomes the KEEPIDENTITY option, so identity values written in the file are kept rather
        /// than generated by the server.
        /// </summary>
        private bool _BulkInsertAllowIdentityInsert = true;
        [DefaultValue(true)]
        public bool BulkInsertAllowIdentityInsert
        {
            get { return _BulkInsertAllowIdentityInsert; }
            set
            {
                if (_BulkInsertAllowIdentityInsert == value)
                {
                    return;
                }

                _BulkInsertAllowIdentityInsert = value;
            }
        }

        /// <summary>
        /// When true, most typed values pass through DataTools.ToType&lt;T&gt; before being
        /// written. DateTime values pass through it either way.
        /// </summary>
        private bool _ValidateFieldsBeforeWritingToFile = false;
        [DefaultValue(false)]
        public bool ValidateFieldsBeforeWritingToFile
        {
            get { return _ValidateFieldsBeforeWritingToFile; }
            set
            {
                if (_ValidateFieldsBeforeWritingToFile == value)
                {
                    return;
                }

                _ValidateFieldsBeforeWritingToFile = value;
            }
        }

        /// <summary>
        /// Full path of the data file. CreateTempFile sets it, and Open, Close, DestroyFile and the
        /// bulk inserter all reuse it.
        /// </summary>
        string outputPathAndName = string.Empty;
        string delimitChar = " ";
        string rowTerminateChar = " ";

        Encoding enc;

        FileStream fileStream;
        StreamWriter streamWriter;

        /// <summary>
        /// Uses multi-character terminators that match the defaults of MSSQLBulkInsert's
        /// three-argument constructor, which BatchWrite relies on.
        /// </summary>
        public MSSQLAsciiFileDataWriter(string asciiFilePath)
            : this(asciiFilePath, "|_|", "|+~+|")
        { }

        /// <summary>
        /// Picks a unique file name inside asciiFilePath and opens it for writing, trying up to ten
        /// times before throwing. Terminators are written verbatim, so text containing them would
        /// split fields or rows when loaded.
        /// </summary>
        public MSSQLAsciiFileDataWriter(string asciiFilePath, string delimitChar, string rowTerminateChar)
        {
            this.delimitChar = delimitChar;
            this.rowTerminateChar = rowTerminateChar;

            enc = Encoding.GetEncoding("us-ascii");

            bool fileCreated = false;
            // Each attempt gets a fresh name from Path.GetTempFileName. Only an IOException leads
            // to another try; any other exception escapes at once.
            for (int x = 0; x < 10; x++)
            {
                if (CreateTempFile(asciiFilePath))
                {
                    fileCreated = true;
                    break;
                }
            }

            if (!fileCreated)
            {
                throw new Exception("Failed to create temporary file");
            }

            Open();
        }

        /// <summary>
        /// True until the first BatchWrite completes. It decides whether that batch clears the
        /// table and resets the identity seed.
        /// </summary>
        private bool firstBatchInsert = true;

        /// <summary>
        /// Close must run before the handles are disposed so the pending row terminator is written
        /// and flushed. The file is then deleted, so rows not yet bulk-inserted are lost.
        /// </summary>
        public void Dispose()
        {
            Close();

            if (streamWriter != null)
            {
                streamWriter.Dispose();
            }

            if (fileStream != null)
            {
                fileStream.Dispose();
            }

            DestroyFile();
        }

        /// <summary>
        /// Deletes any file already at the path, so reopening after a batch starts from an empty
        /// file instead of appending to rows already loaded.
        /// </summary>
        public void Open()
        {
            if (File.Exists(outputPathAndName))
            {
                File.Delete(outputPathAndName);
            }
            fileStream = File.Open(outputPathAndName, FileMode.OpenOrCreate);
            streamWriter = new StreamWriter(fileStream);
        }

        /// <summary>
        /// Returns false instead of throwing if writing, flushing or closing fails.
        /// </summary>
        public bool Close()
        {
            bool closeSucces = false;
            try
            {
                //Write a row terminator.
                //This ensures the last column is properly delimited.
                if (streamWriter != null && streamWriter.BaseStream != null)
                {
                    streamWriter.Write(rowTerminateChar);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }

                closeSucces = true;
            }
            catch
            {
                closeSucces = false;
            }

            return closeSucces;
        }

        public void FlushBuffer()
        {
            streamWriter.Flush();
        }

        /// <summary>
        /// Returns false instead of throwing when the delete fails, for example while another
        /// process still holds the file open.
        /// </summary>
        public bool DestroyFile()
        {
            bool destroySuccess = false;

            try
            {
                if (File.Exists(outputPathAndName))
                {
                    File.Delete(outputPathAndName);
                }

                destroySuccess = true;
            }
            catch
            {
                destroySuccess = false;
            }

            return destroySuccess;
        }

        /// <summary>
        /// Writes the platform newline, which is separate from the row terminator that the bulk
        /// loader splits rows on.
        /// </summary>
        public void WriteNewLineToFile()
        {
            streamWriter.Write(Environment.NewLine);
        }

        /// <summary>
        /// Writes every row of the table, using the table's column count for every row.
        /// </summary>
        public void WriteDataTableToFile(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                WriteDataRowToFile(row, table.Columns.Count);
            }
        }

        /// <summary>
        /// Uses the row's own item count, so every column is written.
        /// </summary>
        public void WriteDataRowToFile(DataRow row)
        {
            WriteDataRowToFile(row, row.ItemArray.Length);
        }

        /// <summary>
        /// Writes columns 0 to LastColumn-1 with the field delimiter between them and ends the row
        /// at once. With the defaults, values 7, "ab" and null give 7|_|ab|_||+~+|. A terminator
        /// still pending from WriteCellToFile is not written first.
        /// </summary>
        public void WriteDataRowToFile(DataRow row, int LastColumn)
        {
            int startColumn = 0;

            startColumn = 0;
            for (int x = startColumn; x < LastColumn; x++)
            {
                if (x != 0)
                {
                    streamWriter.Write(delimitChar);
                }
                WriteFieldToAsciiFile(row[x]);
            }

            streamWriter.Write(rowTerminateChar);
            CheckBatchWrite();
        }

        /// <summary>
        /// Sends the current file contents to SQL Server. It closes the file, which writes a final
        /// terminator, reports progress, then runs the bulk insert synchronously. Callers other
        /// than CheckBatchWrite must call Open afterwards before writing again.
        /// </summary>
        public void BatchWrite()
        {
            Close();

            if (ReportProgressDelegate != null)
            {
                ReportProgressDelegate(BulkInsertProgressDisplay,
                    BulkInsertSavingToDatabaseMessage);
            }

            // The three-argument constructor gives the statement the default terminators |_| and
            // |+~+|.
            MSSQLBulkInsert bulkInserter = new MSSQLBulkInsert(
                GetFilePathAndName(), BulkInsertDatabaseConnection, BulkInsertDatabaseTable);

            // Only the first batch clears the table. With three batches, batch one truncates or
            // deletes and batches two and three append.
            if (ClearDataBeforeFirstInsert)
            {
                if (BulkInsertDeleteDataTableFirst)
                {
                    bulkInserter.DeleteTableData = firstBatchInsert;
                }
                else
                {
                    bulkInserter.ClearTables = firstBatchInsert;
                }
            }

            // Unless reseeding is turned off entirely, only the first batch resets the seed, in
            // step with the clearing above.
            if (NeverResetIdentitySeed)
            {
                bulkInserter.ResetIdentitySeed = false;
            }
            else
            {
                bulkInserter.ResetIdentitySeed = firstBatchInsert;
            }
            bulkInserter.AllowIdentityInsert = BulkInsertAllowIdentityInsert;
            // Stops MSSQLBulkInsert from querying MAX(id)+1 and reseeding after each batch.
            bulkInserter.SeedIdentityAfterAllowingIdentityInsert = false;
            bulkInserter.IsBaseTableForSqlView = BulkInsertIsTableBaseSqlViewTable;

            bulkInserter.FireTriggers = BulkInsertFireTriggures;

            // Run's result is ignored and a failure surfaces as an exception. firstBatchInsert
            // then stays true, so a later call would clear the table again.
            bulkInserter.Run();

            firstBatchInsert = false;
            // Close has already written the terminator for any row pending from WriteCellToFile,
            // so the flag is cleared to keep it out of the new file.
            previousColumnWasEndOfRow = false;
        }

        /// <summary>
        /// Counts one finished row. With batching on, at each multiple of BulkBatchInsertSize
        /// (10000, 20000 and so on by default) it loads the file and reopens an empty one. Rows
        /// past the last multiple stay in the file until BatchWrite is called.
        /// </summary>
        private void CheckBatchWrite()
        {
            totalRowsWritten++;

            if (!UseBulkBatchInserts)
            {
                return;
            }
            if ((totalRowsWritten % BulkBatchInsertSize) != 0) //% is the modulus operator
            {
                return;
            }

            BatchWrite();
            Open();
        }

        /// <summary>
        /// Rows finished since construction, summed across all batches and never reset.
        /// </summary>
        private int totalRowsWritten = 0;

        /// <summary>
        /// Writes one whole row, flagging the last value so its terminator is deferred. A call with
        /// no values writes nothing.
        /// </summary>
        public void WriteCellsToFile(params Object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                bool lastCellInRow = (i == (values.Length - 1));
                WriteCellToFile(values[i], lastCellInRow);
            }
        }

        /// <summary>
        /// Set after the last cell of a row. The terminator and the row count wait until the next
        /// cell is written, and Close writes the terminator for the final row.
        /// </summary>
        private bool previousColumnWasEndOfRow = false;

        /// <summary>
        /// With the defaults, cells 1, 2 (last) and then 3 produce 1|_|2, then |+~+|3 when 3
        /// arrives. The row holding 1 and 2 is counted only at that point.
        /// </summary>
        public void WriteCellToFile(object obj, bool lastCellInRow)
        {
            if (previousColumnWasEndOfRow)
            {
                streamWriter.Write(rowTerminateChar);
                previousColumnWasEndOfRow = false;
                CheckBatchWrite();
            }
            if (lastCellInRow)
            {
                WriteFieldToAsciiFile(obj);
                previousColumnWasEndOfRow = true;
            }
            else
            {
                WriteFieldToAsciiFile(obj);
                streamWriter.Write(delimitChar);
            }
        }

        /// <summary>
        /// Same deferred-terminator flow as WriteCellToFile, except the value is a four-byte date
        /// converted by WriteDateToAsciiFile.
        /// </summary>
        public void WriteBralanorDateToFile(byte[] date, bool lastCellInRow)
        {
            if (previousColumnWasEndOfRow)
            {
                streamWriter.Write(rowTerminateChar);
                previousColumnWasEndOfRow = false;
                CheckBatchWrite();
            }
            if (lastCellInRow)
            {
                WriteDateToAsciiFile(date);
                previousColumnWasEndOfRow = true;
            }
            else
            {
                WriteDateToAsciiFile(date);
                streamWriter.Write(delimitChar);
            }
        }

        public string GetFilePathAndName()
        {
            return outputPathAndName;
        }

        #region Private Functions

        /// <summary>
        /// Takes a unique name from the system temp folder and copies that empty temp file to the
        /// same name inside asciiFilePath, joined with a backslash. The temp original is deleted in
        /// every case. An IOException returns false, other exceptions are rethrown, and on success
        /// outputPathAndName points at the copy.
        /// </summary>
        private bool CreateTempFile(string asciiFilePath)
        {
            bool fileCreated = true;
            string localFileName = string.Empty;
            try
            {
                outputPathAndName = Path.GetTempFileName();
                localFileName = Path.GetFileName(outputPathAndName);

                File.Copy(outputPathAndName, asciiFilePath + @"\" + localFileName, true);
            }
            catch (Exception ex)
            {
                if (ex is IOException)
                {
                    fileCreated = false;
                }
                else
                {
                    throw ex;
                }
            }
            finally
            {
                File.Delete(outputPathAndName);
            }

            if (fileCreated)
            {
                outputPathAndName = asciiFilePath + @"\" + localFileName;
            }

            return fileCreated;
        }

        /// <summary>
        /// Dispatches on the exact runtime type, so a type not listed here, such as char, writes
        /// nothing and leaves the field empty. With validation on, each value first goes through
        /// DataTools.ToType for its type before the matching overload writes it.
        /// </summary>
        private void WriteFieldToAsciiFile(Object data)
        {
            if (data == null)
            {
                WriteNullFieldToAsciiFile();
                return;
            }

            Type type = data.GetType();

            #region String types

            if (type == typeof(String))
            {
                string returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (String)data : DataTools.ToType<String>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }

            if (type == typeof(Int32))
            {
                Int32 returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (Int32)data : DataTools.ToType<Int32>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(UInt32))
            {
                UInt32 returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (UInt32)data : DataTools.ToType<UInt32>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(Int64))
            {
                Int64 returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (Int64)data : DataTools.ToType<Int64>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(UInt64))
            {
                UInt64 returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (UInt64)data : DataTools.ToType<UInt64>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(Int16))
            {
                Int16 returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (Int16)data : DataTools.ToType<Int16>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(UInt16))
            {
                UInt16 returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (UInt16)data : DataTools.ToType<UInt16>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(Single))
            {
                Single returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (Single)data : DataTools.ToType<Single>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(Double))
            {
                Double returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (Double)data : DataTools.ToType<Double>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }
            if (type == typeof(Decimal))
            {
                Decimal returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (Decimal)data : DataTools.ToType<Decimal>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }

            #endregion string types

            #region Boolean type

            if (type == typeof(Boolean))
            {
                Boolean returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (Boolean)data : DataTools.ToType<Boolean>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }

            #endregion Boolean Type

            #region DateTime type

            if (type == typeof(DateTime))
            {
                // Always converted through DataTools.ToType, whatever
                // ValidateFieldsBeforeWritingToFile says.
                DateTime returnData = DataTools.ToType<DateTime>(data);

                WriteFieldToAsciiFile(returnData);
                return;
            }

            #endregion DateTime type

            #region byte[] type

            if (type == typeof(byte))
            {
                byte returnData = (!ValidateFieldsBeforeWritingToFile ?
                (byte)data : DataTools.ToType<byte>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }

            if (type == typeof(sbyte))
            {
                sbyte returnData = (!ValidateFieldsBeforeWritingToFile ?
                    (sbyte)data : DataTools.ToType<sbyte>(data));

                WriteFieldToAsciiFile(returnData);
                return;
            }

            // A four-byte array is treated as a packed date. Any other length is written as the
            // decimal values of its bytes back to back with no separator, so {1, 20} becomes 120.
            if (type == typeof(byte[]))
            {
                #region BRALANOR 4 byte Dates

                if ((data as byte[]).Length == 4)
                {
                    WriteDateToAsciiFile(data as byte[]);
                }
                #endregion

                else
                {
                    foreach (byte x in (byte[])data)
                    {
                        WriteFieldToAsciiFile(x);
                    }
                }
                return;
            }

            #endregion byte[] type

            #region Enum Types

            if (type.IsSubclassOf(typeof(Enum)))
            {
                // Unboxes to Int32 and writes the numeric value, not the name.
                Int32 enumVal = (Int32)data;

                WriteFieldToAsciiFile(enumVal);
                return;
            }

            #endregion Enum types

            #region GUID

            if (type == typeof(Guid))
            {
                // Guid.ToString() gives the 36-character hyphenated form.
                string guidVal = ((Guid)data).ToString();
                streamWriter.Write(guidVal);
                return;
            }

            #endregion GUID
        }

        private void WriteNullFieldToAsciiFile()
        {
            //For ascii files it is best to use IsNull function on the insert select and
            // let an empty string be treated as null.
            streamWriter.Write(string.Empty);
        }

        private void WriteFieldToAsciiFile(ulong data)
        {
            streamWriter.Write(data);
        }
        private void WriteFieldToAsciiFile(Int32 data)
        {
            streamWriter.Write(data);
        }
        private void WriteFieldToAsciiFile(Int64 data)
        {
            streamWriter.Write(data);
        }
        /// <summary>
        /// TextWriter has no Int16 overload, so the value is widened to Int32 and written as
        /// digits.
        /// </summary>
        private void WriteFieldToAsciiFile(Int16 data)
        {
            streamWriter.Write((Int32)data);
        }
        private void WriteFieldToAsciiFile(Single data)
        {
            streamWriter.Write(data);
        }
        /// <summary>
        /// TextWriter has no UInt16 overload, so the value is widened to Int32.
        /// </summary>
        private void WriteFieldToAsciiFile(UInt16 data)
        {
            streamWriter.Write((Int32)data);
        }
        private void WriteFieldToAsciiFile(UInt32 data)
        {
            streamWriter.Write(data);
        }
        private void WriteFieldToAsciiFile(Double data)
        {
            streamWriter.Write(data);
        }
        private void WriteFieldToAsciiFile(decimal data)
        {
            streamWriter.Write(data);
        }

        /// <summary>
        /// Widened to Int32 so the byte is written as a number from 0 to 255, not as a character.
        /// </summary>
        private void WriteFieldToAsciiFile(byte data)
        {
            streamWriter.Write((Int32)data);
        }

        /// <summary>
        /// Widened to Int32 so a negative value keeps its sign in the text.
        /// </summary>
        private void WriteFieldToAsciiFile(sbyte data)
        {
            streamWriter.Write((Int32)data);
        }

        private void WriteFieldToAsciiFile(String data)
        {
            streamWriter.Write(data);
        }

        /// <summary>
        /// Writes 1 or 0 instead of the True or False that TextWriter.Write(bool) would produce.
        /// </summary>
        private void WriteFieldToAsciiFile(Boolean data)
        {
            if (data == true)
            {
                streamWriter.Write(1);
            }
            else
            {
                streamWriter.Write(0);
            }
        }

        /// <summary>
        /// Years before 1753, below the SQL Server datetime range, become an empty field. Other
        /// values are written as yyyy-MM-dd HH:mm:ss in 24-hour time with no fraction of a second.
        /// </summary>
        private void WriteFieldToAsciiFile(DateTime data)
        {
            if (data.Year < 1753)
            {
                streamWriter.Write(string.Empty);
            }
            else
            {
                streamWriter.Write(data.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        /// <summary>
        /// Converts a four-byte packed date with FourByteDateTools and writes only the date part as
        /// yyyy-MM-dd. A null result, a year before 1753, or any exception during conversion or
        /// writing gives an empty field.
        /// </summary>
        private void WriteDateToAsciiFile(byte[] date)
        {
            try
            {
                DateTime? data = FourByteDateTools.Convert4ByteDateToDateTime(
                    date, TryRollBackInvalidDates);

                if (data.HasValue
                    && (data.Value.Year >= 1753))
                {
                    streamWriter.Write(data.Value.ToString("yyyy-MM-dd"));
                }
                else
                {
                    streamWriter.Write(string.Empty);
                }
            }
            catch
            {
                streamWriter.Write(string.Empty);
            }
        }
        #endregion
    }
}
