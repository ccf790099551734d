/*
 * Builds and delivers workflow notification emails for a single record, with subclasses supplying
 * the send decision, the subject and body, and per-recipient text. SendEmail drives the flow. It
 * checks whether to send and finds the current flow level, then gathers recipients (approvers who
 * can move the record on, or one configured address) and applies demo mode. Next it builds the
 * message and adds an optional attachment. Each distinct recipient is then sent to at once or
 * saved for batch sending. The caller sets properties such as the flow-level IDs, EmailAddress and
 * ForceSendInBatch before calling SendEmail, which stores the tools object that the helper methods
 * read. Subclasses can call AddApprovalEmailLink to put web approval links, backed by a saved
 * request GUID, at the top of a message body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Data.SqlClient;
using System.Threading;

using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Licensing;
using MelveTor.Security;
using MelveTor.Security.User;
using MelveTor.SqlDataToolsWrapper;
using MelveTor.Data.SqlClient;
using MelveTor.Collections;

using MelveTor.Tools;
using MelveTor.Tools.Email;

using MelveTor.ProgramLinking;
using MelveTor.Web;

namespace MelveTor.WorkFlow
{
	/// <summary>
	/// Base class for workflow emails; a subclass decides which email types go out and how their
	/// text reads, while this class handles recipients, batching and delivery.
	/// </summary>
	public abstract class WorkFlowEmailToolsBase
	{
		/// <summary>
		/// emailType is passed around as an int and compared with casts of these values, so only
		/// SendToNextLevelRequired gets the approver lookup in GetEmailAddressesToSendTo.
		/// </summary>
		public enum BaseEmailMessageTypes
		{
			SendToNextLevelRequired,
			LevelChanged,
			MaxValue
		}
		/// <summary>
		/// DoNotSend skips a recipient (or the whole email if ShouldSendEmail returns it),
		/// SendImmediately delivers during SendEmail unless ForceSendInBatch is set, and
		/// SendInManualBatches stores the message for later.
		/// </summary>
		public enum SendEmailType
		{
			DoNotSend = 0,
			SendImmediately = 1,
			SendInManualBatches = 2			
		}

		/// <summary>
		/// One recipient entry; Name is the value passed as toUser to
		/// AppendUserSpecificInformationToMessage, and SendType picks the delivery path in
		/// SendEmail.
		/// </summary>
		public class EmailInfo
		{
			public string Name = string.Empty;
			public string AdditionalInfo = string.Empty;
			public string EmailAddress = string.Empty;
			public SendEmailType SendType;
			public object Tag = null;

			public EmailInfo(string name, string emailAddress, SendEmailType sendType)
			{
				Name = name;
				EmailAddress = emailAddress;                
				SendType = sendType;
			}
		}
		/// <summary>
		/// Called as the gate at the start of SendEmail and again to give the default SendType for
		/// every recipient that GetEmailAddressesToSendTo and GetUsersWhoCanMoveToNextLevel add.
		/// </summary>
		abstract protected SendEmailType ShouldSendEmail(DataRow recordRow, int emailType);
        /// <summary>
        /// flowLevelCurrent is null when the workflow does not use approval levels; a failing
        /// result stops SendEmail before anything is sent.
        /// </summary>
        abstract protected ErrorCode GetSubjectAndBodyText(WorkFlowTools tools, DataRow recordRow, int emailType, WorkFlowDataSet.FlowLevelsRow flowLevelCurrent, out string subject, out string bodyText);
        /// <summary>
        /// Called once for each distinct recipient on a fresh copy of the shared body, so text
        /// added for one user never carries into the next message.
        /// </summary>
        abstract protected ErrorCode AppendUserSpecificInformationToMessage(DataRow recordRow, int emailType, string toUser, WorkFlowDataSet.FlowLevelsRow flowLevelCurrent, ref string bodyText, long? newFlowLevelID);

        /// <summary>
        /// Loaded from the admin database on the first approver lookup and then reused for the life
        /// of this instance.
        /// </summary>
        private DataTable UsersTable;

        private DatabaseConnectionInformation _AdminConnectionInfo = null;
        public DatabaseConnectionInformation AdminConnectionInfo
        {
            get { return _AdminConnectionInfo; }
            set { _AdminConnectionInfo = value; }
        }

        private ApplicationDatabaseSettings _DBSettings = null;
        public ApplicationDatabaseSettings DBSettings
        {
            get { return _DBSettings; }
            set { _DBSettings = value; }
        }

        private ProgramLicense _License = null;
        public ProgramLicense License
        {
            get { return _License; }
            set { _License = value; }
        }

        private User _RequestingUser = null;
        public User RequestingUser
        {
            get { return _RequestingUser; }
            set { _RequestingUser = value; }
        }

        /// <summary>
        /// The flow-level IDs, EmailAddress and batch flag are set by the caller before SendEmail;
        /// CurrentFlowLevelID is the fallback when the tools report no current level, and
        /// PreviousFlowLevelID is required for LevelChanged in GetUsersWhoCanMoveToNextLevel.
        /// </summary>
        public WorkFlowStatusChangeToolsBase.ChangeType? ChangeType { get; set; }
        public long? NewFlowLevelID { get; set; }
        public long? PreviousFlowLevelID { get; set; }
        public long? CurrentFlowLevelID { get; set; }
        public bool ResendRequest { get; set; }
        public bool ForceSendInBatch { get; set; }
        public string EmailAddress { get; set; }
        public SynchronizationContext Context {get; set;}
        public WorkFlowTools Tools { get; set; }
        public string BriefReason { get; set; }
        public string LongReason { get; set; }

        private MelveTor.Data.SqlClient.LorreviaConnection _Connection = null;
        public MelveTor.Data.SqlClient.LorreviaConnection Connection
        {
            get { return _Connection; }
            set { _Connection = value; }
        }

        private IDbTransaction _Transaction;
        public IDbTransaction Transaction
        {
            get { return _Transaction; }
            set { _Transaction = value; }
        }

        /// <summary>
        /// Gives the tools' data interface when Tools is set; otherwise each read creates a new
        /// DataToolsWrapper.
        /// </summary>
        public IDataTools DataToolsInterface
        {
            get
            {
                if (Tools != null)
                {
                    return this.Tools.DataToolsInterface;
                }
                else
                {
                    return new DataToolsWrapper();
                }
            }
        }

        public WorkFlowEmailToolsBase(ApplicationDatabaseSettings dbSettings, DatabaseConnectionInformation adminDBInfo, ProgramLicense license)
        {
            _DBSettings = dbSettings;
            _AdminConnectionInfo = adminDBInfo;
            _License = license;
        }

        /// <summary>
        /// Stores tools in this.Tools first, because the recipient and approver helpers read Tools
        /// rather than taking it as a parameter; a DoNotSend answer returns success with nothing
        /// sent.
        /// </summary>
        public ErrorCode SendEmail(WorkFlowTools tools, DataRow recordRow, int emailType)
        {
            this.Tools = tools;

            if (recordRow == null)
            {
                return new ErrorCode(false, "Cannot send email.  Record data row is NULL.");
            }

            // If we shouldn't send the email, then just return success
            SendEmailType curEmailType = this.ShouldSendEmail(recordRow, emailType);
            if (curEmailType == SendEmailType.DoNotSend)
            {
                return new ErrorCode();
            }

            WorkFlowDataSet.FlowLevelsRow flowLevelCurrent = null;

            // When approval levels are in use a level must be found, first from the tools and then
            // by CurrentFlowLevelID, or the method fails with a message naming the record.
            if (tools.UsesApprovalLevels())
            {
                // Get the information of the current level to determine what check to run
                flowLevelCurrent = tools.GetCurrentLevel();
                if (flowLevelCurrent == null)
                {
                    if (CurrentFlowLevelID.HasValue)
                    {
                        flowLevelCurrent = tools.DataSet.FlowLevels.FindByid(CurrentFlowLevelID.Value);
                    }
                    if (flowLevelCurrent == null)
                    {
                        return new ErrorCode(false, "Unable to find information on current level for " + Tools.GetRecordTypeDescription(recordRow) + " '" + Tools.GetRecordIdentifyingName(recordRow) + "'.");                        
                    }
                }
            }

            List<EmailInfo> listEmailsToSendTo = new List<EmailInfo>();
            // The flag on Tools is true only while recipient addresses are gathered and is cleared
            // before the result is checked.
            Tools.GettingEmailAddressForNextLevel = true;
            ErrorCode result = GetEmailAddressesToSendTo(recordRow, emailType, out listEmailsToSendTo);
            Tools.GettingEmailAddressForNextLevel = false;
            if (!result.Success)
            {
                return result;
            }

            // In demo mode the whole recipient list is replaced by one demo recipient set to
            // SendImmediately.
            CheckDemoEmailMode(listEmailsToSendTo);

            // With no non-blank address no message is built, but the extra post-send work still
            // runs and its result is returned.
            if (!this.HasAtLeastOneValidEmail(listEmailsToSendTo))
            {
                return DoAdditionalSendEmailWork(tools, recordRow, emailType);                
            }

            string subject;
            string bodyText;

            result = GetSubjectAndBodyText(tools, recordRow, emailType, flowLevelCurrent, out subject, out bodyText);
            if (!result.Success)
            {
                return result;
            }

            if (RequestingUser != null)
            {
                AppendRequestingUserString(ref bodyText, RequestingUser, ResendRequest);
            }

            // An HTML anchor in the body switches line breaks to <BR>; "\r\n" is replaced first,
            // so "A\r\nB" becomes "A<BR>B" rather than two breaks.
            if (bodyText.ContainsCaseInsensitive("<A>"))
            {
                bodyText = bodyText.Replace("\r\n", "<BR>").Replace("\r", "<BR>").Replace("\n", "<BR>");
            }

            string attachmentFileName;
            byte[] attachmentBytes;

            // The base implementation returns an empty file name and null bytes, so by default no
            // attachment is sent.
            result = GetFileAttachmentForEmail(tools, recordRow, emailType, flowLevelCurrent, out attachmentFileName, out attachmentBytes);
            if (!result.Success)
            {
                return result;
            }
            // Starts as success; the first failing recipient replaces it with a general failure,
            // later failures are combined into it, and the loop goes on so one bad address does
            // not block the rest.
            result = new ErrorCode(true);
            string origBodyText = bodyText;
            List<string> emailsFinished = new List<string>();
            foreach (EmailInfo curEmailInfo in listEmailsToSendTo)
            {
                if (curEmailInfo.SendType == SendEmailType.DoNotSend || String.IsNullOrEmpty(curEmailInfo.EmailAddress.Trim()))
                {
                    continue;
                }
                bodyText = origBodyText;
                // Addresses are compared trimmed and lower-cased, so two entries differing only in
                // case or surrounding spaces produce one email; DoNotSend entries are skipped
                // before they are recorded here, so they never block a later duplicate.
                if (emailsFinished.Contains(curEmailInfo.EmailAddress.Trim().ToLower()))
                {
                    continue;
                }
                emailsFinished.Add(curEmailInfo.EmailAddress.Trim().ToLower());
                ErrorCode tempResult = AppendUserSpecificInformationToMessage(recordRow, emailType, curEmailInfo.Name, flowLevelCurrent, ref bodyText, NewFlowLevelID);
                if (!tempResult.Success)
                {
                    if (result.Success)
                    {
                        result = new ErrorCode(false, "Sending Email Failed");
                    }
                    result.CombineErrorCode(tempResult);
                    continue;
                }
                try
                {
                    if (curEmailInfo.SendType == SendEmailType.SendImmediately && !ForceSendInBatch)
                    {
                        string finalAttachmentFileName = attachmentFileName;
                        // When the name is not an existing file but bytes were supplied, the bytes
                        // are written to a file of that name in the temp folder and that path is
                        // attached instead.
                        if (!File.Exists(attachmentFileName) && attachmentBytes != null)
                        {
                            finalAttachmentFileName = System.IO.Path.Combine(Path.GetTempPath(), attachmentFileName);
                            using (FileStream fileStream = new FileStream(finalAttachmentFileName, System.IO.FileMode.Create))
                            {
                                fileStream.Write(attachmentBytes, 0, attachmentBytes.Length);
                                fileStream.Flush();
                                fileStream.Close();
                            }
                        }
                        tempResult = BRALANOREmailTools.SendEmail(subject, bodyText, curEmailInfo.EmailAddress, DBSettings, finalAttachmentFileName, Context, License);
                        // The attachment is deleted only when bytes were supplied and its folder
                        // plus a backslash equals the temp path, i.e. the copy made above; a
                        // failed delete is ignored so it cannot fail the send.
                        if(!finalAttachmentFileName.IsNullOrEmpty() && attachmentBytes != null && Path.GetDirectoryName(finalAttachmentFileName) + "\\" == System.IO.Path.GetTempPath())
                        {
                            try
                            {
                                File.Delete(finalAttachmentFileName);
                            }
                            catch
                            {
                            }
                        }
                    }
                    else if (curEmailInfo.SendType == SendEmailType.SendInManualBatches || ForceSendInBatch)
                    {
                        // Save the email for batch.
                        tempResult = BatchEmailTools.SaveEmailForBatch(License, DBSettings, subject, bodyText, curEmailInfo.EmailAddress, curEmailInfo.Name, 
                                Path.GetFileName(attachmentFileName), attachmentBytes);
                    }
                    else            
                    {
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from writing the attachment or sending becomes this
                    // recipient's failing result and is combined below like other failures.
                    tempResult = ExceptionTools.GetErrorCode(ex, true);
                }
                if (!tempResult.Success)
                {
                    if (result.Success)
                    {
                        result = new ErrorCode(false, "Sending Email Failed");
                    }
                    result.CombineErrorCode(tempResult);
                    continue;
                }
            }
            // The subclass's extra work runs only when every recipient succeeded.
            if (result.Success)
            {
                result.CombineErrorCode(DoAdditionalSendEmailWork(tools, recordRow, emailType));
            }
            return result;
        }

        protected virtual ErrorCode GetFileAttachmentForEmail(WorkFlowTools tools, DataRow recordRow, int emailType, WorkFlowDataSet.FlowLevelsRow flowLevelCurrent, out string attachmentFileName, out byte[] attachmentBytes)
        {
            attachmentFileName = string.Empty;
            attachmentBytes = null;
            return new ErrorCode(true);
        }

        protected virtual ErrorCode DoAdditionalSendEmailWork(WorkFlowTools tools, DataRow recordRow, int emailType)
        {
            return new ErrorCode(true);
        }
        /// <summary>
        /// Adds a line naming the requesting user; for a user "u1" with no email and resendRequest
        /// true, the body gains "\nRequest Re-Sent By: u1\n", and with an email the address follows
        /// in parentheses.
        /// </summary>
        protected virtual void AppendRequestingUserString(ref string bodyText, User requestingUser, bool resendRequest)
        {
            string sentOrResent = "Sent";
            if(resendRequest)
            {
                sentOrResent = "Re-Sent";
            }
            if (!String.IsNullOrEmpty(requestingUser.Email))
            {
                bodyText += "\nRequest " + sentOrResent + " By: " + requestingUser.Username + " (" + requestingUser.Email + ")\n";
            }
            else
            {
                bodyText += "\nRequest " + sentOrResent + " By: " + requestingUser.Username + "\n";
            }
        }

        /// <summary>
        /// SendToNextLevelRequired gathers approvers; any other type yields at most the single
        /// configured EmailAddress, with ShouldSendEmail's answer as its send type.
        /// </summary>
        protected virtual ErrorCode GetEmailAddressesToSendTo(DataRow recordRow, int emailType, out List<EmailInfo> listEmail)
        {
            ErrorCode errCode = new ErrorCode();
            listEmail = new List<EmailInfo>();

            if (emailType == (int)BaseEmailMessageTypes.SendToNextLevelRequired)
            {
                errCode = GetUsersWhoCanMoveToNextLevel(recordRow, emailType, ref listEmail);
            }
            else
            {
                if (!string.IsNullOrEmpty(EmailAddress))
                {
                    listEmail.Add(new EmailInfo(string.Empty, this.EmailAddress, this.ShouldSendEmail(recordRow, emailType)));
                }
            }
            return errCode;
        }

        /// <summary>
        /// Builds the approver list for the record's level (the previous level for LevelChanged)
        /// and adds each new address with ShouldSendEmail's default send type.
        /// </summary>
        protected virtual ErrorCode GetUsersWhoCanMoveToNextLevel(DataRow recordRow, int emailType, ref List<EmailInfo> listEmail)
        {
            if (UsersTable == null)
            {
                UsersTable = DataTools.GetDataTable(AdminConnectionInfo, "Users", string.Empty);
            }

            // Loads the record's requirements into Tools.RequirementValues; the current level ID
            // is saved so the finally block can restore it after the temporary switch to the
            // previous level.
            ErrorCode result = Tools.SetRequirementsBasedOnRow(recordRow);
            if (!result.Success)
            {
                return result;
            }

            long ogLevelId = Tools.RequirementValues.CurrentWorkFlowLevelID;
            List<WorkFlowTools.UserInfo> listUserInfos;
            try
            {
                if (emailType == (int)BaseEmailMessageTypes.LevelChanged)
                {
                    if (!PreviousFlowLevelID.HasValue)
                    {
                        return new ErrorCode(false, "Unable to determine previous level when looking for users to send emails to.");
                    }
                    Tools.RequirementValues.CurrentWorkFlowLevelID = PreviousFlowLevelID.Value;
                }
                // Get the users for the current level
                listUserInfos = new List<WorkFlowTools.UserInfo>();
                result = Tools.GetUsersToMoveToNextLevel(this.AdminConnectionInfo, this.UsersTable, out listUserInfos);
                if (!result.Success)
                {
                    return new ErrorCode(false, "Could not get list of users who can approve " + Tools.GetRecordTypeDescription(recordRow) + " '" + Tools.GetRecordIdentifyingName(recordRow) + "'.  Failed with the following error: " + result.Message);
                }

                // Every 15 minutes reload the settings
                if ((DateTime.Now - WorkFlowTools.staticDateLastLoadUserSettings).TotalMinutes > 15)
                {
                    WorkFlowTools.staticDictUserApplicationSettings.Clear();
                    WorkFlowTools.staticDateLastLoadUserSettings = DateTime.Now;
                }


                SendEmailType emailDefaultValue = this.ShouldSendEmail(recordRow, emailType);

                bool atLeastOneReceivesEmail = false;
                // Loop through to see if at least one main user has approval emails set.
                List<WorkFlowTools.UserInfo> listBackupApprovers = new List<WorkFlowTools.UserInfo>();
                // First pass over main (non-backup) approvers: a user with no settings, no
                // forwarding to backups, or today outside an enabled date range receives mail and
                // sets atLeastOneReceivesEmail; a user who forwards within range goes into
                // listBackupApprovers and is excluded later.
                for (int i = 0; i < listUserInfos.Count; i++)
                {
                    if (!listUserInfos[i].IsBackupApprover)
                    {
                        UserApplicationSettings settings = null;
                        if (WorkFlowTools.staticDictUserApplicationSettings.ContainsKey(listUserInfos[i].UserID))
                        {
                            settings = WorkFlowTools.staticDictUserApplicationSettings[listUserInfos[i].UserID];
                        }
                        else
                        {
                            settings = ExternalApplicationObjects.GetUserApplicationSettings(DBSettings.DbInfo.ApplicationType, DBSettings, this.AdminConnectionInfo, listUserInfos[i].UserID.ToType<int>()) as UserApplicationSettings;
                            WorkFlowTools.staticDictUserApplicationSettings[listUserInfos[i].UserID] = settings;
                        }
                        // When the date-range flag is on, both start and end dates are read
                        // through .Value and compared by date only, so the range includes both end
                        // days.
                        if (settings == null || !settings.SendApprovalEmailsToBackupUser || (settings.UseEffectiveDateRangeForApprovalEmails
                            && (DateTime.Today < settings.StartDateForUsingApprovalEmails.Value.Date || DateTime.Today > settings.EndDateForUsingApprovalEmails.Value.Date)))
                        {
                            atLeastOneReceivesEmail = true;
                            continue;
                        }
                        listBackupApprovers.Add(listUserInfos[i]);
                    }
                }

                // Loop through to get approvers, and those backup approvers who are in the effective email date range.
                for (int i = 0; i < listUserInfos.Count; i++)
                {
                    if (listBackupApprovers.Contains(listUserInfos[i]))
                    {
                        continue;
                    }
                    // On LevelChanged the user whose name matches the database settings' user
                    // name, ignoring case, is left out.
                    if (emailType == (int)BaseEmailMessageTypes.LevelChanged && listUserInfos[i].UserName.ToLower() == DBSettings.UserName.ToLower())
                    {
                        continue;
                    }
                    if (listUserInfos[i].IsBackupApprover && atLeastOneReceivesEmail)
                    {
                        continue;
                    }
                    if (!EmailListContainsAddress(listEmail, listUserInfos[i].Email))
                    {
                        listEmail.Add(new EmailInfo(listUserInfos[i].UserName, listUserInfos[i].Email, emailDefaultValue));
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early failure returns, so the tools never keep
                // the previous level ID.
                Tools.RequirementValues.CurrentWorkFlowLevelID = ogLevelId;
            }
            return new ErrorCode();
        }
        /// <summary>
        /// A blank address counts as already present, so callers never add a blank entry; other
        /// matches ignore case and surrounding spaces.
        /// </summary>
        protected bool EmailListContainsAddress(List<EmailInfo> listEmail, string address)
        {
            if (string.IsNullOrEmpty(address.Trim()))
            {
                return true;
            }
            foreach (EmailInfo curInfo in listEmail)
            {
                if (curInfo.EmailAddress.ToLower().Trim() == address.ToLower().Trim())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True as soon as one entry has a non-blank address after trimming; an empty list gives
        /// false.
        /// </summary>
        protected bool HasAtLeastOneValidEmail(List<EmailInfo> listEmail)
        {
            foreach (EmailInfo curInfo in listEmail)
            {
                if(!string.IsNullOrEmpty(curInfo.EmailAddress.Trim()))
                {
                    return true;
                }
            }
            return false;            
        }
        /// <summary>
        /// Each overload replaces its recipients with the single demo address when demo mode is on
        /// and leaves them unchanged otherwise; this one keys the address as "Demo".
        /// </summary>
        protected void CheckDemoEmailMode(SerializableHashtableTemplate<string> emailAddresses)
        {
            if (ApplicationDatabaseSettings.IsInDemoEmailMode)
            {
                emailAddresses.Clear();
                emailAddresses["Demo"] = ApplicationDatabaseSettings.DemoEmail;
            }
        }

        protected void CheckDemoEmailMode(List<string> curUsersWhoCanApprove, List<string> curUsersWhoCanApproveEmails)
        {
            if (ApplicationDatabaseSettings.IsInDemoEmailMode)
            {
                curUsersWhoCanApproveEmails.Clear();
                curUsersWhoCanApproveEmails.Add(ApplicationDatabaseSettings.DemoEmail);

                curUsersWhoCanApprove.Clear();
                curUsersWhoCanApprove.Add("Demo");
            }
        }

        protected void CheckDemoEmailMode(List<EmailInfo> listEmailInfo)
        {
            if (ApplicationDatabaseSettings.IsInDemoEmailMode)
            {
                listEmailInfo.Clear();
                listEmailInfo.Add(new EmailInfo("Demo", ApplicationDatabaseSettings.DemoEmail, SendEmailType.SendImmediately));
            }
        }

        /// <summary>
        /// Unit ID put into the web approval links when the web unit name, state and county are not
        /// all set; the base returns an empty string.
        /// </summary>
        protected virtual string GetWebUnitID()
        {
            return string.Empty;
        }

        /// <summary>
        /// Puts web approval links above messageBody; a null row fails, and unless web approvals
        /// are on or the licensed-to name contains a particular string, the body is left unchanged
        /// and success is returned.
        /// </summary>
        protected ErrorCode AddApprovalEmailLink(DataRow recordRow, ApplicationType appType, string userName, long flowLevelID, int actionType, ref string messageBody)
        {
            if (recordRow == null)
            {
                return new ErrorCode(false, "Could not add approval email link because record row is NULL");
            }
            bool skipWebApprovals = false;

            if (License != null && !string.IsNullOrEmpty(License.LicensedTo) && License.LicensedTo.ToLower().Contains("Sampleville".ToLower()))
            {
                skipWebApprovals = true;
            }

            if (!DBSettings.UseWebApprovals && !skipWebApprovals)
            {
                return new ErrorCode(true);
            }
            string approvalGUIDString;
            ErrorCode result = GetWebApprovalGUID(recordRow, appType, userName, flowLevelID, actionType, out approvalGUIDString);
            if (!result.Success)
            {
                return result;
            }

            // With web unit name, state and county all set, one link is built from the configured
            // service address (or the alternate one when enabled and given) plus "/Action/" and
            // the GUID.
            if (!DBSettings.IS_WebUnitName.IsNullOrEmpty()
                && !DBSettings.IS_WebUnitState.IsNullOrEmpty()
                && !DBSettings.IS_WebUnitCounty.IsNullOrEmpty())
            {
                string webApprovalAddress = "HTTP://www.vendor-online.example";
                if (DBSettings.UseAlternateAccessMyGovWebService && !DBSettings.AlternateAccessMyGovWebServiceAddress.IsNullOrEmpty())
                {
                    webApprovalAddress = "HTTP://" + DBSettings.AlternateAccessMyGovWebServiceAddress;
                }
                // Trailing slashes are trimmed so the appended path joins with exactly one slash.
                webApprovalAddress = webApprovalAddress.TrimEnd(new char[] {'/'});
                webApprovalAddress = webApprovalAddress + "/Action/" + approvalGUIDString;
                string clickHereToApprove = "<A Href=" + webApprovalAddress + ">Click here to approve</a>\n";

                // Line breaks become <BR> so the plain-text body renders correctly below the HTML
                // link.
                messageBody = messageBody.Replace("\r\n", "<BR>").Replace("\r", "<BR>").Replace("\n", "<BR>");
                messageBody = clickHereToApprove + "<BR><BR>" + messageBody;
            }
            else
            {
                // Without a full web unit setup, two links carrying the unit ID and the approval
                // GUID as query values are placed above the body, separated by <BR>.
                string webApprovalMobileAddress = "HTTPS://portal.vendor.example";
                string unitId = GetWebUnitID();
                if (!webApprovalMobileAddress.Trim().ToLower().StartsWith("http://") && !webApprovalMobileAddress.Trim().ToLower().StartsWith("https://"))
                {
                    webApprovalMobileAddress = "HTTP://" + webApprovalMobileAddress;
                }
                webApprovalMobileAddress = webApprovalMobileAddress.TrimEnd(new char[] { '/' });
                webApprovalMobileAddress = webApprovalMobileAddress + "/BRALANORWeb.wgx?appType=POApproval&UnitName=" + unitId +
                    "&approvalID=" + approvalGUIDString;
                string desktopWebApprovalAddress = "HTTPS://portal.vendor.example";
                if (!desktopWebApprovalAddress.Trim().ToLower().StartsWith("http://") && !desktopWebApprovalAddress.Trim().ToLower().StartsWith("https://"))
                {
                    desktopWebApprovalAddress = "HTTP://" + webApprovalMobileAddress;
                }
                desktopWebApprovalAddress = desktopWebApprovalAddress.TrimEnd(new char[] { '/' });
                desktopWebApprovalAddress = desktopWebApprovalAddress + "/MobileApproval.aspx?appType=POApproval&UnitName=" + unitId +
                    "&approvalID=" + approvalGUIDString;
                string desktopClickHereToApprove = "<A Href=" + webApprovalMobileAddress + ">Click here to approve</a>\n";
                string webClickHereToApprove = "<A Href=" + desktopWebApprovalAddress + ">Click here to approve (Mobile)</a>\n";
                messageBody = messageBody.Replace("\r\n", "<BR>").Replace("\r", "<BR>").Replace("\n", "<BR>");
                messageBody = desktopClickHereToApprove + "<BR>" + webClickHereToApprove + "<BR><BR>" + messageBody;                
            }
            return new ErrorCode(true);
        }
        /// <summary>
        /// Creates the approval GUID, taking it from the web data service when the web unit is
        /// fully configured, and saves a request row linking it to the record's "id", the user,
        /// level, action and current time.
        /// </summary>
        protected virtual ErrorCode GetWebApprovalGUID(DataRow recordRow, ApplicationType appType, string userName, long flowLevelID, int actionType, out string guidString)
        {
            guidString = string.Empty;
            try
            {
                Guid approvalGUID = Guid.NewGuid();

                if (!DBSettings.IS_WebUnitName.IsNullOrEmpty()
                    && !DBSettings.IS_WebUnitState.IsNullOrEmpty()
                    && !DBSettings.IS_WebUnitCounty.IsNullOrEmpty())
                {
                    string tempGuid = string.Empty;
                    ErrorCode errorCode = WebDataServiceTools.GetActionGUID(DBSettings.GetNordevexWebServiceAddress(), AdminConnectionInfo,
                        DBSettings.IS_WebUnitState, DBSettings.IS_WebUnitCounty, DBSettings.IS_WebUnitName, appType, userName, DBSettings.DbInfo.DatabaseName, out tempGuid,
                        DBSettings.GetNordevexManualUnitId());
                    if (!errorCode.Success)
                    {
                        return errorCode;
                    }
                    approvalGUID = new Guid(tempGuid);
                }

                WebWorkFlowRequestsDataSet dataSet = new WebWorkFlowRequestsDataSet();
                dataSet.WebWorkFlowRequests.AddWebWorkFlowRequestsRow(approvalGUID, recordRow["id"].ToType<long>(),
                    DateTime.Now, userName, flowLevelID, actionType);

                // The GUID is read back from the saved row, so the link carries the value actually
                // stored for the request.
                DataSetTools.SaveDataSetToDatabase(DBSettings.DbInfo, "id", dataSet);

                guidString = dataSet.WebWorkFlowRequests[0].guid.ToString();
            }
            catch (Exception ex)
            {
                return ExceptionTools.GetErrorCode(ex, true);
            }
            return new ErrorCode(true);
        }
	}
}
