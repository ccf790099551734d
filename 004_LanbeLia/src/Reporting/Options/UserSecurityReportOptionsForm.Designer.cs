namespace LanbeLia.Reporting.Options
{
    partial class UserSecurityReportOptionsForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbAllUsers = new LanbeLia.Controls.Common.BRadioButton();
            this.rbSpecifiedUser = new LanbeLia.Controls.Common.BRadioButton();
            this.tbSpecifiedUser = new LanbeLia.Controls.Common.BLookupTextBox();
            this.ckShowAllApps = new LanbeLia.Controls.Common.BCheckBox();
            this.ckAdminOnly = new LanbeLia.Controls.Common.BCheckBox();
            this.ckExcludeUsersWithNoAccess = new LanbeLia.Controls.Common.BCheckBox();
            this.ckEnterpriseOnly = new LanbeLia.Controls.Common.BCheckBox();
            this.ckShowAllSecuritySettings = new LanbeLia.Controls.Common.BCheckBox();
            this.ckExcludeAdmin = new LanbeLia.Controls.Common.BCheckBox();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Size = new System.Drawing.Size(381, 2);
            // 
            // okCancel1
            // 
            this.okCancel1.Location = new System.Drawing.Point(217, 16);
            this.okCancel1.TabIndex = 0;
            // 
            // bPanel1
            // 
            this.bPanel1.Location = new System.Drawing.Point(0, 201);
            this.bPanel1.Size = new System.Drawing.Size(405, 53);
            this.bPanel1.TabIndex = 7;
            // 
            // rbAllUsers
            // 
            this.rbAllUsers.AutoSize = true;
            this.rbAllUsers.BackColor = System.Drawing.Color.Transparent;
            this.rbAllUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAllUsers.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbAllUsers.Location = new System.Drawing.Point(12, 35);
            this.rbAllUsers.Name = "rbAllUsers";
            this.rbAllUsers.ReadOnly = false;
            this.rbAllUsers.SelectedValue = null;
            this.rbAllUsers.Size = new System.Drawing.Size(159, 17);
            this.rbAllUsers.TabIndex = 1;
            this.rbAllUsers.TabStop = true;
            this.rbAllUsers.Text = "Display settings for all users";
            this.rbAllUsers.UseVisualStyleBackColor = false;
            this.rbAllUsers.Value = "Display settings for all users";
            // 
            // rbSpecifiedUser
            // 
            this.rbSpecifiedUser.AutoSize = true;
            this.rbSpecifiedUser.BackColor = System.Drawing.Color.Transparent;
            this.rbSpecifiedUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSpecifiedUser.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbSpecifiedUser.Location = new System.Drawing.Point(12, 150);
            this.rbSpecifiedUser.Name = "rbSpecifiedUser";
            this.rbSpecifiedUser.ReadOnly = false;
            this.rbSpecifiedUser.SelectedValue = null;
            this.rbSpecifiedUser.Size = new System.Drawing.Size(190, 17);
            this.rbSpecifiedUser.TabIndex = 5;
            this.rbSpecifiedUser.TabStop = true;
            this.rbSpecifiedUser.Text = "Display settings for specified user:";
            this.rbSpecifiedUser.UseVisualStyleBackColor = false;
            this.rbSpecifiedUser.Value = "bRadioButton1";
            // 
            // tbSpecifiedUser
            // 
            this.tbSpecifiedUser.Location = new System.Drawing.Point(208, 150);
            this.tbSpecifiedUser.MinimumSize = new System.Drawing.Size(50, 21);
            this.tbSpecifiedUser.Name = "tbSpecifiedUser";
            this.tbSpecifiedUser.Size = new System.Drawing.Size(185, 21);
            this.tbSpecifiedUser.TabIndex = 6;
            // 
            // ckShowAllApps
            // 
            this.ckShowAllApps.AutoSize = true;
            this.ckShowAllApps.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowAllApps.Location = new System.Drawing.Point(12, 12);
            this.ckShowAllApps.Name = "ckShowAllApps";
            this.ckShowAllApps.ReadOnly = false;
            this.ckShowAllApps.Size = new System.Drawing.Size(212, 17);
            this.ckShowAllApps.TabIndex = 0;
            this.ckShowAllApps.Text = "Show User Settings For All Applications";
            this.ckShowAllApps.UseVisualStyleBackColor = true;
            // 
            // ckAdminOnly
            // 
            this.ckAdminOnly.AutoSize = true;
            this.ckAdminOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckAdminOnly.Location = new System.Drawing.Point(33, 58);
            this.ckAdminOnly.Name = "ckAdminOnly";
            this.ckAdminOnly.ReadOnly = false;
            this.ckAdminOnly.Size = new System.Drawing.Size(149, 17);
            this.ckAdminOnly.TabIndex = 2;
            this.ckAdminOnly.Text = "Show Administrators Only";
            this.ckAdminOnly.UseVisualStyleBackColor = true;
            // 
            // ckExcludeUsersWithNoAccess
            // 
            this.ckExcludeUsersWithNoAccess.AutoSize = true;
            this.ckExcludeUsersWithNoAccess.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckExcludeUsersWithNoAccess.Location = new System.Drawing.Point(33, 104);
            this.ckExcludeUsersWithNoAccess.Name = "ckExcludeUsersWithNoAccess";
            this.ckExcludeUsersWithNoAccess.ReadOnly = false;
            this.ckExcludeUsersWithNoAccess.Size = new System.Drawing.Size(170, 17);
            this.ckExcludeUsersWithNoAccess.TabIndex = 4;
            this.ckExcludeUsersWithNoAccess.Text = "Exclude Users With No Access";
            this.ckExcludeUsersWithNoAccess.UseVisualStyleBackColor = true;
            // 
            // ckEnterpriseOnly
            // 
            this.ckEnterpriseOnly.AutoSize = true;
            this.ckEnterpriseOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckEnterpriseOnly.Location = new System.Drawing.Point(33, 81);
            this.ckEnterpriseOnly.Name = "ckEnterpriseOnly";
            this.ckEnterpriseOnly.ReadOnly = false;
            this.ckEnterpriseOnly.Size = new System.Drawing.Size(201, 17);
            this.ckEnterpriseOnly.TabIndex = 3;
            this.ckEnterpriseOnly.Text = "Show Enterprise Administrators Only";
            this.ckEnterpriseOnly.UseVisualStyleBackColor = true;
            // 
            // ckShowAllSecuritySettings
            // 
            this.ckShowAllSecuritySettings.AutoSize = true;
            this.ckShowAllSecuritySettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowAllSecuritySettings.Location = new System.Drawing.Point(12, 177);
            this.ckShowAllSecuritySettings.Name = "ckShowAllSecuritySettings";
            this.ckShowAllSecuritySettings.ReadOnly = false;
            this.ckShowAllSecuritySettings.Size = new System.Drawing.Size(196, 17);
            this.ckShowAllSecuritySettings.TabIndex = 8;
            this.ckShowAllSecuritySettings.Text = "Show All Available Security Settings";
            this.ckShowAllSecuritySettings.UseVisualStyleBackColor = true;
            // 
            // ckExcludeAdmin
            // 
            this.ckExcludeAdmin.AutoSize = true;
            this.ckExcludeAdmin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckExcludeAdmin.Location = new System.Drawing.Point(33, 127);
            this.ckExcludeAdmin.Name = "ckExcludeAdmin";
            this.ckExcludeAdmin.ReadOnly = false;
            this.ckExcludeAdmin.Size = new System.Drawing.Size(225, 17);
            this.ckExcludeAdmin.TabIndex = 9;
            this.ckExcludeAdmin.Text = "Exclude Users With Administration Access";
            this.ckExcludeAdmin.UseVisualStyleBackColor = true;
            // 
            // UserSecurityReportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 254);
            this.Controls.Add(this.ckExcludeAdmin);
            this.Controls.Add(this.ckShowAllSecuritySettings);
            this.Controls.Add(this.ckEnterpriseOnly);
            this.Controls.Add(this.ckExcludeUsersWithNoAccess);
            this.Controls.Add(this.ckAdminOnly);
            this.Controls.Add(this.ckShowAllApps);
            this.Controls.Add(this.tbSpecifiedUser);
            this.Controls.Add(this.rbSpecifiedUser);
            this.Controls.Add(this.rbAllUsers);
            this.Name = "UserSecurityReportOptionsForm";
            this.Text = "User Security Setting Report Options";
            this.Controls.SetChildIndex(this.bPanel1, 0);
            this.Controls.SetChildIndex(this.rbAllUsers, 0);
            this.Controls.SetChildIndex(this.rbSpecifiedUser, 0);
            this.Controls.SetChildIndex(this.tbSpecifiedUser, 0);
            this.Controls.SetChildIndex(this.ckShowAllApps, 0);
            this.Controls.SetChildIndex(this.ckAdminOnly, 0);
            this.Controls.SetChildIndex(this.ckExcludeUsersWithNoAccess, 0);
            this.Controls.SetChildIndex(this.ckEnterpriseOnly, 0);
            this.Controls.SetChildIndex(this.ckShowAllSecuritySettings, 0);
            this.Controls.SetChildIndex(this.ckExcludeAdmin, 0);
            this.bPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BRadioButton rbAllUsers;
        private LanbeLia.Controls.Common.BRadioButton rbSpecifiedUser;
        private LanbeLia.Controls.Common.BLookupTextBox tbSpecifiedUser;
        private LanbeLia.Controls.Common.BCheckBox ckShowAllApps;
        private LanbeLia.Controls.Common.BCheckBox ckAdminOnly;
        private LanbeLia.Controls.Common.BCheckBox ckExcludeUsersWithNoAccess;
        private LanbeLia.Controls.Common.BCheckBox ckEnterpriseOnly;
        private LanbeLia.Controls.Common.BCheckBox ckShowAllSecuritySettings;
        private LanbeLia.Controls.Common.BCheckBox ckExcludeAdmin;
    }
}
