/*
 * Shows a modal Yes/No warning asking whether a current database backup exists, with a link that
 * opens a backup dialog. The admin flag given to ShowWarning is kept by the constructor and read
 * only when the link is clicked, where it chooses between the administration connection info and
 * the application database connection info. ShowWarning returns the DialogResult left on the form
 * after it closes and disposes the form.
 */
using System.Windows.Forms;
using System;

using MelveTor.Data;
using MelveTor.Settings;

using LanbeLia.Database;
using LanbeLia.Settings;
using LanbeLia.Tools;

namespace LanbeLia.Dialog.Common
{
    public class BackupDatabaseWarning : Dialog.Base.BRALANORForm
    {
        #region Member Variables
        //*========================================================================================
        //*   Members
        //*========================================================================================
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// true makes the backup link use ApplicationGlobal.AdministrationSettings.DbInfo; false,
        /// the default, uses ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.
        /// </summary>
        private bool _admin;

        private Controls.BevelLine bevelLine1;
        private Controls.Common.BLabel bLabel1;
        private Controls.Common.BLabel bLabel2;
        private Controls.Common.BLabel bLabel3;
        private Controls.Common.BLinkLabel llCreateBackup;
        private Controls.YesNoCancel yesNoCancel1;
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Constructor
        //*========================================================================================
        //*   Constructor
        //*========================================================================================
        public BackupDatabaseWarning(bool admin=false)
        {
            InitializeComponent();

            // The backup link handler is attached here, outside the designer code.
            llCreateBackup.Click += new EventHandler(llCreateBackup_Click);

            // Stored after InitializeComponent; this order does not matter because the flag is
            // read only by the click handler.
            _admin = admin;
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Static Method
        //*========================================================================================
        /// <summary>
        /// Shows the warning.
        /// </summary>
        /// <returns></returns>
        public static DialogResult ShowWarning(bool admin=false)
        {
            using(BackupDatabaseWarning wn = new BackupDatabaseWarning(admin))
            {
                MiscTools.LaunchFormModal(wn);
                // Lets pending window messages run after the form closes and before the result
                // goes back to the caller.
                Application.DoEvents();
                // The result is read inside the using block, before the form is disposed.
                return wn.DialogResult;
            }
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Events
        //*========================================================================================
        //*   Events
        //*========================================================================================
        void llCreateBackup_Click(object sender, EventArgs e)
        {
            // The settings are read at click time, so each click uses whatever DbInfo the chosen
            // settings hold at that moment.
            DatabaseConnectionInformation DbInfo = _admin ? ApplicationGlobal.AdministrationSettings.DbInfo : ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;

            // A new BackupDatabase dialog is built for each click, shown modally and disposed when
            // it closes; its result is not used, and the warning stays open either way.
            using(BackupDatabase db = new BackupDatabase(DbInfo))
            {
                db.ShowDialog();
            }

            // Processes pending messages after the backup dialog closes, before control returns to
            // the warning.
            Application.DoEvents();
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Base Override Methods
        //*========================================================================================
        //*   Base Override Methods
        //*========================================================================================
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }  
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Control Events
        //*========================================================================================
        //*   Control Events
        //*========================================================================================
        private void InitializeComponent()
        {
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.llCreateBackup = new LanbeLia.Controls.Common.BLinkLabel();
            this.yesNoCancel1 = new LanbeLia.Controls.YesNoCancel();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 106);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(360, 2);
            this.bevelLine1.TabIndex = 16;
            this.bevelLine1.TabStop = false;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.Color.Black;
            this.bLabel1.Location = new System.Drawing.Point(13, 13);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.OverrideCustomColorWithDefault = true;
            this.bLabel1.Size = new System.Drawing.Size(57, 13);
            this.bLabel1.TabIndex = 17;
            this.bLabel1.Text = "Warning:";
            // 
            // bLabel2
            // 
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(76, 13);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(296, 30);
            this.bLabel2.TabIndex = 18;
            this.bLabel2.Text = "Before continuing with your current action it is recommended that you have a curr" +
                "ent backup of your database.";
            // 
            // bLabel3
            // 
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(13, 70);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(359, 33);
            this.bLabel3.TabIndex = 19;
            this.bLabel3.Text = "Do you have a current backup of your data?  If not, the current operation will be" +
                " aborted.";
            // 
            // llCreateBackup
            // 
            this.llCreateBackup.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llCreateBackup.AutoSize = true;
            this.llCreateBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llCreateBackup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llCreateBackup.ForeColor = System.Drawing.Color.Blue;
            this.llCreateBackup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llCreateBackup.LinkColor = System.Drawing.Color.Green;
            this.llCreateBackup.Location = new System.Drawing.Point(12, 51);
            this.llCreateBackup.Name = "llCreateBackup";
            this.llCreateBackup.Size = new System.Drawing.Size(179, 13);
            this.llCreateBackup.TabIndex = 20;
            this.llCreateBackup.TabStop = true;
            this.llCreateBackup.Text = "Click here to create a backup now...";
            // 
            // yesNoCancel1
            // 
            this.yesNoCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.yesNoCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.yesNoCancel1.Location = new System.Drawing.Point(118, 116);
            this.yesNoCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.yesNoCancel1.MinimumSize = new System.Drawing.Size(254, 23);
            this.yesNoCancel1.Name = "yesNoCancel1";
            this.yesNoCancel1.ShowCancel = false;
            this.yesNoCancel1.ShowNo = true;
            this.yesNoCancel1.ShowYes = true;
            this.yesNoCancel1.Size = new System.Drawing.Size(254, 23);
            this.yesNoCancel1.TabIndex = 21;
            // 
            // BackupDatabaseWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 151);
            this.Controls.Add(this.llCreateBackup);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.yesNoCancel1);
            this.Name = "BackupDatabaseWarning";
            this.Text = "Database Backup Warning";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        //*----------------------------------------------------------------------------------------
        #endregion
    }
}
