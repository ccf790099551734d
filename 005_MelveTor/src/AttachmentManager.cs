using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor
{
    /// <summary>
    /// Keeps the attachments of one application database: their rows in the admin database's
    /// Attachments table and their files under the shared attachment folder (one folder per
    /// database, and per year attached when the application sorts them by year).
    /// </summary>
    public class AttachmentManager
    {
        /// <summary>
        /// LoadAttachment reads every one of these names from its reader, so a name missing here
        /// makes it throw.
        /// </summary>
        private const string Columns = "id, application, databaseName, foreignType, foreignKey, fileName, originalFileName, caption, description, dateAttached, dateCreated, size, showToPublic";

        private readonly DatabaseConnectionInformation _adminDbInfo;
        private readonly string _sharedDirectory;
        private readonly string _adminConnectionString;
        private readonly string _databaseName;
        private readonly bool _sortAttachmentsByYearAdded;

        public ApplicationType Application { get; private set; }

        public AttachmentManager(DatabaseConnectionInformation adminDbInfo, string sharedDirectory, string adminConnectionString, string databaseName, ApplicationType application, bool sortAttachmentsByYearAdded = false)
        {
            _adminDbInfo = adminDbInfo;
            _sharedDirectory = sharedDirectory;
            _adminConnectionString = adminConnectionString;
            _databaseName = databaseName;
            _sortAttachmentsByYearAdded = sortAttachmentsByYearAdded;
            Application = application;
        }

        /// <summary>
        /// The folder that holds the attachment's file, with an optional folder below it.
        /// </summary>
        public string GetSharedDirectory(Attachment attachment, string subDirectory)
        {
            // The attachment's own database name wins, and the manager's is used when it is null.
            string directory = Path.Combine(_sharedDirectory, attachment.DatabaseName ?? _databaseName);
            if (_sortAttachmentsByYearAdded)
            {
                // The year folder comes from DateAttached. UpdateAttachment never changes
                // dateAttached or databaseName, so the folder stays where the file was first
                // copied.
                directory = Path.Combine(directory, attachment.DateAttached.Year.ToString());
            }

            return string.IsNullOrEmpty(subDirectory) ? directory : Path.Combine(directory, subDirectory);
        }

        /// <summary>
        /// Records the file as an attachment of the record and copies it into the shared folder,
        /// stored under the attachment's id; returns null, with the reason in error, when it fails.
        /// </summary>
        public Attachment AddAttachment(long foreignKey, int foreignType, string filePath, string caption, string description, bool showToPublic, out ErrorCode error)
        {
            try
            {
                // FileInfo.Length throws when the file does not exist. The catch below turns that
                // into the returned error before any row is inserted.
                var file = new FileInfo(filePath);
                var attachment = new Attachment
                {
                    Application = Application,
                    DatabaseName = _databaseName,
                    ForeignType = foreignType,
                    ForeignKey = foreignKey,
                    OriginalFileName = file.Name,
                    Caption = caption,
                    Description = description,
                    DateAttached = DateTime.Now,
                    DateCreated = file.CreationTime,
                    Size = file.Length,
                    ShowToPublic = showToPublic
                };

                // The row is inserted first because the stored file name is built from its
                // generated id. fileName is still null here, so it goes in as NULL.
                using (var connection = OpenConnection())
                using (var command = CreateCommand(connection,
                    "INSERT INTO Attachments (application, databaseName, foreignType, foreignKey, fileName, originalFileName, caption, description, dateAttached, dateCreated, size, showToPublic) " +
                    "VALUES (@application, @databaseName, @foreignType, @foreignKey, @fileName, @originalFileName, @caption, @description, @dateAttached, @dateCreated, @size, @showToPublic); " +
                    "SELECT CAST(SCOPE_IDENTITY() AS bigint)", attachment))
                {
                    // SCOPE_IDENTITY returns the id of the row this batch just inserted.
                    attachment.ID = Convert.ToInt64(command.ExecuteScalar());
                }

                // For example, id 42 and "report.pdf" give "42.pdf". The original name is kept
                // only in originalFileName.
                attachment.FileName = attachment.ID + file.Extension;
                string directory = GetSharedDirectory(attachment, string.Empty);
                // CreateDirectory does nothing when the folder exists, and Copy overwrites a file
                // of the same name.
                Directory.CreateDirectory(directory);
                File.Copy(filePath, Path.Combine(directory, attachment.FileName), true);

                // A second round trip stores the file name. If it fails, null is returned with the
                // reason in error.
                error = UpdateAttachment(attachment);
                return error.Success ? attachment : null;
            }
            catch (Exception ex)
            {
                error = new ErrorCode("Unable to add the attachment.", ex);
                return null;
            }
        }

        /// <summary>
        /// The attachment with that id, or null when there is none.
        /// </summary>
        public Attachment LoadAttachment(long attachmentId)
        {
            using (var connection = OpenConnection())
            using (var command = CreateCommand(connection, "SELECT " + Columns + " FROM Attachments WHERE id = @id", new Attachment { ID = attachmentId }))
            using (var reader = command.ExecuteReader())
            {
                if (!reader.Read())
                {
                    return null;
                }

                // Text columns come back null when they are NULL. The other columns must hold
                // values, because Convert throws on DBNull.
                return new Attachment
                {
                    ID = Convert.ToInt64(reader["id"]),
                    Application = (ApplicationType)Convert.ToInt32(reader["application"]),
                    DatabaseName = reader["databaseName"] as string,
                    ForeignType = Convert.ToInt32(reader["foreignType"]),
                    ForeignKey = Convert.ToInt64(reader["foreignKey"]),
                    FileName = reader["fileName"] as string,
                    OriginalFileName = reader["originalFileName"] as string,
                    Caption = reader["caption"] as string,
                    Description = reader["description"] as string,
                    DateAttached = Convert.ToDateTime(reader["dateAttached"]),
                    DateCreated = Convert.ToDateTime(reader["dateCreated"]),
                    Size = Convert.ToInt64(reader["size"]),
                    ShowToPublic = Convert.ToBoolean(reader["showToPublic"])
                };
            }
        }

        /// <summary>
        /// The ids of the attachments of one record of this manager's database.
        /// </summary>
        public List<long> GetAttachmentIDList(long foreignKey, int foreignType)
        {
            var ids = new List<long>();
            // Only the fields the query names need setting.
            var key = new Attachment { Application = Application, DatabaseName = _databaseName, ForeignKey = foreignKey, ForeignType = foreignType };
            using (var connection = OpenConnection())
            using (var command = CreateCommand(connection,
                "SELECT id FROM Attachments WHERE application = @application AND databaseName = @databaseName AND foreignType = @foreignType AND foreignKey = @foreignKey ORDER BY id", key))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    ids.Add(Convert.ToInt64(reader["id"]));
                }
            }

            return ids;
        }

        public ErrorCode UpdateAttachment(Attachment attachment)
        {
            try
            {
                using (var connection = OpenConnection())
                using (var command = CreateCommand(connection,
                    "UPDATE Attachments SET foreignType = @foreignType, foreignKey = @foreignKey, fileName = @fileName, caption = @caption, description = @description, showToPublic = @showToPublic WHERE id = @id", attachment))
                {
                    command.ExecuteNonQuery();
                }

                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode("Unable to update the attachment.", ex);
            }
        }

        /// <summary>
        /// Removes the attachment's row and its file.
        /// </summary>
        public ErrorCode DeleteAttachment(long attachmentId)
        {
            try
            {
                // The row is loaded first because the folder and file name come from it, and they
                // are gone once it is deleted.
                Attachment attachment = LoadAttachment(attachmentId);
                if (attachment == null)
                {
                    return new ErrorCode(false, "Could not find attachment with ID '" + attachmentId + "'");
                }

                using (var connection = OpenConnection())
                using (var command = CreateCommand(connection, "DELETE FROM Attachments WHERE id = @id", attachment))
                {
                    command.ExecuteNonQuery();
                }

                // With a null FileName the path is the folder itself. File.Exists is false for a
                // folder, so nothing is deleted.
                string file = Path.Combine(GetSharedDirectory(attachment, string.Empty), attachment.FileName ?? string.Empty);
                // A missing file is not an error.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode("Unable to delete the attachment.", ex);
            }
        }

        private LorreviaConnection OpenConnection()
        {
            // Each call opens its own connection, and every caller disposes it with using.
            var connection = new LorreviaConnection(_adminDbInfo.DBType, _adminConnectionString);
            connection.Open();
            return connection;
        }

        // The command with a parameter for each of the attachment's columns that its text names.
        private static IDbCommand CreateCommand(LorreviaConnection connection, string commandText, Attachment attachment)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = commandText;
            var values = new Dictionary<string, object>
            {
                { "@id", attachment.ID },
                { "@application", (int)attachment.Application },
                { "@databaseName", attachment.DatabaseName },
                { "@foreignType", attachment.ForeignType },
                { "@foreignKey", attachment.ForeignKey },
                { "@fileName", attachment.FileName },
                { "@originalFileName", attachment.OriginalFileName },
                { "@caption", attachment.Caption },
                { "@description", attachment.Description },
                { "@dateAttached", attachment.DateAttached },
                { "@dateCreated", attachment.DateCreated },
                { "@size", attachment.Size },
                { "@showToPublic", attachment.ShowToPublic }
            };
            // Each @name in the text becomes one parameter, added once even when it repeats. A
            // name missing from values throws KeyNotFoundException, and null values are sent as
            // DBNull.
            foreach (System.Text.RegularExpressions.Match name in System.Text.RegularExpressions.Regex.Matches(commandText, @"@\w+"))
            {
                if (!command.Parameters.Contains(name.Value))
                {
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = name.Value;
                    parameter.Value = values[name.Value] ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
            }

            return command;
        }
    }
}
