/*
 * A modal dialog that edits the connection settings of one shared-database group details row. The
 * constructor loads the row's connection info into the embedded configuration control. It hides
 * the browse buttons when the row is for Payroll and the running application is BRALANORMapper.
 * The admin flag is passed to the control only when the dialog is shown. Closing with OK copies
 * the entered values back into the row, choosing the database type by the same Payroll/Mapper
 * check, and then hides the shared balloon tip.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Controls;
using System.ComponentModel;
using MelveTor.DataSets;

namespace LanbeLia.Dialog.Internal
{
    public class SharedDBApplicationDatabaseSettings : BRALANORForm
    {
        private DatabaseConfigurationControl dbcApplication;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private IContainer components;

        /// <summary>
        /// Must be set before the dialog is shown, because OnShown is the only place it is passed
        /// to the control.
        /// </summary>
        public bool IgnoreUseDifferentSettingsAsAdmin;

        /// <summary>
        /// The row is edited in place: closing with OK writes straight into it, so the caller sees
        /// the changes in its own row object.
        /// </summary>
        private SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow detailsRow;

        public SharedDBApplicationDatabaseSettings(SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row)
            : base(true)
        {
            this.InitializeComponent();

            this.detailsRow = row;

            // For example, a Payroll row opened from BRALANORMapper hides the browse buttons, and
            // OkToCloseAndSave repeats this check to store Pervasive_SQL.
            if ((this.detailsRow.application == (int)MelveTor.ApplicationType.Payroll))
            {
                if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == MelveTor.ApplicationType.BRALANORMapper)
                {
                    this.dbcApplication.ShowBrowseButtons = false;
                }
            }

            // Runs after InitializeComponent, so the row's values replace designer defaults such
            // as the "C:\\" data folder.
            this.dbcApplication.SetInitialValues(this.detailsRow.DbConnectionInfo);
        }

        /// <summary>
        /// Raises the <see cref="E:Shown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.dbcApplication.IgnoreUseDifferentSettingsAsAdmin = IgnoreUseDifferentSettingsAsAdmin;
        }

        /// <summary>
        /// Copies the entered settings into the details row.
        /// </summary>
        /// <returns></returns>
        private bool OkToCloseAndSave()
        {
            // Defaults to Microsoft_SQL; only the same Payroll and BRALANORMapper check as in the
            // constructor switches it to Pervasive_SQL, so keep the two conditions matching.
            this.detailsRow.databaseType = (int)MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL;
            
            if ((this.detailsRow.application == (int)MelveTor.ApplicationType.Payroll))
            {
                if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == MelveTor.ApplicationType.BRALANORMapper)
                {
                    this.detailsRow.databaseType = (int)MelveTor.Data.SqlClient.DatabaseType.Pervasive_SQL;
                }
            }

            this.detailsRow.databaseLogin = this.dbcApplication.DatabaseLogin;
            this.detailsRow.databaseName = this.dbcApplication.DatabaseName;
            this.detailsRow.SetPassword(this.dbcApplication.DatabasePassword);
            this.detailsRow.databaseServer = this.dbcApplication.DatabaseServer;
            this.detailsRow.databaseDataFolder = this.dbcApplication.DataFolder;
            return true;
        }

        /// <summary>
        /// Raises the <see cref="E:Closing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base Closing handlers run before anything is written to the row.
            base.OnClosing(e);

            // Cancel or the close box leaves the row unchanged.
            if (this.DialogResult == DialogResult.OK)
            {
                if (!this.OkToCloseAndSave())
                {
                    e.Cancel = true;
                    return;
                }
            }

            LanbeLia.UserInterface.BalloonTip tip = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
            tip.Hide();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch only runs if something
            // else fills it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dbcApplication = new LanbeLia.Controls.Internal.DatabaseConfigurationControl();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.SuspendLayout();
            // 
            // dbcApplication
            // 
            this.dbcApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dbcApplication.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.dbcApplication.DatabaseChanged = false;
            this.dbcApplication.DataFolder = "C:\\";
            this.dbcApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dbcApplication.IsAdminDatabase = false;
            this.dbcApplication.Location = new System.Drawing.Point(12, 12);
            this.dbcApplication.Name = "dbcApplication";
            this.dbcApplication.ShowBrowseButtons = true;
            this.dbcApplication.ShowManageButton = false;
            this.dbcApplication.Size = new System.Drawing.Size(416, 250);
            this.dbcApplication.TabIndex = 0;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(252, 271);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 1;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 268);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(347, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // SharedDBApplicationDatabaseSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 313);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.dbcApplication);
            this.Name = "SharedDBApplicationDatabaseSettings";
            this.Text = "Database Server Settings";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
