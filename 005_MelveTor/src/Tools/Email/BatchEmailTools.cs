namespace MelveTor.Tools.Email
{
    using System;
    using System.Text;
    using System.Threading;
    using MelveTor.Data;
    using MelveTor.Data.SqlClient;
    using MelveTor.Licensing;
    using MelveTor.Security.User;
    using MelveTor.Settings;
    using MelveTor.Tools.SchemaTools;

    
    /// <summary>
    /// Provides tools for storing emails in batch for sending later as well as retrieving the stored
    /// emails and sending them.
    /// </summary>
    public static class BatchEmailTools
    {
        /// <summary>
        /// Subject-style marker for a single mail that goes out on its own rather than in a batch;
        /// nothing in this class reads it, so any match on it must use this exact text.
        /// </summary>
        public const string SINGLE_NONBATCH_EMAIL = "+SINGLE_EMAIL+";

        /// <summary>
        /// Queues an email for batch sending later.
        /// </summary>
        /// <param name="license">Program license</param>
        /// <param name="dbSettings">Database connection settings</param>
        /// <param name="subject">Email subject</param>
        /// <param name="body">Email body</param>
        /// <param name="toAddress">Email address to send to.</param>
        /// <param name="toUserName">BRALANOR login to send the email to.</param>
        /// <returns>Error information, if any.</returns>
        public static ErrorCode SaveEmailForBatch(ProgramLicense license, ApplicationDatabaseSettings dbSettings,
            string subject, string body, string toAddress, string toUserName)
        {
            // Passes null for both the attachment name and the data, so the queued row carries no
            // attachment.
            return SaveEmailForBatch(license, dbSettings, subject, body, toAddress, toUserName, null, null);
        }

        /// <summary>
        /// Queues an email for batch sending later.
        /// </summary>
        /// <param name="license">Program license</param>
        /// <param name="dbSettings">Database connection settings</param>
        /// <param name="subject">Email subject</param>
        /// <param name="body">Email body</param>
        /// <param name="toAddress">Email address to send to.</param>
        /// <param name="toUserName">BRALANOR login to send the email to.</param>
        /// <param name="attachmentFileName">Filename of attachment.</param>
        /// <param name="attachment">Attachment to send with the email.</param>
        /// <returns>Error information, if any.</returns>
        public static ErrorCode SaveEmailForBatch(ProgramLicense license, ApplicationDatabaseSettings dbSettings,
            string subject, string body, string toAddress, string toUserName, string attachmentFileName, byte[] attachment)
        {
            // A null send date queues the mail for the next batch run rather than a set time.
            return SaveEmailForBatch(license, dbSettings, subject, body, toAddress, toUserName, attachmentFileName, attachment, null);
        }

        /// <summary>
        /// Queues an email for batch sending later.
        /// </summary>
        /// <param name="license">Program license</param>
        /// <param name="dbSettings">Database connection settings</param>
        /// <param name="subject">Email subject</param>
        /// <param name="body">Email body</param>
        /// <param name="toAddress">Email address to send to.</param>
        /// <param name="toUserName">BRALANOR login to send the email to.</param>
        /// <param name="attachmentFileName">Filename of attachment.</param>
        /// <param name="attachment">Attachment to send with the email.</param>
        /// <param name="sendDate">Date the email should be sent. If null, the email will be sent at the next
        /// opportunity a batch email is delivered.</param>
        /// <remarks><para>sendDate works in conjunction with the Batch Email settings under Tools -&gt; Setup -&gt; General Setup -&gt; Email Setup
        /// tab. If the system is set to batch email every 30 minutes for users each day and sendDate is today at 12:15,
        /// the email will be delivered at the first batch email opportunity after 12:15 PM. It does not modify the delivery settings
        /// of the Batch Email window, nor will it override the "Exclude Emails That are On Hold" when set to true.</para>
        /// <para>If attachments are bundled is set for this email, sendDate must be null or the email will not attach the
        /// bundled attachments.</para></remarks>
        /// <returns>Error information, if any.</returns>
        public static ErrorCode SaveEmailForBatch(ProgramLicense license, ApplicationDatabaseSettings dbSettings,
            string subject, string body, string toAddress, string toUserName, string attachmentFileName, byte[] attachment,
            DateTime? sendDate)
        {
            // The second and third attachments get an empty name with null data; the upgrade
            // creates those name columns NOT NULL with an empty default, so an empty string rather
            // than null is what fits them.
            return SaveEmailForBatch(license, dbSettings, subject, body, toAddress, toUserName, attachmentFileName, attachment,
                                     sendDate, "", null, "", null);
        }

        /// <summary>
        /// Queues an email for batch sending later.
        /// </summary>
        /// <param name="license">Program license</param>
        /// <param name="dbSettings">Database connection settings</param>
        /// <param name="subject">Email subject</param>
        /// <param name="body">Email body</param>
        /// <param name="toAddress">Email address to send to.</param>
        /// <param name="toUserName">BRALANOR login to send the email to.</param>
        /// <param name="attachmentFileName">Filename of attachment.</param>
        /// <param name="attachment">Attachment to send with the email.</param>
        /// <param name="sendDate">Date the email should be sent. If null, the email will be sent at the next
        /// opportunity a batch email is delivered.</param>
        /// <param name="attachmentFileName2">Filename of second attachment.</param>
        /// <param name="attachment2">Second attachment to send with the email.</param>
        /// <param name="attachmentFileName3">Filename of third attachment.</param>
        /// <param name="attachment3">Third attachment to send with the email.</param>
        /// <param name="overriddenSenderName">The name of the email sender, displayed at the top of the email. If the name is not overridden, it uses the sender's
        /// name. This option can be used to create anonymous emails or to override sender's names explicitly
        /// for purposes that do not involve anonymity (such as emails to the external finish line).</param>
        /// <remarks><para>sendDate works in conjunction with the Batch Email settings under Tools -&gt; Setup -&gt; General Setup -&gt; Email Setup
        /// tab. If the system is set to batch email every 30 minutes for users each day and sendDate is today at 12:15,
        /// the email will be delivered at the first batch email opportunity after 12:15 PM. It does not modify the delivery settings
        /// of the Batch Email window, nor will it override the "Exclude Emails That are On Hold" when set to true.</para>
        /// <para>If attachments are bundled is set for this email, sendDate must be null or the email will not attach the
        /// bundled attachments.</para></remarks>
        /// <returns>Error information, if any.</returns>
        public static ErrorCode SaveEmailForBatch(ProgramLicense license, ApplicationDatabaseSettings dbSettings,
            string subject, string body, string toAddress, string toUserName, string attachmentFileName, byte[] attachment,
            DateTime? sendDate, string attachmentFileName2, byte[] attachment2, string attachmentFileName3, byte[] attachment3, string overriddenSenderName = null)
        {
            // A new BatchEmail is built for every call and holds no state between calls, so
            // concurrent callers never share an instance.
            BatchEmail batchEmail = new BatchEmail(license, dbSettings, dbSettings.DbInfo);

            return batchEmail.SaveEmailForBatch(subject, body, toAddress, toUserName, attachmentFileName, attachment,
                                                sendDate, attachmentFileName2, attachment2, attachmentFileName3, attachment3, overriddenSenderName);
        }

        /// <summary>
        /// Returns the number of emails to send via the specified database connection.
        /// </summary>
        /// <param name="dbSettings">Database settings.</param>
        /// <param name="numEmailsToSend">Number of emails to send, if any.</param>
        /// <param name="numNotifications">Number of notifications to send, if any.</param>
        /// <returns></returns>
        public static ErrorCode GetNumEmailsToSend(ApplicationDatabaseSettings dbSettings, out int numEmailsToSend, out int numNotifications)
        {
            // Only the DbInfo of the settings is used here; the rest of dbSettings plays no part
            // in counting.
            return GetNumEmailsToSend(dbSettings.DbInfo, out numEmailsToSend, out numNotifications);
        }

        /// <summary>
        /// Returns the number of emails to send via the specified database connection.
        /// </summary>
        /// <param name="dbInfo">Database connection details.</param>
        /// <param name="numEmailsToSend">Number of emails to send, if any.</param>
        /// <param name="numNotifications">Number of notifications to send, if any.</param>
        /// <returns></returns>
        public static ErrorCode GetNumEmailsToSend(DatabaseConnectionInformation dbInfo, out int numEmailsToSend, out int numNotifications)
        {
            // An empty where clause applies no extra restriction to the count.
            return GetNumEmailsToSend(dbInfo, out numEmailsToSend, out numNotifications, string.Empty);
        }

        /// <summary>
        /// Returns the number of emails to send via the specified database connection.
        /// </summary>
        /// <param name="dbInfo">Database connection details.</param>
        /// <param name="numEmailsToSend">Number of emails to send, if any.</param>
        /// <param name="numNotifications">Number of notifications to send, if any.</param>
        /// <param name="whereClause">Where clause to restrict email selection during sending.</param>
        /// <returns></returns>
        public static ErrorCode GetNumEmailsToSend(DatabaseConnectionInformation dbInfo,
            out int numEmailsToSend, out int numNotifications, string whereClause)
        {
            // Uses 100 as the attachment bundling limit and 0 as the queue row limit; the meaning
            // of 0 for the row limit is left to BatchEmail.
            return GetNumEmailsToSend(dbInfo, out numEmailsToSend, out numNotifications, whereClause, 100,0);
        }

        /// <summary>
        /// Returns the number of emails to send via the specified database connection.
        /// </summary>
        /// <param name="dbInfo">Database connection details.</param>
        /// <param name="numEmailsToSend">Number of emails to send, if any.</param>
        /// <param name="numNotifications">Number of notifications to send, if any.</param>
        /// <param name="whereClause">Where clause to restrict email selection during sending.</param>
        /// <param name="maxEmailAttachmentsToBundleWhenBatchEmailing">The maximum number of attachments to bundle when batch emailing. Enough attachments will be bundled together into one email so that the total size of the emailed attachments is not more than the maximum file size of attachments specified in this parameter.</param>
        /// <param name="maxRowsToSelectFromEmailQueue">The maximum number of rows to select from email queue when doing an email queue sending cycle.</param>
        /// <returns></returns>
        public static ErrorCode GetNumEmailsToSend(DatabaseConnectionInformation dbInfo,
            out int numEmailsToSend, out int numNotifications, string whereClause, int maxEmailAttachmentsToBundleWhenBatchEmailing, int maxRowsToSelectFromEmailQueue)
        {
            // Counting needs neither a license nor application settings, so both go in as null;
            // this overload can be called with only connection details.
            BatchEmail batchEmail = new BatchEmail(null, null, dbInfo);

            return batchEmail.GetNumEmailsToSend(out numEmailsToSend, out numNotifications, whereClause, 
                maxEmailAttachmentsToBundleWhenBatchEmailing, maxRowsToSelectFromEmailQueue);
        }

        /// <summary>
        /// Sends all emails for users that are queued to be sent.
        /// </summary>
        /// <param name="user">Current user.</param>
        /// <param name="dbSettings">Database connection settings to use.</param>
        /// <param name="batchEmailPositionChanged">Delegate method to report progress to.</param>
        /// <param name="context">Synchronization context for sending asychronnously.</param>
        /// <param name="license">Program license</param>
        public static ErrorCode SendOutBatchEmails(User user, ApplicationDatabaseSettings dbSettings,
            BatchEmail.BatchEmailPositionChanged batchEmailPositionChanged, SynchronizationContext context, 
            ProgramLicense license)
        {
            // Null email settings are handed on to BatchEmail, which then decides which settings
            // to send with.
            return SendOutBatchEmails(user, dbSettings, dbSettings.DbInfo, null, batchEmailPositionChanged, context,
                license);
        }

        /// <summary>
        /// Sends all emails for users that are queued to be sent.
        /// </summary>
        /// <param name="user">Current user.</param>
        /// <param name="dbSettings">Database connection settings to use.</param>
        /// <param name="dbInfo">Provides usable database connection information.</param>
        /// <param name="emailSettings">Database email connection settings.</param>
        /// <param name="batchEmailPositionChanged">Delegate method to report progress to.</param>
        /// <param name="context">Synchronization context for sending asychronnously.</param>
        /// <param name="license">Program license</param>
        public static ErrorCode SendOutBatchEmails(User user, ApplicationDatabaseSettings dbSettings, DatabaseConnectionInformation dbInfo,
            EmailDatabaseSettings emailSettings, BatchEmail.BatchEmailPositionChanged batchEmailPositionChanged,
            SynchronizationContext context, ProgramLicense license)
        {
            // An empty where clause sends every queued mail the batch selects, without an extra
            // filter.
            return SendOutBatchEmails(user, dbSettings, dbInfo, emailSettings, batchEmailPositionChanged, context,
                license, string.Empty);
        }

        /// <summary>
        /// Sends all emails for users that are queued to be sent.
        /// </summary>
        /// <param name="user">Current user.</param>
        /// <param name="dbSettings">Database connection settings to use.</param>
        /// <param name="dbInfo">Provides usable database connection information.</param>
        /// <param name="emailSettings">Database email connection settings.</param>
        /// <param name="batchEmailPositionChanged">Delegate method to report progress to.</param>
        /// <param name="context">Synchronization context for sending asychronnously.</param>
        /// <param name="license">Program license</param>
        /// <param name="whereClause">Where clause to restrict email selection during sending.</param>
        public static ErrorCode SendOutBatchEmails(User user, ApplicationDatabaseSettings dbSettings,
            DatabaseConnectionInformation dbInfo, EmailDatabaseSettings emailSettings,
            BatchEmail.BatchEmailPositionChanged batchEmailPositionChanged,
            SynchronizationContext context, ProgramLicense license, string whereClause)
        {
            // The license and dbSettings are passed on as given, with no null check, so a null
            // here surfaces only inside BatchEmail.
            BatchEmail batchEmail = new BatchEmail(license, dbSettings, dbInfo);

            return batchEmail.SendOutBatchEmails(user, emailSettings, batchEmailPositionChanged, context, 
                whereClause);
        }

        /// <summary>
        /// Builds one text block for display from an ErrorCode: header, main message, details, then
        /// each nested message. A null code or a successful one gives an empty string, so the
        /// result can be shown without first checking success.
        /// </summary>
        public static string GetErrorCodeMessages(string headerMessage, ErrorCode errorCode)
        {
            if (errorCode == null || errorCode.Success)
            {
                return "";
            }

            // Example: header "Send failed", message "Timeout", no details and one nested message
            // "Retry" give "Send failed\n\nTimeout\n\nRetry".
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(headerMessage))
                sb.Append(headerMessage + "\n");
            
            if (!string.IsNullOrEmpty(errorCode.Message))
                sb.Append("\n" + errorCode.Message);

            if (!string.IsNullOrEmpty(errorCode.Details))
                sb.Append("\n\n" + errorCode.Details);

            // Each nested message starts with its own newline, so entries with neither text still
            // add a blank line.
            foreach (ErrorMessage errorMessage in errorCode.Messages)
            {
                sb.Append("\n");
                if (!string.IsNullOrEmpty(errorMessage.Message))
                    sb.Append("\n" + errorMessage.Message);

                if (!string.IsNullOrEmpty(errorMessage.Details))
                    sb.Append("\n\n" + errorMessage.Details);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Schema steps for the EmailQueue table; each can be run again on a database that already
        /// has the table or columns.
        /// </summary>
        public static class  SchemaUpdateHelpers
        {
            /// <summary>
            /// Create the batch email table.
            /// </summary>
            public static ErrorCode CreateEmailQueueTable(SchemaHelper schemaHelper)
            {
                try
                {
                    // Creates the table and its indexes only when the table is missing; on an
                    // existing table this part is skipped and only the later column upgrades run.
                    if (!(schemaHelper.TableExists("EmailQueue")))
                    {
                        // Base layout only; sendDate and the second and third attachment columns
                        // are added by the upgrade methods called below, so a newly created table
                        // goes through the same path as an old one.
                        string statement = 
                            "CREATE TABLE [dbo].[EmailQueue](\r\n" +
		                    "	[id] [bigint] IDENTITY(1,1) NOT NULL,\r\n" +
		                    "	[subject] [varchar](250) NOT NULL,\r\n" +
		                    "	[body] [text] NOT NULL,\r\n" +
		                    "	[toAddress] [varchar](200) NOT NULL,\r\n" +
		                    "	[currentUser] [varchar](20) NOT NULL,\r\n" +
		                    "	[dateCreated] [datetime] NULL,\r\n" +
		                    "	[toUserName] [varchar](20) NOT NULL,\r\n" +
		                    "	[filesToAttach] [text] NOT NULL,\r\n" +
		                    "	[attachment] [image] NULL,\r\n" +
		                    "	[attachmentFileName] [varchar](50) NULL,\r\n" +
		                    "	[errorMessage] [text] NULL\r\n" +
                            ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]\r\n" +
                            ";\r\n" +
                            "/****** Object:  Index [IX_EmailQueue_ID]    Script Date: 09/22/2009 07:33:47 ******/\r\n" +
                            "CREATE UNIQUE CLUSTERED INDEX [IX_EmailQueue_ID] ON [dbo].[EmailQueue] \r\n" +
                            "(\r\n" +
                            "	[id] ASC\r\n" +
                            ") ON [PRIMARY]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "\r\n" +
                            "/****** Object:  Index [IX_EmailQueue_CurrentUser]    Script Date: 09/22/2009 07:33:47 ******/\r\n" +
                            "CREATE NONCLUSTERED INDEX [IX_EmailQueue_CurrentUser] ON [dbo].[EmailQueue] \r\n" +
                            "(\r\n" +
                            "	[currentUser] ASC\r\n" +
                            ") ON [PRIMARY]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "\r\n" +
                            "/****** Object:  Index [IX_EmailQueue_DateCreated]    Script Date: 09/22/2009 07:33:47 ******/\r\n" +
                            "CREATE NONCLUSTERED INDEX [IX_EmailQueue_DateCreated] ON [dbo].[EmailQueue] \r\n" +
                            "(\r\n" +
                            "	[dateCreated] ASC\r\n" +
                            ") ON [PRIMARY]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "\r\n" +
                            "/****** Object:  Index [IX_EmailQueue_Subject]    Script Date: 09/22/2009 07:33:47 ******/\r\n" +
                            "CREATE NONCLUSTERED INDEX [IX_EmailQueue_Subject] ON [dbo].[EmailQueue] \r\n" +
                            "(\r\n" +
                            "	[subject] ASC\r\n" +
                            ") ON [PRIMARY]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "\r\n" +
                            "/****** Object:  Index [IX_EmailQueue_toAddress]    Script Date: 09/22/2009 07:33:47 ******/\r\n" +
                            "CREATE NONCLUSTERED INDEX [IX_EmailQueue_toAddress] ON [dbo].[EmailQueue] \r\n" +
                            "(\r\n" +
                            "	[toAddress] ASC\r\n" +
                            ") ON [PRIMARY]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "\r\n" +
                            "/****** Object:  Index [IX_EmailQueue_toUserName]    Script Date: 09/22/2009 07:33:47 ******/\r\n" +
                            "CREATE NONCLUSTERED INDEX [IX_EmailQueue_toUserName] ON [dbo].[EmailQueue] \r\n" +
                            "(\r\n" +
                            "	[toUserName] ASC\r\n" +
                            ") ON [PRIMARY]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "ALTER TABLE [dbo].[EmailQueue] ADD  CONSTRAINT [DF_EmailQueue_subject]  DEFAULT ('') FOR [subject]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "ALTER TABLE [dbo].[EmailQueue] ADD  CONSTRAINT [DF_EmailQueue_body]  DEFAULT ('') FOR [body]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "ALTER TABLE [dbo].[EmailQueue] ADD  CONSTRAINT [DF_EmailQueue_toAddress]  DEFAULT ('') FOR [toAddress]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "ALTER TABLE [dbo].[EmailQueue] ADD  DEFAULT ('') FOR [toUserName]\r\n" +
                            ";\r\n" +
                            "\r\n" +
                            "ALTER TABLE [dbo].[EmailQueue] ADD  DEFAULT ('') FOR [filesToAttach]\r\n" +
                            ";\r\n";

                        // Runs inside the helper's connection and transaction, so the outcome of
                        // the script follows the caller's transaction.
                        using (LorreviaCommand command = new LorreviaCommand(schemaHelper.Connection.DBType,
                            string.Empty, schemaHelper.Connection, schemaHelper.Transaction))
                        {
                            // Five minutes allows for the whole script, the table plus all of its
                            // indexes, on a slow server.
                            command.CommandTimeout = 300;
                            command.CommandText = statement;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Any failure while creating the table returns at once; the column upgrades
                    // below do not run.
                    return new ErrorCode(false, "Updating batch email table table failed with the following error: " + ex.Message);
                }

                // The upgrades run even when the table already existed, which is what brings older
                // tables up to the current layout.
                ErrorCode code = AddSendDateColumn(schemaHelper);

                // AddAdditionalAttachmentFields is skipped when adding sendDate fails, so the
                // earlier failure is the one reported.
                if (!code.Success)
                    return code;

                code = AddAdditionalAttachmentFields(schemaHelper);

                return code;
            }

            /// <summary>
            /// 4/1/09 - Modified to add the sendDate column referenced by the EmailQueue table.
            /// </summary>
            public static ErrorCode AddSendDateColumn(SchemaHelper schemaHelper)
            {
                // Starts as success; CombineErrorCode then merges in each step's result, so one
                // failing step marks the whole as failed without stopping the next step.
                ErrorCode errorCode = new ErrorCode(true);

                try
                {
                    // The index is only created together with the column, so a column that exists
                    // without the index is left as it is.
                    if (!(schemaHelper.ColumnExistsInTable("sendDate", "EmailQueue")))
                    {
                        errorCode.CombineErrorCode(schemaHelper.CreateColumn("EmailQueue", "sendDate", "DateTime", 
                            true, null));
                        errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_EmailQueue_SendDate", "EmailQueue",
                            "sendDate", false));
                    }
                }
                catch (Exception ex)
                {
                    return new ErrorCode(false, "Updating batch email table table failed with the following error: " + ex.Message);
                }

                return errorCode;
            }

            /// <summary>
            /// Adds the additional attachment fields if needed.
            /// </summary>
            public static ErrorCode AddAdditionalAttachmentFields(SchemaHelper schemaHelper)
            {
                ErrorCode errorCode = new ErrorCode(true);

                try
                {
                    // Attachment data columns allow null, since a mail may carry fewer than three
                    // attachments.
                    if (!schemaHelper.ColumnExistsInTable("attachment2", "EmailQueue"))
                    {
                        errorCode.CombineErrorCode(schemaHelper.CreateColumn("EmailQueue", "attachment2", "image", true, null));
                    }

                    // Name columns are NOT NULL with an empty-string default, so existing rows get
                    // an empty name when the column is added.
                    if (!schemaHelper.ColumnExistsInTable("attachmentFileName2", "EmailQueue"))
                    {
                        errorCode.CombineErrorCode(schemaHelper.CreateColumn("EmailQueue", "attachmentFileName2", 
                            "varchar(50)", false, string.Empty));
                    }

                    if (!schemaHelper.ColumnExistsInTable("attachment3", "EmailQueue"))
                    {
                        errorCode.CombineErrorCode(schemaHelper.CreateColumn("EmailQueue", "attachment3", "image", true, null));
                    }

                    if (!schemaHelper.ColumnExistsInTable("attachmentFileName3", "EmailQueue"))
                    {
                        errorCode.CombineErrorCode(schemaHelper.CreateColumn("EmailQueue", "attachmentFileName3",
                            "varchar(50)", false, string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    return new ErrorCode(false, "Updating batch email table table failed with the following error: " + ex.Message);
                }

                return errorCode;
            }    
        }
    }
}
