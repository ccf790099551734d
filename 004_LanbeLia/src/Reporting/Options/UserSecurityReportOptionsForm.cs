/*
 * Options form for the user security report that links the rbAllUsers radio button, the
 * tbSpecifiedUser lookup box and six checkboxes to named report options. The constructor ties the
 * lookup box's Enabled state to rbSpecifiedUser and subscribes to CommitControlData. SetupBinding
 * then adds the links, defaults to all users and sets which filter checkboxes are editable. The
 * commit handler keeps that editability in step with rbAllUsers and keeps ckAdminOnly,
 * ckEnterpriseOnly and ckExcludeAdmin mutually exclusive. OnOkClicked validates the input and
 * applies the same rules again before handing off to the base form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Reporting.Forms;
using MelveTor.Reporting;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

namespace LanbeLia.Reporting.Options
{
    public partial class UserSecurityReportOptionsForm : ReportOptionsBaseForm
    {

        public UserSecurityReportOptionsForm(IReportView reportView) : base(reportView)
        {
            InitializeComponent();
            // These numeric values replace the text values that InitializeComponent gives both
            // radio buttons.
            rbAllUsers.Value = 1;
            rbSpecifiedUser.Value = 0;
            // Standard WinForms binding: the lookup box is enabled only while rbSpecifiedUser is
            // checked.
            tbSpecifiedUser.DataBindings.Add("Enabled", rbSpecifiedUser, "Checked");
            tbSpecifiedUser.ResultField = "userName";
            tbSpecifiedUser.TableName = "Users";
            // Subscribed here so the filter rules in the handler apply to every commit made after
            // construction.
            CommitControlData += new CommitControlDataEvent(UserSecurityReportOptionsForm_CommitControlData);
        }

        /// <summary>
        /// The four filter checkboxes are editable only while rbAllUsers is checked. Checking any
        /// one of ckAdminOnly, ckEnterpriseOnly or ckExcludeAdmin clears the other two, for example
        /// checking Enterprise only while Admin only is checked leaves only Enterprise only set.
        /// ckExcludeUsersWithNoAccess is outside that group, and previousValue and e are not used.
        /// </summary>
        void UserSecurityReportOptionsForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if (control == rbAllUsers)
            {
                if(!rbAllUsers.Checked)
                {
                    ckAdminOnly.ReadOnly = ckEnterpriseOnly.ReadOnly = true;
                    ckAdminOnly.Enabled = ckEnterpriseOnly.Enabled = false;
                    ckExcludeUsersWithNoAccess.ReadOnly = true;
                    ckExcludeUsersWithNoAccess.Enabled = false;
                    ckExcludeUsersWithNoAccess.ReadOnly = true;
                    ckExcludeUsersWithNoAccess.Enabled = false;
                    ckExcludeAdmin.ReadOnly = true;
                    ckExcludeAdmin.Enabled = false;
                }
                else
                {
                    ckAdminOnly.ReadOnly = ckEnterpriseOnly.ReadOnly = false;
                    ckAdminOnly.Enabled = ckEnterpriseOnly.Enabled = true;
                    ckExcludeUsersWithNoAccess.ReadOnly = false;
                    ckExcludeUsersWithNoAccess.Enabled = true;
                    ckExcludeAdmin.ReadOnly = false;
                    ckExcludeAdmin.Enabled = true;
                }
            }

            if(control.Equals(ckAdminOnly) && ckAdminOnly.Checked)
            {
                ckExcludeAdmin.Checked = false;
                ckEnterpriseOnly.Checked = false;
            }

            if (control.Equals(ckEnterpriseOnly) && ckEnterpriseOnly.Checked)
            {
                ckExcludeAdmin.Checked = false;
                ckAdminOnly.Checked = false;
            }

            if (control.Equals(ckExcludeAdmin) && ckExcludeAdmin.Checked)
            {
                ckEnterpriseOnly.Checked = false;
                ckAdminOnly.Checked = false;
            }
        }

        public override void SetupBinding()
        {
            AddObjectLink(tbSpecifiedUser, "SpecifiedUserName");
            AddObjectLink(rbAllUsers, "AllUsers");
            AddObjectLink(ckShowAllApps, "ShowAllApplications");
            AddObjectLink(ckAdminOnly, "OnlyShowAdmins");
            AddObjectLink(ckEnterpriseOnly, "OnlyShowEnterpriseAdmins");
            AddObjectLink(ckShowAllSecuritySettings, "ShowAllSecuritySettings");
            AddObjectLink(ckExcludeUsersWithNoAccess, "ExcludeUsersWithNoAccess");
            AddObjectLink(ckExcludeAdmin, "ExcludeAdminUsers");

            // If neither radio button is checked once the links are added, All users becomes the
            // default.
            if (!rbAllUsers.Checked && !rbSpecifiedUser.Checked)
            {
                rbAllUsers.Checked = true;
            }

            // Same enable/read-only rule as the commit handler, so the starting state matches the
            // radio selection before any commit occurs.
            if (!rbAllUsers.Checked)
            {
                ckAdminOnly.ReadOnly = ckEnterpriseOnly.ReadOnly = true;
                ckAdminOnly.Enabled = ckEnterpriseOnly.Enabled = false;
                ckExcludeUsersWithNoAccess.ReadOnly = true;
                ckExcludeUsersWithNoAccess.Enabled = false;
                ckExcludeAdmin.ReadOnly = true;
                ckExcludeAdmin.Enabled = false;
            }
            else
            {
                ckAdminOnly.ReadOnly = ckEnterpriseOnly.ReadOnly = false;
                ckAdminOnly.Enabled = ckEnterpriseOnly.Enabled = true;
                ckExcludeUsersWithNoAccess.ReadOnly = false;
                ckExcludeUsersWithNoAccess.Enabled = true;
                ckExcludeAdmin.ReadOnly = false;
                ckExcludeAdmin.Enabled = true;
            }
        }

        /// <summary>
        /// Reset the form variables with control data
        /// </summary>
        public override bool OnOkClicked()
        {
            // Specified-user mode needs a user name: a balloon tip is shown and false is returned
            // without calling the base OnOkClicked.
            if (rbSpecifiedUser.Checked && string.IsNullOrEmpty(tbSpecifiedUser.Text))
            {
                BalloonTip.Show(tbSpecifiedUser, "Error", "You must first enter a user name");
                return false;
            }

            // For a single user, the disabled filters are cleared so their checked state is not
            // carried into the base OnOkClicked.
            if(!rbAllUsers.Checked)
            {
                ckAdminOnly.Checked = false;
                ckExcludeUsersWithNoAccess.Checked = false;
                ckEnterpriseOnly.Checked = false;
                ckExcludeAdmin.Checked = false;
            }

            // The order sets precedence: with all three checked, this block clears Exclude admin
            // and Enterprise only, so the two blocks below find nothing to change and only Admin
            // only stays set.
            if(ckAdminOnly.Checked)
            {
                ckExcludeAdmin.Checked = false;
                ckEnterpriseOnly.Checked = false;
            }

            if (ckEnterpriseOnly.Checked)
            {
                ckAdminOnly.Checked = false;
                ckExcludeAdmin.Checked = false;
            }

            if (ckExcludeAdmin.Checked)
            {
                ckAdminOnly.Checked = false;
                ckEnterpriseOnly.Checked = false;
            }

            return base.OnOkClicked();
        }
    }
}
