/*
 * Loads connection settings for the Tax, AP and GL databases from an INI file, and provides the
 * length-prefixed byte framing the web service uses for DataSets and streams. The constructor
 * makes sure the shared data folder exists and then calls ReadConfigurationFile, which fills the
 * public fields. The connection-info methods build DatabaseConnectionInformation objects from
 * whatever those fields hold at the time of the call. Incoming data passes through
 * GetBytesFromStream into GetDataSetWithSchemaFromByteArray, which splits a schema segment from an
 * XML data segment. Outgoing error text passes through FillOutputStream and WriteBytesToStream.
 * Parsing failures come back as ErrorCode values, and configuration problems are sent to LogError.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using System.Configuration;

using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;

namespace MelveTor.Web
{
    /// <summary>
    /// Intended as a base class: GetDataSetFromInputStream and FillOutputStream are protected, so
    /// only derived processors can reach them. All settings are loaded once, when the object is
    /// constructed.
    /// </summary>
    public class FaWebProcessorBase
    {
        /// <summary>
        /// An external (unmanaged) method declaration for reading an INI file entry.
        /// This method will be uses to retrieve the Tax Database Name from the FMWebServiceConfig.ini file.
        /// </summary>
        /// <param name="lpAppName">Section location in the INI file</param>
        /// <param name="lpKeyName">Key</param>
        /// <param name="lpDefault">A default value to be returned if the requested parameter is not found</param>
        /// <param name="lpReturnedString">A string builder object for storing the result</param>
        /// <param name="nSize">The maximum number of characters that can be returned</param>
        /// <param name="lpFileName">The path to the INI file</param>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);


        /// <summary>
        /// A boolean value from the fmwebserviceconfig.ini file that will determine if our
        /// files will be compressed permanently to save space.
        /// </summary>
        public static bool CompressOutput
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        // Database Information
        public string TaxDatabaseName = string.Empty;
        public string TaxDatabaseServer = string.Empty;
        /// <summary>
        /// When this stays true, ReadConfigurationFile overwrites any Tax username and password
        /// read from the INI with the values from DbDefaultTools.
        /// </summary>
        public bool TaxUseDefaultUserNamePassword = true;
        public string TaxDatabaseUsername = string.Empty;
        public string TaxDatabasePassword = string.Empty;

        public string APDatabaseName = string.Empty;
        public string APDatabaseServer = string.Empty;
        /// <summary>
        /// Same rule as the Tax flag, applied to the AP credentials.
        /// </summary>
        public bool APUseDefaultUserNamePassword = true;
        public string APDatabaseUsername = string.Empty;
        public string APDatabasePassword = string.Empty;

        public string GLDatabaseName = string.Empty;
        public string GLDatabaseServer = string.Empty;
        /// <summary>
        /// Same rule as the Tax flag, applied to the GL credentials.
        /// </summary>
        public bool GLUseDefaultUserNamePassword = true;
        public string GLDatabaseUsername = string.Empty;
        public string GLDatabasePassword = string.Empty;

        public FaWebProcessorBase()
        {
            // This is the folder that both ReadConfigurationFile and LogError use. If creating it
            // fails, the exception is swallowed and the object still constructs; the INI lookup
            // then finds no file and logs that.
            if (!Directory.Exists(CommonFolderTools.GetAllUsersDataPath()))
            {
                try
                { 
                    Directory.CreateDirectory(CommonFolderTools.GetAllUsersDataPath()); 
                }
                catch (System.Exception )
                {
                }
            }

            // Runs last, so each instance starts with the field initializers and then takes on
            // whatever keys the INI provides.
            ReadConfigurationFile();
        }

        /// <summary>
        /// Gets a DatabaseConnection information class used to connect to the Tax database.
        /// </summary>
        public DatabaseConnectionInformation GetTaxConnectionInfo()
        {
            // Uses the Tax fields exactly as they are, with no check for empty values. The AP and
            // GL versions return null in that case instead.
            DatabaseConnectionInformation connectionInfo = new DatabaseConnectionInformation(
                DatabaseType.Microsoft_SQL,
                ApplicationType.Tax,
                TaxDatabaseServer,
                TaxDatabaseName,
                TaxDatabaseUsername,
                TaxDatabasePassword
                );
            return connectionInfo;
        }

        /// <summary>
        /// Gets a DatabaseConnection information class used to connect to the Admin database.
        /// </summary>
        /// <returns>DatabaseConnectionInformation</returns>
        public DatabaseConnectionInformation GetAdminConnectionInfo()
        {
            // Starts with the Tax server and its credentials; the two lines below fall back in
            // turn.
            string server = TaxDatabaseServer;
            string userName = TaxDatabaseUsername;
            string pass = TaxDatabasePassword;

            // The server, username and password always change together, so credentials stay with
            // the server they came from. For example, with no Tax server but a GL server set, all
            // three GL values are used.
            if (string.IsNullOrEmpty(server)) { server = GLDatabaseServer; userName = GLDatabaseUsername; pass = GLDatabasePassword; }
            // Reached only if both Tax and GL servers are empty. If AP is empty too, the result
            // carries AP's empty server.
            if (string.IsNullOrEmpty(server)) { server = APDatabaseServer; userName = APDatabaseUsername; pass = APDatabasePassword; }

            // The database name is fixed, so no INI key can change which admin database is used.
            DatabaseConnectionInformation connectionInfo = new DatabaseConnectionInformation(
                DatabaseType.Microsoft_SQL,
                ApplicationType.AdminDatabase,
                server,
                "admin",  // Admin/Support Database Name is Admin not having
                          // the County Name purely by convention.
                userName,
                pass
                );
            return connectionInfo;
        }

        /// <summary>
        /// Gets a DatabaseConnection information class used to connect to the Accounts Payable database.
        /// </summary>
        /// <returns>DatabaseConnectionInformation</returns>
        public DatabaseConnectionInformation GetAPConnectionInfo()
        {
            // A blank server or database name gives null instead of a half-filled object, so
            // callers must check the result before connecting.
            if (string.IsNullOrEmpty(APDatabaseServer) || string.IsNullOrEmpty(APDatabaseName))
            {
                return null;
            }

            DatabaseConnectionInformation connectionInfo = new DatabaseConnectionInformation(
                DatabaseType.Microsoft_SQL,
                ApplicationType.AccountsPayable,
                APDatabaseServer,
                APDatabaseName,
                APDatabaseUsername,
                APDatabasePassword
                );
            return connectionInfo;
        }

        /// <summary>
        /// Gets a DatabaseConnection information class used to connect to the General Ledger database.
        /// </summary>
        /// <returns>DatabaseConnectionInformation</returns>
        public DatabaseConnectionInformation GetGLConnectionInfo()
        {
            // Same null rule as the AP version: a blank GL server or name means no GL connection
            // is offered.
            if (string.IsNullOrEmpty(GLDatabaseServer) || string.IsNullOrEmpty(GLDatabaseName))
            {
                return null;
            }

            DatabaseConnectionInformation connectionInfo = new DatabaseConnectionInformation(
                DatabaseType.Microsoft_SQL,
                ApplicationType.GeneralLedger,
                GLDatabaseServer,
                GLDatabaseName,
                GLDatabaseUsername,
                GLDatabasePassword
                );
            return connectionInfo;
        }

        /// <summary>
        /// Reads the members of this class from the Configuration file that is located in the Common Data Directory
        /// </summary>
        private void ReadConfigurationFile()
        {
            String path = CommonFolderTools.GetAllUsersDataPath();

            var iniPath = Path.Combine(path, "FMWebServiceConfig.ini");
            // With no file, every field keeps its initializer value. Because of the early return,
            // the default-credential steps below never run either, so the usernames stay empty.
            if (!File.Exists(iniPath))
            {
                LogError("Unable to locate configuration file: '" + iniPath + "'");
                return;
            }

            // buffer for the values read from the ini file
            StringBuilder szTempString = new StringBuilder(2048);
            // The 2048-character buffer is reused for every key, and each call overwrites it.
            // Values longer than the capacity are cut short.
            uint nChars = 0;

            // Tax Database
            nChars = GetPrivateProfileString("FMWebServiceConfig", "TaxDatabaseName", "", szTempString, (uint)szTempString.Capacity, iniPath);
            // A count of 0 means the key is absent or has no value. The field then keeps its
            // current value instead of being cleared.
            if (nChars > 0)
            {
                TaxDatabaseName = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "TaxDatabaseServer", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                TaxDatabaseServer = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "TaxDatabaseUsername", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                TaxDatabaseUsername = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "TaxDatabasePassword", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                TaxDatabasePassword = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "TaxUseDefaultUserNamePassword", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                string ustring = szTempString.ToString().Trim();
                // Only an empty value, "0", or "false" in any letter case turns the flag off. For
                // example, "no" or "off" still leave it true.
                TaxUseDefaultUserNamePassword = !string.IsNullOrEmpty(ustring) && ustring != "0" && ustring.ToLower() != "false";
            }

            // Runs after the flag is read from the INI, so it overrides the INI setting. A name or
            // server containing either marker always keeps the explicit credentials. This check
            // applies to the Tax database only.
            if (TaxDatabaseName.ContainsCaseInsensitive("QA Testing") || TaxDatabaseServer.ContainsCaseInsensitive("devhost.example"))
            {
                TaxUseDefaultUserNamePassword = false;
            }

            // Must come after the marker check above. When the flag is still true, any username
            // and password read from the INI are discarded.
            if (TaxUseDefaultUserNamePassword)
            {
                TaxDatabaseUsername = DbDefaultTools.DefaultN();
                TaxDatabasePassword = DbDefaultTools.DefaultP();
            }

            // AP Database
            nChars = GetPrivateProfileString("FMWebServiceConfig", "APDatabaseName", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                APDatabaseName = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "APDatabaseServer", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                APDatabaseServer = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "APDatabaseUsername", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                APDatabaseUsername = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "APDatabasePassword", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                APDatabasePassword = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "APUseDefaultUserNamePassword", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                string ustring = szTempString.ToString().Trim();
                // Uses the same parsing rule as the Tax flag.
                APUseDefaultUserNamePassword = !string.IsNullOrEmpty(ustring) && ustring != "0" && ustring.ToLower() != "false";
            }

            // AP has no marker override, so the INI value, or the initializer default of true,
            // decides whether the credentials are replaced.
            if (APUseDefaultUserNamePassword)
            {
                APDatabaseUsername =  DbDefaultTools.DefaultN();
                APDatabasePassword =  DbDefaultTools.DefaultP();
            }

            // GL Database
            nChars = GetPrivateProfileString("FMWebServiceConfig", "GLDatabaseName", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                GLDatabaseName = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "GLDatabaseServer", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                GLDatabaseServer = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "GLDatabaseUsername", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                GLDatabaseUsername = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "GLDatabasePassword", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                GLDatabasePassword = szTempString.ToString().Trim();
            }

            nChars = GetPrivateProfileString("FMWebServiceConfig", "GLUseDefaultUserNamePassword", "", szTempString, (uint)szTempString.Capacity, iniPath);
            if (nChars > 0)
            {
                string ustring = szTempString.ToString().Trim();
                // Uses the same parsing rule as the Tax flag.
                GLUseDefaultUserNamePassword = !string.IsNullOrEmpty(ustring) && ustring != "0" && ustring.ToLower() != "false";
            }

            // Like AP, GL has no marker override; this flag alone decides whether the INI
            // credentials are kept.
            if (GLUseDefaultUserNamePassword)
            {
                GLDatabaseUsername = DbDefaultTools.DefaultN();
                GLDatabasePassword = DbDefaultTools.DefaultP(); ;
            }
        }

        /// <summary>
        /// Submits an entry to the Windows Application Log.
        /// </summary>
        /// <param name="errorString">The error message to be logged</param>
        public void LogError(string errorString)
        {
            // Writes to two places, each in its own try block, so a failure in the event log (for
            // instance, lacking the rights to register a source) does not stop the file write. All
            // exceptions are swallowed, so callers never see a logging failure.
            TextWriter textWriter = null;
            try
            {
                // The first call registers the source under the Application log; later calls reuse
                // it.
                if (!EventLog.SourceExists("FMWebService"))
                {
                    EventLog.CreateEventSource("FMWebService", "Application");
                }

                EventLog _Log = new EventLog();
                _Log.Source = "FMWebService";
                _Log.WriteEntry(errorString);
            }
            catch
            {
            }

            try
            {
                String path = CommonFolderTools.GetAllUsersDataPath();

                var txtPath = Path.Combine(path, "FMWebServiceErrors.txt");
                // CreateText truncates any existing file, so the file only ever holds the most
                // recent message.
                textWriter = File.CreateText(txtPath);
                textWriter.WriteLine(errorString);
            }
            catch
            {
            }
            finally
            {
                // The finally block closes the writer even when WriteLine throws, so the file
                // handle is not left open.
                if(textWriter != null)
                {
                    textWriter.Close();
                    textWriter.Dispose();
                    textWriter = null;
                }
            }
        }

        public static ErrorCode GetDataSetWithSchemaFromByteArray(byte[] dataSetBytes, out DataSet ds)
        {
            // The DataSet is assigned before the helper runs. The caller therefore receives it
            // even when a failure ErrorCode is returned, and it may then be empty or only partly
            // loaded.
            ds = new DataSet();
            return GetDataSetFromByteArrayHelper(dataSetBytes, ds, true);
        }

        public static ErrorCode GetDataSetNoSchemaFromByteArray(byte[] dataSetBytes, out DataSet ds)
        {
            // The whole array is treated as XML, with no length prefixes.
            ds = new DataSet();
            return GetDataSetFromByteArrayHelper(dataSetBytes, ds, false);
        }

        /// <summary>
        /// With includeSchema true, the expected layout is a 4-byte schema length, the schema XML,
        /// a 4-byte data length, then the data XML. With includeSchema false, the array is the data
        /// XML alone.
        /// </summary>
        public static ErrorCode GetDataSetFromByteArrayHelper(byte[] dataSetBytes, DataSet ds, bool includeSchema)
        {
            byte[] xmlBytes = null;

            if (!includeSchema)
            {
                xmlBytes = dataSetBytes;
            }
            else
            {
                Int32 schemaSize;
                // The length check runs before Array.Copy, so a bad prefix returns an error
                // instead of copying past the end of the array.
                if (!TryReadSegmentLength(dataSetBytes, 0, out schemaSize))
                {
                    return new ErrorCode(false, "GetDataSetFromByteArrayHelper: Invalid schema length.");
                }
                byte[] schemaBytes = new byte[schemaSize];
                Array.Copy(dataSetBytes, 4, schemaBytes, 0, schemaSize);

                Int32 xmlSize;
                // The second prefix sits right after the schema. For example, schemaSize 10 puts
                // it at offset 14, and the data is copied from offset 18; the array must then hold
                // at least 18 plus xmlSize bytes.
                if (!TryReadSegmentLength(dataSetBytes, 4 + schemaSize, out xmlSize))
                {
                    return new ErrorCode(false, "GetDataSetFromByteArrayHelper: Invalid data length.");
                }
                xmlBytes = new byte[xmlSize];
                Array.Copy(dataSetBytes, 4 + 4 + schemaSize, xmlBytes, 0, xmlSize);

                MemoryStream schemaXml = new MemoryStream(schemaBytes);

                try
                {
                    // The schema is loaded first, so the XML read below fills tables that already
                    // have defined columns.
                    ds.ReadXmlSchema(schemaXml);
                }
                catch (Exception ex)
                {
                    ds = null;
                    ErrorCode errorCode = ExceptionTools.GetErrorCode(ex);
                    errorCode.Message = "GetDataSetFromByteArrayHelper ReadXmlSchema: " + errorCode.Message;
                    return errorCode;
                }
                finally
                {
                    schemaXml.Close();
                }
            }

            if (ds != null)
            {
                MemoryStream xml = new MemoryStream(xmlBytes);
                {
                    try
                    {
                        // With constraints off, rows that break keys or relations declared in the
                        // schema still load. The flag is left off afterwards.
                        ds.EnforceConstraints = false;
                        // On the no-schema path, column types are inferred from the XML content
                        // itself.
                        ds.ReadXml(xml, XmlReadMode.InferTypedSchema);
                    }
                    catch (Exception ex)
                    {
                        ds = null;
                        ErrorCode errorCode = ExceptionTools.GetErrorCode(ex);
                        errorCode.Message = "GetDataSetFromByteArrayHelper ReadXml: " + errorCode.Message;
                        return errorCode;
                    }
                    finally
                    {
                        xml.Close();
                    }
                }
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Uses the same framing as the helper but loads only the schema into the caller's DataSet.
        /// The data segment is still length-checked, so a truncated payload fails even though its
        /// XML is never read.
        /// </summary>
        public static ErrorCode GetSchemaFromByteArray(byte[] dataSetBytes, DataSet ds)
        {
            byte[] xmlBytes = null;

            Int32 schemaSize;
            if (!TryReadSegmentLength(dataSetBytes, 0, out schemaSize))
            {
                return new ErrorCode(false, "GetSchemaFromByteArray: Invalid schema length.");
            }
            byte[] schemaBytes = new byte[schemaSize];
            Array.Copy(dataSetBytes, 4, schemaBytes, 0, schemaSize);

            Int32 xmlSize;
            if (!TryReadSegmentLength(dataSetBytes, 4 + schemaSize, out xmlSize))
            {
                return new ErrorCode(false, "GetSchemaFromByteArray: Invalid data length.");
            }
            xmlBytes = new byte[xmlSize];
            Array.Copy(dataSetBytes, 4 + 4 + schemaSize, xmlBytes, 0, xmlSize);

            MemoryStream schemaXml = new MemoryStream(schemaBytes);

            try
            {
                ds.ReadXmlSchema(schemaXml);
            }
            catch (Exception ex)
            {
                ds = null;
                ErrorCode errorCode = ExceptionTools.GetErrorCode(ex);
                errorCode.Message = "GetSchemaFromByteArray ReadXmlSchema: " + errorCode.Message;
                return errorCode;
            }
            finally
            {
                schemaXml.Close();
            }

            return new ErrorCode(true);
        }

        private static bool TryReadSegmentLength(byte[] data, int offset, out int size)
        {
            size = 0;
            // Four bytes must exist at the offset to hold the prefix.
            if (data == null || offset < 0 || data.Length - offset < 4)
            {
                return false;
            }
            // The length is read in the platform's byte order, so the writer must use the same
            // order.
            size = BitConverter.ToInt32(data, offset);
            // The declared size must fit in the bytes after the prefix. For example, a 20-byte
            // array with offset 0 accepts sizes from 0 to 16.
            return size >= 0 && size <= data.Length - offset - 4;
        }

        public static Stream WriteBytesToStream(byte[] input)
        {
            // When this branch runs, the data is deflated at maximum level, and a reader must
            // inflate it before parsing.
            if (CompressOutput)
            {
                WebServiceDataCompressor compress = new WebServiceDataCompressor(WebServiceDataCompressor.CompressionMode.Deflate, WebServiceDataCompressor.CompressionLevel.Maximum);
                byte[] compressedBytes = compress.Compress(input);
                return StreamTools.CreateStream(compressedBytes);
            }
            else
            {
                return StreamTools.CreateStream(input);
            }
        }

        /// <summary>
        /// Helper method responsible for reading the complete
        /// data from a stream into a byte array.
        /// </summary>
        public static bool GetBytesFromStream(Stream stream, out byte[] resultBytes)
        {
            // Starts as an empty array, so callers get a non-null array on every return path.
            resultBytes = (new byte[0]);
            byte[] lengthBytes = new byte[4];

            // Reads one byte at a time, so a stream shorter than four bytes is caught as soon as
            // ReadByte returns -1.
            for (int i = 0; i < 4; i++)
            {
                int c = stream.ReadByte();
                if (c == -1)
                {
                    return false;
                }
                lengthBytes[i] = (byte)c;
            }

            int length = BitConverter.ToInt32(lengthBytes, 0);
            if (length < 0)
            {
                return false;
            }

            // The prefix only decides whether to keep reading. A value of 0 gives an empty result,
            // and any positive value copies the whole rest of the stream, whatever its actual
            // length.
            if (length == 0)
            {
                return true;
            }

            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                resultBytes = buffer.ToArray();
            }

            return true;
        }

        protected ErrorCode GetDataSetFromInputStream(Stream inputStream, out DataSet inputDataSet)
        {
            inputDataSet = null;

            byte[] fSinputBytes;
            // The stream must hold a 4-byte prefix followed by the schema-and-data layout
            // described in GetDataSetFromByteArrayHelper.
            if (!GetBytesFromStream(inputStream, out fSinputBytes))
            {
                return new ErrorCode(false, "Financial Management Web Service Unable To Parse Stream Input.");
            }

            // Any parse error is passed to the caller unchanged, keeping its method-specific
            // message prefix.
            ErrorCode errorCode = FaWebProcessorBase.GetDataSetWithSchemaFromByteArray(fSinputBytes, out inputDataSet);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            return new ErrorCode();
        }

        protected Stream FillOutputStream(string errorMessage)
        {
            Stream outputStream = null;
            // Returns null when there is no message. Otherwise the output is a leading 0 byte
            // marking an error, then the message in ASCII; characters outside ASCII are encoded as
            // '?'.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                byte[] messageBytes = Encoding.ASCII.GetBytes(errorMessage);
                byte[] msgBytes = new byte[messageBytes.Length + 1];
                msgBytes[0] = 0; // error has occurred
                Array.Copy(messageBytes, 0, msgBytes, 1, messageBytes.Length);
                outputStream = WriteBytesToStream(msgBytes);
            }

            return outputStream;
        }

        public void SetUseCompression(bool useCompression)
        {
            CompressOutput = useCompression;
        }
    }
}
