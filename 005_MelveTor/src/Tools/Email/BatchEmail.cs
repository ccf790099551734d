/*
 * Queues outgoing emails as rows in an EmailQueue database table and later sends them, merging
 * consecutive rows for the same address into one message. SaveEmailForBatch inserts one row. It
 * first checks which optional columns the table has, so the INSERT text and its parameters fit the
 * table. SendOutBatchEmails loads the due rows without their binary columns and walks them in
 * order, starting a new bundle whenever the address changes or the bundle cap is reached. For each
 * bundle it writes the attachments to temp files, sends the message, and then either deletes the
 * rows or stores the error and raises a failure count. GetNumEmailsToSend repeats the same
 * grouping over the same query to get the totals used for progress and audit. The SMTP From fields
 * of the passed settings are rewritten for each bundle and restored from two saved fields at the
 * end.
 */
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Settings;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using MelveTor.Licensing;
using System.Data.SqlClient;
namespace MelveTor.Tools.Email
{
    /// <summary>
    /// Holds the license and two sets of connection details, plus state carried between calls.
    /// Inserts and audit records go through DBSettings.DbInfo, while reads, deletes and error
    /// updates go through DBInfo.
    /// </summary>
    public class BatchEmail
    {

        /// <summary>
        /// Called with the 1-based number of the message being sent and the total counted by
        /// GetNumEmailsToSend.
        /// </summary>
        public delegate void BatchEmailPositionChanged(int currentEmail, int totalEmails);

        /// <summary>
        /// This column is used to keep track of the number of failures an email has.  When the email fails three times (default), the email will no longer be processed.
        /// </summary>
        private const string failureCountColumn = "failureCount";
        /// <summary>
        /// Set from the passed email settings at the start of SendOutBatchEmails and written back
        /// into them before each bundle and at the end. They stay null when no settings are passed.
        /// </summary>
        private string originalFromAddress = null;
        private string originalFromName = null;
        #region BRALANOR Field Properties / Constructors
        private bool _GetEmailsInReverseOrder;
        /// <summary>
        /// When true, GetEmailSelectCommand sorts sendDate descending; the secondary toAddress
        /// order stays ascending either way.
        /// </summary>
        public bool GetEmailsInReverseOrder
        {
            set
            {
                if (_GetEmailsInReverseOrder == value)
                    return;
                _GetEmailsInReverseOrder = value;
            }
            get
            {
                return _GetEmailsInReverseOrder;
            }
        }

        private MelveTor.Licensing.ProgramLicense _License;
        /// <summary>
        /// Passed to the internal-address check when saving and to every send call.
        /// </summary>
        public MelveTor.Licensing.ProgramLicense License
        {
            get { return _License; }
        }

        private ApplicationDatabaseSettings _DBSettings;
        /// <summary>
        /// Supplies the connection for inserts and audits, the creating user's name and email
        /// stored on each row, and the send settings used when no EmailDatabaseSettings are given.
        /// </summary>
        public ApplicationDatabaseSettings DBSettings
        {
            get { return _DBSettings; }
        }
        private DatabaseConnectionInformation _DBInfo;
        public DatabaseConnectionInformation DBInfo
        {
            get { return _DBInfo; }
            // Settable after construction, but the failure-count column check is cached from
            // whichever connection answered first.
            set { _DBInfo = value; }
        }
        /// <summary>
        /// Stores the three references as given, without checks.
        /// </summary>
        public BatchEmail(MelveTor.Licensing.ProgramLicense license, ApplicationDatabaseSettings dbSettings, DatabaseConnectionInformation dbInfo)
        {
            _License = license;
            _DBSettings = dbSettings;
            _DBInfo = dbInfo;
        }
        #endregion

        #region SaveEmailForBatch
        /// <summary>
        /// The shorter overloads chain down to the full one with an empty file name, null
        /// attachment bytes, no send date and no sender override.
        /// </summary>
        public ErrorCode SaveEmailForBatch(string subject, string body, string toAddress, string toUserName)
        {
            return SaveEmailForBatch(subject, body, toAddress, toUserName, string.Empty, null);
        }
        public ErrorCode SaveEmailForBatch(string subject, string body, string toAddress, string toUserName, string attachmentFileName, byte[] attachment)
        {
            return SaveEmailForBatch(subject, body, toAddress, toUserName, attachmentFileName, attachment, null);
        }
        /// <summary>
        /// A null sendDate leaves the column out of the INSERT. The select treats a NULL sendDate
        /// as due at once.
        /// </summary>
        public ErrorCode SaveEmailForBatch(string subject, string body, string toAddress, string toUserName, string attachmentFileName, byte[] attachment, DateTime? sendDate)
        {
            return SaveEmailForBatch(subject, body, toAddress, toUserName, attachmentFileName, attachment, sendDate, string.Empty, null, string.Empty, null);
        }
        /// <summary>
        /// Inserts one row for a single recipient and returns a failed ErrorCode, never an
        /// exception, when the address check or the database work fails.
        /// </summary>
        public ErrorCode SaveEmailForBatch(string subject, string body, string toAddress, string toUserName, string attachmentFileName, byte[] attachment, DateTime? sendDate,
            string attachmentFileName2, byte[] attachment2, string attachmentFileName3, byte[] attachment3, string overriddenSenderName = null)
        {
            // The internal-address check takes a list, so the single address is wrapped in one.
            var toAddresses = new List<string>();
            toAddresses.Add(toAddress);
            //Check Send Internal Emails
            var errorCode = BRALANOREmailTools.CheckSendInternalEmail(this.License, this.DBSettings, toAddresses);
            // A refused address returns here, before any connection is opened.
            if (!errorCode.Success)
            {
                return errorCode;
            }

            try
            {
                using (LorreviaConnection conn = new LorreviaConnection(DBSettings.DbInfo))
                {
                    conn.Open();
                    // The raw SqlConnection is taken so the parameters can be given SqlDbType
                    // types such as Image and Text.
                    System.Data.SqlClient.SqlConnection sqlConn = conn.GetNativeConnectionObject<System.Data.SqlClient.SqlConnection>();
                    // Each call probes INFORMATION_SCHEMA twice, so the same code can insert into
                    // tables with or without the extra columns. The attachment2 probe alone
                    // decides whether all four second and third attachment columns are written.
                    bool useMultipleAttachmentLogic = this.DoesColumnExistsInEmailTable(conn, "attachment2");
                    bool useOverriddenSenderName = this.DoesColumnExistsInEmailTable(conn, "overriddenSenderName");
                    var sqlCommandString = GetInsertIntoEmailQueueCommandText(sendDate, useMultipleAttachmentLogic, useOverriddenSenderName);
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlCommandString, sqlConn))
                    {
                        //Trim the File Name:
                        var fileNameTrimmed = attachmentFileName;
                        var fileName2Trimmed = attachmentFileName2;
                        var fileName3Trimmed = attachmentFileName3;

                        // Names over 50 characters keep their extension. For a 60-character name
                        // ending in ".pdf", the base name goes to MaxStringLength with a limit of
                        // 49 - 4 = 45, and ".pdf" is added back.
                        if (fileNameTrimmed != null && fileNameTrimmed.Length > 50)
                        {
                            string ext = System.IO.Path.GetExtension(fileNameTrimmed);
                            fileNameTrimmed = StringTools.MaxStringLength(System.IO.Path.GetFileNameWithoutExtension(fileNameTrimmed), (49 - ext.Length)) + ext;
                        }
                        if (fileName2Trimmed != null && fileName2Trimmed.Length > 50)
                        {
                            string ext = System.IO.Path.GetExtension(fileName2Trimmed);
                            fileName2Trimmed = StringTools.MaxStringLength(System.IO.Path.GetFileNameWithoutExtension(fileName2Trimmed), (49 - ext.Length)) + ext;
                        }
                        if (fileName3Trimmed != null && fileName3Trimmed.Length > 50)
                        {
                            string ext = System.IO.Path.GetExtension(fileName3Trimmed);
                            fileName3Trimmed = StringTools.MaxStringLength(System.IO.Path.GetFileNameWithoutExtension(fileName3Trimmed), (49 - ext.Length)) + ext;
                        }

                        // Each text value is passed through TrimString with a fixed limit before
                        // binding: 250 for the subject, 200 for the address, 20 for the user
                        // fields and 50 for file names.
                        cmd.Parameters.Add("@subject", System.Data.SqlDbType.VarChar).Value = StringTools.TrimString(subject, 250);
                        cmd.Parameters.Add("@body", System.Data.SqlDbType.Text).Value = body;
                        cmd.Parameters.Add("@toAddress", System.Data.SqlDbType.VarChar).Value = StringTools.TrimString(toAddress, 200);
                        cmd.Parameters.Add("@currentUser", System.Data.SqlDbType.VarChar).Value = StringTools.TrimString(DBSettings.UserName, 20);
                        // Local time is used here and in the due-date test of
                        // GetEmailSelectCommand, so both read the same clock.
                        cmd.Parameters.Add("@dateCreated", System.Data.SqlDbType.DateTime).Value = System.DateTime.Now;
                        cmd.Parameters.Add("@toUserName", System.Data.SqlDbType.VarChar).Value = StringTools.TrimString(toUserName, 20);
                        // The null test is on the untrimmed name. A missing name is stored as an
                        // empty string, and ExtractFileFromDataTable skips a slot whose file name
                        // is empty.
                        cmd.Parameters.Add("@attachmentFileName", System.Data.SqlDbType.VarChar).Value = (attachmentFileName == null ? "" : StringTools.TrimString(fileNameTrimmed, 50));
                        cmd.Parameters.Add("@errorMessage", System.Data.SqlDbType.Text).Value = "";
                        cmd.Parameters.Add("@currentUserEmail", System.Data.SqlDbType.VarChar).Value = DBSettings.UserEmail;

                        // This parameter is added only when GetInsertIntoEmailQueueCommandText
                        // also listed sendDate. The two conditions must stay in step or the INSERT
                        // refers to a parameter that was never added.
                        if (sendDate.HasValue)
                            cmd.Parameters.Add("@sendDate", System.Data.SqlDbType.DateTime).Value = sendDate.Value;
                        // A missing attachment is stored as a zero-length array.
                        // ExtractFileFromDataTable writes no file for zero-length bytes.
                        if (attachment != null)
                            cmd.Parameters.Add("@attachment", System.Data.SqlDbType.Image, attachment.Length).Value = attachment;
                        else
                            cmd.Parameters.Add("@attachment", System.Data.SqlDbType.Image, 0).Value = new byte[0];


                        // These four parameters match the four columns added under the same flag
                        // in GetInsertIntoEmailQueueCommandText.
                        if (useMultipleAttachmentLogic)
                        {
                            cmd.Parameters.Add("@attachmentFileName2", System.Data.SqlDbType.VarChar).Value = (attachmentFileName2 == null ? "" : StringTools.TrimString(fileName2Trimmed, 50));
                            cmd.Parameters.Add("@attachmentFileName3", System.Data.SqlDbType.VarChar).Value = (attachmentFileName3 == null ? "" : StringTools.TrimString(fileName3Trimmed, 50));
                            if (attachment2 != null)
                                cmd.Parameters.Add("@attachment2", System.Data.SqlDbType.Image, attachment2.Length).Value = attachment2;
                            else
                                cmd.Parameters.Add("@attachment2", System.Data.SqlDbType.Image, 0).Value = new byte[0];

                            if (attachment3 != null)
                                cmd.Parameters.Add("@attachment3", System.Data.SqlDbType.Image, attachment3.Length).Value = attachment3;
                            else
                                cmd.Parameters.Add("@attachment3", System.Data.SqlDbType.Image, 0).Value = new byte[0];

                        }

                        // Added only when the probe found the column, mirroring the INSERT text. A
                        // null override is stored as an empty string, which the sender logic in
                        // SendOutBatchEmails ignores.
                        if (useOverriddenSenderName)
                        {
                            cmd.Parameters.Add("@overriddenSenderName", System.Data.SqlDbType.VarChar).Value = overriddenSenderName == null ? "" : StringTools.TrimString(overriddenSenderName, 50);
                        }


                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception message is kept; the caller gets a failed ErrorCode and no
                // row is written.
                return new ErrorCode(false, "Error adding email to batch email queue.  The process failed with the following error: " + ex.Message);
            }

            return new ErrorCode(true);
        }
        #endregion

        #region GetNumEmailsToSend
        /// <summary>
        /// The defaults are a bundle cap of 100 rows per address and a row limit of 0, which
        /// GetEmailSelectCommand raises to 1000.
        /// </summary>
        public ErrorCode GetNumEmailsToSend(out int numEmailsToSend, out int numNotifications)
        {
            return GetNumEmailsToSend(out numEmailsToSend, out numNotifications, string.Empty);
        }
        public ErrorCode GetNumEmailsToSend(out int numEmailsToSend, out int numNotifications, string whereClause)
        {
            return GetNumEmailsToSend(out numEmailsToSend, out numNotifications, whereClause, 100, 0);
        }
        /// <summary>
        /// Counts rows as notifications and counts a message each time the grouping in
        /// SendOutBatchEmails would start a new bundle. Rows a, a, b with cap 0 give 3
        /// notifications and 2 messages. Rows a, a, a with cap 2 give 2 messages: currNum reaches 2
        /// on the third row and starts a new one.
        /// </summary>
        public ErrorCode GetNumEmailsToSend(out int numEmailsToSend, out int numNotifications, string whereClause, int maxEmailAttachmentsToBundleWhenBatchEmailing, int maxRowsToSelectFromEmailQueue)
        {
            var result = new ErrorCode();
            numEmailsToSend = numNotifications = 0;

            try
            {
                // Selects only the toAddress column, with the same filter, order and row limit as
                // the dataset query, so the counts follow the same rows.
                var provider = LorreviaProviderFactory.GetProvider(DBInfo.DBType);

                string strSQL = GetEmailSelectCommand(provider, "EmailQueue", provider.DelimitColumn("toAddress"), whereClause, maxRowsToSelectFromEmailQueue);
                // A null table leaves both counts at 0 and still reports success.
                var dbResult = DataTools.GetDataTable(DBInfo, strSQL);

                if (dbResult != null)
                {
                    string currEmailAddress = "";
                    string itemEmailAddress = "";
                    int currNum = 0;
                    foreach (DataRow rdr in dbResult.Rows)
                    {
                        numNotifications++;
                        currNum++;
                        itemEmailAddress = DataTools.ToType<string>(rdr["toAddress"]);
                        // The address compare ignores case through ToLower on both sides. A cap of
                        // 0 turns off the size limit.
                        if ((!itemEmailAddress.ToLower().Equals(currEmailAddress.ToLower())) || ((maxEmailAttachmentsToBundleWhenBatchEmailing != 0) && (currNum >= maxEmailAttachmentsToBundleWhenBatchEmailing)))
                        {
                            currNum = 0;
                            numEmailsToSend++;
                            currEmailAddress = itemEmailAddress;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.Success = false;
                // Both counts keep whatever they had reached when the exception was thrown.
                result.Message = ExceptionTools.GetExceptionDetailsString(ex, null);
            }

            return result;
        }
        #endregion

        #region SendOutBatchEmails
        /// <summary>
        /// With null settings, mail goes out through DBSettings, no bundle cap applies and the row
        /// limit falls back to 1000.
        /// </summary>
        public ErrorCode SendOutBatchEmails(User user, BatchEmailPositionChanged batchEmailPositionChanged, SynchronizationContext context)
        {
            return SendOutBatchEmails(user, null, batchEmailPositionChanged, context);
        }
        public ErrorCode SendOutBatchEmails(User user, EmailDatabaseSettings emailSettings, BatchEmailPositionChanged batchEmailPositionChanged, SynchronizationContext context)
        {
            return SendOutBatchEmails(user, emailSettings, batchEmailPositionChanged, context, string.Empty);
        }
        /// <summary>
        /// Sends all due queued rows. Send errors are combined into the result rather than stopping
        /// the loop, so later bundles are still attempted.
        /// </summary>
        public ErrorCode SendOutBatchEmails(User user, EmailDatabaseSettings emailSettings, BatchEmailPositionChanged batchEmailPositionChanged, SynchronizationContext context, string whereClause)
        {
            string currEmailAddress = "";
            string emailBody = "";
            string emailSubject = "";
            string toAddress = "";

            List<string> listFilesToAttach = new List<string>();
            var listEmailMessagesProcessed = new List<long>();
            EmailQueueDataSet emailQueueDS = null;

            int totalNumEmails = 0;
            int totalNumNotifications = 0;
            //Call Number of emails to be sent first.
            int maxEmailAttachmentsToBundleWhenBatchEmailing = 0;
            int maxRowsToSelectFromEmailQueue = 0;
            // The From values are saved before any row can change them; they are written back per
            // bundle and at the end.
            if (emailSettings != null)
            {
                maxEmailAttachmentsToBundleWhenBatchEmailing = emailSettings.MaxEmailAttachmentsToBundleWhenBatchEmailing;
                maxRowsToSelectFromEmailQueue = emailSettings.MaxRowsToSelectFromEmailQueue;
                originalFromAddress = emailSettings.EmailSMTPFromAddress;
                originalFromName = emailSettings.EmailSMTPFromName;
            }
            // When nothing is due, this returns the successful load result, so no audit record is
            // written.
            var errCode = GetEmailsToSendDataSet(out emailQueueDS, whereClause, maxRowsToSelectFromEmailQueue);
            if (!errCode.Success || emailQueueDS == null || emailQueueDS.EmailQueue.Count == 0)
            {
                return errCode;
            }
            // Its ErrorCode is not checked. The totals only feed the progress callback and the
            // audit record.
            GetNumEmailsToSend(out totalNumEmails, out totalNumNotifications, whereClause, maxEmailAttachmentsToBundleWhenBatchEmailing, maxRowsToSelectFromEmailQueue);
            EmailQueueDataSet.EmailQueueRow emailQueueRow = null;
            // Reported before it is incremented, so the first callback receives 1.
            int currentEmailNumber = 1;
            //Number of emails sent with the same address, individually
            int currentSameEmailAddressNumber = 0;
            // Go through selected message list and get one email out at a time.
            for (int i = 0; i < emailQueueDS.EmailQueue.Rows.Count; i++)
            {
                emailQueueRow = emailQueueDS.EmailQueue[i];
                // A row with no address is deleted at once, on its own, and never joins a bundle
                // or gets sent.
                if (string.IsNullOrEmpty(emailQueueRow.toAddress))
                {
                    var emptyAddressIds = new List<long>();
                    currEmailAddress = emailQueueRow.toAddress;
                    emptyAddressIds.Add(emailQueueRow.id);
                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DBInfo.DBType);
                    DeleteDataRows(provider, emptyAddressIds);
                    continue;
                }

                currentSameEmailAddressNumber++;
                // A new bundle starts when the address differs from the current one (ignoring
                // case), when the cap is reached, or when the row's toUserName is the
                // "+SINGLE_EMAIL+" marker. The first addressed row always differs from the initial
                // empty string.
                if ((!emailQueueRow.toAddress.ToLower().Equals(currEmailAddress.ToLower())) || ((maxEmailAttachmentsToBundleWhenBatchEmailing != 0) && (currentSameEmailAddressNumber >= maxEmailAttachmentsToBundleWhenBatchEmailing)) || (emailQueueRow.toUserName == "+SINGLE_EMAIL+"))
                {
                    currentSameEmailAddressNumber = 0;

                    // Nothing is accumulated before the first addressed row, so only a pending
                    // bundle is flushed before a new one is started.
                    if (listEmailMessagesProcessed.Count > 0)
                    {
                        if (batchEmailPositionChanged != null) batchEmailPositionChanged(currentEmailNumber, totalNumEmails);
                        currentEmailNumber++;
                        // Bodies use "<LR>" as a line-break marker while they are built. If the
                        // text contains "<a>" or "<br>" it is treated as HTML and the marker
                        // becomes "<br>"; otherwise it becomes a newline.
                        if (((emailBody.Contains("<a>", StringComparison.InvariantCultureIgnoreCase)) || (emailBody.Contains("<br>", StringComparison.InvariantCultureIgnoreCase))))
                            emailBody = emailBody.Replace("<LR>", "<br>");
                        else
                            emailBody = emailBody.Replace("<LR>", "\n");

                        // The pending bundle goes out with the subject, body, address and From
                        // settings gathered when it was started.
                        errCode.CombineErrorCode(SendEmailToAddress(emailSubject, emailBody, toAddress, listFilesToAttach, listEmailMessagesProcessed, emailSettings, context));
                    }

                    // The From fields are reset to the saved originals for every new bundle, so a
                    // sender override taken from one row never carries over to the next. Settings
                    // are applied after the previous bundle is flushed, so each bundle is sent with
                    // the sender of the row that started it.
                    if (emailSettings != null)
                    {
                        emailSettings.EmailSMTPFromAddress = originalFromAddress;
                        emailSettings.EmailSMTPFromName = originalFromName;

                        // When the setting is on and the row has a creator email, that email
                        // becomes the From address and the name is cleared. A non-blank
                        // overriddenSenderName, checked next, then sets the name.
                        if (emailSettings.BatchEmailSendFromCreatedByUserEmail && emailQueueRow.currentUserEmail.HasNonWhiteSpaceValue())
                        {
                            emailSettings.EmailSMTPFromAddress = emailQueueRow.currentUserEmail;
                            emailSettings.EmailSMTPFromName = string.Empty;
                        }

                        if (!emailQueueRow.IsoverriddenSenderNameNull() && !emailQueueRow.overriddenSenderName.IsNullOrWhiteSpace())
                        {
                            emailSettings.EmailSMTPFromName = emailQueueRow.overriddenSenderName;
                        }
                    }

                    // The temp files in this list were already deleted by SendEmailToAddress, so
                    // only the paths are dropped here.
                    listFilesToAttach.Clear();
                    listEmailMessagesProcessed.Clear();
                    currEmailAddress = emailQueueRow.toAddress;
                    listEmailMessagesProcessed.Add(emailQueueRow.id);
                    toAddress = emailQueueRow.toAddress;

                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DBInfo.DBType);
                    //Check if the current address has more than one email to send
                    int numEmailsToEmailAddress = DataTools.ToType<int>(emailQueueDS.EmailQueue.Compute("Count(" + emailQueueDS.EmailQueue.toAddressColumn.ColumnName + ")",
                        emailQueueDS.EmailQueue.toAddressColumn.ColumnName + " = " + provider.DelimitValue(toAddress)));
                    // A lone row or a marked row is sent with its own subject and body, unchanged.
                    if ((numEmailsToEmailAddress == 1) || (emailQueueRow.toUserName == "+SINGLE_EMAIL+"))
                    {
                        emailSubject = emailQueueRow.subject;
                        emailBody = emailQueueRow.body;
                    }
                    else
                    {
                        // The figure in the header is capped at the bundle size. With 7 rows for
                        // an address and a cap of 3, the header reads 3.
                        if ((numEmailsToEmailAddress > maxEmailAttachmentsToBundleWhenBatchEmailing) && (maxEmailAttachmentsToBundleWhenBatchEmailing != 0))
                        {
                            numEmailsToEmailAddress = maxEmailAttachmentsToBundleWhenBatchEmailing; //only grab actual number to be emailed not the number left over!
                        }
                        var appTypeStrings = ApplicationTypeStrings.GetString(DBInfo.ApplicationType);
                        // Batch subjects combine the application type string with the current
                        // local time, in 12-hour format.
                        emailSubject = ApplicationTypeStrings.GetString(DBInfo.ApplicationType) + " Batch Email " + System.DateTime.Now.ToString("MM/dd/yyyy hh:mm tt");
                        emailBody = "Number of items in this batch: " + numEmailsToEmailAddress.ToString() + "<LR>";
                        emailBody += "<LR>=================================================================================<LR>";
                        // At this point the list holds only the starting row's id, so the first
                        // section is numbered 1.
                        emailBody += "Message Number: " + listEmailMessagesProcessed.Count.ToString() + "<LR>";
                        emailBody += "Message Date: " + (emailQueueRow.IsdateCreatedNull() ? System.DateTime.Now.ToString() : emailQueueRow.dateCreated.ToString("MM/dd/yyyy hh:mm tt")) + "<LR>";
                        emailBody += "Subject: " + emailQueueRow.subject + "<LR>";
                        emailBody += "Message:<LR><LR>";
                        emailBody += emailQueueRow.body;
                    }

                    // An attachment error is combined into the result, but the bundle is still
                    // sent later with whatever files were written.
                    errCode.CombineErrorCode(ExtractFileFromDataTable(listFilesToAttach, emailQueueRow, listEmailMessagesProcessed.Count));
                }
                else
                {
                    // A row added to an open bundle gets a numbered section after a separator
                    // line. Its attachments are extracted with its position in the bundle, which
                    // is used to rename files whose names clash.
                    listEmailMessagesProcessed.Add(emailQueueRow.id);
                    emailBody += "<LR>=================================================================================<LR>";
                    emailBody += "Message Number: " + listEmailMessagesProcessed.Count.ToString() + "<LR>";
                    emailBody += "Message Date: " + (emailQueueRow.IsdateCreatedNull() ? System.DateTime.Now.ToString() : emailQueueRow.dateCreated.ToString("MM/dd/yyyy hh:mm tt")) + "<LR>";
                    emailBody += "Subject: " + emailQueueRow.subject + "<LR>";
                    emailBody += "Message:<LR><LR>";
                    emailBody += emailQueueRow.body;
                    errCode.CombineErrorCode(ExtractFileFromDataTable(listFilesToAttach, emailQueueRow, listEmailMessagesProcessed.Count));
                }
            }//end for loop
            // Sends the last open bundle. Here the progress callback fires after the send; inside
            // the loop it fires before.
            if (listEmailMessagesProcessed.Count > 0)
            {
                //Send last email out.
                if (((emailBody.Contains("<a>", StringComparison.InvariantCultureIgnoreCase)) || (emailBody.Contains("<br>", StringComparison.InvariantCultureIgnoreCase))))
                    emailBody = emailBody.Replace("<LR>", "<br>");
                else
                    emailBody = emailBody.Replace("<LR>", "\n");
                errCode.CombineErrorCode(SendEmailToAddress(emailSubject, emailBody, toAddress, listFilesToAttach, listEmailMessagesProcessed, emailSettings, context));
                if (batchEmailPositionChanged != null)
                {
                    batchEmailPositionChanged(currentEmailNumber, totalNumEmails);
                }
            }

            // The audit is written only when every step succeeded and a user was given. It records
            // the counted totals and the filter used.
            if (errCode.Success && user != null)
            {
                try
                {
                    var auditRecord = new AuditRecord();
                    auditRecord.AuditDate = DateTime.Now;
                    auditRecord.Description = "Batch Email Sent Out By " + user.Username;
                    auditRecord.AuditType = AuditTypes.UpdateRecord;
                    auditRecord.ReferenceId = -1;
                    auditRecord.ReferenceTable = "EmailQueue";
                    auditRecord.UserName = user.Username;
                    auditRecord.ReferenceFieldLabel1 = "Num Emails Sent";
                    auditRecord.ReferenceField1 = totalNumEmails.ToString("N0");
                    auditRecord.ReferenceFieldLabel2 = "Num Notifications Sent";
                    auditRecord.ReferenceField2 = totalNumNotifications.ToString("N0");
                    // An empty filter is recorded as "<None>".
                    auditRecord.Details.Add(new AuditDetailItem(-1, "EmailQueue", "filter", "Filter", string.Empty, whereClause.IsNullOrEmpty() ? "<None>" : whereClause, AuditTypes.Other));
                    AuditManager.InsertAuditRecord(auditRecord, DBSettings.DbInfo);
                }
                catch (System.Exception ex)
                {
                    return new ErrorCode("Error adding audit for sending out batch email", ex);
                }
            }
            // Leaves the caller's settings object with its original From values after the
            // per-bundle changes.
            if (emailSettings != null)
            {
                emailSettings.EmailSMTPFromAddress = originalFromAddress;
                emailSettings.EmailSMTPFromName = originalFromName;
            }
            return errCode;
        }
        #endregion

        #region ExtractFileFromDataTable / GetAttachmentBytesFromEmailId
        //Write file to temp location!
        private ErrorCode ExtractFileFromDataTable(List<string> listFilesToAttach, EmailQueueDataSet.EmailQueueRow row, int emailAttachmentNumber)
        {
            ErrorCode result = new ErrorCode(true);
            try
            {
                for (int i = 1; i < 4; i++)
                {

                    string attachmentColName = "attachment";
                    string fileNameColName = "attachmentFileName";
                    // The first slot uses the bare column names; slots 2 and 3 add the number.
                    if (i > 1)
                    {
                        attachmentColName = "attachment" + i.ToString();
                        fileNameColName = "attachmentFileName" + i.ToString();
                    }

                    if (!row.GetValue<string>(fileNameColName).IsNullOrEmpty())
                    {
                        // The bytes are read separately because GetEmailsToSendDataSet leaves
                        // binary columns out of the dataset.
                        byte[] rowFileBytes = GetAttachmentBytesFromEmailId(row.GetValue<long>("id"), attachmentColName);

                        if (rowFileBytes != null && rowFileBytes.Length != 0)
                        {
                            string fileName = "";

                            var attachedFileName = DataTools.ToType<string>(row[fileNameColName]);

                            //If the file name is blank, use a default
                            if (string.IsNullOrEmpty(attachedFileName))
                            {
                                attachedFileName = "attachment.pdf";
                            }

                            //The attached file name has directory structure in it, strip it down to the file name only
                            fileName = System.IO.Path.GetTempPath() + "\\" + System.IO.Path.GetFileName(attachedFileName);

                            //Need to check if the filename is the same but the path is different, in which case we need to append something so we don't overwrite the other path's file.
                            if ((emailAttachmentNumber > 1) || (i > 1))
                            {
                                if (listFilesToAttach.Contains(fileName))
                                {
                                    string ext = System.IO.Path.GetExtension(fileName);
                                    string nameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(fileName);
                                    string fileNameComplete = nameWithoutExt + emailAttachmentNumber.ToString() + ext;
                                    fileName = System.IO.Path.GetTempPath() + "\\" + fileNameComplete;
                                }
                            }
                            // FileMode.Create overwrites an existing file of the same name in the
                            // temp folder.
                            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                            {
                                fs.Write(rowFileBytes, 0, rowFileBytes.Length);
                                fs.Flush();
                                fs.Close();

                                // The contains check keeps a path from being listed twice, so it
                                // is attached and deleted only once.
                                if (!listFilesToAttach.Contains(fileName))
                                {
                                    listFilesToAttach.Add(fileName);
                                }
                            }


                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

                // An exception stops the remaining slots of this row. The caller only combines
                // this result and does not stop the send.
                result.Success = false;
                result.Message = "Error attachment to email message.  Exception details: " + ExceptionTools.GetExceptionDetailsString(ex, null);
            }


            return result;
        }

        /// <summary>
        /// Reads one binary column for one row with a fresh connection, so each attachment costs
        /// its own query.
        /// </summary>
        private byte[] GetAttachmentBytesFromEmailId(long id, string attachmentColName)
        {
            var provider = LorreviaProviderFactory.GetProvider(DBInfo.DBType);

            string sql = string.Format("SELECT {0} FROM {1} WHERE {2}", provider.DelimitColumn(attachmentColName), provider.DelimitTable("EmailQueue"),
                provider.DelimitEqual("id", id));
            using (var conn = new LorreviaConnection(this.DBInfo))
            {
                conn.Open();
                using (var command = new LorreviaCommand(conn.DBType, sql, conn))
                {
                    return command.ExecuteScalar().ToType<byte[]>();
                }
            }
        }
        #endregion

        /// <summary>
        /// Sends one bundle through the given settings, or through DBSettings when none are given.
        /// On success it deletes the bundle's rows; on failure it stores the error text on them and
        /// raises their failure count. The temp files are deleted in all cases. If the delete
        /// itself throws, the exception is folded into the result and the rows stay queued for the
        /// next run.
        /// </summary>
        private ErrorCode SendEmailToAddress(string subject, string bodyText, string toAddress, List<string> listFilesToAttach, List<long> emailMessagesProcessed, EmailDatabaseSettings emailSettings, SynchronizationContext context)
        {
            var result = new ErrorCode(true);
            var provider = LorreviaProviderFactory.GetProvider(DBInfo.DBType);
            try
            {
                if (emailSettings != null)
                {
                    result.CombineErrorCode(BRALANOREmailTools.SendEmail(subject, bodyText, toAddress, listFilesToAttach, emailSettings, context, this.License));
                }
                else
                {
                    result.CombineErrorCode(BRALANOREmailTools.SendEmail(subject, bodyText, toAddress, listFilesToAttach, this.DBSettings, context, this.License));
                }
                if (result.Success)
                {
                    DeleteDataRows(provider, emailMessagesProcessed);
                }
                else
                {
                    SetErrorOnDataRows(provider, emailMessagesProcessed, GetErrorCodeMessages("Error sending email.", result));
                }
            }
            catch (System.Exception ex)
            {
                result.CombineErrorCode(ExceptionTools.GetErrorCode(ex, null));
            }
            finally
            {
                foreach (string fileToAttach in listFilesToAttach)
                {
                    // File.Delete does not throw when the file is already gone.
                    File.Delete(fileToAttach);
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the error message and increments the failure count.
        /// </summary>
        private void SetErrorOnDataRows(LorreviaProvider provider, List<long> processedIds, string errorText)
        {
            var extraSetClause = string.Empty;
            if (ShouldUseFailureCount())
            {
                // The column is read and written in the same statement, so every listed row goes
                // up by exactly one.
                extraSetClause = string.Format(", {0} = {0} + 1", provider.DelimitColumn("EmailQueue", failureCountColumn));
            }
            if (processedIds != null && processedIds.Count > 0)
            {
                var idListText = "";
                for (var i = 0; i < processedIds.Count; i++)
                {
                    idListText += (i > 0 ? ", " : "") + processedIds[i];
                }
                string sql = string.Format("Update EmailQueue SET {0}={1}{2} WHERE {3} IN ({4})", provider.DelimitColumn("errorMessage"), provider.DelimitValue(errorText), extraSetClause, provider.DelimitColumn("id"), idListText);
                using (var conn = new LorreviaConnection(DBInfo))
                {
                    conn.Open();
                    using (var command = new LorreviaCommand(conn.DBType, sql, conn))
                    {
                        command.ExecuteNonQuery();

                    }
                }
            }
        }

        /// <summary>
        /// Null until the first check, then fixed for the lifetime of this instance.
        /// </summary>
        private bool? shouldUseFailureCount = null;

        /// <summary>
        /// Opens its own connection for the schema probe only on the first call. Later calls return
        /// the cached answer.
        /// </summary>
        private bool ShouldUseFailureCount()
        {
            if (!this.shouldUseFailureCount.HasValue)
            {
                using (var connection = new LorreviaConnection(this.DBInfo))
                {
                    connection.Open();
                    this.shouldUseFailureCount = DoesColumnExistsInEmailTable(connection, failureCountColumn);
                }
            }
            return this.shouldUseFailureCount.Value;
        }
        /// <summary>
        /// Builds the same comma-separated id list as SetErrorOnDataRows and removes those rows
        /// with one DELETE. A null or empty list does nothing.
        /// </summary>
        private void DeleteDataRows(LorreviaProvider provider, List<long> processedIds)
        {
            if (processedIds != null && processedIds.Count > 0)
            {
                var idListText = "";
                for (var i = 0; i < processedIds.Count; i++)
                {
                    idListText += (i > 0 ? ", " : "") + processedIds[i];
                }
                string sql = string.Format("DELETE FROM EmailQueue WHERE {0} IN ({1})", provider.DelimitColumn("id"), idListText);
                using (var conn = new LorreviaConnection(this.DBInfo))
                {
                    conn.Open();
                    DataTools.DeleteRecord(conn, null, sql);
                }
            }
        }
        #region GetEmailSelectCommand / GetEmailDataTable
        /// <summary>
        /// Builds the queue SELECT shared by the dataset load and the count. Its filters are:
        /// sendDate is NULL or no later than now, fewer than three failures when that column
        /// exists, and an optional caller clause. All filters are joined with AND and the rows are
        /// ordered by sendDate then toAddress.
        /// </summary>
        private string GetEmailSelectCommand(LorreviaProvider provider, string tableName, string delimitedColumns, string additionalWhereClause, int maxRowsToSelectFromEmailQueue)
        {
            String orderByDirection = "ASC";
            if (this.GetEmailsInReverseOrder == true) orderByDirection = "DESC";
            string orderByClause = " ORDER BY " + provider.DelimitColumn("sendDate") + " " + orderByDirection + ", " + provider.DelimitColumn("toAddress");
            // Rows with no sendDate are always due. Rows dated in the future wait until local time
            // reaches them.
            string sendDateClause = " ( " + provider.DelimitColumn("EmailQueue", "sendDate") + " IS NULL OR " + provider.DelimitColumn("EmailQueue", "sendDate") + " <= " + (provider.DelimitValue(System.DateTime.Now)) + " ) ";
            string numTimesProcessedClause = "";

            // When the column is missing, there is no failure filter and failed rows keep being
            // selected.
            if (this.ShouldUseFailureCount())
            {
                //Only select emails that have failed fewer than three times.
                numTimesProcessedClause = provider.DelimitLessThan(failureCountColumn, 3);
            }

            // The row limit is clamped to 1..1000, with anything out of range set to 1000. For
            // example, 0 gives 1000, 5000 gives 1000 and 250 stays 250.
            if (maxRowsToSelectFromEmailQueue < 1 || maxRowsToSelectFromEmailQueue > 1000)
            {
                maxRowsToSelectFromEmailQueue = 1000;
            }
            string limit = " TOP " + maxRowsToSelectFromEmailQueue;

            var whereClauses = new List<string>();

            whereClauses.Add(sendDateClause);
            if (StringExtensions.HasNonWhiteSpaceValue(numTimesProcessedClause))
            {
                whereClauses.Add(numTimesProcessedClause);
            }
            if (additionalWhereClause.HasNonWhiteSpaceValue())
            {
                // The caller's clause is wrapped in parentheses so an OR inside it cannot escape
                // the AND with the due-date and failure filters.
                whereClauses.Add("(" + additionalWhereClause + ")");
            }
            string combinedWhereClause = string.Join(" AND ", whereClauses);

            return string.Format("SELECT {0} {1} FROM {2} WHERE {3} {4}", limit, delimitedColumns, tableName, combinedWhereClause, orderByClause);
        }

        /// <summary>
        /// Loads the due rows into the typed EmailQueue table. Only the Fill is inside the try, so
        /// a failure to open the connection reaches the caller as an exception.
        /// </summary>
        private ErrorCode GetEmailsToSendDataSet(out EmailQueueDataSet emailQueueDS, string whereClause, int maxRowsToSelectFromEmailQueue)
        {
            emailQueueDS = null;

            emailQueueDS = new EmailQueueDataSet();
            // Lets rows whose errorMessage is NULL load without the typed table's non-null
            // constraint throwing during Fill.
            emailQueueDS.EmailQueue.errorMessageColumn.AllowDBNull = true;

            var provider = LorreviaProviderFactory.GetProvider(DBInfo.DBType);

            using (LorreviaConnection conn = new LorreviaConnection(DBInfo))
            {
                conn.Open();

                // Binary columns are left out, so attachment bytes are not loaded for every row.
                // ExtractFileFromDataTable fetches them one slot at a time.
                var nonBinaryColumns = emailQueueDS.EmailQueue.Columns.Cast<DataColumn>().Where(c => c.DataType != typeof(byte[]));
                var delimitedColumns = string.Join(",", nonBinaryColumns.Select((c) => provider.DelimitColumn(c)));

                var sql = GetEmailSelectCommand(provider, emailQueueDS.EmailQueue.TableName, delimitedColumns, whereClause, maxRowsToSelectFromEmailQueue);

                using (LorreviaCommand cmd = new LorreviaCommand(conn.DBType, sql, conn))
                {
                    LorreviaDataAdapter adapter = new LorreviaDataAdapter(conn.DBType);
                    // Maps the adapter's default "Table" result to the typed table's name, so Fill
                    // fills EmailQueue instead of adding a new table.
                    adapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", emailQueueDS.EmailQueue.TableName));
                    adapter.SelectCommand = cmd;
                    try
                    {
                        adapter.Fill(emailQueueDS);
                    }
                    catch (System.Exception ex)
                    {
                        return new ErrorCode(false, "Error gathering batch email data.  Error details:" + MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(ex, null));
                    }

                }
            }
            return new ErrorCode(true);
        }

        #endregion

        /// <summary>
        /// Turns a failed ErrorCode into one text block: the header, then the message, the details,
        /// and each inner message with its details, separated by blank lines. A null or successful
        /// code gives "".
        /// </summary>
        private string GetErrorCodeMessages(string headerMessage, ErrorCode errorCode)
        {

            if (errorCode == null || errorCode.Success)
            {
                return "";
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(headerMessage))
            {
                sb.Append(headerMessage + "\n");
            }

            if (!string.IsNullOrEmpty(errorCode.Message))
            {
                sb.Append("\n" + errorCode.Message);
            }
            if (!string.IsNullOrEmpty(errorCode.Details))
            {
                sb.Append("\n\n" + errorCode.Details);
            }

            foreach (var errorMessage in errorCode.Messages)
            {
                sb.Append("\n");

                if (!string.IsNullOrEmpty(errorMessage.Message))
                {
                    sb.Append("\n" + errorMessage.Message);
                }
                if (!string.IsNullOrEmpty(errorMessage.Details))
                {
                    sb.Append("\n\n" + errorMessage.Details);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// True when INFORMATION_SCHEMA lists the column on EmailQueue in the connection's current
        /// database, meaning at least one row was returned.
        /// </summary>
        private bool DoesColumnExistsInEmailTable(LorreviaConnection connection, string columnName)
        {
            var provider = connection.Provider;
            string sql = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE "
                 + "(table_catalog = " + provider.DelimitValue(connection.Database) + ")"
                 + " AND (table_name = " + provider.DelimitValue("EmailQueue") + ")"
                 + " AND (column_name = " + provider.DelimitValue(columnName) + ")";

            using (LorreviaCommand cmd = new LorreviaCommand(connection.DBType, sql, connection, null))
            {
                // CommandTimeout is in seconds, so this value gives the probe no practical time
                // limit.
                cmd.CommandTimeout = System.Int32.MaxValue;
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        return true;
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Builds the INSERT from column/parameter pairs, so the name list and the value list come
        /// from the same entries and stay aligned. With no send date and neither optional flag, it
        /// lists the nine base columns followed by currentUserEmail.
        /// </summary>
        private string GetInsertIntoEmailQueueCommandText(DateTime? sendDate, bool useMultipleAttachmentLogic, bool useOverriddenSenderName)
        {
            var colNameValues = new Dictionary<string, string>()
            {
                {"subject","@subject"},
                {"body","@body"},
                {"toAddress","@toAddress"},
                {"currentUser","@currentUser"},
                {"dateCreated","@dateCreated"},
                {"toUserName","@toUserName"},
                {"attachmentFileName","@attachmentFileName"},
                {"attachment","@attachment"},
                {"errorMessage","@errorMessage"}
            };

            if (sendDate.HasValue)
                colNameValues.Add("sendDate", "@sendDate");

            if (useMultipleAttachmentLogic)
            {
                colNameValues.Add("attachmentFileName2", "@attachmentFileName2");
                colNameValues.Add("attachment2", "@attachment2");
                colNameValues.Add("attachmentFileName3", "@attachmentFileName3");
                colNameValues.Add("attachment3", "@attachment3");
            }

            colNameValues.Add("currentUserEmail", "@currentUserEmail");
            if (useOverriddenSenderName)
            {
                colNameValues.Add("overriddenSenderName", "@overriddenSenderName");
            }

            var columnList = string.Empty;
            var valuesList = string.Empty;
            foreach (var colItem in colNameValues)
            {
                // The separator is added before every entry except the first, checked by whether
                // the column list is still empty.
                if (!columnList.IsNullOrEmpty())
                {
                    columnList += ", ";
                    valuesList += ", ";
                }
                columnList += colItem.Key;
                valuesList += colItem.Value;
            }

            return string.Format("INSERT INTO EmailQueue ({0}) VALUES ({1}) ", columnList, valuesList);
        }



    }
}
