/*
 * Shows a message box with details that adds a Resend Emails link; clicking it re-sends the
 * workflow approval emails for the data row the form was opened with. The constructor keeps the
 * row and the workflow helper. The click handler then checks that approving users exist, asks for
 * confirmation, and compares the row's current flow level with the start level. Only when the two
 * differ does it configure an email helper for a resend and send. A failure at any of these steps
 * is reported and stops the handler before any email goes out.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using MelveTor;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using MelveTor.WorkFlow;
using WorkFlowTools = MelveTor.WorkFlow.WorkFlowTools;

namespace LanbeLia.WorkFlow
{
    public partial class ResendWorkFlowEmailsForm : LanbeLia.Dialog.Internal.BMessageBoxFormWithDetails
    {
        /// <summary>
        /// Record whose emails are re-sent; it is passed both to the current-level lookup and to
        /// the email send.
        /// </summary>
        private DataRow RecordRow;
        private WorkFlowTools WorkFlowTools;

        public ResendWorkFlowEmailsForm(string detailsText, DataRow row, WorkFlowTools workFlowTools)
            : base(detailsText)
        {
            InitializeComponent();
            this.Width = 700;
            this.RecordRow = row;
            this.WorkFlowTools = workFlowTools;
            // Brings the link above the base form's controls so that it is drawn on top of them.
            this.btnResentApprovalEmails.BringToFront();
            this.btnResentApprovalEmails.LinkClicked += new LinkLabelLinkClickedEventHandler(btnResentApprovalEmails_LinkClicked);            
        } 
        
        void btnResentApprovalEmails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<WorkFlowTools.UserInfo> list = new List<WorkFlowTools.UserInfo>();
            var dtUsers = DataTools.GetDataTable(ApplicationGlobal.AdministrationSettings.DbInfo, "Users", string.Empty);
            // The returned list is used only to check that at least one user could approve; the
            // send itself does not receive it.
            ErrorCode err = WorkFlowTools.GetUsersToMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, dtUsers, out list);
            if (!err.Success)
            {
                BalloonTip.Show(this.btnResentApprovalEmails, "Error", "Error Loading Users");
                return;
            }

            if(list.Count == 0)
            {
                BalloonTip.Show(this.btnResentApprovalEmails, "Error", "No users who can approve were found");
                return;
            }

            DialogResult result = BMessageBox.Show("Are you sure that you want to resend all emails for this record?", "Resent Emails", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes) return;

            // Level ID of the workflow's Start node category, compared against the record's
            // current level below.
            long levelID = WorkFlowTools.GetFlowLevelIDForNodeCategory((int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start);
            long currenFlowLevelID;
            err = WorkFlowTools.GetCurrentFlowLevelID(RecordRow, out currenFlowLevelID);
            if (!err.Success)
            {
                MiscTools.DisplayError(err);
                return;
            }

            // When the record is still at the start level, the handler ends here without sending
            // and without showing a message.
            if (currenFlowLevelID != levelID)
            {
                try
                {
                    WorkFlowEmailToolsBase workFlowEmailTools = WorkFlowTools.GetWorkFlowEmailTools(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.License);
                    workFlowEmailTools.ResendRequest = true;
                    // Hands the email helper the synchronization context of the thread running
                    // this click handler.
                    workFlowEmailTools.Context = SynchronizationContext.Current;
                    workFlowEmailTools.CurrentFlowLevelID = currenFlowLevelID;
                    workFlowEmailTools.RequestingUser = ApplicationGlobal.User;
                    err = workFlowEmailTools.SendEmail(this.WorkFlowTools, this.RecordRow, 0);
                    if (!err.Success)
                    {
                        MiscTools.DisplayError(err, true, "Error Sending Email");
                        return;
                    }
                    else
                    {
                        BMessageBox.Show("Emails successfully re-sent.", "Re-sent Emails");
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions from building the email helper and sending are caught here;
                    // they are wrapped in an ErrorCode for the standard error display.
                    MiscTools.DisplayError(new ErrorCode("An error occurred sending emails.", ex));
                }
            }
            
        }

        /// <summary>
        /// Hides the base Show with a version that also takes the row and the workflow helper; the
        /// form is disposed when the using block ends, so its DialogResult is read inside it.
        /// </summary>
        public static new DialogResult Show(DataRow row, WorkFlowTools workFlowTools, string message, string formTitle, string detailsText, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (ResendWorkFlowEmailsForm resendWorkFlowEmailsForm = new ResendWorkFlowEmailsForm(detailsText, row, workFlowTools))
            {
                resendWorkFlowEmailsForm.Message = message;
                resendWorkFlowEmailsForm.Text = formTitle;
                resendWorkFlowEmailsForm.MessageBoxButtons = buttons;
                resendWorkFlowEmailsForm.MessageBoxIcon = icon;
                resendWorkFlowEmailsForm.ShowDialog();
                // Processes pending window messages after the modal dialog closes, before the
                // result is returned.
                Application.DoEvents();

                return resendWorkFlowEmailsForm.DialogResult;
            }
        }
    }
}
