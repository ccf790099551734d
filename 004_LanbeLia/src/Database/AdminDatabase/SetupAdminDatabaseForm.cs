/*
 * Lets the user choose where the admin database lives: the local default server, a network server
 * typed in or picked from a browser, or a custom setup edited in a separate dialog. Choices are
 * written straight into the shared ApplicationGlobal.DatabaseSettings, whose events, like those of
 * ApplicationGlobal.User, are suspended from construction until closing resumes them. UpdateFields
 * keeps the radio buttons, check box and server text box in step with DatabaseConfigurationType.
 * Two flags, settingsChanged and _HadSuccessfulTestRun, track whether a connection test still
 * holds; on closing, ValidServer reruns the test dialog only after a change, and settings are
 * saved only when the test passes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.Database.AdminDatabase
{
    public partial class SetupAdminDatabaseForm : BRALANORForm
    {

		public SetupAdminDatabaseForm()
            : base(true)
		{
			InitializeComponent();
            // The matching ResumeEvents calls sit at the end of OnClosing and are reached only
            // when the close is not cancelled.
            ApplicationGlobal.DatabaseSettings.SuspendEvents();
            ApplicationGlobal.User.SuspendEvents();

            // Each radio button carries its configuration type as an int, replacing the string
            // value set in the designer.
            rbLocal.Value = (int)DatabaseConfigurationType.LocalDefault;
            rbNetwork.Value = (int)DatabaseConfigurationType.NetworkDefault;

            // Both links are given the target property Enabled and the source property Checked,
            // tying the local-machine label to rbLocal and the advanced button to ckUseAdvanced.
            ControlTools.AddObjectLink(rtLocal, "Enabled", "Checked", rbLocal);
            ControlTools.AddObjectLink(btnAdvanced, "Enabled", "Checked", ckUseAdvanced);
            // Keeps the designed width but sets the height to minHeight, 186, which is shorter
            // than the designed 217 client height.
            this.Size = new System.Drawing.Size(this.Width, this.minHeight);
		}


        /// <summary>
        /// A committed server name in non-custom mode invalidates any earlier test and is pushed
        /// into the settings at once. With the advanced box checked the box is read-only and the
        /// custom settings own the server, so nothing is copied.
        /// </summary>
        protected internal override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);
            if (control == tbDatabaseServer && (!ckUseAdvanced.Checked))
            {
                _HadSuccessfulTestRun = false;
                settingsChanged = true;
                UpdateSettingsBasedOnConfiguration();
            }
        }

        public override Control GetLastControl()
        {
            return btnClose;
        }
        /// <summary>
        /// ValidServer is checked first. On a failed or untested server, answering Yes cancels the
        /// close and returns before events are resumed, so the form stays open. Answering No closes
        /// without saving, but still sets SelectedDBServerBeforeLogin and resumes events.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            bool saveSettings = false;

            if (!this.ValidServer())
            {
                if (BMessageBox.Show("The Server Name you have entered is invalid, you will not be able to login to the system until you select a valid Server.  Do you wish to select one now?", "Invalid Database Server", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                saveSettings = true;
            }
            if (saveSettings)
            {
                this.SaveSettings();
            }
            ApplicationGlobal.SelectedDBServerBeforeLogin = true;
            ApplicationGlobal.DatabaseSettings.ResumeEvents();
            ApplicationGlobal.User.ResumeEvents();

        }

        /// <summary>
        /// Fields are filled from the stored settings with updateSettings false, so opening the
        /// form does not rewrite the configuration type.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            UpdateFields(false);
            // The advanced box is usable only in network mode, since Custom is always shown with
            // the network option checked.
            if (rbLocal.Checked)
            {
                ckUseAdvanced.Enabled = false;
            }
            else
            {
                ckUseAdvanced.Enabled = true;
            }

            // TextChanged is attached only after the fill, so loading the stored server name into
            // the box does not set settingsChanged.
            tbDatabaseServer.TextChanged += new EventHandler(tbDatabaseServer_TextChanged);
            rbLocal.CheckedChanged += new EventHandler(rbLocal_CheckedChanged);
            rbNetwork.CheckedChanged += new EventHandler(rbNetwork_CheckedChanged);
            ckUseAdvanced.CheckedChanged += new EventHandler(ckUseAdvanced_CheckedChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form therefore opens with the advanced panel hidden and the button reading
            // "Connection Options >>".
            this.HideAdvanced();
        }

        /// <summary>
        /// A change discards any earlier pass and runs the test dialog; with no change the cached
        /// result is returned without testing. Since settingsChanged starts true, the first close
        /// always tests. Example: after a passing test, a second close returns true with no dialog,
        /// but typing one character in the server box sets settingsChanged and the next close tests
        /// again.
        /// </summary>
        private bool ValidServer()
        {
            if (settingsChanged)
            {
                _HadSuccessfulTestRun = false;
            }

            if (_HadSuccessfulTestRun)
            {
                return true;
            }
            if (!settingsChanged)
            {
                return this._HadSuccessfulTestRun;
            }

            if (rbNetwork.Checked)
            {
                // In network mode the typed name is copied into the settings before testing, then
                // read back afterwards so the box shows what the settings hold.
                ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = tbDatabaseServer.Text;
            }

            using (DatabaseConnectionTestForm testForm = new DatabaseConnectionTestForm(true))
            {
                MiscTools.LaunchFormModal(testForm, null);
                testForm.Visible = false;
                if (rbNetwork.Checked)
                {
                    tbDatabaseServer.Text = ApplicationGlobal.DatabaseSettings.AdminDatabaseServer;
                }
                _HadSuccessfulTestRun = testForm.Success;
                // Clearing settingsChanged caches this result, pass or fail, until a handler marks
                // a new change.
                this.settingsChanged = false;

                return testForm.Success;
            }
        }

        /// <summary>
        /// Credentials and server are re-derived from the configuration type before the settings
        /// are written to ProgramSettings.dat under the all-users data path.
        /// </summary>
        private void SaveSettings()
        {
            this.UpdateSettingsBasedOnConfiguration();
            SettingsManager<DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);
        }

        /// <summary>
        /// For the two default types the admin server comes from DbDefaultTools (local) or the text
        /// box (network). The admin database name becomes "Admin", both logins and passwords take
        /// the DbDefaultTools defaults, and DatabaseServer mirrors the admin server. Custom and any
        /// other type are left untouched.
        /// </summary>
        private void UpdateSettingsBasedOnConfiguration()
        {
            if (ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType == DatabaseConfigurationType.LocalDefault)
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = DbDefaultTools.DefaultSrvName();
            }
            else if (ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType == DatabaseConfigurationType.NetworkDefault)
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = tbDatabaseServer.Text;
            }
            switch (ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType)
            {
                case DatabaseConfigurationType.NetworkDefault:
                case DatabaseConfigurationType.LocalDefault:
                    ApplicationGlobal.DatabaseSettings.AdminDatabaseName = "Admin";
                    ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = DbDefaultTools.DefaultN();
                    ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = DbDefaultTools.DefaultP();
                    ApplicationGlobal.DatabaseSettings.DatabaseLogin = DbDefaultTools.DefaultN();
                    ApplicationGlobal.DatabaseSettings.DatabasePassword = DbDefaultTools.DefaultP();
                    ApplicationGlobal.DatabaseSettings.DatabaseServer = ApplicationGlobal.DatabaseSettings.AdminDatabaseServer;
                    break;
                default:
                    break;
            }
        }


        private void UpdateFields()
        {
            UpdateFields(true);
        }
        private void UpdateFields(bool updateSettings)
        {
            //this bit of code changes the setting based on user selections, unless we are simply updating what the GUI should look like based on
            //the setting (as on open or close)
            this.rbLocal.CheckedChanged -= new EventHandler(this.rbLocal_CheckedChanged);
            this.rbNetwork.CheckedChanged -= new EventHandler(this.rbNetwork_CheckedChanged);
            this.ckUseAdvanced.CheckedChanged -= new EventHandler(this.ckUseAdvanced_CheckedChanged);

            if (updateSettings)
            {
                if (this.rbLocal.Checked)
                {
                    ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.LocalDefault;
                }
                else if (this.rbNetwork.Checked)
                {
                    ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.NetworkDefault;
                }
                // The advanced box overrides the radio choice, e.g. network checked plus advanced
                // checked gives Custom, not NetworkDefault.
                if (ckUseAdvanced.Checked)
                {
                    ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.Custom;
                }
            }
            switch (ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType)
            {
                case DatabaseConfigurationType.LocalDefault:

                    this.rbLocal.Checked = true;
                    this.buttonBrowseForServer.Enabled = false;
                    this.tbDatabaseServer.Enabled = false;
                    this.tbDatabaseServer.ReadOnly = false;
                    break;
                case DatabaseConfigurationType.NetworkDefault:
                    this.tbDatabaseServer.Text = ApplicationGlobal.DatabaseSettings.AdminDatabaseServer;

                    this.rbNetwork.Checked = true;
                    this.buttonBrowseForServer.Enabled = true;
                    this.tbDatabaseServer.Enabled = true;
                    this.tbDatabaseServer.ReadOnly = false;
                    break;
                // Custom shows the stored server but keeps it read-only with browsing off, since
                // the advanced setup supplies the server.
                case DatabaseConfigurationType.Custom:
                    this.rbNetwork.Checked = true;
                    this.ckUseAdvanced.Checked = true;
                    this.tbDatabaseServer.Text = ApplicationGlobal.DatabaseSettings.AdminDatabaseServer;
                    this.buttonBrowseForServer.Enabled = false;
                    this.tbDatabaseServer.Enabled = true;
                    this.tbDatabaseServer.ReadOnly = true;
                    break;
                default:
                    break;
            }

            this.rbLocal.CheckedChanged += new EventHandler(this.rbLocal_CheckedChanged);
            this.rbNetwork.CheckedChanged += new EventHandler(this.rbNetwork_CheckedChanged);
            this.ckUseAdvanced.CheckedChanged += new EventHandler(this.ckUseAdvanced_CheckedChanged);
        }

        /// <summary>
        /// Unchecking returns to NetworkDefault, clears any past pass and reapplies the default
        /// credentials with the text-box server. Checking only switches to Custom, leaving the
        /// stored values as they are.
        /// </summary>
        private void ckUseAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            settingsChanged = true;
            if (ckUseAdvanced.Checked)
            {
                ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.Custom;
            }
            else
            {
                _HadSuccessfulTestRun = false;
                ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.NetworkDefault;
                this.UpdateSettingsBasedOnConfiguration();
            }
            this.UpdateFields();
        }

        /// <summary>
        /// This fires for both checking and unchecking; only the checked side changes the type and
        /// reapplies the defaults.
        /// </summary>
        private void rbNetwork_CheckedChanged(object sender, EventArgs e)
        {
            settingsChanged = true;
            if (rbNetwork.Checked)
            {
                _HadSuccessfulTestRun = false;
                ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.NetworkDefault;
                this.UpdateSettingsBasedOnConfiguration();
                ckUseAdvanced.Enabled = true;

            }
            else
            {
                ckUseAdvanced.Enabled = false;
            }
            this.UpdateFields();
        }


        private void tbDatabaseServer_TextChanged(object sender, EventArgs e)
        {
            settingsChanged = true;
        }

        private void rbLocal_CheckedChanged(object sender, EventArgs e)
        {
            settingsChanged = true;
            if (rbLocal.Checked)
            {
                _HadSuccessfulTestRun = false;
                ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.LocalDefault;
                // Clearing the box raises TextChanged, which also sets settingsChanged.
                tbDatabaseServer.Text = String.Empty;
                this.UpdateSettingsBasedOnConfiguration();
            }
            // The balloon shows only when both the advanced box and the network option are checked
            // as this handler runs. UpdateFields then maps the checked advanced box to Custom,
            // which re-checks the network option.
            if (ckUseAdvanced.Checked && rbNetwork.Checked)
            {
                string message = "You have the advanced configuration option turned on, you must turn it off to use the Contoso Server (Local Machine) option.";
                string title = "Information";

                BalloonTip info = BalloonTip.GetBallonTip();
                info.Format(rbLocal, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.TopRight, BalloonTipIcon.Info);
                info.Show();
            }

            this.UpdateFields();
        }


        /// <summary>
        /// Whatever the dialog's outcome, the earlier test is discarded and the fields are
        /// refreshed from the settings the dialog may have changed.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            using (AdminAdvancedDatabaseSetup advForm = new AdminAdvancedDatabaseSetup())
            {

                advForm.ShowDialog();
            }
            _HadSuccessfulTestRun = false;
            settingsChanged = true;
            this.UpdateFields();
        }


        private void bButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonBrowseForServer_Click(object sender, EventArgs e)
        {
            using (SQLNetworkOnlyDatabaseServerBrowser browser = new SQLNetworkOnlyDatabaseServerBrowser())
            {
                if (browser.ShowDialog() == DialogResult.OK)
                {
                    // Only a different name replaces the text; the comparison ignores case, so
                    // "SRV01" against "srv01" changes nothing and keeps any earlier test result.
                    if (!tbDatabaseServer.Text.Equals(browser.SelectedServer, StringComparison.InvariantCultureIgnoreCase))
                    {
                        tbDatabaseServer.Text = browser.SelectedServer;
                        _HadSuccessfulTestRun = false;
                        settingsChanged = true;
                    }
                }
            }
        }

        private void btnConnectionOptions_Click(object sender, EventArgs e)
        {
            // The button's own text holds the toggle state: ToggleControls writes ">>" while the
            // panel is hidden and "<<" while it shows.
            if (btnConnectionOptions.Text.Contains(">>"))
            {
                this.ShowAdvanced();
                return;
            }
            this.HideAdvanced();
        }

        private void HideAdvanced()
        {
            this.ToggleControls(false);
        }

        private void ToggleControls(bool on)
        {
            this.pancelAdvanced.Visible = on;
            this.btnConnectionOptions.Text = "Connection Options " + (on ? "<<" : ">>");
        }


        private void ShowAdvanced()
        {
            this.ToggleControls(true);
        }
    }
}
