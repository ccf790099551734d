/*
 * Edits a group record: the name, contact fields and application-specific flag are bound to the
 * record, while membership and security settings are held in two data sets. Those data sets are
 * loaded together on a thread-pool worker each time a record is loaded, added or cancelled.
 * Membership is edited by moving rows between two grids that filter one table by groupID.
 * OnRecordSaved then rewrites the GroupUsers rows and saves the security settings inside the
 * caller's transaction. The audit hooks compare each membership row's original and current groupID
 * to describe additions and removals. Tool menu items run two reports and push a chosen
 * application database to every member, each behind an administrator check.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using MelveTor;
using MelveTor.RecordManagement;
using MelveTor.Reporting;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Settings;
using MelveTor.Threading;
using MelveTor.Tools;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using LanbeLia.Database;

namespace LanbeLia.UserManagement.Forms
{
    /// <summary>
    /// A record editing form for group records.
    /// </summary>
    public class GroupEditForm : RecordForm
    {
        #region Members

        /// <summary>
        /// Holds one row per user, with groupId set where the user belongs to this group and null
        /// otherwise. It stays null until the background load completes, and OnRecordSaved, the
        /// audit hooks and the active-database action each check for that.
        /// </summary>
        private DataSet groupUsersDataSet;

        private System.ComponentModel.IContainer components;
        private BLabel bLabel1;
        private GroupPanel groupPanel1;
        private BTextBox tbPrimaryContact;
        private BLabel label1;
        private GroupPanel groupPanel2;
        private BButton buttonSecuritySettings;
        private BTextBox tbPrimaryEmail;
        private BLabel label2;
        private BTableLayoutPanel tableLayoutPanel1;
        private BLabel label3;
        private BLabel label4;
        private BDataGridViewReadOnly gridInGroup;
        private BPanel panel1;
        private BButton btnRemoveFromGroup;
        private BButton btnAddToGroup;
        private BDataGridViewReadOnly gridNotInGroup;
        private DataGridViewBTextBoxColumn username1;
        private DataGridViewBTextBoxColumn Name1;
        private DataGridViewBTextBoxColumn username2;
        private DataGridViewBTextBoxColumn Name2;
        private BTextBox tbGroupName;
        private BCheckBox ckIsAppSpecificGroup;

        /// <summary>
        /// Shared security settings for the group. The background load fills them, the security
        /// dialog edits them in place, and OnRecordSaved writes them. Setting its DataSet to null
        /// before a reload lets a new load start from blank settings.
        /// </summary>
        private UserGroupSecuritySettings userGroupSecuritySettings = new UserGroupSecuritySettings();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the security access level of the group for the current application.
        /// </summary>
        public SecurityAccess CurrentSecurityAccessLevel
        {
            // Reads the access level from the first application settings row and ignores any
            // further rows. SkipAddingUser uses it to decide whether adding a user with custom
            // settings needs confirmation.
            get
            {
                // With no settings rows loaded, for example before the background load finishes,
                // the enum's default value is returned instead of indexing an empty table.
                if (this.userGroupSecuritySettings.DataSet.UserGroupAppSettings.Count <= 0)
                {
                    return default(SecurityAccess);
                }

                // The stored column is numeric and is cast straight to SecurityAccess, so the
                // stored values must match the enum's members.
                return (SecurityAccess)this.userGroupSecuritySettings.DataSet.UserGroupAppSettings[0].securityAccess;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new instance of the <see cref="GroupEditForm"/> class.
        /// </summary>
        public GroupEditForm()
            : base(true, ApplicationGlobal.TableInformationDictionary["Groups"])
        {
            // Builds the designer layout. Data loading waits for OnRecordLoaded or OnRecordAdded,
            // because RecordKey and RecordEditMode only mean something after the base form has
            // chosen a record.
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Initializes the form after the parent form is Shown.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The designer sets MultiSelect to false on both grids, and these lines override it
            // after the form is shown. The add and remove methods act on every selected row, so
            // several users can move at once.
            this.gridInGroup.MultiSelect = true;
            this.gridNotInGroup.MultiSelect = true;

            // Only enterprise administrators see the application-specific checkbox, but it stays
            // bound, so OnRecordSaving still writes appSpecificGroupApplication from its checked
            // state when it is hidden.
            if (ApplicationGlobal.User.EnterpriseAdministrator)
            {
                this.ckIsAppSpecificGroup.Visible = true;
            }
            else
            {
                this.ckIsAppSpecificGroup.Visible = false;
            }

        }

        /// <summary>
        /// Occurs when the record has been canceled.
        /// </summary>
        /// <param name="e"><see cref="RecordCancellingEventArgs"/> that contains the event data.</param>
        public override void OnRecordCanceled(RecordCancellingEventArgs e)
        {
            // When we cancel we want to reload the users datasets.
            this.userGroupSecuritySettings.DataSet = null;
            // Reloading discards edits made in the grids and the security dialog, because both
            // data sets are replaced by fresh copies from the database.
            this.LoadGroupUsersAsync();
        }

        /// <summary>
        /// Occurs when the a new <see cref="AuditRecord"/> is being generated.
        /// </summary>
        /// <param name="auditRecord">The current <see cref="AuditRecord"/>.</param>
        public override void OnRecordAuditPreview(AuditRecord auditRecord)
        {
            // The preview builds the same details as OnRecordAuditInserting: security changes
            // first, then one membership line per user whose groupId changed.
            var tac = new ApplicationSecurityHelper(UserGroupMode.Group, Convert.ToInt64(this.RecordKey));
            tac.AddAuditDetails(auditRecord, this.userGroupSecuritySettings);

            AddGroupUsersToAuditRecord(auditRecord);
        }

        /// <summary>
        /// A standard record has been loaded from the database.
        /// </summary>
        public override void OnRecordLoaded()
        {
            base.OnRecordLoaded();
            this.userGroupSecuritySettings.DataSet = null;
            this.LoadGroupUsersAsync();
        }

        /// <summary>
        /// Determines whether this instance can delete selected records.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can delete the selected records; otherwise, <c>false</c>.
        /// </returns>
        public override bool AllowRecordDeletion()
        {
            // Defers entirely to the base form; groups add no extra deletion rule.
            return base.AllowRecordDeletion();
        }

        /// <summary>
        /// A DataGridView row is about to queued for deletion.
        /// </summary>
        /// <param name="row">The <see cref="DataRow"/> about to be deleted.</param>
        /// <param name="connection">The <see cref="LorreviaConnection">database connection.</see></param>
        /// <param name="transaction">The <paramref name="connection"/>'s current <see cref="IDbTransaction"/>.</param>
        public override bool OnRecordDeleting(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            // The key is converted to Int32 here, while the other methods use Int64, so it has to
            // fit in a 32-bit integer for the deletes to run.
            int groupId = Convert.ToInt32(this.RecordKey);

            using (LorreviaCommand command = new LorreviaCommand(connection.Provider.DatabaseType, string.Empty, connection, transaction))
            {   // Delete legacy global related records
                // Membership rows are deleted before the group row goes, and all three deletes
                // share the caller's transaction, so a rollback there also restores them.
                command.CommandText = string.Format("DELETE FROM GroupUsers WHERE {0}={1}", connection.Provider.DelimitColumn("groupId"),
                    connection.Provider.DelimitValue(groupId));
                command.ExecuteNonQuery();

                // UserRights stores the group id in its userId column, with userOrGroup set to the
                // Group mode value to tell it apart from a user's rights.
                command.CommandText = string.Format("DELETE FROM UserRights WHERE {0}={1} AND {2}={3}",
                    connection.Provider.DelimitColumn("userId"), connection.Provider.DelimitValue(groupId),
                    connection.Provider.DelimitColumn("userOrGroup"), connection.Provider.DelimitValue((int)UserGroupMode.Group));
                command.ExecuteNonQuery();
            }

            using (LorreviaCommand command = new LorreviaCommand(connection.Provider.DatabaseType, string.Empty, connection, transaction))
            {   // Delete App Specific Security Settings
                // Application-specific settings use the same userOrGroup flag. Filtering on it
                // keeps a user whose id matches this group id from losing their own settings.
                command.CommandText = string.Format("DELETE FROM UserGroupAppSettings WHERE {0}={1} AND {2}={3}",
                    connection.Provider.DelimitColumn("userOrGroupID"), connection.Provider.DelimitValue(groupId),
                    connection.Provider.DelimitColumn("userOrGroup"), connection.Provider.DelimitValue((int)UserGroupMode.Group));
                command.ExecuteNonQuery();
            }

            // Always returns true, so the deletes never stop the base form's delete; an exception
            // from ExecuteNonQuery is the only way they can interrupt it.
            return true;
        }

        /// <summary>
        /// This method should establish dataset links between grid controls and their respective dataset columns.
        /// </summary>
        public override void SetupBinding()
        {
            // The numbers passed to AddDBLink are maximum text lengths: 50 for the name, 200 for
            // the e-mail and 100 for the contact. The checkbox link has no length.
            this.AddDBLink(this.ckIsAppSpecificGroup, "IsAppSpecificGroup");
            this.AddDBLink(this.tbGroupName, "name", 50);
            this.AddDBLink(this.tbPrimaryEmail, "primaryEmail", 200);
            this.AddDBLink(this.tbPrimaryContact, "primaryContact", 100);
        }

        /// <summary>
        /// This method handles any post-save processing for the current editing record
        /// </summary>
        /// <param name="row">The <see cref="DataRow"/> that was saved.</param>
        /// <param name="connection">The <see cref="LorreviaConnection">database connection.</see></param>
        /// <param name="transaction">The <paramref name="connection"/>'s current <see cref="IDbTransaction"/>.</param>
        public override bool OnRecordSaved(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Security settings are saved before membership, using the same connection and
            // transaction, so both are committed or rolled back together.
            var accessRights = new ApplicationSecurityHelper(UserGroupMode.Group, Convert.ToInt64(this.RecordKey));
            accessRights.SaveSecurityDetails(this.userGroupSecuritySettings, connection, transaction);

            // Membership has not been loaded, so it cannot have been changed; keep the stored rows.
            if (this.groupUsersDataSet == null)
            {
                // A null data set means the background load has not finished, for example a save
                // right after a load or cancel. Returning here keeps the existing GroupUsers rows
                // instead of deleting them and reinserting nothing.
                return true;
            }

            // Remove any existing user/group records so that we can add our new ones.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);

            // The provider comes from the admin database settings rather than from the passed
            // connection. The delete still runs on the passed connection and transaction.
            string whereClause = DataTools.CreateWhereClause(provider, "groupId", this.RecordKey);
            string deleteString = string.Format("DELETE FROM GroupUsers WHERE {0}", whereClause);

            // Membership is saved by deleting every row for the group and reinserting the current
            // members, not by applying row-level differences.
            DataTools.DeleteRecord(connection, transaction, deleteString);

            // Save the users of the group.
            foreach (DataRow dataRow in this.groupUsersDataSet.Tables[0].Rows)
            {
                Int32 recId = dataRow["id"].ToType<int>();
                // A null groupId marks a user outside the group. Any non-null value counts as a
                // member, including the placeholder 1 used in Add mode, because the insert writes
                // RecordKey, not the row's value.
                bool isRemoved = dataRow["groupId"] == DBNull.Value || dataRow["groupId"] == null;

                if (!isRemoved)
                {
                    SqlInsertCommandString insert = new SqlInsertCommandString("GroupUsers", ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
                    // Uses RecordKey, which holds the new group's key by the time OnRecordSaved
                    // runs for a new record. Users moved in while in Add mode are therefore linked
                    // to the real id.
                    insert.AddField("groupId", this.RecordKey.ToType<Int64>());
                    insert.AddField("userId", recId);

                    DataTools.InsertRecord(connection, transaction, insert.ToString(), "GroupUsers");
                }
            }

            return true;
        }

        /// <summary>
        /// Occurs before is inserted into the <see cref="LorreviaProviderFactory">database</see>.
        /// </summary>
        /// <param name="auditRecord">The audit record that is about to be inserted.</param>
        /// <param name="connection">The <see cref="LorreviaConnection">database connection.</see></param>
        /// <param name="transaction">The <paramref name="connection"/>'s current <see cref="IDbTransaction"/>.</param>
        public override bool OnRecordAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Builds the same details as the preview, so the stored audit matches what the preview
            // showed. It must run while the membership rows still carry their original versions.
            var tac = new ApplicationSecurityHelper(UserGroupMode.Group, Convert.ToInt64(this.RecordKey));
            tac.AddAuditDetails(auditRecord, this.userGroupSecuritySettings);

            AddGroupUsersToAuditRecord(auditRecord);

            return true;
        }

        /// <summary>
        /// This method handles any pre-save validation for the current editing record.
        /// </summary>
        /// <param name="row">The <see cref="DataRow"/> that was saved.</param>
        /// <param name="connection">The <see cref="LorreviaConnection">database connection.</see></param>
        /// <param name="transaction">The <paramref name="connection"/>'s current <see cref="IDbTransaction"/>.</param>
        public override bool OnRecordSaving(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            string message = string.Empty;
            string title = "Error";
            Control field = null;

            // The uniqueness check runs inside the save transaction against the Groups name
            // column, using the text box's current value. Only a false result is treated as a
            // duplicate.
            bool recordCheck = RecordManager.CheckRecordFieldUnique(
                connection,
                transaction,
                "Groups",
                "name",
                ControlManager.GetValue(tbGroupName).ToString());

            if (ckIsAppSpecificGroup.Checked)
            {
                // The flag is written onto the row before validation. A failed validation
                // therefore still leaves appSpecificGroupApplication changed: the current
                // application type when checked, -1 when not.
                row["appSpecificGroupApplication"] = (int)ApplicationGlobal.ApplicationConstants.ApplicationType;
            }
            else
            {
                row["appSpecificGroupApplication"] = -1;
            }

            // A duplicate name wins over the empty-name check. Only one balloon is shown, anchored
            // to the name box.
            if (!recordCheck)
            {
                message = "Group Name is already in use.";
                field = tbGroupName;
            }
            else if (this.tbGroupName.Text == string.Empty)
            {
                message = "Before you can save the group you must enter a Group Name.";
                field = this.tbGroupName;
            }

            if (message != string.Empty)
            {
                var balloon = BalloonTip.GetBallonTip();
                balloon.Format(field, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomMiddle, BalloonTipIcon.Error);
                balloon.Show();
                // Returning false stops the save. The balloon is the only feedback, and nothing is
                // written.
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method occurs before a new record is saved in the database.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if we should continue the add, otherwise false.
        /// </returns>
        public override bool OnRecordAdding()
        {
            // Defers entirely to the base form; adding a group has no extra precondition.
            return base.OnRecordAdding();
        }

        public override void OnRecordAdded()
        {
            // In Add mode LoadGroupUsersAsync queries with -1, so the grids start from the
            // database's membership for that id, and the security settings start blank.
            base.OnRecordAdded();
            this.userGroupSecuritySettings.DataSet = null;   // Create a blank security settings for a new group.
            this.LoadGroupUsersAsync();
            // New groups default to application-specific. OnRecordSaving turns this into the
            // current application type on save.
            this.ckIsAppSpecificGroup.Checked = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Creates the tools menu.
        /// </summary>
        protected override void CreateToolsDropDownButtons()
        {
            base.CreateToolsDropDownButtons();

            // The menu text uses the application's abbreviation, for example "Set Active XYZ
            // Database", while the item's Name stays a fixed key.
            string applicationName = ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType);
            string setActiveDatabaseText = string.Format("Set Active {0} Database", applicationName);

            // The last string argument of each item is the key OnToolsClick switches on. The two
            // must match exactly, or the click falls through to the base handler.
            ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, setActiveDatabaseText, setActiveDatabaseText, ToolBarImage.UsersDatabaseIcon, "SetActiveDatabase", ToolStripItemDisplayStyle.ImageAndText);
            ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, "View User Group Report", "View User Group Report", ToolBarImage.ReportsGroupSecurityIcon, "RunUserGroupReport", ToolStripItemDisplayStyle.ImageAndText);
            ToolBarButtonBuilder.AddDropDownButtonChild(this.ToolsButton, "View Group Security Summary Report", "View Group Security Summary Report", ToolBarImage.ReportsGroupSecurityIcon, "RunGroupSecuritySummaryReport", ToolStripItemDisplayStyle.ImageAndText);
        }

        /// <summary>
        /// Handles the tools drop down button's click event.
        /// </summary>
        /// <param name="sender">Object that invoked the method.</param>
        /// <param name="e">Event arguments.</param>
        protected override void OnToolsClick(object sender, ToolStripItemClickedEventArgs e)
        {
            string actionString = e.ClickedItem.Name;

            switch (actionString)
            {
                case "SetActiveDatabase":
                    {
                        // Reads the current user's access level for the running application.
                        // Administrator access or enterprise administrator status is needed to
                        // change members' databases.
                        var applicationPermission = ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType];
                        if (ApplicationGlobal.User.EnterpriseAdministrator || applicationPermission == SecurityAccess.AdministratorAccess)
                        {
                            this.SetActiveDatabaseForGroup();
                        }
                        else
                        {
                            BMessageBox.ShowError("Only Administrators may set a user group's Active Database.");
                        }
                        break;
                    }
                case "RunUserGroupReport":
                    {
                        this.RunUserGroupReport();
                        break;
                    }
                case "RunGroupSecuritySummaryReport":
                    {
                        this.RunGroupSecurityReport();
                        break;
                    }
                default:
                    {
                        // Items this form did not add, such as the base form's own tools, go to
                        // the base handler.
                        base.OnToolsClick(sender, e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Enterprise administrators, or users with administrator access to the running
        /// application, may run the summary report. Anyone else gets an error balloon under the
        /// tool strip.
        /// </summary>
        private void RunGroupSecurityReport()
        {
            // must be an Enterprise Administrator or application Administrator
            if (!ApplicationGlobal.User.EnterpriseAdministrator
                    && ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != SecurityAccess.AdministratorAccess)
            {
                string message = "Only Administrators may run the Group Security Report";
                string title = "Error";

                var balloon = BalloonTip.GetBallonTip();
                balloon.Format(this.toolStrip, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloon.Show();
                return;
            }

            // create the report instance
            using (IReportView instance = ApplicationGlobal.ReportManager.GetReportInstance(BRALANORReportCategories.OtherReports.CategoryName,
                BRALANORReportCategories.OtherReports.Reports.GroupSecuritySummaryReport))
            {
                // A null instance means the report manager could not create the report. The user
                // sees a message and nothing runs.
                if (instance == null)
                {
                    BMessageBox.Show("An error has occurred while trying to create the Group Security Report", "Error running report",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Run the report now.
                ApplicationGlobal.ReportManager.RunReportPromptDestination(instance, Population.CustomPopulation, "Run Security Report", "Run", true);
            }
        }

        /// <summary>
        /// Uses the same administrator rule as the security report, then runs the membership report
        /// straight to its default destination with no prompt.
        /// </summary>
        private void RunUserGroupReport()
        {
            // must be an Enterprise Administrator or application Administrator
            if (!ApplicationGlobal.User.EnterpriseAdministrator
                && ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != SecurityAccess.AdministratorAccess)
            {
                string message = "Only Administrators may run the User Group Membership Report";
                string title = "Error";

                var balloon = BalloonTip.GetBallonTip();
                balloon.Format(this.toolStrip, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloon.Show();
                return;
            }

            // create the report instance
            using (IReportView instance = ApplicationGlobal.ReportManager.GetReportInstance(BRALANORReportCategories.SystemReports.CategoryName, BRALANORReportCategories.SystemReports.Reports.UserGroupMembershipReport))
            {
                if (instance == null)
                {
                    BMessageBox.Show("An error has occurred while trying to create the User Group Membership Report", "Error running report", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Run the report now.
                ApplicationGlobal.ReportManager.RunReportSilent(instance, ReportDestination.Default);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Adds one audit detail for each loaded user whose membership changed. It does nothing
        /// when membership was never loaded or has no modified rows.
        /// </summary>
        private void AddGroupUsersToAuditRecord(AuditRecord auditRecord)
        {
            if (this.groupUsersDataSet == null)
            {
                return;
            }

            // Only Modified rows are taken, since membership changes only ever rewrite groupID on
            // existing rows. GetChanges returns null when there are none, which the next check
            // handles.
            DataSet changes = this.groupUsersDataSet.GetChanges(DataRowState.Modified);
            if (changes == null || changes.Tables.Count == 0 || changes.Tables[0].Rows.Count == 0)
            {
                return;
            }

            // The user names are needed before the group user records are deleted.
            foreach (DataRow row in changes.Tables[0].Rows)
            {
                // userId is read but never used. Each detail is keyed by the group id instead.
                Int32 userId = row["id"].ToType<Int32>();
                bool isRemoved = row["groupId"] == DBNull.Value || row["groupId"] == null;

                // A row can be Modified and still unchanged overall. For example, a user added and
                // then removed again goes from null to 1 or RecordKey and back to null. Original
                // and current then both hold DBNull, object.Equals is true, and no detail is
                // written.
                if (!object.Equals(row["groupId", DataRowVersion.Original], row["groupId"]))
                {
                    string userName = row["userName"].ToType<string>().Trim();
                    // The user name is trimmed and wrapped in double quotes, so a detail reads,
                    // for example, "jdoe" removed from Group.
                    userName = "\"" + userName + "\"";

                    // In Add mode RecordKey may not hold a number yet, so the nullable conversion
                    // is used and a null group id can be recorded.
                    long? groupId = DataTools.ToType<long?>(this.RecordKey);

                    if (isRemoved)
                    {
                        AuditDetailItem item = new AuditDetailItem(groupId, this.RecordTableName, "groupUsers", "Group User",
                            userName + " in Group.", userName + " removed from Group.", AuditTypes.UpdateRecord);
                        item.GroupDetailsInPreviewWindow = false;
                        auditRecord.Details.Add(item);
                    }
                    else
                    {
                        AuditDetailItem item = new AuditDetailItem(groupId, this.RecordTableName, "groupUsers", "Group User",
                            userName + " not in Group.", userName + " added to Group.", AuditTypes.UpdateRecord);
                        item.GroupDetailsInPreviewWindow = false;
                        auditRecord.Details.Add(item);
                    }
                }
            }            
        }


        /// <summary>
        /// Loads the group users async.
        /// </summary>
        private void LoadGroupUsersAsync()
        {
            // Clearing the data set first means that, until the worker finishes, saves keep the
            // existing membership and audits skip membership rather than using data from another
            // record.
            this.groupUsersDataSet = null;

            // Add mode has no record key yet, so -1 is passed to the member query in its place.
            long groupId = -1;
            if (this.RecordEditMode != RecordEditMode.Add)
            {
                groupId = Convert.ToInt64(this.RecordKey);
            }

            // The group id goes along as the work argument and comes back to the completion
            // handler, which uses it to drop results for a record that is no longer shown.
            ThreadPool.QueueWorkItem(new ThreadPoolDoWorkEventHandler(threadPoolItem_DoWork), new ThreadPoolRunWorkerCompletedEventHandler(threadPoolItem_RunWorkerCompleted), groupId);
        }

        /// <summary>
        /// Loads the grid and filters out groups that has been removed.
        /// </summary>
        private void LoadGrid()
        {
            // Add mode uses 1 as the group id. AddSelectedToGroup writes the same placeholder, so
            // rows added before the group has a key appear in the in-group view.
            long groupId = 1;
            if (this.RecordEditMode != RecordEditMode.Add)
            {
                groupId = Convert.ToInt64(this.RecordKey);
            }

            // Both views sit over the same table with CurrentRows. Changing a row's groupID
            // therefore moves it from one grid to the other at once, with no rebinding.
            DataView dataView = new DataView(this.groupUsersDataSet.Tables[0], "groupID= '" + groupId.ToString() + "'", "username", DataViewRowState.CurrentRows);
            // Users with no GroupUsers row for this group come back from the outer join with a
            // null groupID and fill the not-in-group grid, sorted by username.
            DataView dataView2 = new DataView(this.groupUsersDataSet.Tables[0], "groupID IS NULL", "username", DataViewRowState.CurrentRows);

            gridInGroup.DataSource = dataView;
            gridNotInGroup.DataSource = dataView2;
        }

        /// <summary>
        /// Removes from group, the selected user.
        /// </summary>
        private void RemoveSelectedFromGroup()
        {
            foreach (DataGridViewRow selectedRow in this.gridInGroup.SelectedRows)
            {
                var rowview = (DataRowView)selectedRow.DataBoundItem;
                // Setting DBNull moves the row to the not-in-group view. It also fires
                // table_ColumnChanged, which puts the form into Edit mode so the change can be
                // saved.
                rowview.Row["groupID"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Adds the selected item to the group.
        /// </summary>
        private void AddSelectedToGroup()
        {
            foreach (DataGridViewRow selectedRow in this.gridNotInGroup.SelectedRows)
            {
                var rowview = (DataRowView)selectedRow.DataBoundItem;
                // SkipAddingUser may ask the user a question for each selected row. A No answer
                // leaves only that row outside the group.
                if (SkipAddingUser(rowview.Row)) { continue; }
                
                else if (RecordEditMode == RecordEditMode.Add)
                {
                    // Add mode writes the placeholder 1 so the row matches LoadGrid's filter.
                    // OnRecordSaved writes the real key instead of this value.
                    rowview.Row["groupID"] = 1;
                }
                else
                {
                    // RecordKey is stored in the row as it is, so the in-group filter must match
                    // it against the same group id that LoadGrid converts to text.
                    rowview.Row["groupID"] = RecordKey;
                }
            }
        }

        /// <summary>
        /// checks the item we are selecting we check to see if they have any custom settings
        /// </summary>
        /// <param name="row">The updating row.</param>
        private bool SkipAddingUser(DataRow row)
        {
            // Returns true only when the user has custom security settings, the group has
            // administrator access, and the user declines the prompt. Every other path returns
            // false and lets the add go ahead.
            long userId = DataTools.ToType<long>(row["id"]);
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
            //get from the database
            //where AccessLevel = SetAccess (custom) and UserOrGroup=0 and UserOrGroupId=current row
            string sqlCommand = string.Format("SELECT COUNT(1) FROM  UserGroupAppSettings WHERE {0}={1} AND {2}={3} AND {4}={5} AND {6} = {7}",
                provider.DelimitColumn("SecurityAccess"),
                provider.DelimitValue((int)SecurityAccess.SetAccess),
                provider.DelimitColumn("userOrGroup"),
                provider.DelimitValue((int)UserGroupMode.User),
                provider.DelimitColumn("userOrGroupId"),
                provider.DelimitValue(userId),
                provider.DelimitColumn("application"),
                provider.DelimitValue((int)ApplicationGlobal.ApplicationConstants.ApplicationType));

            // Any failure, whether in the count query or the prompt, is swallowed and leads to
            // false, so the user is added without a warning.
            try
            {
                int count = DataTools.ExecuteScalar(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, sqlCommand).ToType<int>();
                // Both conditions are needed. For example, with a count of 2 and a group level of
                // AdministratorAccess the user is asked; with the same count and any lower group
                // level the user is added silently.
                if (count > 0 && this.CurrentSecurityAccessLevel == SecurityAccess.AdministratorAccess)
                {
                    if (BMessageBox.Show("Username:  '" + row["userName"].ToString() +"' has Custom Security settings set and the current group you are adding them to has Administrator Access.  This will override the user's settings, do you wish to add this user?", 
                        "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Gets the user group.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <returns>A <see cref="DataSet"/> containing the users for a particular group id.</returns>
        private DataSet GetUserGroup(long groupId)
        {
            // Putting the groupId test in the ON clause rather than in WHERE keeps users outside
            // the group. They still appear, with a null groupId, which is what the not-in-group
            // grid filters on.
            string query = "SELECT {0}, {1}, {2}, {3} FROM Users LEFT OUTER JOIN GroupUsers ON {0} = {4} AND {3} = {5} ORDER BY {1}";
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
            
            string sqlCommand = string.Format(query,
                provider.DelimitColumn("Users", "id"),
                provider.DelimitColumn("Users", "userName"),
                provider.DelimitColumn("Users", "name"),
                provider.DelimitColumn("GroupUsers", "groupId"),
                provider.DelimitColumn("GroupUsers", "userId"),
                provider.DelimitValue(groupId));  

            // Runs a synchronous query on the admin connection. It is called from the thread-pool
            // worker and, when membership has not loaded yet, directly from
            // SetActiveDatabaseForGroup.
            return DataTools.GetDataSet(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, sqlCommand);
        }

        /// <summary>
        /// Sets the active database for group.
        /// </summary>
        private void SetActiveDatabaseForGroup()
        {
            // Flow: make sure membership is loaded, return silently if the group has no members,
            // ask for the target database, confirm, then run the update in a progress dialog on a
            // background worker.
            long groupId = RecordKey.ToType<long>();
           
            DatabaseConnectionInformation adminConnInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
            ApplicationType applicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;

            if (this.groupUsersDataSet == null)
            {
                // When the background load has not finished, membership is fetched here on the UI
                // thread. Tables loaded this way get no ColumnChanged handler.
                this.groupUsersDataSet = GetUserGroup(groupId);
            }

            // skip if no users in group
            if (DataSetExtensions.Select(this.groupUsersDataSet.Tables[0], string.Format("groupId = {0}", groupId)).Length == 0)
            {
                return;
            }

            // An empty result means the dialog was cancelled, and nothing changes.
            string newDBNameLocation = PromptForActiveDb(adminConnInfo, applicationType);
            if (string.IsNullOrEmpty(newDBNameLocation))
            {
                return;
            }

            // Prompt User
            string cfmMessage = string.Format("Are you sure you wish to switch the {0} database for all users in the group to '{1}'?", ApplicationTypeStrings.GetString(applicationType), newDBNameLocation);
            if (BMessageBox.ShowYesNoQuestion(cfmMessage) != DialogResult.Yes)
            {
                return;
            }

            // The chosen name goes to the worker as the first element of the argument array.
            // ActiveDatabase_BackgroundWorker_DoWork reads it back from there.
            using (ProgressDialog progressDialog = new ProgressDialog("Setting active database for all users in group...", "Setting Active Database for User Group", new object[] { newDBNameLocation }))
            {
                progressDialog.DisplayCancelButton = false;
                progressDialog.Style = ProgressBarStyle.Marquee;
                // The marquee stays up for at least 1000, in the units the progress dialog uses
                // for its minimum time, so a fast update still shows the dialog briefly.
                progressDialog.MinimumDisplayTime = 1000;

                // set the code to execute here
                progressDialog.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(ActiveDatabase_BackgroundWorker_DoWork);

                progressDialog.ShowDialog();

                // The worker sets a result only on failure, so a non-null result is shown as the
                // error text.
                if (progressDialog.ProgressWorkerResult != null)
                {
                    BMessageBox.ShowError(DataTools.ToType<string>(progressDialog.ProgressWorkerResult));
                }
            }
        }

        /// <summary>
        /// Reuses the current user's own database switch dialog to pick a name. The switch changes
        /// the current user's database, so the original is restored afterwards. For example,
        /// original A with B chosen returns B and sets the current user back to A.
        /// </summary>
        private string PromptForActiveDb(DatabaseConnectionInformation adminConnInfo, ApplicationType appType)
        {
            string originalUserDb = ApplicationGlobal.User.DatabaseName[appType];
            string newUserDbName = string.Empty; 

            using (SwitchCurrentApplicationDatabase switchDb = new SwitchCurrentApplicationDatabase())
            {
                switchDb.AlwaysHideAdvanced = true;
                // A cancelled dialog returns an empty string before the current user's database is
                // read or restored.
                if (switchDb.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }

                // The choice is read back from the current user's settings, where the dialog
                // stored it, before the restore below.
                newUserDbName = ApplicationGlobal.User.DatabaseName[appType];
            }

            // restore original Current User database
            if (originalUserDb != newUserDbName)
            {
                ApplicationGlobal.User.SetApplicationDatabase(adminConnInfo, appType, originalUserDb);
            }

            return newUserDbName;
        }

        /// <summary>
        /// Returns false when membership is not loaded or when any member fails to authenticate
        /// against the admin connection. Checking every member first means a failure stops the
        /// update before any member is changed.
        /// </summary>
        private bool AuthenticateUsersInGroup(DatabaseConnectionInformation adminConnInfo, long groupId)
        {
            if (this.groupUsersDataSet == null)
            {
                return false;
            }

            foreach (DataRow dataRow in this.groupUsersDataSet.Tables[0].Rows)
            {
                if (dataRow["groupId"].ToType<Int64>() == groupId)
                {
                    User user = new User();
                    user.Authenticate(adminConnInfo, dataRow["userName"].ToType<string>());
                    if (!user.Authenticated)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs when the thread-pool work finishes. It installs the loaded data sets only if they
        /// still belong to the record on screen.
        /// </summary>
        private void threadPoolItem_RunWorkerCompleted(ThreadPoolWorkerEventArgs e)
        {
            // No results leaves both data sets as LoadGroupUsersAsync left them, so membership
            // stays null and its save is skipped.
            if (e.Results == null)
            {
                return;
            }

            if (this.RecordEditMode != RecordEditMode.Add)
            {
                long groupId = (long)e.Argument;

                // The user may have moved to another record while the query ran. Results for an
                // older group id are dropped so they cannot overwrite the current record's
                // membership.
                if (groupId != Convert.ToInt64(this.RecordKey))
                {
                    return;
                }
            }

            // The order inside the array is set by threadPoolItem_DoWork: the membership data set
            // first, then the security settings.
            var data = (object[])e.Results;
            this.groupUsersDataSet = (DataSet)data[0];
            this.userGroupSecuritySettings.DataSet = (UserGroupProgramRightsDataSet)data[1];

            foreach (DataTable table in this.groupUsersDataSet.Tables)
            {
                // The handler is attached only after loading, so filling the table does not mark
                // the record as edited. Later groupID changes from the grids do.
                table.ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged);
            }

            LoadGrid();
        }

        private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Any membership change moves a loaded record into Edit mode so the base form treats
            // it as unsaved. A record being added stays in Add mode.
            if (this.RecordEditMode != RecordEditMode.Add)
            {
                this.RecordEditMode = RecordEditMode.Edit;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and only queries the database. Form state is updated in
        /// threadPoolItem_RunWorkerCompleted.
        /// </summary>
        private void threadPoolItem_DoWork(ThreadPoolWorkerEventArgs e)
        {
            long groupId = (long)e.Argument;
            //load the userGroup data
            DataSet dataSet = GetUserGroup(groupId);
            //load userGroupSecuritySettings
            var accessRights = new ApplicationSecurityHelper(UserGroupMode.Group, groupId);
            UserGroupProgramRightsDataSet userGroupAppSettings = accessRights.LoadDetails();

            // The array order must match the indices read in threadPoolItem_RunWorkerCompleted.
            e.Results = new object[] { dataSet, userGroupAppSettings };
        }

        private void buttonSecuritySettings_Click(object sender, EventArgs e)
        {
            // Users without administrator access get the given message and cannot open the dialog.
            if (!SecurityManager.CheckAdminAccess("You must be an Administrator to access the user security settings."))
            {
                return;
            }

            // In Add mode no key is passed, so the dialog works on settings for a group that does
            // not exist yet. They are saved with the new key in OnRecordSaved.
            long? groupKey = null;
            if (this.RecordEditMode != RecordEditMode.Add)
            {
                groupKey = DataTools.ToType<long?>(this.RecordKey);
            }

            // The shared settings object is passed in, so edits made in the dialog reach the
            // database only when the record is saved.
            using (EditSecurityForm securityForm = new EditSecurityForm(this, UserGroupMode.Group, groupKey, this.userGroupSecuritySettings))
            {
                MiscTools.LaunchFormModal(securityForm, null);
            }
        }

        private void btnRemoveFromGroup_Click(object sender, EventArgs e)
        {
            // Button, double-click and Enter all go through the same two methods, so every entry
            // point gets the same custom-settings check and placeholder handling.
            RemoveSelectedFromGroup();
        }

        private void btnAddToGroup_Click(object sender, EventArgs e)
        {
            AddSelectedToGroup();
        }

        private void gridNotInGroup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            AddSelectedToGroup();
        }

        private void gridInGroup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            RemoveSelectedFromGroup();
        }

        private void gridInGroup_KeyDown(object sender, KeyEventArgs e)
        {
            // When the enter key is pressed remove the username.
            if (e.KeyCode == Keys.Return)
            {
                RemoveSelectedFromGroup();
            }
        }

        private void gridNotInGroup_KeyDown(object sender, KeyEventArgs e)
        {
            // When the enter key is pressed to add the username.
            if (e.KeyCode == Keys.Return)
            {
                AddSelectedToGroup();
            }
        }

        /// <summary>
        /// Runs on the progress dialog's background worker and reads RecordKey and the membership
        /// table from that thread. Setting e.Result signals failure to SetActiveDatabaseForGroup.
        /// </summary>
        private void ActiveDatabase_BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            long groupId = RecordKey.ToType<long>();
            DatabaseConnectionInformation adminConnInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
            ApplicationType applicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
            string newDBNameLocation = ((object[])e.Argument)[0].ToType<string>();

            // All members are authenticated before anything is written, so one failure leaves
            // every member's database unchanged.
            if (!AuthenticateUsersInGroup(adminConnInfo, groupId))
            {
                e.Result = "Unable to load all users' database information.";
                return;
            }

            // set the new application location for all users in this group
            foreach (DataRow dataRow in this.groupUsersDataSet.Tables[0].Rows)
            {
                // Each member is authenticated again to get a User whose application database can
                // be set. Rows outside the group are skipped by the same groupId comparison.
                if (dataRow["groupId"].ToType<Int64>() == groupId)
                {
                    User user = new User();
                    user.Authenticate(adminConnInfo, dataRow["userName"].ToType<string>());
                    user.SetApplicationDatabase(adminConnInfo, applicationType, newDBNameLocation);
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The group name and checkbox sit at the top, the contact panel sits
        /// below them, and a three-column table below that holds the not-in-group grid, the move
        /// buttons and the in-group grid. Both grids bind only the username and name columns and
        /// are created single-select until OnShown.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            this.bLabel1 = new BLabel();
            this.groupPanel1 = new GroupPanel();
            this.buttonSecuritySettings = new BButton();
            this.tbPrimaryEmail = new BTextBox();
            this.label2 = new BLabel();
            this.tbPrimaryContact = new BTextBox();
            this.label1 = new BLabel();
            this.groupPanel2 = new GroupPanel();
            this.tableLayoutPanel1 = new BTableLayoutPanel();
            this.label3 = new BLabel();
            this.label4 = new BLabel();
            this.panel1 = new BPanel();
            this.btnRemoveFromGroup = new BButton();
            this.btnAddToGroup = new BButton();
            this.gridInGroup = new BDataGridViewReadOnly();
            this.username1 = new DataGridViewBTextBoxColumn();
            this.Name1 = new DataGridViewBTextBoxColumn();
            this.gridNotInGroup = new BDataGridViewReadOnly();
            this.username2 = new DataGridViewBTextBoxColumn();
            this.Name2 = new DataGridViewBTextBoxColumn();
            this.tbGroupName = new BTextBox();
            this.ckIsAppSpecificGroup = new BCheckBox();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotInGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = Color.Green;
            this.llHelpVideo.Location = new Point(104, 17);
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = SystemColors.ControlText;
            this.bLabel1.Location = new Point(13, 31);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.RequiredField = true;
            this.bLabel1.Size = new Size(70, 13);
            this.bLabel1.TabIndex = 10;
            this.bLabel1.Text = "Group Name:";
            this.bLabel1.TextAlign = ContentAlignment.TopRight;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupPanel1.Controls.Add(this.buttonSecuritySettings);
            this.groupPanel1.Controls.Add(this.tbPrimaryEmail);
            this.groupPanel1.Controls.Add(this.label2);
            this.groupPanel1.Controls.Add(this.tbPrimaryContact);
            this.groupPanel1.Controls.Add(this.label1);
            this.groupPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Primary Contact Information";
            this.groupPanel1.Location = new Point(13, 56);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new Size(670, 81);
            this.groupPanel1.TabIndex = 11;
            // 
            // buttonSecuritySettings
            // 
            this.buttonSecuritySettings.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonSecuritySettings.BackColor = Color.WhiteSmoke;
            this.buttonSecuritySettings.BackColorOverride = Color.WhiteSmoke;
            this.buttonSecuritySettings.Cursor = Cursors.Arrow;
            this.buttonSecuritySettings.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonSecuritySettings.ForeColor = Color.Black;
            this.buttonSecuritySettings.ForeColorOverride = SystemColors.ControlText;
            this.buttonSecuritySettings.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSecuritySettings.Location = new Point(541, 49);
            this.buttonSecuritySettings.Name = "buttonSecuritySettings";
            this.buttonSecuritySettings.ReadOnly = false;
            this.buttonSecuritySettings.Size = new Size(123, 23);
            this.buttonSecuritySettings.TabIndex = 17;
            this.buttonSecuritySettings.Text = "Security Settings...";
            this.buttonSecuritySettings.UseVisualStyleBackColor = false;
            this.buttonSecuritySettings.Click += new EventHandler(this.buttonSecuritySettings_Click);
            // 
            // tbPrimaryEmail
            // 
            this.tbPrimaryEmail.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbPrimaryEmail.AssociatedLabel = this.label2;
            this.tbPrimaryEmail.BackColor = SystemColors.Window;
            this.tbPrimaryEmail.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbPrimaryEmail.ForeColor = Color.Maroon;
            this.tbPrimaryEmail.Location = new Point(98, 51);
            this.tbPrimaryEmail.Name = "tbPrimaryEmail";
            this.tbPrimaryEmail.ScrollBars = ScrollBars.Vertical;
            this.tbPrimaryEmail.Size = new Size(437, 21);
            this.tbPrimaryEmail.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AssociatedControl = this.tbPrimaryEmail;
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.LightGray;
            this.label2.FlatStyle = FlatStyle.System;
            this.label2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new Point(14, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(78, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Primary E-mail:";
            // 
            // tbPrimaryContact
            // 
            this.tbPrimaryContact.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbPrimaryContact.AssociatedLabel = this.label1;
            this.tbPrimaryContact.BackColor = SystemColors.Window;
            this.tbPrimaryContact.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbPrimaryContact.ForeColor = Color.Maroon;
            this.tbPrimaryContact.Location = new Point(98, 24);
            this.tbPrimaryContact.Name = "tbPrimaryContact";
            this.tbPrimaryContact.ScrollBars = ScrollBars.Vertical;
            this.tbPrimaryContact.Size = new Size(437, 21);
            this.tbPrimaryContact.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AssociatedControl = this.tbPrimaryContact;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.LightGray;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = SystemColors.ControlText;
            this.label1.Location = new Point(4, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(88, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Primary Contact:";
            // 
            // groupPanel2
            // 
            this.groupPanel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupPanel2.Controls.Add(this.tableLayoutPanel1);
            this.groupPanel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Users";
            this.groupPanel2.Location = new Point(12, 143);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new Size(670, 272);
            this.groupPanel2.TabIndex = 14;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = Color.LightGray;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridInGroup, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridNotInGroup, 0, 1);
            this.tableLayoutPanel1.Location = new Point(4, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(660, 242);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.LightGray;
            this.label3.FlatStyle = FlatStyle.System;
            this.label3.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = SystemColors.ControlText;
            this.label3.Location = new Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(299, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Users not in Group";
            // 
            // label4
            // 
            this.label4.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.LightGray;
            this.label4.FlatStyle = FlatStyle.System;
            this.label4.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Location = new Point(358, 3);
            this.label4.Name = "label4";
            this.label4.Size = new Size(299, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Users in Group";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.Controls.Add(this.btnRemoveFromGroup);
            this.panel1.Controls.Add(this.btnAddToGroup);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(308, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(44, 216);
            this.panel1.TabIndex = 4;
            // 
            // btnRemoveFromGroup
            // 
            this.btnRemoveFromGroup.BackColor = Color.WhiteSmoke;
            this.btnRemoveFromGroup.BackColorOverride = Color.WhiteSmoke;
            this.btnRemoveFromGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveFromGroup.ForeColor = Color.Black;
            this.btnRemoveFromGroup.ForeColorOverride = SystemColors.ControlText;
            this.btnRemoveFromGroup.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnRemoveFromGroup.Location = new Point(4, 32);
            this.btnRemoveFromGroup.Name = "btnRemoveFromGroup";
            this.btnRemoveFromGroup.ReadOnly = false;
            this.btnRemoveFromGroup.Size = new Size(37, 23);
            this.btnRemoveFromGroup.TabIndex = 1;
            this.btnRemoveFromGroup.Text = "<";
            this.btnRemoveFromGroup.UseVisualStyleBackColor = false;
            this.btnRemoveFromGroup.Click += new EventHandler(this.btnRemoveFromGroup_Click);
            // 
            // btnAddToGroup
            // 
            this.btnAddToGroup.BackColor = Color.WhiteSmoke;
            this.btnAddToGroup.BackColorOverride = Color.WhiteSmoke;
            this.btnAddToGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddToGroup.ForeColor = Color.Black;
            this.btnAddToGroup.ForeColorOverride = SystemColors.ControlText;
            this.btnAddToGroup.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAddToGroup.Location = new Point(3, 3);
            this.btnAddToGroup.Name = "btnAddToGroup";
            this.btnAddToGroup.ReadOnly = false;
            this.btnAddToGroup.Size = new Size(37, 23);
            this.btnAddToGroup.TabIndex = 0;
            this.btnAddToGroup.Text = ">";
            this.btnAddToGroup.UseVisualStyleBackColor = false;
            this.btnAddToGroup.Click += new EventHandler(this.btnAddToGroup_Click);
            // 
            // gridInGroup
            // 
            this.gridInGroup.AllowUserToAddRows = false;
            this.gridInGroup.AllowUserToDeleteRows = false;
            this.gridInGroup.AllowUserToResizeColumns = false;
            this.gridInGroup.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(236, 245, 251);
            this.gridInGroup.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridInGroup.AutoGenerateColumns = false;
            this.gridInGroup.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridInGroup.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.gridInGroup.BackgroundColor = Color.Silver;
            this.gridInGroup.BorderStyle = BorderStyle.Fixed3D;
            this.gridInGroup.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(207, 221, 240);
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.gridInGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridInGroup.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridInGroup.Columns.AddRange(new DataGridViewColumn[] {
            this.username1,
            this.Name1});
            this.gridInGroup.Dock = DockStyle.Fill;
            this.gridInGroup.EnableHeadersVisualStyles = false;
            this.gridInGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridInGroup.GridColor = Color.Silver;
            this.gridInGroup.Location = new Point(357, 22);
            this.gridInGroup.Margin = new Padding(2);
            this.gridInGroup.MultiSelect = false;
            this.gridInGroup.Name = "gridInGroup";
            this.gridInGroup.ReadOnly = true;
            this.gridInGroup.RowHeadersVisible = false;
            this.gridInGroup.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.Navy;
            this.gridInGroup.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridInGroup.RowTemplate.Height = 18;
            this.gridInGroup.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridInGroup.ShowEditingIcon = false;
            this.gridInGroup.Size = new Size(301, 218);
            this.gridInGroup.TabIndex = 2;
            this.gridInGroup.UseFullCustomPainting = false;
            this.gridInGroup.CellDoubleClick += new DataGridViewCellEventHandler(this.gridInGroup_CellDoubleClick);
            this.gridInGroup.KeyDown += new KeyEventHandler(this.gridInGroup_KeyDown);
            // 
            // username1
            // 
            this.username1.DataPropertyName = "username";
            dataGridViewCellStyle4.ForeColor = Color.White;
            this.username1.DefaultCellStyle = dataGridViewCellStyle4;
            this.username1.FillWeight = 80F;
            this.username1.HeaderText = "User Name";
            this.username1.Name = "username1";
            this.username1.ReadOnly = true;
            // 
            // Name1
            // 
            this.Name1.DataPropertyName = "name";
            this.Name1.HeaderText = "Name";
            this.Name1.Name = "Name1";
            this.Name1.ReadOnly = true;
            // 
            // gridNotInGroup
            // 
            this.gridNotInGroup.AllowUserToAddRows = false;
            this.gridNotInGroup.AllowUserToDeleteRows = false;
            this.gridNotInGroup.AllowUserToResizeColumns = false;
            this.gridNotInGroup.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(236, 245, 251);
            this.gridNotInGroup.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.gridNotInGroup.AutoGenerateColumns = false;
            this.gridNotInGroup.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridNotInGroup.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.gridNotInGroup.BackgroundColor = Color.Silver;
            this.gridNotInGroup.BorderStyle = BorderStyle.Fixed3D;
            this.gridNotInGroup.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(207, 221, 240);
            dataGridViewCellStyle6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.gridNotInGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.gridNotInGroup.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNotInGroup.Columns.AddRange(new DataGridViewColumn[] {
            this.username2,
            this.Name2});
            this.gridNotInGroup.Dock = DockStyle.Fill;
            this.gridNotInGroup.EnableHeadersVisualStyles = false;
            this.gridNotInGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridNotInGroup.GridColor = Color.Silver;
            this.gridNotInGroup.Location = new Point(2, 22);
            this.gridNotInGroup.Margin = new Padding(2);
            this.gridNotInGroup.MultiSelect = false;
            this.gridNotInGroup.Name = "gridNotInGroup";
            this.gridNotInGroup.ReadOnly = true;
            this.gridNotInGroup.RowHeadersVisible = false;
            this.gridNotInGroup.RowLineCount = 1;
            dataGridViewCellStyle7.BackColor = Color.White;
            dataGridViewCellStyle7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = Color.Navy;
            this.gridNotInGroup.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.gridNotInGroup.RowTemplate.Height = 18;
            this.gridNotInGroup.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridNotInGroup.ShowEditingIcon = false;
            this.gridNotInGroup.Size = new Size(301, 218);
            this.gridNotInGroup.TabIndex = 3;
            this.gridNotInGroup.UseFullCustomPainting = false;
            this.gridNotInGroup.CellDoubleClick += new DataGridViewCellEventHandler(this.gridNotInGroup_CellDoubleClick);
            this.gridNotInGroup.KeyDown += new KeyEventHandler(this.gridNotInGroup_KeyDown);
            // 
            // username2
            // 
            this.username2.DataPropertyName = "username";
            dataGridViewCellStyle8.ForeColor = Color.White;
            this.username2.DefaultCellStyle = dataGridViewCellStyle8;
            this.username2.FillWeight = 80F;
            this.username2.HeaderText = "User Name";
            this.username2.Name = "username2";
            this.username2.ReadOnly = true;
            // 
            // Name2
            // 
            this.Name2.DataPropertyName = "name";
            this.Name2.HeaderText = "Name";
            this.Name2.Name = "Name2";
            this.Name2.ReadOnly = true;
            // 
            // tbGroupName
            // 
            this.tbGroupName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbGroupName.BackColor = SystemColors.Window;
            this.tbGroupName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbGroupName.ForeColor = Color.Maroon;
            this.tbGroupName.Location = new Point(89, 29);
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.ScrollBars = ScrollBars.Vertical;
            this.tbGroupName.Size = new Size(390, 21);
            this.tbGroupName.TabIndex = 16;
            // 
            // ckIsAppSpecificGroup
            // 
            this.ckIsAppSpecificGroup.AutoSize = true;
            this.ckIsAppSpecificGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ckIsAppSpecificGroup.Location = new Point(485, 33);
            this.ckIsAppSpecificGroup.Name = "ckIsAppSpecificGroup";
            this.ckIsAppSpecificGroup.ReadOnly = false;
            this.ckIsAppSpecificGroup.Size = new Size(161, 17);
            this.ckIsAppSpecificGroup.TabIndex = 18;
            this.ckIsAppSpecificGroup.Text = "Is Application Specific Group";
            this.ckIsAppSpecificGroup.UseVisualStyleBackColor = true;
            // 
            // GroupEditForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(694, 468);
            this.Controls.Add(this.ckIsAppSpecificGroup);
            this.Controls.Add(this.tbGroupName);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bLabel1);
            this.Name = "GroupEditForm";
            this.ShowTools = true;
            this.Text = "Groups";
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.tbGroupName, 0);
            this.Controls.SetChildIndex(this.ckIsAppSpecificGroup, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotInGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
