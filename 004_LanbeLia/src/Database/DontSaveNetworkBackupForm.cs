/*
 * Modal option dialog where the user chooses to delete the database backup copy kept in the shared
 * network folder once the backup is done. The bool constructor seeds both the backing field and
 * the check box, so the dialog opens showing the current setting. On closing, the check box state
 * is copied into DontSaveBackup only when the dialog result is OK, so the caller reads
 * DontSaveBackup after the dialog closes and any other result leaves the value passed in.
 */
using System.Windows.Forms;
using LanbeLia.Dialog;
using MelveTor;

namespace LanbeLia.Database
{
    /// <summary>
    /// Dialog for handling the Dont Save Network Backup form
    /// </summary>
    public class DontSaveNetworkBackupForm : Dialog.Base.BRALANORForm
    {
        private bool _DontSaveBackup = false;

        /// <summary>
        /// Stays null unless designer components are added, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BCheckBox ckDontSaveBackup;

        /// <summary>
        /// Gets or Sets DontSaveBackup.
        /// </summary>
        public bool DontSaveBackup
        {
            get { return _DontSaveBackup; }
            set
            {
                // Assigning the value it already holds returns early and leaves the field
                // untouched.
                if (_DontSaveBackup == value)
                    return;

                _DontSaveBackup = value;
            }
        }
        /// <summary>
        /// Public constructor
        /// </summary>
        public DontSaveNetworkBackupForm()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Public constructor, passes the current value to the check box
        /// </summary>
        public DontSaveNetworkBackupForm(bool dontSaveNetworkBackup)
            : base()
        {
            InitializeComponent();
            // Both the field and the check box are set, so a non-OK close still reports the value
            // passed in.
            _DontSaveBackup = dontSaveNetworkBackup;
            ckDontSaveBackup.Checked = dontSaveNetworkBackup;
        }
 
        /// <summary>
        /// Read in the checkbox value if the user click OK
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The base closing logic runs before the check box is read.
            base.OnClosing(e);
            if (DialogResult == DialogResult.OK)
            {
                DontSaveBackup = ckDontSaveBackup.Checked;
            }
        }

        #region Designer Generated Code
        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.ckDontSaveBackup = new LanbeLia.Controls.Common.BCheckBox();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 97);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(312, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(149, 105);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 1;
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(13, 13);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(312, 52);
            this.bLabel1.TabIndex = 3;
            this.bLabel1.Text = "By default the database backup is retained in the Shared Program Folder. This option allows you to delete this copy once the database has been backed up.";
            // 
            // ckDontSaveBackup
            // 
            this.ckDontSaveBackup.AutoSize = true;
            this.ckDontSaveBackup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckDontSaveBackup.Location = new System.Drawing.Point(13, 69);
            this.ckDontSaveBackup.Name = "ckDontSaveBackup";
            this.ckDontSaveBackup.ReadOnly = false;
            this.ckDontSaveBackup.Size = new System.Drawing.Size(286, 17);
            this.ckDontSaveBackup.TabIndex = 4;
            this.ckDontSaveBackup.Text = "Don\'t Save the Database Backup in the network folder";
            this.ckDontSaveBackup.UseVisualStyleBackColor = true;
            // 
            // DontSaveNetworkBackupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 142);
            this.Controls.Add(this.ckDontSaveBackup);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "DontSaveNetworkBackupForm";
            this.Text = "Don\'t Save Network Backup Option";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
