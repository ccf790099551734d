using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Database;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Reporting;
using MelveTor.Security.User;
using MelveTor.Tools;
using MelveTor.Web;
using MelveTor.Web.Tools;
using MelveTor.WebDataService;

namespace LanbeLia.UserManagement.Forms
{
	/// <summary>
	/// UserEditForm contains the code necessary to manipulate
	/// records corresponding to a User.
	/// </summary>
	public partial class UserEditForm : RecordForm
	{
		#region Class members
		/// <summary>
		/// Its DataSet is set to null on load, add and cancel, so EditSecurityForm reloads the
		/// settings for the current record. While it is still null at insert time,
		/// OnIdentityCreated writes a default NoAccess row.
		/// </summary>
		private UserGroupSecuritySettings userGroupSecuritySettings = new UserGroupSecuritySettings();
		private ToolStripButton tsbViewReport;
		/// <summary>
		/// Pending password for a new record. Null means there is nothing to apply after the save
		/// commits. Cleared on every record load.
		/// </summary>
		private string _Password;
		/// <summary>
		/// Pending auto login value. Null means no change. Only a new record ever sets it.
		/// </summary>
		private bool? _autoLogin;
		/// <summary>
		/// Null when the startup hook offers no advanced setup.
		/// </summary>
		private AdvancedUserSecuritySetupBase advancedUserSecuritySetupBase;
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor for the user edit form
		/// </summary>
		public UserEditForm()
			: base(true, ApplicationGlobal.TableInformationDictionary["Users"])
		{
			InitializeComponent();

			//Add the button to run the report
            tsbViewReport = new ToolStripButton();
            tsbViewReport.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbViewReport.Image = ToolBarImages.reports_16x16;
            tsbViewReport.ImageTransparentColor = System.Drawing.Color.Magenta; 
            tsbViewReport.Name = "tsbViewReport";
            tsbViewReport.Size = new System.Drawing.Size(23, 22);
            // The ampersand makes R the mnemonic key for this button.
            tsbViewReport.Text = "View User Group &Report";
			tsbViewReport.Click += new EventHandler(tsbViewReport_Click);

			this.toolStrip.Items.Add(new ToolStripSeparator());
            this.toolStrip.Items.Add(tsbViewReport);

			this.tsbPrevious.ToolTipText = string.Empty;
			this.tsbNext.ToolTipText = string.Empty;

			// Setup lookup button delegates
			this.SetLookupButtonDelegates();

			// We want to know if certain commited data does not belong
			this.CommitControlData += new CommitControlDataEvent(UserEditForm_CommitControlData);

			this.buttonAutoLogin.Click += new EventHandler(buttonAutoLogin_Click);

 			// Setup the help for the enterprise administrator check box
			this.btnEnterpriseAdministratorHelp.HelpText = UserFormHelpText.GetEnterpriseHTMLText();

            // The startup hook can return null, and then btnAdvanced stays hidden.
            // btnAdvanced_Click checks for null as well.
            this.advancedUserSecuritySetupBase = ApplicationGlobal.MainForm.Startup.OnAdvancedUserSecuritySetupRequested(this);
            this.btnAdvanced.Visible = (this.advancedUserSecuritySetupBase != null);

			// Set the active database button options
			ApplicationType applicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
			this.btnSetActiveDatabase.Text = "Set Active " + ApplicationTypeStrings.GetAbbreviationString(applicationType) + " Database...";
			this.btnSetActiveDatabase.Click += new EventHandler(this.btnSetActiveDatabase_Click);
			// Overrides the designer setting, which leaves this button hidden.
			this.btnSetActiveDatabase.Visible = true;

            // Set the alternate Active Directory username controls
            ckUseAlternateADUsername.Visible = DataTools.ToType<bool>(ApplicationGlobal.AdministrationSettings.AllowActiveDirectoryAutoLogin);
            tbAlternateADUsername.Visible = DataTools.ToType<bool>(ApplicationGlobal.AdministrationSettings.AllowActiveDirectoryAutoLogin);
            // The text box's Enabled state follows this checkbox, and it is set again on each
            // record load.
            ckUseAlternateADUsername.CheckedChanged += new EventHandler(this.ckUseAlternateADUsername_CheckedChanged);

            this.llLockedOut.LinkClicked += new LinkLabelLinkClickedEventHandler(llLockedOut_LinkClicked);
            this.DeleteConfirmationMessage = "Deleting this user will remove the user from ALL applications.\r\n\r\nAre you sure you want to delete this User?";
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when closing the  form
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The lookup where-clause methods set these shared AdminPickList settings as a side
			// effect. Clearing them on close keeps AdminPickList lookups on other forms from
			// opening PickListForm with this form's arguments.
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormType = null;
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormArgs = null;

			// We need to commit the data when the user password changes
			// Only commit when we're not adding a new record
			// We need to commit when "row state" is not modified to catch the password changes
			if (this.RecordEditMode != RecordEditMode.Add && RecordTable.Rows[0].RowState == System.Data.DataRowState.Unchanged)
			{
				// Forces the base save path to run even when no bound column changed. Without it,
				// a password or auto login value held for this record would never reach
				// OnRecordSaveCommitted. New records are skipped because they are saved through
				// the insert path anyway.
				RecordTable.Rows[0].SetModified();
			}

			base.OnClosing(e);
		}

		#endregion

		#region RecordManager overrides

        /// <summary>
        /// Occurs on the column is changing.
        /// </summary>
        /// <param name="e">Some event args.</param>
        /// <returns>Success Flag.</returns>
        public override bool OnColumnChanging(System.Data.DataColumnChangeEventArgs e)
        {
            // Only enterprise administrators may change this value
            if (e.Column.ColumnName.ToLower().Equals("enterpriseadmin") && !ApplicationGlobal.User.EnterpriseAdministrator)
            {
                return false;
            }

            // Only enterprise administrators me modify a user who is an enterprise administrator
            if (!ApplicationGlobal.User.EnterpriseAdministrator && this.ckEnterpriseAdministrator.Checked)
            {
                // Rejects a change to any column of a record whose Enterprise Administrator box is
                // checked. A non-enterprise administrator therefore cannot edit such a user at
                // all. The check above applies to the enterpriseAdmin column on every user record.
                return false;
            }

            return base.OnColumnChanging(e);
        }

		/// <summary>
		/// OnRecordCanceled
		/// </summary>
		/// <param name="e">Type of record cancelling event.</param>
		public override void OnRecordCanceled(RecordCancellingEventArgs e)
		{
            // Reset the dataset so that it is reloaded
            this.userGroupSecuritySettings.DataSet = null;
            // With the dataset nulled, the next security edit reloads it from the database, and
            // edits made before the cancel are dropped.
            this.UpdateAssociatedUserLabel();
		}

		/// <summary>
		/// OnRecordAuditInserting
		/// </summary>
		/// <param name="auditRecord">Audit record.</param>
		/// <param name="connection">DB connection.</param>
		/// <param name="transaction">DB transaction.</param>
		/// <returns>true if successful, false otherwise.</returns>
		public override bool OnRecordAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction) 
		{
            // Adds the security setting changes to the audit record. RecordKey must convert to a
            // number here.
            ApplicationSecurityHelper helper = new ApplicationSecurityHelper(UserGroupMode.User, Convert.ToInt64(this.RecordKey));
            helper.AddAuditDetails(auditRecord, this.userGroupSecuritySettings);
			return true;
		}

		/// <summary>
		/// OnRecordLoaded
		/// </summary>
		public override void OnRecordLoaded()
		{
			base.OnRecordLoaded();

            // Reset the dataset so that it is reloaded
            this.userGroupSecuritySettings.DataSet = null;

			// Reset the password to nothing (in case we're doing a cancel and add)
			_Password = null;
			// A pending value left over from another record would otherwise be written on the next
			// save.
			_autoLogin = null;

			// The lock-out link shows only when password requirements and lock-out after invalid
			// passwords are both enabled. Otherwise the stored flag is ignored.
			bool lockedOut = false;
            if (ApplicationGlobal.AdministrationSettings.UsePasswordRequirements && ApplicationGlobal.AdministrationSettings.LockUsersOutAfterInvalidPasswords)
			{
				if (RecordTable != null && RecordTable.Rows.Count > 0)
				{
					lockedOut = MelveTor.Tools.DataTools.ToType<bool>(RecordTable.Rows[0]["UserLockedOutOfSystem"]);
				}
			}

			// Only set the value if necessary
			if (this.llLockedOut.Visible != lockedOut)
			{
				this.llLockedOut.Visible = lockedOut;
			}

            // We only want to show this for applications which are not Web Applications
            groupBoxNordevex.Visible = !(ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.WebApplication);

			this.UpdateAssociatedUserLabel();
            // Enables the alternate name box from the stored flag. After the load,
            // ckUseAlternateADUsername_CheckedChanged keeps it in step.
            tbAlternateADUsername.Enabled = DataTools.ToType<bool>(RecordTable.Rows[0]["useAlternateActiveDirectoryUsername"]); ; 
		}

		#endregion

		#region Insert, Update, Delete methods

		/// <summary>
		/// SetupBinding
		/// </summary>
		public override void SetupBinding()
		{
			// The third argument matches the MaxLength the designer gives the control, for example
			// 200 for tbEmail and 50 for the picklist fields.
			AddDBLink(tbUserName, "userName", 30);
			AddDBLink(tbName, "name", 70);
			AddDBLink(tbEmail, "emailAddress", 200);
			AddDBLink(tbTitle, "title", 50);
			AddDBLink(tbDepartment, "department", 50);
			AddDBLink(tbOffice, "office", 50);
			AddDBLink(mtbPhone, "phoneNumber");
			AddDBLink(mtbPhoneOther, "phoneOther");
			AddDBLink(mtbExtension, "phoneExt");
			AddDBLink(tbUserField1, "userField1", 50);
			AddDBLink(tbUserField2, "userField2", 50);
			AddDBLink(ckEnterpriseAdministrator, "enterpriseAdmin");
            AddDBLink(ckUseAlternateADUsername, "useAlternateActiveDirectoryUsername");
            AddDBLink(tbAlternateADUsername, "alternateActiveDirectoryUserName");
			AddDBLink(cbInactiveUser, "inactive");
            AddDBLink(dtbExpireDate, "dateExpire");

			// The two user field labels show the captions configured in administration settings.
			ControlTools.AddObjectLink(labelUserField1, "UserSetupUserField1", ApplicationGlobal.AdministrationSettings);
			ControlTools.AddObjectLink(labelUserField2, "UserSetupUserField2", ApplicationGlobal.AdministrationSettings);
		}

        /// <summary>
        /// Occurs when the "ckUseAlternateADUsername" gets checked/unchecked.
        /// </summary>
        /// <param name="sender">This control.</param>
        /// <param name="e">An event arg.</param>
        private void ckUseAlternateADUsername_CheckedChanged(object sender, EventArgs e)
        {
            this.tbAlternateADUsername.Enabled = this.ckUseAlternateADUsername.Checked;
        }

		/// <summary>
		/// AllowRecordDeletion
		/// </summary>
		/// <returns>Returns a bool stating whether recorddeltion should be allowed.</returns>
		public override bool AllowRecordDeletion()
		{
			// Two rules: only enterprise administrators may delete users, and no one may delete
			// the user they are logged in as.
			if (!ApplicationGlobal.User.EnterpriseAdministrator)
			{
				string balloonTipText = "Only Enterprise Administrators are allowed to delete Users.  Click the Enterprise Administrator help link for more information.";
				string balloonTipTitle = "Information";
				
				BalloonTip tip = BalloonTip.GetBallonTip();
				tip.Format(this.GetDeleteButton(), BalloonTipType.MessageBalloon, balloonTipTitle, balloonTipText, BalloonAlignment.TopRight, BalloonTipIcon.Info);
				tip.Show();
				return false;
			}
			else
			{
				if (ApplicationGlobal.User.Id == Convert.ToInt32(RecordKey))
				{
					string balloonTipText = "You cannot delete yourself from the system.";
					string balloonTipTitle = "Error";

					BalloonTip tip = BalloonTip.GetBallonTip();
					tip.Format(this.GetDeleteButton(), BalloonTipType.MessageBalloon, balloonTipTitle, balloonTipText, BalloonAlignment.TopRight, BalloonTipIcon.Error);
					tip.Show();

					return false;
				}
			}

			return base.AllowRecordDeletion();
		}

		/// <summary>
		/// OnRecordDeleting
		/// </summary>
		/// <param name="row">Data row that is deleting.</param>
		/// <param name="connection">The connection object.</param>
        /// <param name="transaction">DB transaction.</param>
		/// <returns>Whether or not the deletion was successful.</returns>
		public override bool OnRecordDeleting(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
		{
			// UserRights and UserGroupAppSettings also hold group rows keyed by the same id
			// column. Their deletes below also filter on the User category, so a group with the
			// same numeric id keeps its rows.
			int userId = Convert.ToInt32(RecordKey);

			// Setup the group users command for deletion
			using (LorreviaCommand cmd = new LorreviaCommand(connection.Provider.DatabaseType, string.Empty, connection, transaction))
			{
				// The command is reused, replacing only its text. Every statement runs on the
				// transaction passed in, so the child deletes share its commit or rollback with
				// the Users row.
				cmd.CommandText = string.Format("DELETE FROM GroupUsers WHERE {0}={1}",
					connection.Provider.DelimitColumn("userId"),
					connection.Provider.DelimitValue(userId));
				cmd.ExecuteNonQuery();

				// Setup the GL Access command for deletion
				cmd.CommandText = string.Format("DELETE FROM UserGLAccess WHERE {0}={1}",
					connection.Provider.DelimitColumn("userId"),
					connection.Provider.DelimitValue(userId));
				cmd.ExecuteNonQuery();

				// Setup the GL Access filters command for deletion
				cmd.CommandText = string.Format("DELETE FROM UserGLAccessFilters WHERE {0}={1}",
					connection.Provider.DelimitColumn("userId"),
					connection.Provider.DelimitValue(userId));
				cmd.ExecuteNonQuery();

				// Setup the user rights command for deletion
				cmd.CommandText = string.Format("DELETE FROM UserRights WHERE {0}={1} AND {2}={3}",
					connection.Provider.DelimitColumn("userId"),
					connection.Provider.DelimitValue(userId),
					connection.Provider.DelimitColumn("userOrGroup"),
					connection.Provider.DelimitValue((int)UserGroupMode.User));
				cmd.ExecuteNonQuery();

				// Setup the user group app setting for deletion
	            cmd.CommandText = string.Format("DELETE FROM UserGroupAppSettings WHERE {0}={1} AND {2}={3}",
	                connection.Provider.DelimitColumn("userOrGroupID"),
	                connection.Provider.DelimitValue(userId),
	                connection.Provider.DelimitColumn("userOrGroup"),
	                connection.Provider.DelimitValue((int)UserGroupMode.User));
	            cmd.ExecuteNonQuery();
			}

			return true;
		}

		#endregion

		#region User Mass Creation

		/// <summary>
		/// Validates changes to committed control data.
		/// </summary>
        void UserEditForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // In search mode the controls hold search criteria, not edits to a user, so none of
            // the rights checks apply.
            if (this.RecordEditMode == RecordEditMode.Search)
            {
                return;
            }

            if (control.Equals(this.ckEnterpriseAdministrator))
            {
                if (!ApplicationGlobal.User.EnterpriseAdministrator)
                {
                    string balloonTipText = "Only Enterprise Administrators can change this value.  Click the help link for more information.";
                    string balloonTitle = "Information";

                    BalloonTip balloonTip = BalloonTip.GetBallonTip();
                    balloonTip.Format(ckEnterpriseAdministrator, BalloonTipType.MessageBalloon, balloonTitle, balloonTipText, BalloonAlignment.BottomLeft, BalloonTipIcon.Info);
                    balloonTip.Show();
                    e.Cancel = true;
                    return;
                }

                // You cannot turn off the enterprise administrator setting for yourself.
                // If you really need to turn it off, you must log in as another enterprise administrator.
                if (Convert.ToInt32(this.RecordKey) == ApplicationGlobal.User.Id)
                {
                    BMessageBox.ShowError("You are not allowed to toggle 'Enterprise Administrator' access for this logged in user.  " + 
                        "This is a preventative measure to avoid accidentally locking yourself out of the system by no longer having " + 
                        "enterprise access.  If you need to uncheck this value, you can log in as a different enterprise administrator user " + 
                        "and uncheck it for this user OR please contact JALTARO support if you would like further assistance.");
                    e.Cancel = true;
                    return;
                }
                
                // Checked already holds the value being committed, so true means rights are being
                // granted. Setting Cancel rejects the commit.
                bool enable = this.ckEnterpriseAdministrator.Checked;
                string question = string.Empty;
                if (enable)
                {
                    question = string.Format(
                        "You are about to grant Enterprise Aministrator rights for user '{0}'." +
                        "\n\nEnterprise Administrators have the highest level of security access within the JALTARO " +
                        "System and by giving such rights, '{0}' will now have unlimited freedom to modify " +
                        "not only the program that you are currently in, but ALL JALTARO programs on this network.  " +
                        "(Enterprise Administrator rights are typically restricted to only 1 or 2 users, " +
                        "such as a trusted IT professional.)" +
                        "\n\nAre you sure you wish to continue?", this.tbUserName.Text);
                }
                else
                {
                    question = string.Format(
                        "You are about to revoke Enterprise Aministrator rights for user '{0}'." +
                        "\n\nEnterprise Administrators have the highest level of security access within the JALTARO " +
                        "System and by removing such rights, '{0}' will now have only those rights specifically " +
                        "granted to them within each JALTARO application." +
                        "\n\nAre you sure you wish to continue?", this.tbUserName.Text);
                }

                // The user must tick the verification box and answer Yes. Any other result cancels
                // the change.
                DialogResult result = BMessageBox.ShowCheckBoxConfirmation(question, "Change Enterprise Administrator User status",
                    string.Format("I have verified that I wish to " + (enable ? "grant" : "revoke") + " Enterprise Administrator status for user '{0}'.", this.tbUserName.Text));
                if (result != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (!ApplicationGlobal.User.EnterpriseAdministrator && this.ckEnterpriseAdministrator.Checked)
            {
                // Any other control on a record flagged as enterprise administrator is blocked for
                // a non-enterprise administrator. This matches the rule in OnColumnChanging.
                string balloonTipText = "You must be an Enterprise Administrator in order to modify another Enterprise Administrator's settings.";
                string balloonTitle = "Information";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(buttonSecuritySettings, BalloonTipType.MessageBalloon, balloonTitle, balloonTipText, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                balloonTip.Show();
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Occurs when the 'Tools' menu is to be created.
        /// </summary>
		protected override void CreateToolsDropDownButtons()
		{
            // Add tool button
            ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, "Import Users from Active Directory", "Import new users from Active Directory", ToolBarImage.Import_16, "ImportUsers");
            ToolBarButtonBuilder.AddDropDownButtonChildSeparator(this.ToolsButton);
            
            // Add user accounts to NORDEVEX
            ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, "Mass Create BRADETEC Online Users", "Mass Create JALTARO Online Users", ToolBarImage.NORDEVEX_16, "MassCreateNORDEVEXUsers");
            // The last argument of each item is its name, and OnToolsClick switches on that name.
            // Renaming an item requires renaming the matching case there.
            ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, "Mass Add Users To BRADETEC Online Security Group", "Mass Add Users To JALTARO Online Security Group", ToolBarImage.NORDEVEX_16, "MassAddUsersToNORDEVEXSecurityGroup");
            ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, "Mass Link Existing BRADETEC Online User Accounts to BRALANOR User", "Mass Link Existing JALTARO Online User Accounts to BRALANOR User", ToolBarImage.NORDEVEX_16, "MassLinkExistingNORDEVEXUserAccountstoBRALANORUser");

            // The email frequency item appears only when an email service server is configured and
            // the system type is DatabaseEmailServer.
            if (!StringExtensions.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer) && ApplicationGlobal.ApplicationDatabaseSettings.EmailSystemType == EmailSystemType.DatabaseEmailServer)
            {
                ToolBarButtonBuilder.AddDropDownButtonChildSeparator(this.ToolsButton);

                // Add mass change email settings
                ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, "Mass Update Batch Email Frequency", "Mass Update Batch Email Frequency", ToolBarImage.BatchEmailFrequency_16, "MassUpdateBatchEmailFrequency");
            }
		}
        
        /// <summary>
        /// Occurs when a tool item is clicked.
        /// </summary>
        /// <param name="sender">This control.</param>
        /// <param name="e">An event arg.</param>
        protected override void OnToolsClick(object sender, ToolStripItemClickedEventArgs e)
		{
			string itemName = e.ClickedItem.Name;
			switch (itemName)
			{
                case "ImportUsers":
                    {
                        // We need to check access rights based on secuity settings and only allow the proper people
                        if (ApplicationGlobal.AdministrationSettings.OnlyEnterpriseAdminsMayAddUsers && !ApplicationGlobal.User.EnterpriseAdministrator)
                        {
                            LanbeLia.UserInterface.BMessageBox.Show("Current security settings only allow Enterprise Administrators to add new BRALANOR Users.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            return;
                        }

                        using (ImportUsersFromActiveDirectoryForm importUsers = new ImportUsersFromActiveDirectoryForm())
                        {
                            importUsers.ShowDialog();
                        }

                        // The import can add or change Users rows behind this form, so the current
                        // record is reloaded.
                        this.recordManager.ReloadCurrentRecord();
                        break;
                    }
                case "MassCreateNORDEVEXUsers":
                    // The three mass online account items share MassCreateNORDEVEXUsers and differ only
                    // in the action passed.
                    this.MassCreateNORDEVEXUsers(AccountCreationTools.ManipulateNORDEVEXAcountsAction.MassCreateAccounts);
                    break;
                case "MassAddUsersToNORDEVEXSecurityGroup":
                    this.MassCreateNORDEVEXUsers(AccountCreationTools.ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly);
                    break;
                case "MassLinkExistingNORDEVEXUserAccountstoBRALANORUser":
                    this.MassCreateNORDEVEXUsers(AccountCreationTools.ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers);
                    break;
                case "MassUpdateBatchEmailFrequency":
                    this.MassUpdateBatchEmailFrequency();
                    break;
				// Items not named here are handled by the base form.
				default:
					base.OnToolsClick(sender, e);
					break;
			}
        }

        /// <summary>
        /// Occurs when we need to mass update batch email frequency.
        /// </summary>
        private void MassUpdateBatchEmailFrequency()
        {
            // We need to check access rights based on secuity settings and only allow the proper people
            if (ApplicationGlobal.AdministrationSettings.OnlyEnterpriseAdminsMayAddUsers && !ApplicationGlobal.User.EnterpriseAdministrator)
            {
                // Gated by OnlyEnterpriseAdminsMayAddUsers, the same setting that controls adding
                // users.
                LanbeLia.UserInterface.BMessageBox.Show("Current security settings only allow Enterprise Administrators to mass update batch email frequency.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            // Loads every Users row for the dialog to work on. An empty table ends here with a
            // message.
            DataTable userTable = MelveTor.Tools.DataTools.GetDataTable(ApplicationGlobal.AdministrationSettings.DbInfo, "Select * FROM Users");
            if (userTable.Rows.Count == 0)
            {
                BMessageBox.Show("No users loaded.  Cannot mass update batch email frequency.", "Mass Update Batch Email Frequency", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            using (MassUpdateBatchEmailFrequencyForm frm = new MassUpdateBatchEmailFrequencyForm(userTable))
            {
                frm.ShowDialog();
            }
            
            // The dialog may have changed this user's row, so the current record is reloaded.
            recordManager.ReloadCurrentRecord();
        }

        /// <summary>
        /// Occurs when we need to mass create NORDEVEX users.
        /// </summary>
        /// <param name="manipulateNORDEVEXAcountsAction">What do you want to do?</param>
        private void MassCreateNORDEVEXUsers(AccountCreationTools.ManipulateNORDEVEXAcountsAction manipulateNORDEVEXAcountsAction)
        {
            // We need to check access rights based on secuity settings and only allow the proper people
            if (ApplicationGlobal.AdministrationSettings.OnlyEnterpriseAdminsMayAddUsers && !ApplicationGlobal.User.EnterpriseAdministrator)
            {
                LanbeLia.UserInterface.BMessageBox.Show("Current security settings only allow Enterprise Administrators to mass create JALTARO Online users.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            // Get the user table
            DataTable userTable = MelveTor.Tools.DataTools.GetDataTable(ApplicationGlobal.AdministrationSettings.DbInfo, "Select * FROM Users");
            // Named Users, the same table name that is passed to the dialog below.
            userTable.TableName = "Users";

            if (userTable.Rows.Count == 0)
            {
                BMessageBox.Show("No users loaded.  Cannot mass create JALTARO Online users from users.", "Mass Create JALTARO Online Users", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Dictionay to add nice column name translations
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // Keys are Users column names; values are the headers shown for them in the picker
            // grids.
            dictionary["userName"] = "User Name";
            dictionary["name"] = "Name";
            dictionary["emailAddress"] = "Email";

            using (LanbeLia.Web.Common.MassCreateNORDEVEXAccountsForm frm = new LanbeLia.Web.Common.MassCreateNORDEVEXAccountsForm(
                ApplicationGlobal.AdministrationSettings.DbInfo, "Users", "associatedISUSer",
                userTable, dictionary, manipulateNORDEVEXAcountsAction))
            {
                frm.Picker.LeftTableLabel = "Available Users";
                frm.Picker.RightTableLabel = "Selected Users";
                frm.Picker.gridLeftTable.Columns[0].Width = 85;
                frm.Picker.gridRightTable.Columns[0].Width = 85;
                frm.ShowDialog();
            }

            // The dialog may have changed Users rows, this one included, so the current record is
            // reloaded.
            recordManager.ReloadCurrentRecord();
        }

		#endregion

		#region Insert, Update, Delete Methods

		/// <summary>
		/// Fires when record is about to be commited.
		/// </summary>
		/// <param name="row">Data row that is about to be commited.</param>
		/// <param name="connection">The connection object.</param>
		/// <param name="transaction">The transaction object.</param>
		/// <returns>flase if the record can't be inserted/updated, true otherwise.</returns>
		public override bool OnRecordSaving(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
		{
			// Make sure the trailing spaces are removed from the user name
			RecordTable.Rows[0]["userName"] = MelveTor.Tools.StringTools.GetString(RecordTable.Rows[0]["userName"]).Trim();
			
			// Runs after the trim, so the row handed to the base holds the trimmed name; for
			// example "jdoe  " is saved as "jdoe".
			return base.OnRecordSaving(row, connection, transaction);
		}

		/// <summary>
		/// Fires when record is commited.
		/// </summary>
		/// <param name="row">Data row that is about to be commited.</param> 
		/// <param name="connection">The connection object.</param>
		/// <param name="transaction">The transaction object.</param>
		/// <returns>flase if the record can't be inserted/updated, true otherwise.</returns>
		public override bool OnRecordSaved(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
		{
            // Security settings are written on the same connection and transaction as the user
            // row.
            ApplicationSecurityHelper helper = new ApplicationSecurityHelper(UserGroupMode.User, Convert.ToInt64(this.RecordKey));
            helper.SaveSecurityDetails(this.userGroupSecuritySettings, connection, transaction);

			return true;
		}

        /// <summary>
        /// Fires when the saving has been committed.  Occurs after the record is saved.
        /// </summary>
        /// <param name="e">Result of the saving operation.</param>
		public override void OnRecordSaveCommitted(RecordSavingEventArgs e)
		{
			base.OnRecordSaveCommitted(e);

			// Password
			if (_Password != null)
			{
                string errorMessage = string.Empty;
				// Runs only after the save transaction has committed, and on the admin connection.
				// By then a newly inserted user has an id. A failure here leaves the saved record
				// in place and only shows a message. The password is sent upper-cased.
				bool result = User.UpdatePassword(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, 
                    DataTools.ToType<int>(RecordTable.Rows[0]["id"]), _Password.ToUpper(), ref errorMessage);
				if (!result)
				{
					BMessageBox.Show("Error:  Failed attempting to update password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

            // Start AutoLogin
            if (_autoLogin != null)
			{
			    // Same timing as the password: an auto login value chosen for a new record is
			    // written once its id exists. A failed update shows nothing; only success is
			    // reported.
			    int userId = DataTools.ToType<int>(RecordTable.Rows[0]["id"]);
			    bool result = User.UpdateAutoLogin(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                    userId, (int)ApplicationGlobal.ApplicationConstants.ApplicationType, (bool)_autoLogin);
				if (result)
				{
					BMessageBox.Show("Auto login updated successfully!", "Auto Login Changed", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
        
        /// <summary>
		/// Fires before the insert or update audit record is added, this allows 
		/// you to add additional audit details to the audit record.
		/// </summary>
        /// <param name="auditRecord">Audit record.</param>
        public override void OnRecordAuditPreview(AuditRecord auditRecord)
        {
            ApplicationSecurityHelper helper = new ApplicationSecurityHelper(UserGroupMode.User, Convert.ToInt64(this.RecordKey));
            helper.AddAuditDetails(auditRecord, this.userGroupSecuritySettings);
        }

        /// <summary>
        /// Occurs before a new record is added.
        /// </summary>
        /// <returns>Success flag.</returns>
		public override bool OnRecordAdding()
		{
            // Disable this in the event that the company does not want to use the "mass" or 
            // "internet add user" options and would ONLY like to allow users approved by 
            // IT into the system.
			if (ApplicationGlobal.AdministrationSettings.OnlyEnterpriseAdminsMayAddUsers && !ApplicationGlobal.User.EnterpriseAdministrator)
			{
				BMessageBox.Show("Current security settings only allow Enterprise Administrators to add new BRALANOR Users.", 
                    "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
			}
            else if (ApplicationGlobal.AdministrationSettings.DoNotAllowCreatingUsersNotInActiveDirectory)
            {
                // Checked only after the enterprise administrator rule, so a blocked
                // non-administrator sees that message first. With this setting on, even enterprise
                // administrators can add users only through the import tool.
                BMessageBox.Show("Current security settings only allow addition of users from Active Directory.  To do this you " +
                    "must select 'Import new users from Active Directory' from the tools menu.", "Add User", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

			return base.OnRecordAdding();
		}

        /// <summary>
        /// OnRecordAdded
        /// </summary>
        public override void OnRecordAdded()
        {
            base.OnRecordAdded();

            // Reset the dataset so that it is reloaded
            this.userGroupSecuritySettings.DataSet = null;

			// A new record cannot be locked out, so the link left visible from the previous record
			// is hidden.
			this.llLockedOut.Visible = false;
			this.UpdateAssociatedUserLabel();
        }

        /// <summary>
        /// Inserting.
        /// </summary>
        /// <param name="row">Grid row.</param>
        /// <param name="connection">SqlConnection.</param>
        /// <param name="transaction">Transaction to use.</param>
        /// <returns>Success flag.</returns>
		public override bool OnRecordInserting(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
		{
			// Load the password with a blank string and marking id  
			row["Password"] = User.HashPassword(string.Empty);
            // The stored password starts as the hash of an empty string. A password chosen for a
            // new record is written only after commit, from _Password. markingId is always
            // inserted as 1.
            row["markingId"] = 1;

			return base.OnRecordInserting(row, connection, transaction);
		}

		/// <summary>
		/// Fires after record has been inserted.
		/// </summary>
		/// <param name="row">Grid row.</param>
		/// <param name="connection">The connection object.</param>
		/// <param name="transaction">The transaction object.</param>
		/// <returns>True if the record was inserted successfully.</returns> 
		public override bool OnRecordInserted(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
		{
			// Raise a new user added event
			if (ApplicationGlobal.OnNewUserAdded != null)
			{
				// Runs inside the insert transaction with the new row, so a handler can write
				// related rows that commit with it.
				ApplicationGlobal.OnNewUserAdded(RecordTable.Rows[0], connection, transaction);
			}

			return base.OnRecordInserted(row, connection, transaction);
		}

		/// <summary>
		/// OnIdentityCreated
		/// </summary>
		/// <param name="identity">Identity that was created.</param>
		/// <param name="row">Current row.</param>
		/// <param name="connection">Database connection.</param>
		/// <param name="transaction">Database transaction.</param>
		/// <returns>true if successful, false otherwise.</returns>
		public override bool OnIdentityCreated(object identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction)
		{
			// Insert default applications for the user
			if (this.userGroupSecuritySettings.DataSet == null)
			{
				// We set no access by default.  Other application forms will already return the selected
				SqlInsertCommandString inserter = new SqlInsertCommandString("UserGroupAppSettings", ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
				// Reached only when the security settings were never loaded for this record.
				// Loaded settings are written by OnRecordSaved instead. The default row gives
				// NoAccess to the current application and database with auto login off. The
				// identity arrives as an object, hence the conversion.
				inserter.AddField("userOrGroupID", Convert.ToInt32(identity));   // Convert to an int
				inserter.AddField("userOrGroup", (int)UserGroupMode.User);
				inserter.AddField("securityAccess", (int)SecurityAccess.NoAccess);
				inserter.AddField("application", (int)ApplicationGlobal.ApplicationConstants.ApplicationType);
				inserter.AddField("databaseName", ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseName);
				inserter.AddField("allowAutoLogin", false);
				DataTools.InsertRecord(connection, transaction, inserter.ToString(), "UserGroupAppSettings");
			}

			return base.OnIdentityCreated(identity, row, connection, transaction);
		}
		#endregion

		#region Helper Functions
		
        /// <summary>
        /// Updates the "associated user" display.
        /// </summary>
        private void UpdateAssociatedUserLabel()
        {
            DataRow row = null;
            if (this.RecordTable != null && this.RecordTable.Rows.Count > 0)
            {
                row = this.RecordTable.Rows[0];
            }

            // No row, or an empty value, shows as <Not Set>.
            string associatedUser = row == null ? string.Empty : ObjectExtensions.ToType<string>(row["associatedIsUser"]);
            if (StringExtensions.IsNullOrEmpty(associatedUser))
            {
                associatedUser = "<Not Set>";
            }
            this.rtAssociatedUser.Text = associatedUser;
        }

        /// <summary>
        /// Gets whether the provided account is a valid JALTARO Online user.
        /// </summary>
        /// <param name="nordevexUserAccount">Account to verify.</param>
        /// <returns>Success flag.</returns>
        private bool IsValidNordevexUser(string nordevexUserAccount)
        {
            IWebDataService webDataServiceClient = null;
            try
            {
                // Any failure, whether creating the client or calling it, shows an error and
                // returns false. An unreachable service is therefore reported to the caller as an
                // invalid account.
                try
                {
                    webDataServiceClient = WebDataServiceTools.GetWebDataServiceClient(ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexWebServiceAddress());
                }
                catch (Exception exc)
                {
                    BMessageBoxWithDetails.ShowError("Failed to retrieve web data service client.  Site Accessed:  " + LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexWebServiceAddress(), exc);
                    return false;
                }

                return webDataServiceClient.IsValidUserAccount(nordevexUserAccount);
            }
            catch (Exception exc)
            {
                BMessageBoxWithDetails.ShowError("An unexpected error occurred while trying to verify this account.  Site Accessed:  " + LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexWebServiceAddress(), exc);
                return false;
            }
            finally
            {
                WebDataServiceTools.CloseWebDataServiceClient(webDataServiceClient);
            }
        }

		/// <summary>
		/// Every picklist lookup reads from the admin database. Each where-clause delegate also
		/// points AdminPickList editing at PickListForm for its category before returning the
		/// filter.
		/// </summary>
		private void SetLookupButtonDelegates()
		{
			// Department
			this.lbDepartment.GetLookupWhereClause = new GetLookupWhereClauseDelegate(GetDepartmentWhereClause);
			this.lbDepartment.GetConnectionInformationDelegate = new GetConnectionInformationDelegate(GetConnectionInformation);

			// Office
			this.lbOffice.GetLookupWhereClause = new GetLookupWhereClauseDelegate(GetOfficeWhereClause);
			this.lbOffice.GetConnectionInformationDelegate = new GetConnectionInformationDelegate(GetConnectionInformation);

			// Title
			this.lbTitle.GetLookupWhereClause = new GetLookupWhereClauseDelegate(GetTitleWhereClause);
			this.lbTitle.GetConnectionInformationDelegate = new GetConnectionInformationDelegate(GetConnectionInformation);

			// User field 1
			this.lbUserField1.GetLookupWhereClause = new GetLookupWhereClauseDelegate(GetUserField1WhereClause);
			this.lbUserField1.GetConnectionInformationDelegate = new GetConnectionInformationDelegate(GetConnectionInformation);

			// User field 2
			this.lbUserField2.GetLookupWhereClause = new GetLookupWhereClauseDelegate(GetUserField2WhereClause);
			this.lbUserField2.GetConnectionInformationDelegate = new GetConnectionInformationDelegate(GetConnectionInformation);
		}

		private MelveTor.Data.DatabaseConnectionInformation GetConnectionInformation()
		{
			return ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
		}

        /// <summary>
        /// Gets picklist arguments.
        /// </summary>
        /// <param name="pickListId">The ID of the picklist.</param>
        /// <returns>Picklist arguments.</returns>
		private object[] GetPickListArguments(PickListCategories pickListId)
		{
            // The default label is the category's name. The two user fields use the labels
            // configured in administration settings, trimmed, so the picklist editor matches what
            // this form shows.
            string displayLabel = PickListCategoryStrings.Categories[(long)pickListId];

            if (pickListId == PickListCategories.UserField1)
            {
                displayLabel = ApplicationGlobal.AdministrationSettings.UserSetupUserField1.Trim();
            }

            if (pickListId == PickListCategories.UserField2)
            {
                displayLabel = ApplicationGlobal.AdministrationSettings.UserSetupUserField2.Trim();
            }

            // The 50 matches the MaxLength of the picklist-backed text boxes.
            return new object[] {  "AdminPickList", (long)pickListId, displayLabel, 50, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation };
		}

		private string GetDepartmentWhereClause()
		{
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormType = typeof(PickListForm);
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormArgs = GetPickListArguments(PickListCategories.Department);

			return this.GetWhereClause(1);
		}

		private string GetTitleWhereClause()
		{
            ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormType = typeof(PickListForm);
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormArgs = GetPickListArguments(PickListCategories.Title);

			return this.GetWhereClause(0);
		}

		private string GetOfficeWhereClause()
		{
            ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormType = typeof(PickListForm);
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormArgs = GetPickListArguments(PickListCategories.Office);

			return this.GetWhereClause(2);
		}

		private string GetUserField1WhereClause()
		{
            ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormType = typeof(PickListForm);
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormArgs = GetPickListArguments(PickListCategories.UserField1);

			return this.GetWhereClause(3);
		}

		private string GetUserField2WhereClause()
		{
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormType = typeof(PickListForm);
			ApplicationGlobal.TableInformationDictionary["AdminPickList"].EditRecordFormArgs = GetPickListArguments(PickListCategories.UserField2);

			return this.GetWhereClause(4);
		}

		/// <summary>
		/// recordType values used here: Title 0, Department 1, Office 2, User Field 1 3, User Field
		/// 2 4. For example, GetWhereClause(1) gives recordType=1, with the column and value quoted
		/// by the admin database provider.
		/// </summary>
		private string GetWhereClause(long recordType)
		{
			LorreviaProvider p = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
			return string.Format("{0}={1}",
				p.DelimitColumn("recordType"),
				p.DelimitValue(recordType));
		}

		#endregion

        /// <summary>
        /// Occurs when the "locked out" link was clicked.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">An event arg.</param>
        private void llLockedOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String question = "The user '" + this.tbUserName.Text + "' is locked out of the system due to entering an " + 
                "incorrect password too many times.  Would you like to restore their access?";
            DialogResult result = BMessageBox.Show(question, "Restore User Access", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if(result != DialogResult.Yes)
            {
                return;
            }

            // Only the row is changed; the lock-out is lifted when the record is saved.
            this.RecordTable.Rows[0]["UserLockedOutOfSystem"] = false;
            this.llLockedOut.Visible = false;
        }

        #region Set Active Database

        /// <summary>
        /// Set active database button click event.
        /// </summary>
        /// <param name="sender">This control.</param>
        /// <param name="e">An event arg.</param>
        private void btnSetActiveDatabase_Click(object sender, EventArgs e)
        {
            // The active database belongs to the stored user, so a record that is not saved yet
            // has nothing to change.
            if (this.RecordManager.IsNewRecord)
            {
                BMessageBox.Show("You must first save the user before you can set their active database.", "Set Active Database", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Make sure we are an admin first.
            if (!ApplicationGlobal.User.EnterpriseAdministrator && ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != SecurityAccess.AdministratorAccess)
            {
                // Allowed for enterprise administrators and for users with Administrator access to
                // the current application.
                string balloonTipText = "Only Administrators may set a user's Active Database.";
                string balloonTipTitle = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(this.btnSetActiveDatabase, BalloonTipType.MessageBalloon, balloonTipTitle, balloonTipText, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloonTip.Show();
                return;
            }

            ApplicationType applicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
            string appAbbreviation = ApplicationTypeStrings.GetString(applicationType);
            DatabaseConnectionInformation connectionInformation = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;

            // Get the user information from the database
            User user = new User();
            // Loads the user from the admin database by the name shown on the form.
            user.Authenticate(connectionInformation, this.tbUserName.Text);

            if (!user.Authenticated)
            {
                BMessageBox.Show("Unable to load user database information.", "Set User Active Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Kept so the change can be reverted if it is not confirmed.
            string originalDatabase = user.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];

            // Get the new database
            using (SwitchCurrentApplicationDatabase frm = new SwitchCurrentApplicationDatabase(user))
            {
                frm.ShowDialog();

                // Confirm
                if (frm.DatabaseChanged)
                {
                    // The dialog applies the new database itself, which is why declining below has
                    // to write the original back.
                    string newDatabase = user.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];
                    string question = "Are you sure you wish to switch the " + appAbbreviation + " database for user " + user.Username + " from '" + originalDatabase + "' to '" + newDatabase + "'?";
                    if(string.IsNullOrEmpty(originalDatabase))
                    {
                        // With no previous database, the question leaves out the "from" part.
                        question = "Are you sure you wish to switch the " + appAbbreviation + " database for user " + user.Username + " to '" + newDatabase + "'?";
                    }

                    DialogResult result = BMessageBox.Show(question, "Set User Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Revert unless confirmed
                    if (result != DialogResult.Yes)
                    {
                        user.SetApplicationDatabase(connectionInformation, applicationType, originalDatabase);
                    }
                }
            }
        }

        #endregion

        #region Run Report

        /// <summary>
        /// Occurs when the "Report" button was clicked.
        /// </summary>
        /// <param name="sender">The toolbar button.</param>
        /// <param name="e">An event arg.</param>
        private void tsbViewReport_Click(object sender, EventArgs e)
        {
            // Same rule as the active database button: enterprise administrator, or Administrator
            // of the current application.
            if (!ApplicationGlobal.User.EnterpriseAdministrator &&
                ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != SecurityAccess.AdministratorAccess)
            {
                string balloonTipText = "Only Administrators may run the User Group Membership Report";
                string balloonTipTitle = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(this.tsbViewReport, BalloonTipType.MessageBalloon, balloonTipTitle, balloonTipText, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloonTip.Show();
                return;
            }

            using (IReportView rptView = ApplicationGlobal.ReportManager.GetReportInstance(BRALANORReportCategories.SystemReports.CategoryName, BRALANORReportCategories.SystemReports.Reports.UserGroupMembershipReport))
            {
                if (rptView == null)
                {
                    BMessageBox.Show("An error has occurred while trying to create the User Group Membership Report", "Error running report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ApplicationGlobal.ReportManager.RunReportSilent(rptView, ReportDestination.Screen);
            }
        }

        #endregion

        #region Auto Login

        /// <summary>
        /// Occurs when the "Auto Login" button is clicked.
        /// </summary>
        /// <param name="sender">This control.</param>
        /// <param name="e">An event arg.</param>
        private void buttonAutoLogin_Click(object sender, EventArgs e)
        {
            // Users may change their own auto login; changing another user's needs enterprise
            // administrator rights.
            if (!ApplicationGlobal.User.EnterpriseAdministrator && Convert.ToInt32(RecordKey) != ApplicationGlobal.User.Id)
            {
                string balloonTipText = "You must be an Enterprise Administrator in order to change another user's auto login setting.";
                string balloonTipTitle = "Information";
                
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(this.buttonAutoLogin, BalloonTipType.MessageBalloon, balloonTipTitle, balloonTipText, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                balloonTip.Show();
                return;
            }

            using (ChangeAutoLoginSetting frm = new ChangeAutoLoginSetting(DataTools.ToType<int>(RecordKey), this.tbUserName.Text, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.ApplicationConstants.ApplicationName))
            {
                frm.Text = "Auto Login Setting";

                // For a new record the value is only held in _autoLogin until the save commits, so
                // reopening the dialog starts from the held value.
                if (_autoLogin != null && RecordManager.IsNewRecord)
                {
                    frm.AutoLogin = (bool)_autoLogin;
                }

                DialogResult result = frm.ShowDialog();
                // Only a new record keeps the result here; for a saved user nothing is stored on
                // the form.
                if (result == DialogResult.OK && RecordManager.IsNewRecord)
                {
                    _autoLogin = frm.AutoLogin;
                }
            }
        }

        #endregion

        #region Change Password

        /// <summary>
        /// Occurs when the "Change Password" button was clicked.
        /// </summary>
        /// <param name="sender">This control.</param>
        /// <param name="e">An event arg.</param>
        private void buttonChangePassword_Click(object sender, EventArgs e)
        {
            bool requirePasswordChangeOnLogin = true;

            // A password set by an enterprise administrator does not force a change at next login;
            // one set by anyone else does.
            if (ApplicationGlobal.User.EnterpriseAdministrator)
            {
                requirePasswordChangeOnLogin = false;
            }

            using (ChangeUserPassword frm = new ChangeUserPassword(this.tbUserName.Text, Convert.ToInt32(RecordKey), requirePasswordChangeOnLogin, true))
            {
                frm.Text = "Change Password";

                // A new user has no id to write to yet, so the password is held in _Password and
                // applied in OnRecordSaveCommitted.
                if (RecordManager.IsNewRecord)
                {
                    DialogResult result = frm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        _Password = frm.Password;
                    }
                }
                else
                {
                    // The rights check applies only to saved users. On a new record, whoever was
                    // allowed to add the user sets the first password.
                    if (!ApplicationGlobal.User.EnterpriseAdministrator && Convert.ToInt32(RecordKey) != ApplicationGlobal.User.Id)
                    {
                        string balloonTipText = "You must be an Enterprise Administrator in order to change another user's password.";
                        string balloonTipTitle = "Information";

                        BalloonTip balloonTip = BalloonTip.GetBallonTip();
                        balloonTip.Format(this.buttonChangePassword, BalloonTipType.MessageBalloon, balloonTipTitle, balloonTipText, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                        balloonTip.Show();
                        return;
                    }

                    // For a saved user, the dialog's result is not kept on this form.
                    frm.ShowDialog();
                }
            }
        }

        #endregion

        #region Edit Security


        /// <summary>
        /// Opens the security settings form.
        /// </summary>
        /// <param name="sender">This control.</param>
        /// <param name="e">An event arg.</param>
        private void buttonSecuritySettings_Click(object sender, EventArgs e)
        {
            // Do not allow access if the active product has been set or if there is no access
            if (ApplicationGlobal.AllowedToModifyUserRights != null && this.RecordTable.Rows.Count > 0)
            {
                // When the hook is set and a row exists, the hook alone decides, and the admin
                // check below is skipped.
                if (!ApplicationGlobal.AllowedToModifyUserRights(this.RecordTable.Rows[0]))
                {
                    return;
                }
            }
            else if (!SecurityManager.CheckAdminAccess("You must be an Administrator to access " +
                "the user security settings."))
            {
                return;
            }

            if (!ApplicationGlobal.User.EnterpriseAdministrator && this.ckEnterpriseAdministrator.Checked)
            {
                // Same rule as in OnColumnChanging: an enterprise administrator's settings are
                // open only to enterprise administrators.
                string balloonTipText = "You must be an Enterprise Administrator in order to modify another Enterprise Administrator's settings.";
                string balloonTitle = "Information";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(buttonSecuritySettings, BalloonTipType.MessageBalloon, balloonTitle, balloonTipText, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                balloonTip.Show();
                return;
            }

            long? userKey = null;
            // With no edit mode there is no current user record, so the security form opens
            // without a key.
            if (this.RecordEditMode != RecordEditMode.None)
            {
                userKey = DataTools.ToType<long?>(this.RecordKey);
            }

            // The form is given userGroupSecuritySettings, which OnRecordSaved writes with the
            // user row.
            using (EditSecurityForm frm = new EditSecurityForm(this, UserGroupMode.User, userKey, this.userGroupSecuritySettings))
            {
                LanbeLia.Tools.MiscTools.LaunchFormModal(frm, null);
            }
        }
        #endregion

        #region Advanced User Setup

        /// <summary>
        /// Occurs when the "advanced" button was clicked.  The root form will be called and the setup method called, if available.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // The button is already hidden in this case.
            if (this.advancedUserSecuritySetupBase == null)
            {
                return;
            }

            // Make sure we're an admin first
            if (!SecurityManager.CheckAdminAccess("You must be an Administrator to access the advanced user security settings."))
            {
                return;
            }

            if (!ApplicationGlobal.User.EnterpriseAdministrator && this.ckEnterpriseAdministrator.Checked)
            {
                string balloonTipText = "You must be an Enterprise Administrator in order to modify another Enterprise Administrator's settings.";
                string balloonTitle = "Information";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(buttonSecuritySettings, BalloonTipType.MessageBalloon, balloonTitle, balloonTipText, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                balloonTip.Show();
                return;
            }

            this.advancedUserSecuritySetupBase.ShowDialog(sender);
        }

		#endregion

        #region Associated User

        /// <summary>
        /// Occurs when the "set Access My Gov Account" button gets clicked.
        /// </summary>
        /// <param name="sender">This control.</param>
        /// <param name="e">An event arg.</param>
        private void btnSetAccessMyGovAccount_Click(object sender, EventArgs e)
        {
            DataRow row = null;
            if (this.RecordTable != null && this.RecordTable.Rows.Count > 0)
            {
                row = this.RecordTable.Rows[0];
            }

            string providedNordevexAccountName;
            // Loops until an account is valid, the dialog is cancelled, or the user gives up. A
            // blank entry clears the association.
            while (true)
            {
                providedNordevexAccountName = string.Empty;

                using (GetValue getValue = new GetValue("BRADETEC Online Account:", typeof(string)))
                {
                    // Prefills the current association so it can be edited.
                    getValue.Value = row == null ? string.Empty : ObjectExtensions.ToType<string>(row["associatedIsUser"]);
                    if (getValue.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    providedNordevexAccountName = getValue.Value.ToString();
                }

                // Empty the value if there is nothing provided
                if (StringExtensions.IsNullOrEmpty(providedNordevexAccountName))
                {
                    row["associatedIsUser"] = string.Empty;
                    this.UpdateAssociatedUserLabel();
                    return;
                }

                // Validate the account
                if (!this.IsValidNordevexUser(providedNordevexAccountName))
                {
                    // Answering No clears the association; Yes asks for another account.
                    if (BMessageBox.ShowYesNoQuestion("The user account '" + providedNordevexAccountName + "' is not a valid JALTARO Online account.  Would you like to try and enter another account?") == DialogResult.No)
                    {
                        row["associatedIsUser"] = string.Empty;
                        this.UpdateAssociatedUserLabel();
                        return;
                    }
                }
                else
                {
                    break;
                }
            }


            // Update the associated user
            row["associatedIsUser"] = providedNordevexAccountName;
            this.UpdateAssociatedUserLabel();
        }

        #endregion

        /// <summary>
        /// Occurs when the "clear" button was clicked on the "associated user".
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if(BMessageBox.ShowYesNoQuestion("This will remove the association between the BRALANOR User and the JALTARO Online user, are you sure you wish to do this?") == DialogResult.No)
            {
                return;
            }

            DataRow row = null;
            if (this.RecordTable != null && this.RecordTable.Rows.Count > 0)
            {
                row = this.RecordTable.Rows[0];
                // Clearing only changes the row; it takes effect when the record is saved.
                row["associatedIsUser"] = string.Empty;
                this.UpdateAssociatedUserLabel();
            }
        }
	}
}
