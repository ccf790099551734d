/*
 * Dialog for editing the alternate database connection held in the Alt columns of one application
 * settings row. OnLoad reads those columns into the connection control, and the control's events
 * then enable Ok and Cancel. On an OK close, OnClosing calls SaveChanges, which writes only to the
 * row. No AcceptChanges or Save happens here, so persisting is left to the caller.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Security;
using System.Windows.Forms;

using Telsavel.Administration.Controls;

using Telsavel.Objects.DataSets;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;

namespace Telsavel.Administration.Forms
{
    public partial class EditAlternateDatabaseForm : BRALANORForm
    {
        #region Public Properties
        public DotNetApplicationSettings.ApplicationSettingsRow AppSetting { get; private set; }
        /// <summary>
        /// Casts the row's numeric ApplicationId directly to the enum.
        /// </summary>
        public ApplicationType Application
        { get { return (ApplicationType)this.AppSetting.ApplicationId; } }
        #endregion

        #region Constructor

        /// <summary>
        /// The title replaces both the window caption and the group header set by the designer.
        /// </summary>
        public EditAlternateDatabaseForm(DotNetApplicationSettings.ApplicationSettingsRow appSettings, string title)
        {
            this.InitializeComponent();
            this.AppSetting = appSettings;
            this.Text = title;
            this.groupPanel1.HeaderText = title;
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            btnOk.Enabled = false;

            dbAlternate.ConnectedStatusChanged += new LanbeLia.Controls.Internal.ConnectedStatusChangedEvent(dbAlternate_ConnectedStatusChanged);
            dbAlternate.DisableControlsForConnect += new LanbeLia.Controls.Internal.DisableControlsForConnectEvent(dbAlternate_DisableControlsForConnect);

            // The columns are read by name and converted with ToType. The type is fixed to
            // Microsoft_SQL, and the last argument is an empty string.
            DatabaseConnectionInformation connection = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL,
                    (ApplicationType)this.AppSetting["ApplicationId"].ToType<int>(),
                    this.AppSetting["AltDatabaseServer"].ToType<string>(),
                    this.AppSetting["AltDatabaseName"].ToType<string>(),
                    this.AppSetting["AltUserName"].ToType<string>(),
                    this.AppSetting["AltPassword"].ToType<string>(),
                    string.Empty);

            this.dbAlternate.SetInitialValues(connection);
        }

        private void dbAlternate_ConnectedStatusChanged(bool connected)
        { btnOk.Enabled = connected; }

        private void dbAlternate_DisableControlsForConnect(bool enable)
        { btnCancel.Enabled = enable; }

        /// <summary>
        /// Non-OK results close without changes. Without a connection, the user must confirm
        /// leaving; answering No keeps the form open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (this.DialogResult != DialogResult.OK)
            { return; }

            if (!this.dbAlternate.Connected)
            {
                if (BMessageBox.ShowYesNoQuestion("You have not specified a database are you sure you wish to exit this window without setting one?") == DialogResult.No)
                { e.Cancel = true; return; }

                // When not connected, clear is true; a connected close passes false below.
                this.SaveChanges(true);
                return;
            }

            this.SaveChanges(false);
        }

        /// <summary>
        /// Alt fields are written only while the control reports connected. With clear, server,
        /// user, password and name become empty strings, and AltDatabaseType is set to
        /// Microsoft_SQL in both cases.
        /// </summary>
        private void SaveChanges(bool clear)
        {
            if (this.dbAlternate.Connected)
            {
                this.AppSetting.AltDatabaseServer = clear ? string.Empty : this.dbAlternate.DatabaseServer;
                this.AppSetting.AltUserName = clear ? string.Empty : this.dbAlternate.DatabaseLogin;
                this.AppSetting.AltPassword = clear ? string.Empty : this.dbAlternate.DatabasePassword;
                this.AppSetting.AltDatabaseType = (int)DatabaseType.Microsoft_SQL;
                this.AppSetting.AltDatabaseName = clear ? string.Empty : this.dbAlternate.DatabaseName;
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Ok is enabled only by a connected status. Setting DialogResult closes the modal form
        /// through OnClosing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        { this.DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e)
        { this.DialogResult = DialogResult.Cancel; }

        #endregion
    }
}
