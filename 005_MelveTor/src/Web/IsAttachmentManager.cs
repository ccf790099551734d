/*
 * Serves attachment requests that arrive as raw byte payloads: uploading a file, fetching a file's
 * bytes, listing the public attachments linked to a record, and deleting by ID. Everything is read
 * through the command handler given to the constructor. Settings, provider, full database name and
 * the main AttachmentManager are each built on first use and then cached. Each public method first
 * forces both settings objects to load and returns a failed ErrorCode if either is null, then
 * parses its payload. The get and list paths may use a separate AttachmentManager for a linked
 * application's database. Caught exceptions come back as ErrorCode values rather than being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.ServiceModel.Activation;

using Newtonsoft.Json;

using MelveTor;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Data.SqlClient;

using MelveTor.Tools;
using MelveTor.ProgramLinking;

namespace MelveTor.Web
{
    /// <summary>
    /// Public operations are virtual, so a subclass can replace any of them while reusing the
    /// cached settings and manager.
    /// </summary>
    public class IsAttachmentManager
    {
        /// <summary>
        /// Every property below reads through this handler, so it must be non-null before any other
        /// member is used.
        /// </summary>
        public ISCommandHandlerBase CommandHandler { get; private set; }

        /// <summary>
        /// ConnectionInformation describes the application's own database, but the
        /// AttachmentManager is built with the admin connection and its connection string.
        /// </summary>
        public DatabaseConnectionInformation ConnectionInformation { get { return CommandHandler.ConnectionInformation; } }
        public DatabaseConnectionInformation AdminConnectionInformation { get { return CommandHandler.AdminConnectionInformation; } }
        public IsSettingsManager SettingsManager { get { return CommandHandler.SettingsManager; } }

        private ApplicationDatabaseSettings _ApplicationDatabaseSettings = null;
        public ApplicationDatabaseSettings ApplicationDatabaseSettings
        {
            get
            {
                // The field is assigned only after a load, so if the settings manager still yields
                // null, the load is retried on the next access; the public methods treat that null
                // as a failure.
                if (_ApplicationDatabaseSettings == null)
                {
                    // Load runs before the read because the value is taken from the settings
                    // manager's property afterwards.
                    SettingsManager.LoadApplicationDatabaseSettings();
                    _ApplicationDatabaseSettings = SettingsManager.ApplicationDatabaseSettings;
                }
                return _ApplicationDatabaseSettings;
            }
        }

        private ApplicationSettings _ApplicationSettings = null;
        public ApplicationSettings ApplicationSettings
        {
            get
            {
                if (_ApplicationSettings == null)
                {
                    SettingsManager.LoadApplicationSettings();
                    _ApplicationSettings = SettingsManager.ApplicationSettings;
                }
                return _ApplicationSettings;
            }
        }

        private LorreviaProvider _Provider = null;
        public LorreviaProvider Provider
        {
            get
            {
                if (_Provider == null)
                {
                    // The provider is chosen by the main connection's database type and
                    // application type, then reused for the FullDatabaseName lookup.
                    _Provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType, ConnectionInformation.ApplicationType);
                }
                return _Provider;
            }
        }

        string _FullDatabaseName = null;
        public string FullDatabaseName
        {
            get
            {
                // IsNullOrEmpty is used here, so an empty name from the provider is recomputed on
                // each access rather than cached.
                if (string.IsNullOrEmpty(_FullDatabaseName))
                {
                    _FullDatabaseName = Provider.GetFullDatabaseName(ConnectionInformation.DatabaseName);
                }
                return _FullDatabaseName;
            }
        }

        private AttachmentManager _AttachmentManager = null;
        public AttachmentManager AttachmentManager
        {
            get
            {
                if (_AttachmentManager == null)
                {
                    // The first access also triggers both settings loads and the provider
                    // creation, since the folder, sort flag and full database name all come from
                    // those lazy properties.
                    _AttachmentManager = new AttachmentManager(AdminConnectionInformation, ApplicationSettings.CommonAttachmentFolder, AdminConnectionInformation.ConnectionString, FullDatabaseName, ConnectionInformation.ApplicationType, ApplicationDatabaseSettings.SortAttachmentsByYearAdded);
                }
                return _AttachmentManager;
            }
        }

        /// <summary>
        /// Only the handler is stored; nothing is loaded until a property is read.
        /// </summary>
        public IsAttachmentManager(ISCommandHandlerBase commandHandler)
        {
            CommandHandler = commandHandler;
        }

        /// <summary>
        /// The payload holds a 4-byte Int32 length N, then N ASCII bytes of semicolon-separated
        /// parameters, then the file bytes to the end. attachmentID stays -1 unless the add returns
        /// an attachment.
        /// </summary>
        public virtual ErrorCode SendAttachment(byte[] paramBytes, out long attachmentID)
        {
            attachmentID = -1;
            if (ApplicationDatabaseSettings == null)
            {
                return new ErrorCode(false, "SendAttachment: Could not load ApplicationDatabaseSettings.");
            }
            if (ApplicationSettings == null)
            {
                return new ErrorCode(false, "SendAttachment: Could not load ApplicationSettings.");
            }

            // load fixed length integer first, this specifies parameter length. fixed length int will always be 4 bytes...so next byte after is start of parameter string
            int numCharsInParamBytes = BitConverter.ToInt32(paramBytes, 0);

            // BitConverter reads the length in the host's byte order, so on a little-endian
            // machine the sender writes the low byte first.
            byte[] paramStrBytes = new byte[numCharsInParamBytes];
            Array.Copy(paramBytes, 4, paramStrBytes, 0, numCharsInParamBytes);
            string paramStr = Encoding.ASCII.GetString(paramStrBytes); // first bytes are string encoded arguments.

            // The file takes whatever follows the header and parameters. For example, with N = 20
            // and a 1,024-byte payload, the parameters are bytes 4 to 23 and the file is 1024 -
            // (20 + 4) = 1,000 bytes.
            int attachmentFileBytesLength = paramBytes.Length - (numCharsInParamBytes + 4);
            byte[] attachmentFileBytes = new byte[attachmentFileBytesLength];
            Array.Copy(paramBytes, 4 + numCharsInParamBytes, attachmentFileBytes, 0, attachmentFileBytesLength); // next bytes are actual attachment itself.

            // Fields in order are identifier, link field, client file name, display name and
            // description; any fields past the fifth are ignored.
            string[] parameters = paramStr.Split(';');

            // With fewer than five fields the method fails before anything is written to disk.
            if (parameters.Length < 5)
            {
                return new ErrorCode(false, "SendAttachment: Too few arguments.");
            }
            long identifier = DataTools.ToType<long>(parameters[0]);
            int attachmentLinkField = DataTools.ToType<int>(parameters[1]);
            // we must replace semicolons since these are used for parameter delimiters
            string filenameFromClient = parameters[2].Replace("&semicolon", ";");
            // Decoding happens after the split; replacing the tokens first would put real
            // semicolons back in and break the field count.
            string displayName = parameters[3].Replace("&semicolon", ";");
            string description = parameters[4].Replace("&semicolon", ";");

            // This starts as success, then is replaced by AddAttachment's out value, which becomes
            // the method's result.
            ErrorCode resultCode = new ErrorCode(true);
            // save attachment to disk
            try
            {
                string tempAttachmentName = System.IO.Path.GetTempFileName(); // request a temp file name and create 0 bytes file.
                // the above temp file is 0 Bytes in length, so overwrite contents of file with requested attachment.
                System.IO.FileStream outFile = System.IO.File.OpenWrite(tempAttachmentName);
                outFile.Write(attachmentFileBytes, 0, attachmentFileBytes.Length);
                // The stream is closed before the Move below, because the file cannot be moved
                // while the handle is open.
                outFile.Close();
                // give the temporary file the file name it had when it was uploaded in Client Application.
                string uniqueTempFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempAttachmentName), Guid.NewGuid().ToString("N"));
                // A new GUID-named folder inside the temp directory lets the file keep its client
                // name without clashing with another upload of the same name.
                System.IO.Directory.CreateDirectory(uniqueTempFolder);
                // GetFileName keeps only the last path segment, e.g. C:\Docs\plan.pdf becomes
                // plan.pdf, so the file lands inside the new folder.
                string newTempAttachmentName = System.IO.Path.Combine(uniqueTempFolder, System.IO.Path.GetFileName(filenameFromClient));
                // get rid of old file, if it exists.
                if (System.IO.File.Exists(newTempAttachmentName))
                {
                    // Deleting any existing target keeps File.Move from throwing, since Move does
                    // not overwrite.
                    System.IO.File.Delete(newTempAttachmentName);
                }
                // move temp attachment with correct file extension.
                System.IO.File.Move(tempAttachmentName, newTempAttachmentName);

                // add attachment
                Attachment attachment = AttachmentManager.AddAttachment(identifier, attachmentLinkField, newTempAttachmentName, displayName, description, true, out resultCode);
                // AddAttachment keeps its own copy, so this request's folder and file are deleted.
                System.IO.Directory.Delete(uniqueTempFolder, true);
                // A null attachment leaves attachmentID at -1, while resultCode carries
                // AddAttachment's outcome.
                if(attachment != null)
                {
                    attachmentID = attachment.ID;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the file steps or from AddAttachment are converted to an
                // ErrorCode instead of propagating.
                return ExceptionTools.GetErrorCode(ex, true);
            }
            return resultCode;
        }

        /// <summary>
        /// The payload is ASCII text holding the attachment ID and, optionally, an ApplicationType;
        /// without that type, the main manager's application is used. On success fileBytes holds
        /// the stored file; otherwise it stays null.
        /// </summary>
        public virtual ErrorCode GetAttachment(byte[] paramBytes, out byte[] fileBytes)
        {
            fileBytes = null;
            if (ApplicationDatabaseSettings == null)
            {
                return new ErrorCode(false, "SendAttachment: Could not load ApplicationDatabaseSettings.");
            }
            else if (ApplicationSettings == null)
            {
                return new ErrorCode(false, "SendAttachment: Could not load ApplicationSettings.");
            }

            // Trim('\0') removes zero padding from the ends, so a padded buffer "42\0\0" parses as
            // "42".
            string paramStr = Encoding.ASCII.GetString(paramBytes).Trim('\0');
            string[] parameters = paramStr.Split(';');
            if (parameters.Length < 1)
            {
                return new ErrorCode(false, "GetAttachment: Too few arguments.");
            }
            long attachmentID = parameters[0].ToType<long>();
            var attachmentAppType = AttachmentManager.Application;
            // A second field overrides the application type, which decides whether a linked
            // application's manager is built.
            if (parameters.Length > 1)
            {
                attachmentAppType = parameters[1].ToType<ApplicationType>();
            }
            AttachmentManager manager = null;
            var result = GetAttachmentManagerForLinkedApp(attachmentAppType, out manager);
            if (!result.Success)
            {
                // A settings load failure for the linked application is passed straight back.
                return result;
            }
            try
            {
                Attachment newAttachment = manager.LoadAttachment(attachmentID);
                if (newAttachment != null)
                {
                    // The file is read from the manager's shared directory using the stored
                    // FileName, not the original client name.
                    string filename = System.IO.Path.Combine(manager.GetSharedDirectory(newAttachment, ""), newAttachment.FileName);
                    fileBytes = System.IO.File.ReadAllBytes(filename);
                    return new ErrorCode(true);
                }
                // A null load means the ID was not found in the selected application's data; e.g.
                // ID 42 gives a message naming '42'.
                return new ErrorCode(false, "Could not find attachment with ID '" + attachmentID + "'");
            }
            catch (Exception ex)
            {
                return ExceptionTools.GetErrorCode(ex, true);
            }
        }

        /// <summary>
        /// The Attachments table and its seven columns are built first, so the out DataSet always
        /// has that schema, even when the method returns a failure.
        /// </summary>
        public virtual ErrorCode GetAttachmentFileList(byte[] paramBytes, out System.Data.DataSet dataSet)
        {
            dataSet = new System.Data.DataSet();
            dataSet.Tables.Add("Attachments");
            dataSet.Tables["Attachments"].Columns.Add("fileName", typeof(string));
            dataSet.Tables["Attachments"].Columns.Add("caption", typeof(string));
            dataSet.Tables["Attachments"].Columns.Add("description", typeof(string));
            dataSet.Tables["Attachments"].Columns.Add("dateAttached", typeof(DateTime));
            dataSet.Tables["Attachments"].Columns.Add("dateCreated", typeof(DateTime));
            dataSet.Tables["Attachments"].Columns.Add("fileSize", typeof(long));
            dataSet.Tables["Attachments"].Columns.Add("attachmentID", typeof(long));

            if (ApplicationDatabaseSettings == null)
            {
                return new ErrorCode(false, "GetAttachmentFileList: Could not load ApplicationDatabaseSettings.");
            }
            else if (ApplicationSettings == null)
            {
                return new ErrorCode(false, "GetAttachmentFileList: Could not load ApplicationSettings.");
            }

            string paramStr = Encoding.ASCII.GetString(paramBytes).Trim('\0');
            string[] parameters = paramStr.Split(';');
            // The identifier and link field are required; an optional third field names the
            // ApplicationType, as in GetAttachment.
            if (parameters.Length < 2)
            {
                return new ErrorCode(false, "GetAttachmentFileList: Too few arguments.");
            }

            long identifier = DataTools.ToType<long>(parameters[0]);
            int attachmentLinkField = DataTools.ToType<int>(parameters[1]);
            var attachmentAppType = AttachmentManager.Application;
            if (parameters.Length > 2)
            {
                attachmentAppType = parameters[2].ToType<ApplicationType>();
            }
            AttachmentManager manager = null;
            var result = GetAttachmentManagerForLinkedApp(attachmentAppType, out manager);
            if (!result.Success)
            {
                return result;
            }

            try
            {
                // The IDs come back first, and each attachment is then loaded by its own
                // LoadAttachment call.
                List<long> attachmentIDList = manager.GetAttachmentIDList(identifier, attachmentLinkField);
                foreach (long attachmentID in attachmentIDList)
                {
                    Attachment attachment = manager.LoadAttachment(attachmentID);
                    // Only attachments flagged ShowToPublic become rows; the rest are skipped
                    // without any error.
                    if (attachment.ShowToPublic)
                    {
                        System.Data.DataRow row = dataSet.Tables["Attachments"].NewRow();
                        // fileName here is the original upload name, while GetAttachment reads the
                        // file by its stored FileName.
                        row["fileName"] = attachment.OriginalFileName;
                        row["caption"] = attachment.Caption;
                        row["description"] = attachment.Description;
                        row["attachmentID"] = attachment.ID;
                        row["dateAttached"] = attachment.DateAttached;
                        row["dateCreated"] = attachment.DateCreated;
                        row["fileSize"] = attachment.Size;
                        dataSet.Tables["Attachments"].Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves the rows added so far in the DataSet alongside
                // the failed ErrorCode.
                return ExceptionTools.GetErrorCode(ex, true);
            }
            return new ErrorCode(true);
        }

        /// <summary>
        /// Returns the cached main manager when the requested type matches its application.
        /// Otherwise it builds a new, uncached manager for the linked application's database, so
        /// each such call repeats the settings load and provider lookup.
        /// </summary>
        ErrorCode GetAttachmentManagerForLinkedApp(ApplicationType attachmentApplicationType, out AttachmentManager manager)
        {
            manager = AttachmentManager;
            if (attachmentApplicationType != AttachmentManager.Application)
            {
                //this attachment is for a linked app. create a new connection to the other database and build an attachment manager around it
                var attachmentAppConnection = ConnectionInformation;
                // Loaded first so that GetConnectionInfo, which receives this same settings
                // object, has the group's shared databases to pick the linked connection from.
                ApplicationDatabaseSettings.LoadSharedDBsForCurrentGroup(AdminConnectionInformation);
                attachmentAppConnection = ExternalApplicationObjects.GetConnectionInfo(ApplicationDatabaseSettings, attachmentApplicationType);
                var attachmentAppSettingsType = ExternalApplicationObjects.GetAppSettingsTypeFromAppType(attachmentApplicationType);
                //load the app settings for the other database
                ApplicationSettings attachmentAppSettings = null;
                // The linked application's attachment folder comes from its own settings, which
                // are loaded through the admin connection.
                var loadResult = SettingsManager.LoadAlternateApplicationSettings(AdminConnectionInformation, attachmentAppSettingsType, out attachmentAppSettings, true);
                if (!loadResult.Success)
                {
                    return loadResult;
                }
                //build the provider so we can generate the full database name
                LorreviaProvider alternateProvider = LorreviaProviderFactory.GetProvider(attachmentAppConnection.DBType, attachmentApplicationType);
                string attachmentAppDatabaseName = alternateProvider.GetFullDatabaseName(attachmentAppConnection.DatabaseName);
                //build a manager for the requested attachment's app type
                manager = new AttachmentManager(AdminConnectionInformation, attachmentAppSettings.CommonAttachmentFolder, AdminConnectionInformation.ConnectionString, attachmentAppDatabaseName, attachmentApplicationType, ApplicationDatabaseSettings.SortAttachmentsByYearAdded);
            }
            return new ErrorCode(true);
        }

        /// <summary>
        /// The payload is a raw Int64 ID read from its first 8 bytes in host byte order, e.g. ID 5
        /// on a little-endian host is 05 00 00 00 00 00 00 00. Deletion always goes through the
        /// main application's manager.
        /// </summary>
        public virtual ErrorCode DeleteAttachment(byte[] paramBytes)
        {
            if (ApplicationDatabaseSettings == null)
            {
                return new ErrorCode(false, "SendAttachment: Could not load ApplicationDatabaseSettings.");
            }
            else if (ApplicationSettings == null)
            {
                return new ErrorCode(false, "SendAttachment: Could not load ApplicationSettings.");
            }
            // convert bytes to long
            long attachmentID = BitConverter.ToInt64(paramBytes, 0);

            try
            {
                ErrorCode resultCode = AttachmentManager.DeleteAttachment(attachmentID);
                if (!resultCode.Success)
                {
                    // A failed delete result is returned unchanged.
                    return resultCode;
                }
            }
            catch (Exception ex)
            {
                return ExceptionTools.GetErrorCode(ex, true);
            }
            return new ErrorCode(true);
        }
    }
}
