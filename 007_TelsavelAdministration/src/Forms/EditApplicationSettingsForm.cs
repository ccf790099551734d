using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Common;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using Telsavel.Objects.DataSets;

namespace Telsavel.Administration.Forms
{
    /// <summary>
    /// Edits one application's settings row of a unit: its database, and through a second dialog
    /// its alternate database. The administration database is set for the whole unit.
    /// </summary>
    public class EditApplicationSettingsForm : BaseForm
    {
        private GroupPanel groupPanel1;
        private DatabaseConfigurationControl dbApplication;
        private BLabel lbAdminDatabase;
        private BButton btnAlternate;
        private BButton btnOk;
        private BButton btnCancel;

        public DotNetApplicationSettings.ApplicationSettingsRow AppSetting { get; private set; }

        public EditApplicationSettingsForm(DotNetApplicationSettings.ApplicationSettingsRow appSettings)
            : base(appSettings)
        {
            this.AppSetting = appSettings;
            this.InitializeLayout();
            this.Text = "Application Settings - " + ApplicationTypeStrings.GetString((ApplicationType)appSettings.ApplicationId);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // OK stays off until the database control reports a connection.
            btnOk.Enabled = false;
            dbApplication.ConnectedStatusChanged += connected => btnOk.Enabled = connected;
            // While a connect attempt runs, Cancel and Alternate Database are disabled.
            dbApplication.DisableControlsForConnect += enable => btnCancel.Enabled = btnAlternate.Enabled = enable;
            // Always opened as Microsoft SQL, with the row's server, name, login and password.
            dbApplication.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, (ApplicationType)AppSetting.ApplicationId,
                AppSetting.DatabaseServer, AppSetting.DatabaseName, AppSetting.UserName, AppSetting.Password, string.Empty));
            // Shown only; the administration database is not edited on this form.
            lbAdminDatabase.Text = string.Format("Administration Database:  {0} / {1}", AppSetting.AdminDatabaseServer, AppSetting.AdminDatabaseName);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Only a connected database is written back; any other close leaves the row as it was.
            if (this.DialogResult != DialogResult.OK || !dbApplication.Connected)
                return;

            AppSetting.DatabaseServer = dbApplication.DatabaseServer;
            AppSetting.UserName = dbApplication.DatabaseLogin;
            AppSetting.Password = dbApplication.DatabasePassword;
            AppSetting.DatabaseName = dbApplication.DatabaseName;
            // Saving always marks the row as Microsoft SQL.
            AppSetting.DatabaseType = (int)DatabaseType.Microsoft_SQL;
        }

        private void btnAlternate_Click(object sender, EventArgs e)
        {
            // The alternate form is given the same row.
            using (var form = new EditAlternateDatabaseForm(AppSetting, "Alternate Database - " + ApplicationTypeStrings.GetString((ApplicationType)AppSetting.ApplicationId)))
                form.ShowDialog(this);
        }

        private void InitializeLayout()
        {
            this.groupPanel1 = new GroupPanel();
            this.dbApplication = new DatabaseConfigurationControl();
            this.lbAdminDatabase = new BLabel();
            this.btnAlternate = new BButton();
            this.btnOk = new BButton();
            this.btnCancel = new BButton();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();

            this.groupPanel1.Controls.Add(this.dbApplication);
            this.groupPanel1.HeaderText = "Application Database";
            this.groupPanel1.Location = new Point(12, 12);
            this.groupPanel1.Padding = new Padding(3, 20, 3, 3);
            this.groupPanel1.Size = new Size(436, 250);
            this.dbApplication.Dock = DockStyle.Fill;
            this.lbAdminDatabase.Location = new Point(12, 270);
            this.lbAdminDatabase.Size = new Size(436, 20);
            this.btnAlternate.Location = new Point(12, 309);
            this.btnAlternate.Size = new Size(140, 23);
            this.btnAlternate.Text = "&Alternate Database...";
            this.btnAlternate.Click += btnAlternate_Click;
            this.btnOk.Location = new Point(290, 309);
            this.btnOk.Size = new Size(76, 23);
            this.btnOk.Text = "&OK";
            // OK closes the dialog with DialogResult.OK. OnClosing then writes the values back if
            // the database is connected.
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(372, 309);
            this.btnCancel.Size = new Size(76, 23);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            // Enter acts as OK and Esc as Cancel, so Enter does nothing while OK is disabled.
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(460, 344);
            this.Controls.AddRange(new Control[] { this.groupPanel1, this.lbAdminDatabase, this.btnAlternate, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
