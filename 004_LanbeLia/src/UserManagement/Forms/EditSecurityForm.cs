/*
 * Edits one user's or one group's security for the current application type: an overall access
 * level chosen by radio buttons, plus per-item rights grouped by category. The constructor wires
 * the controls and calls LoadDataAsync. LoadDataAsync either reuses the dataset already held in
 * dataSettings or loads one on a background worker that stores it there. Both paths end in
 * UpdateDisplay, which makes sure an app-settings row exists, binds the master/detail grids and,
 * for users only, queries group memberships to show warnings and a per-item group-access column.
 * Check edits, Check All and copying from another record all write hasAccess straight into
 * SecurityRightsTemp rows, found by id in dataSettings.DataSet. A ColumnChanged handler then marks
 * the record as modified. groupSecuritySource maps each item to the names of the groups that grant
 * it and feeds the note label as the selection moves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.RecordManagement;
using MelveTor.TableViewInformation;
using MelveTor.Reporting;
using MelveTor.Reporting.Options;
using User = MelveTor.Security.User;

namespace LanbeLia.UserManagement.Forms
{
    /// <summary>
    /// Child form of a record view whose RecordTable row 0 supplies the name shown at the top and,
    /// for users, the enterpriseadmin flag read while building warnings and copying settings.
    /// </summary>
    public class EditSecurityForm : RecordChildForm
    {
        /// <summary>
        /// Security access value stored when the user may not log in to the application.
        /// </summary>
        private const int NoAccessToApplication = 3;

        /// <summary>
        /// Bound to the SecurityRightCats table and drives gridCategories; its current row picks
        /// which items detailsBindingSource exposes.
        /// </summary>
        private BindingSource masterBindingSource = new BindingSource();
        /// <summary>
        /// Chained to masterBindingSource through a data relation, so gridSecurityItems shows only
        /// the items of the selected category.
        /// </summary>
        private BindingSource detailsBindingSource = new BindingSource();

        /// <summary>
        /// Keeps track of which groups grant access to a particular 
        /// security item.  Used for the current user being edited,
        /// never used for a group.
        /// </summary>
        private Dictionary<UserGroupProgramRightsDataSet.SecurityRightsTempRow, List<string>>
            groupSecuritySource = 
                new Dictionary<UserGroupProgramRightsDataSet.SecurityRightsTempRow, List<string>>();

        /// <summary>
        /// User or Group; this chooses the captions, the name column shown, the search table used
        /// for copying, and whether group-membership checks run at all.
        /// </summary>
        private UserGroupMode mode;
        /// <summary>
        /// May be null; UpdateDisplay then uses 1 as the id of a newly added settings row, and the
        /// copy search adds no exclusion filter.
        /// </summary>
        private long? id;

        /// <summary>
        /// this will not be true when editing rights for a `group`
        /// </summary>
        private bool isMemberOfGroup;

        /// <summary>
        /// Holds the dataset across loads. When it already has a DataSet the worker is skipped, and
        /// every row lookup by id in this form goes through it.
        /// </summary>
        private UserGroupSecuritySettings dataSettings;

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BLabel rtRecordTypeLabel;
        private BReadOnlyField rtUserName;
        private BRadioButton rbAdminAccess;
        private BRadioButton rbCustomAccess;
        private BLabel lbFullAccess;
        private BLinkLabel btnCopySettings;
        private BButton bButton1;
        private BButton bButton2;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewBTextBoxColumn dataGridViewTextBoxColumn1;
        private BPanel panel3;
        private BLabel label3;
        private BButton btnCheckAll;
        private BButton btnUncheckAll;
        private BTableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Item grid. Its columns are groupHasAccess, hasAccess and description in that order, so
        /// hasAccess sits at index 1, which the click handler relies on.
        /// </summary>
        private BDoubleBufferDataGridView gridSecurityItems;
        /// <summary>
        /// Category grid bound to masterBindingSource. Return on it moves focus to the item grid
        /// through OnKeyDown.
        /// </summary>
        private BDoubleBufferDataGridView gridCategories;
        private DataGridViewBTextBoxColumn categoryText;
        private BLabel lbCustomAccess;
        private BLabel lbCategories;
        private BLabel lbSecurityOptions;
        private BLabel lbNoAcesss;
        private BRadioButton rbNoAccess;
        private BWinGroupBox gpCustomAccess;
        private BLabel lbInAdminGroup;
        private BTableLayoutPanel bTableLayoutGroupInfo;
        private BLinkLabel linkViewMembership;
        private BTableLayoutPanel bTableLayoutPanel1;
        private BDoubleBufferDataGridView bDoubleBufferDataGridView1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private DataGridViewBTextBoxColumn dataGridViewBTextBoxColumn1;
        private BDoubleBufferDataGridView bDoubleBufferDataGridView2;
        private DataGridViewBTextBoxColumn dataGridViewBTextBoxColumn2;
        private BLabel bLabel2;
        private BLabel bLabel1;
        private BRadioButton rbDisallowLogin;
        /// <summary>
        /// Read-only column that shows groupHasAccess, set to 1 by LoadGroupSecurity. It is made
        /// visible only for users who belong to groups without any admin override.
        /// </summary>
        private DataGridViewBCheckBoxColumn groupHasAccess;
        private DataGridViewCheckBoxColumn hasAccess;
        private DataGridViewBTextBoxColumn description;
        private BLabel labelGroupSecurity;

        /// <summary>
        /// Builds the form in a fixed order: designer controls, then mode-specific captions, then
        /// radio values and handlers, then text tweaks and bindings, and only then the data load.
        /// The load must come last because UpdateDisplay binds to controls set up in the earlier
        /// steps.
        /// </summary>
        public EditSecurityForm(IRecordView recordView, UserGroupMode mode, long? id, 
            UserGroupSecuritySettings dataSettings)
            : base(recordView)
        {
            // Must run first; each control touched below is created here.
            InitializeComponent();

            this.mode = mode;
            this.id = id;
            this.dataSettings = dataSettings;

            // allows us to set our own columns
            gridSecurityItems.AutoGenerateColumns = false;
            // Without this the grids would add a column for every dataset column next to the
            // designer columns.
            gridCategories.AutoGenerateColumns = false;
          
            // set the link label for copy to actually make sense
            if (mode == UserGroupMode.Group)
            {
                // Group mode only changes captions here; the user wording comes from the designer.
                btnCopySettings.Text = "Copy Security Settings from an existing Group...";

                // and the title
                rtRecordTypeLabel.Text = "Group:";
            }
            
            // set the values
            rbDisallowLogin.Value = NoAccessToApplication;
            // These integer values replace the placeholder strings the designer assigns. They are
            // what the bound securityAccess column stores: 3 for disallowed login, and the
            // SecurityAccess enum values for the other three choices.
            rbNoAccess.Value = (int)User.SecurityAccess.Restricted;
            rbAdminAccess.Value = (int)User.SecurityAccess.AdministratorAccess;
            rbCustomAccess.Value = (int)User.SecurityAccess.Normal;
            
            // handle our prepaint event
            gridCategories.RowPrePaint += new DataGridViewRowPrePaintEventHandler(gridCategories_RowPrePaint);

            // add handler so that we can copy user settings to this user/group
            btnCopySettings.LinkClicked += new LinkLabelLinkClickedEventHandler(btnCopySettings_LinkClicked);

            // eventhandler for viewing group membership of user
            linkViewMembership.LinkClicked += new LinkLabelLinkClickedEventHandler(linkViewMembership_LinkClicked);

            // eventhandler for selection changed
            gridSecurityItems.SelectionChanged += new EventHandler(gridSecurityItems_SelectionChanged);

            // Prevent Global Admins from turning off admin rights for themselves.
            // Only workflow design is affected by this.  Enabling this for other applications has negative impact.
            if (((ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.WorkflowDesignAdmin) &&
                !ApplicationGlobal.User.EnterpriseAdministrator &&
                ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] !=
                User.SecurityAccess.AdministratorAccess))
            {
                // Applies only in the workflow design admin application. A signed-in user who is
                // neither an enterprise admin nor an administrator of this application cannot
                // grant full administrator access.
                rbAdminAccess.Enabled = false;
            }

            // Runs once. A second call would append the " For ..." suffix again, because it builds
            // on the current text.
            UpdateControlText();
            // Binds the grids to the still-empty binding sources so they fill in as soon as
            // UpdateDisplay assigns the dataset.
            SetBindings();

            // Start loading data (to be completed on RunWorkerCompleted)

            LoadDataAsync();
        }

        /// <summary>
        /// Puts the display name of the current application type into two radio captions. For
        /// example, if GetString returns "Reports", "Disallow Login to Application" becomes
        /// "Disallow Login to Reports" and "Custom Access" becomes "Custom Access For Reports".
        /// </summary>
        private void UpdateControlText()
        {
            string applicationText = "Application";

            applicationText = 
                ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType);

            rbDisallowLogin.Text = rbDisallowLogin.Text.Replace("Application", applicationText);
            rbCustomAccess.Text = rbCustomAccess.Text + " For " + applicationText;
        }
        
        /// <summary>
        /// Sets the Visible property for the warning labels and link label 
        /// if the given user belongs to a User / member of groups that
        /// can grant this user more or different security that what they
        /// are currently being assigned.
        /// </summary>
        private void SetWarningVisibilityBasedOnGroupMembership()
        {
            // warn is true only for enterprise admins. Once set, it suppresses the group-based
            // wording and the group-access column below.
            bool warn = false;
            bool inAdminGroup = false;
            
            // Every warning control is hidden first, and each branch below only turns controls
            // back on, so the result depends only on this call's inputs.
            bTableLayoutGroupInfo.Visible = false;
            linkViewMembership.Visible = false;
            groupHasAccess.Visible = false;
            labelGroupSecurity.Visible = false;
            
            // are we an enterprise administrator based on the current rows property?
            if (DataTools.ToType<bool>(RecordView.RecordTable.Rows[0]["enterpriseadmin"]))
            {
                // Enterprise-admin rights override everything on this form, so this note takes
                // priority over any group note set further down.
                lbInAdminGroup.Text = "**NOTE:  This user is an enterprise administrator " +
                    "and consequently the settings below will be ignored.";

                warn = true;
            }

            // enterprise admins are already warned that this will just be ignored
            if (warn)
            {
                // Shown now so the enterprise note stays visible even if the membership query
                // fails and the method returns early.
                bTableLayoutGroupInfo.Visible = true;
            }

            // see if we can find what user groups we are part of
            DataTable dt = GetUserGroupMembership();

            // A null table means the membership query threw. isMemberOfGroup then keeps its
            // earlier value, false on first use, so LoadGroupSecurity does nothing.
            if (dt == null)
            {
                // obviously something bad list giving up
                return;
            }

            // see if we found a group with full administrator access
            DataRow[] adminRows =
                dt.Select(
                    "securityAccess=" +
                    DataTools.ToType<int>(User.SecurityAccess.AdministratorAccess).ToString());

            // Rows whose securityAccess equals the administrator enum value; the filter string
            // compares that column with the enum cast to an integer.
            int adminCount = adminRows.Length;
            
            // One row per group the user belongs to that has a settings row for this application.
            int groupCount = dt.Rows.Count;

            // adminRows is a subset of the table's rows, so inAdminGroup true implies
            // isMemberOfGroup true.
            inAdminGroup = (adminCount > 0);
            isMemberOfGroup = groupCount > 0;
            
            // we've already notified, or there are no groups?
            if (warn == false && isMemberOfGroup == false && inAdminGroup == false)
            {
                // Nothing to say: not an enterprise admin and in no group with settings for this
                // application, so the panel stays hidden.
                return;
            }

            // Reached when warn is true or when the user is in at least one group.
            bTableLayoutGroupInfo.Visible = true;

            // Because inAdminGroup implies membership, this amounts to a test of isMemberOfGroup.
            if (inAdminGroup || isMemberOfGroup)
            {
                // The membership report link appears whenever groups exist, even for enterprise
                // admins whose note text stays unchanged.
                linkViewMembership.Visible = true;

                // check if we are in a group with admin rights

                // we can just ignore everything if being in a group with admin rights
                if (warn == false)
                {
                    // An admin group wins over plain membership. For example, with three groups of
                    // which one is admin, the admin wording is shown and the group column below
                    // stays hidden.
                    if (inAdminGroup)
                    {
                        lbInAdminGroup.Text = "**NOTE:  This user is a member of a User Group that " +
                            "has Full Admistrator Access to this application.";
                    }
                    else
                    {
                        lbInAdminGroup.Text = "**NOTE:  This user is a member of a User Group for this " +
                            "application which may grant additional security rights than you assign here.";
                    }
                }
            }
            
            // do we need to add the group access columns?
            if (isMemberOfGroup && warn == false && inAdminGroup == false)
            {
                // Per-item group access is shown only when it can still matter: the user is in
                // groups, is not an enterprise admin and is not in an admin group.
                groupHasAccess.Visible = true;
                labelGroupSecurity.Visible = true;
            }
        }

        /// <summary>
        /// Queries the admin database for the securityAccess value of every group that contains
        /// this user and has a settings row for the current application type. It returns null when
        /// the query throws.
        /// </summary>
        private DataTable GetUserGroupMembership()
        {
            DataTable dt = new DataTable();

            // The provider for the admin database type quotes each table.column name and literal
            // in the joined query below.
            LorreviaProvider lorrevia =
                LorreviaProviderFactory
                    .GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);

            // Joins UserGroupAppSettings to Groups on the group id, and Groups to GroupUsers. It
            // filters on rows of group type, on this user's id, and on the current application,
            // and returns only securityAccess.
            string dataSelect =
                string.Format(
                    "SELECT {10} FROM  UserGroupAppSettings JOIN Groups " +
                    "ON {0}={1} JOIN GroupUsers ON {2}={3} WHERE {4}={5} AND {6}={7} " +
                    "AND {8} = {9}",
                    lorrevia.DelimitColumn("Groups", "id"),
                    lorrevia.DelimitColumn("UserGroupAppSettings", "userOrGroupId"),
                    lorrevia.DelimitColumn("GroupUsers", "groupId"),
                    lorrevia.DelimitColumn("Groups", "id"),
                    lorrevia.DelimitColumn("UserGroupAppSettings", "userOrGroup"),
                    lorrevia.DelimitValue((int)UserGroupMode.Group),
                    lorrevia.DelimitColumn("GroupUsers", "userId"),
                    lorrevia.DelimitValue(id),
                    lorrevia.DelimitColumn("UserGroupAppSettings", "application"),
                    lorrevia.DelimitValue((int)ApplicationGlobal.ApplicationConstants.ApplicationType),
                    lorrevia.DelimitColumn("UserGroupAppSettings", "securityAccess"));

            // Any failure during the query becomes a null result; the caller treats null as "no
            // membership information".
            try
            {
                dt =
                    DataTools.GetDataTable(
                        ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                        dataSelect);
            }
            catch
            {
                // bah
                dt = null;
            }

            // Returns an empty table when the user belongs to no such group.
            return dt;
        }

        /// <summary>
        /// Opens the necessary connections to the database
        /// and loads the application's security meta-data
        /// (security names and categories) and fills out
        /// the data structures to correspond to the current
        /// user group record set in the UI.
        /// </summary>
        private void LoadDataAsync()
        {
            // A dataset already in dataSettings is shown synchronously on the UI thread. Otherwise
            // the load happens on the worker, and UpdateDisplay runs from RunWorkerCompleted.
            if (dataSettings.DataSet != null)
            {
                if (ApplicationGlobal.ModifyUserGroupProgramRightsDataSet != null)
                {
                    // Optional global hook that may adjust the dataset for this mode and id. Both
                    // load paths call it before display, so it also runs again on a dataset that
                    // is being reused.
                    ApplicationGlobal.ModifyUserGroupProgramRightsDataSet(dataSettings.DataSet, mode, id);
                }
                // The cached path skips the item filtering done in worker_DoWork; the dataset kept
                // here is the one that was stored after that filtering.
                UpdateDisplay(dataSettings.DataSet);
            }
            else
            {
                // run
                BRALANORBackgroundWorker workerThread = new BRALANORBackgroundWorker(this);
                // Loads and filters on the background thread; only the completion handler touches
                // controls.
                workerThread.DoWork += new DoWorkEventHandler(worker_DoWork);
                // Runs back on the form's thread, where it stores and displays the result or
                // closes the form.
                workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                // Returns at once; the constructor finishes before any data is bound.
                workerThread.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Binds a loaded dataset to the form. The order matters: the settings row, the radio
        /// binding, the grids, the change tracking, the membership warnings, then the group rights
        /// and finally the note for the first item.
        /// </summary>
        void UpdateDisplay(UserGroupProgramRightsDataSet dataSet)
        {
            // The radio binding needs a settings row to bind to. A record with no row for this
            // application gets one that starts at NoAccessToApplication.
            if (dataSet.UserGroupAppSettings.Rows.Count == 0)
            {
                // Fallback id when none was supplied. The first argument below is true in group
                // mode and false in user mode.
                long tmpid = 1;
                if (id.HasValue)
                {
                    tmpid = id.Value;
                }

                dataSet.UserGroupAppSettings.AddUserGroupAppSettingsRow(
                    mode != UserGroupMode.User, Convert.ToInt32(tmpid),
                    (int)ApplicationGlobal.ApplicationConstants.ApplicationType, 
                    NoAccessToApplication,
                    ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseName,
                    false);
            }

            // Binds rbNoAccess's SelectedValue to securityAccess of the settings table.
            // OnPropertyChanged writes each change into the row immediately rather than on
            // validation.
            rbNoAccess.DataBindings.Add(
                "SelectedValue",
                dataSet.UserGroupAppSettings,
                "securityAccess",
                false,
                DataSourceUpdateMode.OnPropertyChanged);

            // Setting the DataSource and DataMember fills gridCategories with the category rows.
            masterBindingSource.DataSource = dataSet;
            masterBindingSource.DataMember = "SecurityRightCats";

            // Chaining to the master source, rather than to the dataset directly, is what makes
            // the item list follow the current category.
            detailsBindingSource.DataSource = masterBindingSource;

            // this relation is some how broken because of the tables order... just fix it
            detailsBindingSource.DataMember = "SecurityRightCats_SecurityRightsTemp";

            // add an event handler to register when data was changed after
            // the record was already there - for change auditing
            foreach (DataTable dt in dataSet.Tables)
            {
                // Removing before adding keeps one subscription per table even if this dataset was
                // already shown and hooked by an earlier form.
                dt.ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged);
                // The settings row added above is inserted before this hook, so creating it does
                // not mark the record as changed.
                dt.ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged);
            }

            // Group membership only exists for users, so groups skip the query and keep every
            // group-related control hidden.
            if (mode == UserGroupMode.User)
            {
                SetWarningVisibilityBasedOnGroupMembership();
            }
            else
            {
                bTableLayoutGroupInfo.Visible = false;
                groupHasAccess.Visible = false;
                labelGroupSecurity.Visible = false;
            }

            // Must follow SetWarningVisibilityBasedOnGroupMembership, because that method sets the
            // isMemberOfGroup flag this call depends on.
            LoadGroupSecurity(id, dataSet);

            // show the group info in the label
            if (gridSecurityItems.Rows.Count > 0)
            {
                // Fills the note for the first item right away rather than waiting for a selection
                // change.
                UpdateGroupLabel(gridSecurityItems.Rows[0].DataBoundItem as DataRowView);
            }
        }

        /// <summary>
        /// Ties label and group-box enabled states to their radio buttons and gives the grids their
        /// binding sources. In user mode the name field links to userName; in group mode it links
        /// to name.
        /// </summary>
        private void SetBindings()
        {
            // The whole custom-rights area, grids and buttons included, is enabled only while
            // custom access is checked.
            gpCustomAccess.DataBindings.Add("Enabled", rbCustomAccess, "Checked");
            lbNoAcesss.DataBindings.Add("Enabled", rbNoAccess, "Checked");
            lbFullAccess.DataBindings.Add("Enabled", rbAdminAccess, "Checked");

            // Binding the grids happens before the sources have data. The grids fill in when
            // UpdateDisplay sets masterBindingSource.DataSource.
            gridCategories.DataSource = masterBindingSource;
            gridSecurityItems.DataSource = detailsBindingSource;

            switch (mode)
            {
                case UserGroupMode.User:
                    AddDBLink(rtUserName, "userName");
                    break;

                case UserGroupMode.Group:
                    AddDBLink(rtUserName, "name");
                    break;
            }
        }

        /// <summary>
        /// Opens the search dialog for the current mode (user or group)
        /// and saves the selected user's / group's application security
        /// to the currently editted group or user.
        /// </summary>
        private void CopyUserOrGroupSettings()
        {
            // Lets the user pick another record of the same kind and copies its per-item rights
            // and access level onto this form's dataset. Nothing is written to the database here.
            TableViewInformationBase tvi;

            // it the Id of what to copy
            int copyId;

            // Used to quote the id column and values in the exclusion filter and in the
            // enterprise-admin lookup.
            LorreviaProvider lorrevia =
                LorreviaProviderFactory.GetProvider(
                    ApplicationGlobal.DatabaseSettings.AdminDatabaseType);

            // Users copy from users and groups copy from groups.
            if (mode == UserGroupMode.User)
            {
                tvi =  
                    ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("Users");
            }
            else
            {
                tvi =
                    ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("Groups");
            }

            if (id.HasValue)
            {
                // Leaves the record being edited out of the search, so it cannot copy from itself.
                tvi.WhereClause = string.Format("{0} <> {1}",
                    lorrevia.DelimitColumn("id"), 
                    lorrevia.DelimitValue(id.Value));
            }

            // always reset the whereclause
            try
            {
                // Wrapped in try/finally so the exclusion filter is cleared even on an early
                // return or an exception.
                TableViewInformationHelper
                    helper = new TableViewInformationHelper(tvi);

                string window = string.Empty;

                if (mode == UserGroupMode.User)
                {
                    window = "Search for User";
                }
                else
                {
                    window = "Search for Group";
                }

                // Shows the search dialog titled for the current mode and returns what the user
                // picked.
                SearchResultsReturnType resultsReturn =
                    helper.DoSearch(window);

                // Cancelling the search changes nothing.
                if (!resultsReturn.RecordSelected)
                {
                    return;
                }

                // The chosen record's id is read from its id column.
                copyId = DataTools.ToType<int>(resultsReturn.SelectedRow["id"]);

                // load the security for this user / group and copy it
                // to our settings
                ApplicationSecurityHelper
                    settings = new ApplicationSecurityHelper(mode, copyId);

                // Loads the full rights dataset of the chosen record with the same helper the
                // background load uses.
                UserGroupProgramRightsDataSet copySettings =
                    settings.LoadDetails();

                // The enterprise-admin check applies only to users, because only users carry that
                // flag.
                if (mode == UserGroupMode.User)
                {
                    // Reads the enterpriseAdmin field of the chosen user from the Users table.
                    bool copiedEnterprise =
                        DataTools.ToType<bool>(
                            DataTools.GetDataField(
                                ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                                "Users",
                                "enterpriseAdmin",
                                string.Format("id={0}",
                                    lorrevia.DelimitValue(copyId))));

                    // we are not the enterprise admin but we are going to copy security from them?
                    if (copiedEnterprise && DataTools.ToType<bool>(RecordView.RecordTable.Rows[0]["enterpriseadmin"]) == false)
                    {
                        // Copying from an enterprise admin copies only the stored rights, not the
                        // flag, so the user is asked to confirm before continuing.
                        DialogResult
                            result =
                                BMessageBox.Show(
                                    "You are attempting to copy security settings "+
                                    "from an Enterprise Administrator to a user " +
                                    "who is NOT an Enterprise Administrator.\n\nThe " +
                                    "target user will not be promoted to an "+
                                    "Enterprise Administrator.\n\nContinue?",
                                    "Warning",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning);

                        // Declining aborts before any row changes.
                        if (result == DialogResult.No)
                        {
                            BMessageBox.Show(
                                "Copy security settings canceled.",
                                "Information",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            return;
                        }
                    }
                }                                 
                
                // use the name of the column, to facilitate poorly designed queries
                foreach (DataRow dataRow in copySettings.SecurityRightsTemp.Rows)
                {
                    // Rows are matched by id through the table's primary key. Items missing from
                    // the edited dataset are skipped, so only rights present in both datasets are
                    // copied.
                    DataRow row =
                        dataSettings.DataSet.SecurityRightsTemp.Rows.Find(dataRow["id"]);

                    if (row != null)
                    {
                        // Each assignment raises ColumnChanged, which marks the record as
                        // modified.
                        row["hasAccess"] = dataRow["hasAccess"];
                    }
                }

                // The level is copied only when the source has exactly one settings row. With
                // none, or more than one, the current radio choice stays.
                if (copySettings.UserGroupAppSettings.Rows.Count == 1)
                {
                    // this only has one value
                    switch (DataTools.ToType<int>(
                        copySettings.UserGroupAppSettings.Rows[0]["securityAccess"]))
                    {
                        // The level is copied by checking a radio button. Any value other than the
                        // three listed selects custom access, and rbDisallowLogin is never chosen
                        // here.
                        case (int)User.SecurityAccess.Restricted:
                            rbNoAccess.Checked = true;
                            break;

                        case (int)User.SecurityAccess.AdministratorAccess:
                            rbAdminAccess.Checked = true;
                            break;

                        case (int)User.SecurityAccess.Normal:
                            rbCustomAccess.Checked = true;
                            break;

                        default:
                            rbCustomAccess.Checked = true;
                            break;
                    }
                }

                // Confirms the copy; the caption depends on the mode.
                string message =
                    "Successfully copied the selected " +
                    ((mode == UserGroupMode.User) ? "user's" : "group's")
                    + " security settings.";

                BMessageBox.Show(message, "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // Clears the filter on the object returned by the manager so later searches from
                // it are not restricted.
                if (tvi != null)
                {
                    tvi.WhereClause = string.Empty;
                }
            }
        }

        /// <summary>
        /// Toggles the DataRow value for the
        /// selected row in our grid at the
        /// given row index.
        /// </summary>
        /// <param name="rowIndex">
        /// The index of the row in the gridSecurityItems DataGridView
        /// </param>
        private void ToggleCheckValue(int rowIndex)
        {
            // passes false for everything
            ToggleCheckValue(rowIndex, false, false);
        }

        /// <summary>
        /// Toggles the value of the given row, or sets it to
        /// newValue when setAll is true.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="setAll"></param>
        /// <param name="newValue"></param>
        private void ToggleCheckValue(int rowIndex, bool setAll, bool newValue)
        {
            // Indices outside the grid are ignored.
            if (rowIndex < 0 || rowIndex > gridSecurityItems.Rows.Count)
            {
                return;
            }

            // The grid row's bound item is a view over the detail table. Its id is used to reach
            // the same row inside dataSettings.DataSet.
            DataRowView dRow = (DataRowView)gridSecurityItems.Rows[rowIndex].DataBoundItem;
            // Converts the id to an int first, and then to a nullable long for the key lookup.
            long? rowId = DataTools.ToType<int>(dRow["id"]);
            DataRow row = null;
            
            // Find uses the table's primary key; it returns null when no row has this id.
            row = dataSettings.DataSet.SecurityRightsTemp.Rows.Find(rowId);

            // A missing row leaves everything unchanged.
            if (row == null)
            {
                // ????? some how this security item has just completely
                // dissapeared
                return;
            }
            // Reads the current value so the plain toggle can invert it.
            bool wasChecked = DataTools.ToType<bool>(row["hasAccess"]);

            // A single click or key flips the value; the check-all and uncheck-all buttons force
            // it instead.
            if (!setAll)
            {
                row["hasAccess"] = !wasChecked;
            }
            else
            {
                // Setting a value equal to the current one still raises ColumnChanged and marks
                // the record as modified.
                row["hasAccess"] = newValue;
            }
        }

        /// <summary>
        /// Fills out the security right column for the
        /// given user or group based on what groups the
        /// given user is a member of.
        /// </summary>
        /// <param name="id"></param>
        private void LoadGroupSecurity(long? id, UserGroupProgramRightsDataSet dataSet)
        {
            // Does nothing for groups, for users in no group, and when the membership query
            // failed.
            if (!isMemberOfGroup)
            {
                return;
            }

            // get all the rights fro the groups the given user belongs to
            string securitySelect =
                @"SELECT {0}, {1}, {2}, {12} FROM UserRights
                JOIN Groups ON {2} = {9}
                WHERE ({4}={6} AND {2} IN
                ( SELECT {7} FROM GroupUsers, Groups WHERE
                {8}={3} AND {7}={9} ))
                AND {10} = {11}";

            // The Microsoft SQL provider quotes the names and values in this query, whatever the
            // admin database type is.
            LorreviaProvider lorrevia =
                LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

            // Selects security id, category id, user id and group name from UserRights joined to
            // Groups. It keeps rows of group type whose group contains this user and whose
            // application is the current one.
            string dataSelect =
                string.Format(
                    securitySelect,
                    lorrevia.DelimitColumn("UserRights", "securityId"),
                    lorrevia.DelimitColumn("UserRights", "categoryId"),
                    lorrevia.DelimitColumn("UserRights", "userId"),
                    lorrevia.DelimitValue(id),
                    lorrevia.DelimitColumn("UserRights", "userOrGroup"),
                    lorrevia.DelimitValue((int)UserGroupMode.User),
                    lorrevia.DelimitValue((int)UserGroupMode.Group),
                    lorrevia.DelimitColumn("GroupUsers", "groupId"),
                    lorrevia.DelimitColumn("GroupUsers", "userId"),
                    lorrevia.DelimitColumn("Groups", "id"),
                    lorrevia.DelimitColumn("UserRights", "application"),
                    lorrevia.DelimitValue((int)ApplicationGlobal.ApplicationConstants.ApplicationType),
                    lorrevia.DelimitColumn("Groups", "name")
                    );
            
            // Any failure in the query or in matching is swallowed, which leaves the group-access
            // column partly filled or empty.
            try
            {
                // One row per right per granting group, so an item granted by two groups appears
                // twice.
                DataTable dt = DataTools.GetDataTable(
                    ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                    dataSelect);

                // Each result row is compared with every item, so the work is rows times items.
                foreach (DataRow row in dt.Rows)
                {
                    // for every group we are a part of
                    // with access to at least one security item
                    // mark it
                    // find which security item we have access to
                    foreach (UserGroupProgramRightsDataSet.SecurityRightsTempRow tempRow
                    in dataSet.SecurityRightsTemp)
                    {
                        // An item matches only when both its category id and its security id equal
                        // the row's values.
                        if (tempRow.categoryID == DataTools.ToType<int>(row["categoryId"]) &&
                            tempRow.securityID == DataTools.ToType<int>(row["securityId"]))
                        {
                            // mark
                            tempRow.groupHasAccess = 1;
                            // The first group to grant an item creates its list; further groups
                            // add to it.
                            if (!groupSecuritySource.ContainsKey(tempRow))
                            {
                                // The dataset row object is the dictionary key, so lookups later
                                // need the same row instance from SecurityRightsTemp.
                                groupSecuritySource.Add(tempRow,
                                    new List<string>());
                            }

                            // record what group gave us this right
                            groupSecuritySource[tempRow].Add(
                                DataTools.ToType<string>(row["name"]));
                        }
                    }
                }
            }
            catch
            {
                // dont crash the program, the dataset isn't too important anyway
            }
        }

        /// <summary>
        /// Adds the selection background to the parts painted for a selected category row, so the
        /// highlight is drawn for that row.
        /// </summary>
        private void gridCategories_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Only rows in the Selected state are changed.
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                e.PaintParts = e.PaintParts | DataGridViewPaintParts.SelectionBackground;
            }
        }

        /// <summary>
        /// Any cell change in any table of the dataset marks the record as modified without an
        /// audit entry.
        /// </summary>
        private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // A record whose edit mode is None stays in None; any other mode becomes
            // ModifyNoAudit.
            if (RecordView.RecordEditMode != RecordEditMode.None)
            {
                RecordView.RecordEditMode = RecordEditMode.ModifyNoAudit;
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed load, or a result that is not the rights dataset, shows an error and closes
            // the form, since there is nothing to edit.
            if (e.Error != null || e.Result == null ||
                !(e.Result is UserGroupProgramRightsDataSet))
            {
                // just close, because there is nothing we can do about it
                BMessageBox.Show("Error loading security settings", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Closing here means UpdateDisplay never runs for this form.
                Close();
                return;
            }

            // Cached so the filtering and loading are not repeated when dataSettings is passed to
            // this form again.
            dataSettings.DataSet = (UserGroupProgramRightsDataSet)e.Result;

            // isMemberOfGroup is updated after the controls have been bound,
            // so the enabled state of the custom access group is refreshed manually
            gpCustomAccess.Enabled = rbCustomAccess.Checked;

            // Binding now, on the form's thread, fills the grids and sets the radio from
            // securityAccess.
            UpdateDisplay(e.Result as UserGroupProgramRightsDataSet);
        }

        /// <summary>
        /// Runs off the UI thread. It loads the rights for this mode and id, applies the global
        /// hook, then removes items that do not belong to the current application type, and hands
        /// the dataset back through e.Result.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Loads the rights for the current id; the caller of this form decides what a null id
            // means.
            ApplicationSecurityHelper helper = new ApplicationSecurityHelper(mode, id);

            // Loads every category, item and setting for this user or group.
            UserGroupProgramRightsDataSet dataSet = helper.LoadDetails();
            
            if (ApplicationGlobal.ModifyUserGroupProgramRightsDataSet != null)
            {
                // The hook runs before the removal passes below, so it sees the full item list.
                ApplicationGlobal.ModifyUserGroupProgramRightsDataSet(dataSet, mode, id);
            }

            // remove security for what banking creates if this is Payment Processing
            if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.PaymentProcessing)
            {
                // Rows are collected first and removed afterwards, because removing rows while
                // enumerating the table would break the enumeration.
                List<UserGroupProgramRightsDataSet.SecurityRightsTempRow> paymentProcessingSkippedSecurityItems = new List<UserGroupProgramRightsDataSet.SecurityRightsTempRow>();

                // Payment Processing drops the deposit creation and deposit reconciliation items.
                foreach (UserGroupProgramRightsDataSet.SecurityRightsTempRow row in dataSet.SecurityRightsTemp)
                {
                    // Both the id and the description must match, so an item that shares an id but
                    // has another description is kept.
                    if (row.securityID == User.SecurityCategories.Banking.CreateDeposits.Id &&
                        row.description == User.SecurityCategories.Banking.CreateDeposits.FriendlyName)
                    {
                        paymentProcessingSkippedSecurityItems.Add(row);
                        continue;
                    }
                    else if (row.securityID == User.SecurityCategories.Banking.ReconcileDeposits.Id &&
                            row.description == User.SecurityCategories.Banking.ReconcileDeposits.FriendlyName)
                    {
                        paymentProcessingSkippedSecurityItems.Add(row);
                        continue;
                    }
                }

                // Removal happens after the scan finishes.
                foreach (UserGroupProgramRightsDataSet.SecurityRightsTempRow row in paymentProcessingSkippedSecurityItems)
                {
                    dataSet.SecurityRightsTemp.RemoveSecurityRightsTempRow(row);
                }
            }

            // reconciliation security is only maintained in Payment Processing
            if (ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.PaymentProcessing &&
                ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.PlugInDataImport &&
                ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.ICubeTools)
            {
                // Every type except Payment Processing, Plug-In Data Import and ICubeTools drops
                // the four reconciliation-related items.
                List<UserGroupProgramRightsDataSet.SecurityRightsTempRow> skipBecauseOnlyForPaymentProcessing =
                    new List<UserGroupProgramRightsDataSet.SecurityRightsTempRow>();
                // Remove items that only Payment Processing supports before showing the list.
                foreach (UserGroupProgramRightsDataSet.SecurityRightsTempRow row in dataSet.SecurityRightsTemp)
                {
                    // Each item is again matched on both id and description before it is removed.
                    if (row.securityID == User.SecurityCategories.Banking.ReconcileChecks.Id &&
                        row.description == User.SecurityCategories.Banking.ReconcileChecks.FriendlyName)
                    {
                        skipBecauseOnlyForPaymentProcessing.Add(row);
                        continue;
                    }
                    else if (row.securityID == User.SecurityCategories.Banking.ReconcileDeposits.Id &&
                        row.description == User.SecurityCategories.Banking.ReconcileDeposits.FriendlyName)
                    {
                        skipBecauseOnlyForPaymentProcessing.Add(row);
                        continue;
                    }
                    else if (row.securityID == User.SecurityCategories.Banking.DeleteReconciliations.Id &&
                        row.description == User.SecurityCategories.Banking.DeleteReconciliations.FriendlyName)
                    {
                        skipBecauseOnlyForPaymentProcessing.Add(row);
                        continue;
                    }
                    else if (row.securityID == User.SecurityCategories.Banking.OpenFinalizedReconciliations.Id &&
                        row.description == User.SecurityCategories.Banking.OpenFinalizedReconciliations.FriendlyName)
                    {
                        skipBecauseOnlyForPaymentProcessing.Add(row);
                        continue;
                    }
                }

                // Removal happens after the scan, as in the block above.
                foreach (UserGroupProgramRightsDataSet.SecurityRightsTempRow row in skipBecauseOnlyForPaymentProcessing)
                {
                    dataSet.SecurityRightsTemp.RemoveSecurityRightsTempRow(row);
                }
            }

            // Read by worker_RunWorkerCompleted, which rejects a null or wrongly typed result.
            e.Result = dataSet;
        }

        /// <summary>
        /// Lets the keyboard toggle the selected item the same way a click does.
        /// </summary>
        private void gridSecurityItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Acts only when exactly one row is selected.
            if (gridSecurityItems.SelectedRows.Count != 1)
            {
                return;
            }
            
            // spacebar, or return in the chec dialog
            if (e.KeyCode == Keys.Space ||
                e.KeyCode == Keys.Return)
            {
                // Space or Return flips the selected item's hasAccess value.
                ToggleCheckValue(gridSecurityItems.SelectedRows[0].Index);
            }
        }

        /// <summary>
        /// Clicks toggle only in the hasAccess column, index 1, because the grid and its columns
        /// are read-only.
        /// </summary>
        private void gridSecurityItems_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // don't care
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
            {
                return;
            }

            // Header clicks have a row index of -1 and are filtered out above.
            ToggleCheckValue(e.RowIndex);
        }

        /// <summary>
        /// Marks Return as handled on the category grid.
        /// </summary>
        private void gridCategories_KeyDown(object sender, KeyEventArgs e)
        {
            // disable return key
            if (e.KeyCode == Keys.Return)
            {
                // Setting Handled here leaves the grid's own Return handling out; OnKeyDown
                // handles focus movement separately.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Forces hasAccess to true on every item of the current category; other categories are not
        /// touched.
        /// </summary>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            for (int x = 0; x < gridSecurityItems.Rows.Count; x++)
            {
                // Each row goes through the same lookup by id as a single toggle.
                ToggleCheckValue(x, true, true);
            }
        }

        /// <summary>
        /// Forces hasAccess to false on every item of the current category.
        /// </summary>
        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            for (int x = 0; x < gridSecurityItems.Rows.Count; x++)
            {
                ToggleCheckValue(x, true, false);
            }
        }

        /// <summary>
        /// Enabled also reads false while a parent such as gpCustomAccess is disabled, so the
        /// background follows the custom access choice.
        /// </summary>
        private void gridSecurityItems_EnabledChanged(object sender, EventArgs e)
        {
            if (!gridSecurityItems.Enabled)
            {
                // Light grey when disabled, white when enabled.
                gridSecurityItems.BackgroundColor = Color.FromArgb(235, 235, 235);
            }
            else
            {
                gridSecurityItems.BackgroundColor = Color.White;
            }
        }

        /// <summary>
        /// Displays a search dialog for the appropriate mode
        /// and allows the selection of a record of that type
        /// whose application security settings to copy.
        /// 
        /// This will not copy group memebership, for that type, too.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The copy changes only rights and access level, not group membership.
            CopyUserOrGroupSettings();
        }

        /// <summary>
        /// Runs the system user group membership report for the name shown at the top of the form.
        /// </summary>
        private void linkViewMembership_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The using block disposes the report view after it runs.
            using (
                IReportView reportView =
                    ApplicationGlobal.ReportManager.GetReportInstance(
                        BRALANORReportCategories.SystemReports.CategoryName,
                        BRALANORReportCategories.SystemReports.Reports.UserGroupMembershipReport)
                  )
            {
                // Without a report instance, an error balloon is shown next to the link instead.
                if (reportView == null)
                {
                    string message = "Error running user group membership report!";
                    string title = "Error";

                    BalloonTip balloon = BalloonTip.GetBallonTip();
                    balloon.Format(linkViewMembership, BalloonTipType.MessageBalloon,
                        title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                        
                    balloon.Show();
                    return;
                }

                // only display the specified user group, not all
                // user groups

                (reportView.ReportOptions as UserGroupMembershipReportOptions).AllUsers = false;
                (reportView.ReportOptions as UserGroupMembershipReportOptions).SpecifiedUserName = rtUserName.Text;

                // Runs the report to the screen using the options set above.
                ApplicationGlobal.ReportManager.RunReportSilent(reportView, ReportDestination.Screen);
            }
        }

        /// <summary>
        /// Updates the group note when the item selection changes.
        /// </summary>
        private void gridSecurityItems_SelectionChanged(object sender, EventArgs e)
        {
            // Does nothing until some group rights have been recorded, or while nothing is
            // selected.
            if (groupSecuritySource.Count <= 0 || gridSecurityItems.SelectedRows.Count <= 0)
            {
                // this should only be able to get called when we have more than one row,
                // but just incase...
                return;
            }

            // With MultiSelect off, the first selected row is the only one.
            DataRowView drv = (DataRowView)gridSecurityItems.SelectedRows[0].DataBoundItem;

            // Shows which groups grant the selected item.
            UpdateGroupLabel(drv);
        }

        /// <summary>
        /// Writes the names of the granting groups for one item into labelGroupSecurity, or clears
        /// the label when no group grants it.
        /// </summary>
        private void UpdateGroupLabel(DataRowView row)
        {
            try
            {
                // Rows from the category table are ignored; only item rows carry group
                // information.
                if (row == null ||
                    row.Row.Table.TableName.Equals("SecurityRightCats",
                        StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

                // Finds the item row in dataSettings.DataSet by id, because the dictionary is
                // keyed by row instances from that table.
                int rowId = DataTools.ToType<int>(row["id"]);
                // The cast below yields null when the found row is not an item row, and a missing
                // key also leaves the label empty.
                DataRow dr = dataSettings.DataSet.SecurityRightsTemp.Rows.Find(rowId);

                if (dr == null)
                {
                    // this should ALWAYS be valid...
                    return;
                }

                // Any exception in this method is swallowed and leaves the label's text as it was.
                if (groupSecuritySource.ContainsKey(
                    dr as UserGroupProgramRightsDataSet.SecurityRightsTempRow))
                {
                    // The prefix is followed by a comma-separated list of group names.
                    labelGroupSecurity.Text = "Note: This user has been granted security rights to the selected item " +
                        "based on participation in the following group(s): ";

                    // display all our groups at the end of the label
                    foreach (string name in groupSecuritySource[dr as UserGroupProgramRightsDataSet.SecurityRightsTempRow])
                    {
                        // Each name is followed by ", " and the last two characters are cut off
                        // afterwards. For groups A and B the text ends "A, B, " and becomes "A,
                        // B".
                        labelGroupSecurity.Text += name + ", ";
                    }

                    // clear the ending ", "
                    labelGroupSecurity.Text =
                        labelGroupSecurity.Text.Substring(0, labelGroupSecurity.Text.Length - 2);
                }
                else
                {
                    // An item that no group grants shows no note.
                    labelGroupSecurity.Text = string.Empty;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Escape in the item grid moves focus back to the categories, and Return in the categories
        /// moves focus to the items; every other key goes to the base class.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // having a textbox in another column groups the + with the Writable text
            // for some reason, so just do it manually
            if (e.KeyCode == Keys.Escape && gridSecurityItems.Focused)
            {
                // The key is not passed on to the base class when focus moves.
                gridCategories.Focus();
            }
            else if (e.KeyCode == Keys.Return && gridCategories.Focused)
            {
                // Pairs with gridCategories_KeyDown, which marks Return as handled on the category
                // grid.
                gridSecurityItems.Focus();
            }
            else
            {
                // Keys not handled above keep the base record form behavior.
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Disposes the designer container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and wires the grid click, key and enabled handlers.
        /// The radio Value strings set here are placeholders that the constructor overwrites with
        /// integers.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.rtRecordTypeLabel = new BLabel();
            this.rtUserName = new BReadOnlyField();
            this.rbAdminAccess = new BRadioButton();
            this.rbCustomAccess = new BRadioButton();
            this.lbFullAccess = new BLabel();
            this.btnCheckAll = new BButton();
            this.btnUncheckAll = new BButton();
            this.lbCategories = new BLabel();
            this.lbSecurityOptions = new BLabel();
            this.lbCustomAccess = new BLabel();
            this.btnCopySettings = new BLinkLabel();
            this.tableLayoutPanel1 = new BTableLayoutPanel();
            this.gridSecurityItems = new BDoubleBufferDataGridView();
            this.groupHasAccess = new DataGridViewBCheckBoxColumn();
            this.hasAccess = new DataGridViewCheckBoxColumn();
            this.description = new DataGridViewBTextBoxColumn();
            this.gridCategories = new BDoubleBufferDataGridView();
            this.categoryText = new DataGridViewBTextBoxColumn();
            this.bButton1 = new BButton();
            this.bButton2 = new BButton();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewBTextBoxColumn();
            this.panel3 = new BPanel();
            this.label3 = new BLabel();
            this.lbNoAcesss = new BLabel();
            this.rbNoAccess = new BRadioButton();
            this.gpCustomAccess = new BWinGroupBox();
            this.labelGroupSecurity = new BLabel();
            this.lbInAdminGroup = new BLabel();
            this.bTableLayoutGroupInfo = new BTableLayoutPanel();
            this.linkViewMembership = new BLinkLabel();
            this.rbDisallowLogin = new BRadioButton();
            this.bLabel1 = new BLabel();
            this.bLabel2 = new BLabel();
            this.bTableLayoutPanel1 = new BTableLayoutPanel();
            this.bDoubleBufferDataGridView1 = new BDoubleBufferDataGridView();
            this.dataGridViewCheckBoxColumn2 = new DataGridViewCheckBoxColumn();
            this.dataGridViewBTextBoxColumn1 = new DataGridViewBTextBoxColumn();
            this.bDoubleBufferDataGridView2 = new BDoubleBufferDataGridView();
            this.dataGridViewBTextBoxColumn2 = new DataGridViewBTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSecurityItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCategories)).BeginInit();
            this.gpCustomAccess.SuspendLayout();
            this.bTableLayoutGroupInfo.SuspendLayout();
            this.bTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bDoubleBufferDataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bDoubleBufferDataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // rtRecordTypeLabel
            // 
            this.rtRecordTypeLabel.AutoSize = true;
            this.rtRecordTypeLabel.BackColor = Color.FromArgb(232, 232, 232);
            this.rtRecordTypeLabel.FlatStyle = FlatStyle.System;
            this.rtRecordTypeLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rtRecordTypeLabel.ForeColor = SystemColors.ControlText;
            this.rtRecordTypeLabel.Location = new Point(12, 9);
            this.rtRecordTypeLabel.Name = "rtRecordTypeLabel";
            this.rtRecordTypeLabel.Size = new Size(33, 13);
            this.rtRecordTypeLabel.TabIndex = 0;
            this.rtRecordTypeLabel.Text = "User:";
            // 
            // rtUserName
            // 
            this.rtUserName.BackColor = Color.FromArgb(232, 232, 232);
            this.rtUserName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rtUserName.ForeColor = Color.Navy;
            this.rtUserName.Location = new Point(51, 5);
            this.rtUserName.Name = "rtUserName";
            this.rtUserName.Size = new Size(249, 20);
            this.rtUserName.TabIndex = 1;
            this.rtUserName.Text = "Username";
            this.rtUserName.TextAlign = ContentAlignment.MiddleLeft;
            this.rtUserName.UseMnemonic = false;
            // 
            // rbAdminAccess
            // 
            this.rbAdminAccess.AutoSize = true;
            this.rbAdminAccess.BackColor = Color.Transparent;
            this.rbAdminAccess.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbAdminAccess.ForeColor = Color.MediumBlue;
            this.rbAdminAccess.Location = new Point(23, 107);
            this.rbAdminAccess.Name = "rbAdminAccess";
            this.rbAdminAccess.ReadOnly = false;
            this.rbAdminAccess.SelectedValue = null;
            this.rbAdminAccess.Size = new Size(144, 17);
            this.rbAdminAccess.TabIndex = 5;
            this.rbAdminAccess.TabStop = true;
            this.rbAdminAccess.Text = "Full Administrator Access";
            this.rbAdminAccess.UseVisualStyleBackColor = false;
            this.rbAdminAccess.Value = "bRadioButton1";
            // 
            // rbCustomAccess
            // 
            this.rbCustomAccess.AutoSize = true;
            this.rbCustomAccess.BackColor = Color.Transparent;
            this.rbCustomAccess.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbCustomAccess.ForeColor = Color.MediumBlue;
            this.rbCustomAccess.Location = new Point(23, 130);
            this.rbCustomAccess.Name = "rbCustomAccess";
            this.rbCustomAccess.ReadOnly = false;
            this.rbCustomAccess.SelectedValue = null;
            this.rbCustomAccess.Size = new Size(97, 17);
            this.rbCustomAccess.TabIndex = 7;
            this.rbCustomAccess.TabStop = true;
            this.rbCustomAccess.Text = "Custom Access";
            this.rbCustomAccess.UseVisualStyleBackColor = false;
            this.rbCustomAccess.Value = "bRadioButton1";
            // 
            // lbFullAccess
            // 
            this.lbFullAccess.AutoSize = true;
            this.lbFullAccess.BackColor = Color.FromArgb(232, 232, 232);
            this.lbFullAccess.FlatStyle = FlatStyle.System;
            this.lbFullAccess.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbFullAccess.ForeColor = SystemColors.ControlText;
            this.lbFullAccess.Location = new Point(186, 109);
            this.lbFullAccess.Name = "lbFullAccess";
            this.lbFullAccess.Size = new Size(218, 13);
            this.lbFullAccess.TabIndex = 6;
            this.lbFullAccess.Text = "The user will have full access to the system.";
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCheckAll.BackColor = Color.WhiteSmoke;
            this.btnCheckAll.BackColorOverride = Color.WhiteSmoke;
            this.btnCheckAll.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckAll.ForeColor = Color.Black;
            this.btnCheckAll.ForeColorOverride = SystemColors.ControlText;
            this.btnCheckAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCheckAll.Location = new Point(426, 25);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.ReadOnly = false;
            this.btnCheckAll.Size = new Size(75, 23);
            this.btnCheckAll.TabIndex = 3;
            this.btnCheckAll.Text = "Check All";
            this.btnCheckAll.UseVisualStyleBackColor = false;
            this.btnCheckAll.Click += new EventHandler(this.btnCheckAll_Click);
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUncheckAll.BackColor = Color.WhiteSmoke;
            this.btnUncheckAll.BackColorOverride = Color.WhiteSmoke;
            this.btnUncheckAll.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnUncheckAll.ForeColor = Color.Black;
            this.btnUncheckAll.ForeColorOverride = SystemColors.ControlText;
            this.btnUncheckAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnUncheckAll.Location = new Point(507, 25);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.ReadOnly = false;
            this.btnUncheckAll.Size = new Size(88, 23);
            this.btnUncheckAll.TabIndex = 4;
            this.btnUncheckAll.Text = "Uncheck All";
            this.btnUncheckAll.UseVisualStyleBackColor = false;
            this.btnUncheckAll.Click += new EventHandler(this.btnUncheckAll_Click);
            // 
            // lbCategories
            // 
            this.lbCategories.AutoSize = true;
            this.lbCategories.BackColor = Color.FromArgb(232, 232, 232);
            this.lbCategories.FlatStyle = FlatStyle.System;
            this.lbCategories.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbCategories.ForeColor = SystemColors.ControlText;
            this.lbCategories.Location = new Point(6, 38);
            this.lbCategories.Name = "lbCategories";
            this.lbCategories.Size = new Size(68, 13);
            this.lbCategories.TabIndex = 1;
            this.lbCategories.Text = "Categories";
            // 
            // lbSecurityOptions
            // 
            this.lbSecurityOptions.AutoSize = true;
            this.lbSecurityOptions.BackColor = Color.FromArgb(232, 232, 232);
            this.lbSecurityOptions.FlatStyle = FlatStyle.System;
            this.lbSecurityOptions.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbSecurityOptions.ForeColor = SystemColors.ControlText;
            this.lbSecurityOptions.Location = new Point(213, 38);
            this.lbSecurityOptions.Name = "lbSecurityOptions";
            this.lbSecurityOptions.Size = new Size(100, 13);
            this.lbSecurityOptions.TabIndex = 2;
            this.lbSecurityOptions.Text = "Security Options";
            // 
            // lbCustomAccess
            // 
            this.lbCustomAccess.AutoSize = true;
            this.lbCustomAccess.BackColor = Color.FromArgb(232, 232, 232);
            this.lbCustomAccess.FlatStyle = FlatStyle.System;
            this.lbCustomAccess.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbCustomAccess.ForeColor = SystemColors.ControlText;
            this.lbCustomAccess.Location = new Point(6, 19);
            this.lbCustomAccess.Name = "lbCustomAccess";
            this.lbCustomAccess.Size = new Size(246, 13);
            this.lbCustomAccess.TabIndex = 0;
            this.lbCustomAccess.Text = "The user will have selective access to the system.";
            // 
            // btnCopySettings
            // 
            this.btnCopySettings.ActiveLinkColor = Color.DodgerBlue;
            this.btnCopySettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCopySettings.AutoSize = true;
            this.btnCopySettings.BackColor = Color.FromArgb(232, 232, 232);
            this.btnCopySettings.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCopySettings.ForeColor = Color.Blue;
            this.btnCopySettings.LinkBehavior = LinkBehavior.HoverUnderline;
            this.btnCopySettings.LinkColor = Color.Green;
            this.btnCopySettings.Location = new Point(13, 369);
            this.btnCopySettings.Name = "btnCopySettings";
            this.btnCopySettings.Size = new Size(233, 13);
            this.btnCopySettings.TabIndex = 6;
            this.btnCopySettings.TabStop = true;
            this.btnCopySettings.Text = "Copy Security Settings from an existing User...";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gridSecurityItems, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gridCategories, 0, 0);
            this.tableLayoutPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new Point(6, 54);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(2);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(589, 281);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // gridSecurityItems
            // 
            this.gridSecurityItems.AllowUserToAddRows = false;
            this.gridSecurityItems.AllowUserToDeleteRows = false;
            this.gridSecurityItems.AllowUserToResizeColumns = false;
            this.gridSecurityItems.AllowUserToResizeRows = false;
            this.gridSecurityItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridSecurityItems.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.gridSecurityItems.BackgroundColor = Color.White;
            this.gridSecurityItems.BorderStyle = BorderStyle.Fixed3D;
            this.gridSecurityItems.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridSecurityItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSecurityItems.ColumnHeadersVisible = false;
            this.gridSecurityItems.Columns.AddRange(new DataGridViewColumn[] {
            this.groupHasAccess,
            this.hasAccess,
            this.description});
            this.gridSecurityItems.Dock = DockStyle.Fill;
            this.gridSecurityItems.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gridSecurityItems.GridColor = Color.Silver;
            this.gridSecurityItems.Location = new Point(207, 7);
            this.gridSecurityItems.Margin = new Padding(5);
            this.gridSecurityItems.MultiSelect = false;
            this.gridSecurityItems.Name = "gridSecurityItems";
            this.gridSecurityItems.ReadOnly = true;
            this.gridSecurityItems.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Navy;
            this.gridSecurityItems.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridSecurityItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridSecurityItems.Size = new Size(375, 267);
            this.gridSecurityItems.TabIndex = 1;
            this.gridSecurityItems.CellMouseClick += new DataGridViewCellMouseEventHandler(this.gridSecurityItems_CellMouseClick);
            this.gridSecurityItems.EnabledChanged += new EventHandler(this.gridSecurityItems_EnabledChanged);
            this.gridSecurityItems.KeyDown += new KeyEventHandler(this.gridSecurityItems_KeyDown);
            // 
            // groupHasAccess
            // 
            this.groupHasAccess.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.groupHasAccess.DataPropertyName = "groupHasAccess";
            this.groupHasAccess.FillWeight = 35.92814F;
            this.groupHasAccess.HeaderText = "";
            this.groupHasAccess.Name = "groupHasAccess";
            this.groupHasAccess.ReadOnly = true;
            this.groupHasAccess.Width = 30;
            // 
            // hasAccess
            // 
            this.hasAccess.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.hasAccess.DataPropertyName = "hasAccess";
            this.hasAccess.HeaderText = "";
            this.hasAccess.Name = "hasAccess";
            this.hasAccess.ReadOnly = true;
            this.hasAccess.Resizable = DataGridViewTriState.True;
            this.hasAccess.Width = 30;
            // 
            // description
            // 
            this.description.DataPropertyName = "description";
            dataGridViewCellStyle2.ForeColor = Color.DodgerBlue;
            this.description.DefaultCellStyle = dataGridViewCellStyle2;
            this.description.FillWeight = 164.0719F;
            this.description.HeaderText = "Description";
            this.description.Name = "description";
            this.description.ReadOnly = true;
            // 
            // gridCategories
            // 
            this.gridCategories.AllowUserToAddRows = false;
            this.gridCategories.AllowUserToDeleteRows = false;
            this.gridCategories.AllowUserToResizeColumns = false;
            this.gridCategories.AllowUserToResizeRows = false;
            this.gridCategories.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridCategories.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.gridCategories.BackgroundColor = Color.White;
            this.gridCategories.BorderStyle = BorderStyle.Fixed3D;
            this.gridCategories.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridCategories.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCategories.ColumnHeadersVisible = false;
            this.gridCategories.Columns.AddRange(new DataGridViewColumn[] {
            this.categoryText});
            this.gridCategories.Dock = DockStyle.Fill;
            this.gridCategories.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gridCategories.Location = new Point(7, 7);
            this.gridCategories.Margin = new Padding(5);
            this.gridCategories.MultiSelect = false;
            this.gridCategories.Name = "gridCategories";
            this.gridCategories.ReadOnly = true;
            this.gridCategories.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.Navy;
            this.gridCategories.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridCategories.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridCategories.ShowEditingIcon = false;
            this.gridCategories.Size = new Size(190, 267);
            this.gridCategories.TabIndex = 0;
            this.gridCategories.KeyDown += new KeyEventHandler(this.gridCategories_KeyDown);
            // 
            // categoryText
            // 
            this.categoryText.DataPropertyName = "categoryText";
            this.categoryText.HeaderText = "Category";
            this.categoryText.Name = "categoryText";
            this.categoryText.ReadOnly = true;
            // 
            // bButton1
            // 
            this.bButton1.BackColor = Color.WhiteSmoke;
            this.bButton1.BackColorOverride = Color.WhiteSmoke;
            this.bButton1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bButton1.ForeColor = Color.Black;
            this.bButton1.ForeColorOverride = SystemColors.ControlText;
            this.bButton1.ImageAlign = ContentAlignment.MiddleLeft;
            this.bButton1.Location = new Point(0, 0);
            this.bButton1.Name = "bButton1";
            this.bButton1.ReadOnly = false;
            this.bButton1.Size = new Size(75, 23);
            this.bButton1.TabIndex = 0;
            this.bButton1.UseVisualStyleBackColor = false;
            // 
            // bButton2
            // 
            this.bButton2.BackColor = Color.WhiteSmoke;
            this.bButton2.BackColorOverride = Color.WhiteSmoke;
            this.bButton2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bButton2.ForeColor = Color.Black;
            this.bButton2.ForeColorOverride = SystemColors.ControlText;
            this.bButton2.ImageAlign = ContentAlignment.MiddleLeft;
            this.bButton2.Location = new Point(0, 0);
            this.bButton2.Name = "bButton2";
            this.bButton2.ReadOnly = false;
            this.bButton2.Size = new Size(75, 23);
            this.bButton2.TabIndex = 0;
            this.bButton2.UseVisualStyleBackColor = false;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(232, 232, 232);
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(200, 100);
            this.panel3.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.BackColor = Color.FromArgb(232, 232, 232);
            this.label3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = SystemColors.ControlText;
            this.label3.Location = new Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(100, 23);
            this.label3.TabIndex = 0;
            // 
            // lbNoAcesss
            // 
            this.lbNoAcesss.AutoSize = true;
            this.lbNoAcesss.BackColor = Color.FromArgb(232, 232, 232);
            this.lbNoAcesss.FlatStyle = FlatStyle.System;
            this.lbNoAcesss.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbNoAcesss.ForeColor = SystemColors.ControlText;
            this.lbNoAcesss.Location = new Point(186, 86);
            this.lbNoAcesss.Name = "lbNoAcesss";
            this.lbNoAcesss.Size = new Size(241, 13);
            this.lbNoAcesss.TabIndex = 4;
            this.lbNoAcesss.Text = "The user will not have access to edit the system.";
            // 
            // rbNoAccess
            // 
            this.rbNoAccess.AutoSize = true;
            this.rbNoAccess.BackColor = Color.Transparent;
            this.rbNoAccess.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbNoAccess.ForeColor = Color.MediumBlue;
            this.rbNoAccess.Location = new Point(23, 84);
            this.rbNoAccess.Name = "rbNoAccess";
            this.rbNoAccess.ReadOnly = false;
            this.rbNoAccess.SelectedValue = null;
            this.rbNoAccess.Size = new Size(142, 17);
            this.rbNoAccess.TabIndex = 3;
            this.rbNoAccess.TabStop = true;
            this.rbNoAccess.Text = "No Access (Read - Only)";
            this.rbNoAccess.UseVisualStyleBackColor = false;
            this.rbNoAccess.Value = "No Access";
            // 
            // gpCustomAccess
            // 
            this.gpCustomAccess.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gpCustomAccess.BackColor = Color.FromArgb(232, 232, 232);
            this.gpCustomAccess.Controls.Add(this.btnCopySettings);
            this.gpCustomAccess.Controls.Add(this.labelGroupSecurity);
            this.gpCustomAccess.Controls.Add(this.btnCheckAll);
            this.gpCustomAccess.Controls.Add(this.lbCustomAccess);
            this.gpCustomAccess.Controls.Add(this.btnUncheckAll);
            this.gpCustomAccess.Controls.Add(this.tableLayoutPanel1);
            this.gpCustomAccess.Controls.Add(this.lbCategories);
            this.gpCustomAccess.Controls.Add(this.lbSecurityOptions);
            this.gpCustomAccess.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpCustomAccess.Location = new Point(12, 137);
            this.gpCustomAccess.Name = "gpCustomAccess";
            this.gpCustomAccess.Size = new Size(601, 391);
            this.gpCustomAccess.TabIndex = 8;
            this.gpCustomAccess.TabStop = false;
            // 
            // labelGroupSecurity
            // 
            this.labelGroupSecurity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelGroupSecurity.BackColor = Color.FromArgb(232, 232, 232);
            this.labelGroupSecurity.FlatStyle = FlatStyle.System;
            this.labelGroupSecurity.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelGroupSecurity.ForeColor = SystemColors.ControlText;
            this.labelGroupSecurity.Location = new Point(8, 341);
            this.labelGroupSecurity.Name = "labelGroupSecurity";
            this.labelGroupSecurity.Size = new Size(587, 31);
            this.labelGroupSecurity.TabIndex = 7;
            this.labelGroupSecurity.Text = "Note: This user is a member of at least one group. The first checkbox column displays security access from these groups.";
            // 
            // lbInAdminGroup
            // 
            this.lbInAdminGroup.BackColor = Color.FromArgb(232, 232, 232);
            this.lbInAdminGroup.DefaultColorWhenEnabled = Color.Red;
            this.lbInAdminGroup.Dock = DockStyle.Fill;
            this.lbInAdminGroup.FlatStyle = FlatStyle.System;
            this.lbInAdminGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbInAdminGroup.ForeColor = Color.Red;
            this.lbInAdminGroup.Location = new Point(0, 0);
            this.lbInAdminGroup.Margin = new Padding(0);
            this.lbInAdminGroup.Name = "lbInAdminGroup";
            this.lbInAdminGroup.OverrideCustomColorWithDefault = true;
            this.lbInAdminGroup.Size = new Size(443, 33);
            this.lbInAdminGroup.TabIndex = 0;
            this.lbInAdminGroup.Text = "**NOTE:  This user is already in a User Group for this application that has Full Admistrator Access";
            // 
            // bTableLayoutGroupInfo
            // 
            this.bTableLayoutGroupInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.bTableLayoutGroupInfo.BackColor = Color.FromArgb(232, 232, 232);
            this.bTableLayoutGroupInfo.ColumnCount = 2;
            this.bTableLayoutGroupInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bTableLayoutGroupInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.bTableLayoutGroupInfo.Controls.Add(this.lbInAdminGroup, 0, 0);
            this.bTableLayoutGroupInfo.Controls.Add(this.linkViewMembership, 1, 0);
            this.bTableLayoutGroupInfo.Location = new Point(23, 25);
            this.bTableLayoutGroupInfo.Name = "bTableLayoutGroupInfo";
            this.bTableLayoutGroupInfo.RowCount = 1;
            this.bTableLayoutGroupInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.bTableLayoutGroupInfo.Size = new Size(593, 33);
            this.bTableLayoutGroupInfo.TabIndex = 36;
            // 
            // linkViewMembership
            // 
            this.linkViewMembership.ActiveLinkColor = Color.DodgerBlue;
            this.linkViewMembership.AutoSize = true;
            this.linkViewMembership.BackColor = Color.FromArgb(232, 232, 232);
            this.linkViewMembership.Dock = DockStyle.Fill;
            this.linkViewMembership.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkViewMembership.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkViewMembership.LinkColor = Color.Green;
            this.linkViewMembership.Location = new Point(443, 0);
            this.linkViewMembership.Margin = new Padding(0);
            this.linkViewMembership.Name = "linkViewMembership";
            this.linkViewMembership.Size = new Size(150, 33);
            this.linkViewMembership.TabIndex = 1;
            this.linkViewMembership.TabStop = true;
            this.linkViewMembership.Text = "View Group Membership...";
            this.linkViewMembership.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rbDisallowLogin
            // 
            this.rbDisallowLogin.AutoSize = true;
            this.rbDisallowLogin.BackColor = Color.Transparent;
            this.rbDisallowLogin.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbDisallowLogin.ForeColor = Color.MediumBlue;
            this.rbDisallowLogin.Location = new Point(23, 61);
            this.rbDisallowLogin.Name = "rbDisallowLogin";
            this.rbDisallowLogin.ReadOnly = false;
            this.rbDisallowLogin.SelectedValue = null;
            this.rbDisallowLogin.Size = new Size(159, 17);
            this.rbDisallowLogin.TabIndex = 2;
            this.rbDisallowLogin.TabStop = true;
            this.rbDisallowLogin.Text = "Disallow Login to Application";
            this.rbDisallowLogin.UseVisualStyleBackColor = false;
            this.rbDisallowLogin.Value = "No Access";
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = SystemColors.ControlText;
            this.bLabel1.Location = new Point(213, 42);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new Size(100, 13);
            this.bLabel1.TabIndex = 29;
            this.bLabel1.Text = "Security Options";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = Color.FromArgb(232, 232, 232);
            this.bLabel2.FlatStyle = FlatStyle.System;
            this.bLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = SystemColors.ControlText;
            this.bLabel2.Location = new Point(6, 42);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new Size(68, 13);
            this.bLabel2.TabIndex = 30;
            this.bLabel2.Text = "Categories";
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bTableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.bDoubleBufferDataGridView1, 1, 0);
            this.bTableLayoutPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bTableLayoutPanel1.Location = new Point(0, 0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.bTableLayoutPanel1.Size = new Size(200, 100);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // bDoubleBufferDataGridView1
            // 
            this.bDoubleBufferDataGridView1.AllowUserToAddRows = false;
            this.bDoubleBufferDataGridView1.AllowUserToDeleteRows = false;
            this.bDoubleBufferDataGridView1.AllowUserToResizeColumns = false;
            this.bDoubleBufferDataGridView1.AllowUserToResizeRows = false;
            this.bDoubleBufferDataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.bDoubleBufferDataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.bDoubleBufferDataGridView1.BackgroundColor = Color.White;
            this.bDoubleBufferDataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.bDoubleBufferDataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.bDoubleBufferDataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bDoubleBufferDataGridView1.ColumnHeadersVisible = false;
            this.bDoubleBufferDataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewBTextBoxColumn1});
            this.bDoubleBufferDataGridView1.Dock = DockStyle.Fill;
            this.bDoubleBufferDataGridView1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bDoubleBufferDataGridView1.GridColor = Color.Silver;
            this.bDoubleBufferDataGridView1.Location = new Point(205, 5);
            this.bDoubleBufferDataGridView1.Margin = new Padding(5);
            this.bDoubleBufferDataGridView1.MultiSelect = false;
            this.bDoubleBufferDataGridView1.Name = "bDoubleBufferDataGridView1";
            this.bDoubleBufferDataGridView1.ReadOnly = true;
            this.bDoubleBufferDataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = Color.Navy;
            this.bDoubleBufferDataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.bDoubleBufferDataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.bDoubleBufferDataGridView1.Size = new Size(1, 90);
            this.bDoubleBufferDataGridView1.TabIndex = 1;
            this.bDoubleBufferDataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.gridSecurityItems_CellMouseClick);
            this.bDoubleBufferDataGridView1.EnabledChanged += new EventHandler(this.gridSecurityItems_EnabledChanged);
            this.bDoubleBufferDataGridView1.KeyDown += new KeyEventHandler(this.gridSecurityItems_KeyDown);
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn2.DataPropertyName = "hasAccess";
            this.dataGridViewCheckBoxColumn2.HeaderText = "";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.ReadOnly = true;
            this.dataGridViewCheckBoxColumn2.Resizable = DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn2.Width = 30;
            // 
            // dataGridViewBTextBoxColumn1
            // 
            this.dataGridViewBTextBoxColumn1.DataPropertyName = "description";
            dataGridViewCellStyle5.ForeColor = Color.DodgerBlue;
            this.dataGridViewBTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewBTextBoxColumn1.HeaderText = "Description";
            this.dataGridViewBTextBoxColumn1.Name = "dataGridViewBTextBoxColumn1";
            this.dataGridViewBTextBoxColumn1.ReadOnly = true;
            // 
            // bDoubleBufferDataGridView2
            // 
            this.bDoubleBufferDataGridView2.AllowUserToAddRows = false;
            this.bDoubleBufferDataGridView2.AllowUserToDeleteRows = false;
            this.bDoubleBufferDataGridView2.AllowUserToResizeColumns = false;
            this.bDoubleBufferDataGridView2.AllowUserToResizeRows = false;
            this.bDoubleBufferDataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.bDoubleBufferDataGridView2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.bDoubleBufferDataGridView2.BackgroundColor = Color.White;
            this.bDoubleBufferDataGridView2.BorderStyle = BorderStyle.Fixed3D;
            this.bDoubleBufferDataGridView2.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.bDoubleBufferDataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bDoubleBufferDataGridView2.ColumnHeadersVisible = false;
            this.bDoubleBufferDataGridView2.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewBTextBoxColumn2});
            this.bDoubleBufferDataGridView2.Dock = DockStyle.Fill;
            this.bDoubleBufferDataGridView2.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bDoubleBufferDataGridView2.Location = new Point(7, 7);
            this.bDoubleBufferDataGridView2.Margin = new Padding(5);
            this.bDoubleBufferDataGridView2.MultiSelect = false;
            this.bDoubleBufferDataGridView2.Name = "bDoubleBufferDataGridView2";
            this.bDoubleBufferDataGridView2.ReadOnly = true;
            this.bDoubleBufferDataGridView2.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = Color.White;
            dataGridViewCellStyle6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = Color.Navy;
            this.bDoubleBufferDataGridView2.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.bDoubleBufferDataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.bDoubleBufferDataGridView2.ShowEditingIcon = false;
            this.bDoubleBufferDataGridView2.Size = new Size(190, 250);
            this.bDoubleBufferDataGridView2.TabIndex = 0;
            this.bDoubleBufferDataGridView2.KeyDown += new KeyEventHandler(this.gridCategories_KeyDown);
            // 
            // dataGridViewBTextBoxColumn2
            // 
            this.dataGridViewBTextBoxColumn2.DataPropertyName = "categoryText";
            this.dataGridViewBTextBoxColumn2.HeaderText = "Category";
            this.dataGridViewBTextBoxColumn2.Name = "dataGridViewBTextBoxColumn2";
            this.dataGridViewBTextBoxColumn2.ReadOnly = true;
            // 
            // EditSecurityForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(628, 584);
            this.Controls.Add(this.rbDisallowLogin);
            this.Controls.Add(this.bTableLayoutGroupInfo);
            this.Controls.Add(this.rbCustomAccess);
            this.Controls.Add(this.lbFullAccess);
            this.Controls.Add(this.rtRecordTypeLabel);
            this.Controls.Add(this.lbNoAcesss);
            this.Controls.Add(this.rbNoAccess);
            this.Controls.Add(this.rtUserName);
            this.Controls.Add(this.rbAdminAccess);
            this.Controls.Add(this.gpCustomAccess);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MinimumSize = new Size(600, 400);
            this.Name = "EditSecurityForm";
            this.Text = "User Application Security Settings";
            this.Controls.SetChildIndex(this.gpCustomAccess, 0);
            this.Controls.SetChildIndex(this.rbAdminAccess, 0);
            this.Controls.SetChildIndex(this.rtUserName, 0);
            this.Controls.SetChildIndex(this.rbNoAccess, 0);
            this.Controls.SetChildIndex(this.lbNoAcesss, 0);
            this.Controls.SetChildIndex(this.rtRecordTypeLabel, 0);
            this.Controls.SetChildIndex(this.lbFullAccess, 0);
            this.Controls.SetChildIndex(this.rbCustomAccess, 0);
            this.Controls.SetChildIndex(this.bTableLayoutGroupInfo, 0);
            this.Controls.SetChildIndex(this.rbDisallowLogin, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSecurityItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCategories)).EndInit();
            this.gpCustomAccess.ResumeLayout(false);
            this.gpCustomAccess.PerformLayout();
            this.bTableLayoutGroupInfo.ResumeLayout(false);
            this.bTableLayoutGroupInfo.PerformLayout();
            this.bTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bDoubleBufferDataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bDoubleBufferDataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
