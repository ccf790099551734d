using LanbeLia.Controls.Common;

namespace LanbeLia.UserManagement.Forms
{
    partial class ActiveDirectorySetupForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveDirectorySetupForm));
            this.rbDoNotUse = new LanbeLia.Controls.Common.BRadioButton();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.ckCheckActiveDirectoryUserPassword = new LanbeLia.Controls.Common.BCheckBox();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.tbDomainName = new LanbeLia.Controls.Common.BTextBox();
            this.ckRequireDomainMatch = new LanbeLia.Controls.Common.BCheckBox();
            this.rbUse = new LanbeLia.Controls.Common.BRadioButton();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bWinGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 283);
            this.panelSaveCancel.Size = new System.Drawing.Size(508, 49);
            this.panelSaveCancel.TabIndex = 4;
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(104, -4);
            // 
            // rbDoNotUse
            // 
            this.rbDoNotUse.AutoSize = true;
            this.rbDoNotUse.BackColor = System.Drawing.Color.Transparent;
            this.rbDoNotUse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDoNotUse.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbDoNotUse.Location = new System.Drawing.Point(22, 64);
            this.rbDoNotUse.Name = "rbDoNotUse";
            this.rbDoNotUse.ReadOnly = false;
            this.rbDoNotUse.SelectedValue = null;
            this.rbDoNotUse.Size = new System.Drawing.Size(178, 17);
            this.rbDoNotUse.TabIndex = 1;
            this.rbDoNotUse.TabStop = true;
            this.rbDoNotUse.Text = "Do NOT use Auto-Login Feature";
            this.rbDoNotUse.UseVisualStyleBackColor = false;
            this.rbDoNotUse.Value = "Do NOT use Auto-Login Feature";
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox1.Controls.Add(this.bLabel4);
            this.bWinGroupBox1.Controls.Add(this.ckCheckActiveDirectoryUserPassword);
            this.bWinGroupBox1.Controls.Add(this.bLabel3);
            this.bWinGroupBox1.Controls.Add(this.bLabel2);
            this.bWinGroupBox1.Controls.Add(this.tbDomainName);
            this.bWinGroupBox1.Controls.Add(this.ckRequireDomainMatch);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new System.Drawing.Point(12, 95);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(484, 185);
            this.bWinGroupBox1.TabIndex = 3;
            this.bWinGroupBox1.TabStop = false;
            // 
            // bLabel4
            // 
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.DefaultColorWhenEnabled = System.Drawing.Color.Red;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(10, 131);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(465, 44);
            this.bLabel4.TabIndex = 5;
            this.bLabel4.Text = resources.GetString("bLabel4.Text");
            // 
            // ckCheckActiveDirectoryUserPassword
            // 
            this.ckCheckActiveDirectoryUserPassword.AutoSize = true;
            this.ckCheckActiveDirectoryUserPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckCheckActiveDirectoryUserPassword.Location = new System.Drawing.Point(10, 105);
            this.ckCheckActiveDirectoryUserPassword.Name = "ckCheckActiveDirectoryUserPassword";
            this.ckCheckActiveDirectoryUserPassword.ReadOnly = false;
            this.ckCheckActiveDirectoryUserPassword.Size = new System.Drawing.Size(325, 17);
            this.ckCheckActiveDirectoryUserPassword.TabIndex = 4;
            this.ckCheckActiveDirectoryUserPassword.Text = "When auto-login fails verify password against Active Directory";
            this.ckCheckActiveDirectoryUserPassword.UseVisualStyleBackColor = true;
            // 
            // bLabel3
            // 
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.DefaultColorWhenEnabled = System.Drawing.Color.Red;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(10, 70);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(469, 32);
            this.bLabel3.TabIndex = 3;
            this.bLabel3.Text = "NOTE:  Users must turn on the Auto-Login option (located under My Settings -> My " +
    "Auto Login...) in order for their user to automatically be logged in.";
            // 
            // bLabel2
            // 
            this.bLabel2.AssociatedControl = this.tbDomainName;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(32, 44);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(76, 13);
            this.bLabel2.TabIndex = 1;
            this.bLabel2.Text = "Domain Name:";
            // 
            // tbDomainName
            // 
            this.tbDomainName.AssociatedLabel = this.bLabel2;
            this.tbDomainName.BackColor = System.Drawing.SystemColors.Window;
            this.tbDomainName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDomainName.ForeColor = System.Drawing.Color.Maroon;
            this.tbDomainName.Location = new System.Drawing.Point(114, 41);
            this.tbDomainName.Name = "tbDomainName";
            this.tbDomainName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDomainName.Size = new System.Drawing.Size(251, 21);
            this.tbDomainName.TabIndex = 2;
            // 
            // ckRequireDomainMatch
            // 
            this.ckRequireDomainMatch.AutoSize = true;
            this.ckRequireDomainMatch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckRequireDomainMatch.Location = new System.Drawing.Point(10, 20);
            this.ckRequireDomainMatch.Name = "ckRequireDomainMatch";
            this.ckRequireDomainMatch.ReadOnly = false;
            this.ckRequireDomainMatch.Size = new System.Drawing.Size(355, 17);
            this.ckRequireDomainMatch.TabIndex = 0;
            this.ckRequireDomainMatch.Text = "Require Active Directory User Domain to match Domain for validation";
            this.ckRequireDomainMatch.UseVisualStyleBackColor = true;
            // 
            // rbUse
            // 
            this.rbUse.AutoSize = true;
            this.rbUse.BackColor = System.Drawing.Color.Transparent;
            this.rbUse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUse.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbUse.Location = new System.Drawing.Point(22, 87);
            this.rbUse.Name = "rbUse";
            this.rbUse.ReadOnly = false;
            this.rbUse.SelectedValue = null;
            this.rbUse.Size = new System.Drawing.Size(139, 17);
            this.rbUse.TabIndex = 2;
            this.rbUse.TabStop = true;
            this.rbUse.Text = "Use Auto-Login Feature";
            this.rbUse.UseVisualStyleBackColor = false;
            this.rbUse.Value = "Do NOT use the Active Directory auto-login feature";
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(484, 48);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = resources.GetString("bLabel1.Text");
            // 
            // ActiveDirectorySetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 332);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.rbUse);
            this.Controls.Add(this.bWinGroupBox1);
            this.Controls.Add(this.rbDoNotUse);
            this.Name = "ActiveDirectorySetupForm";
            this.ShowAuditButton = true;
            this.Text = "Active Directory Settings";
            this.Controls.SetChildIndex(this.rbDoNotUse, 0);
            this.Controls.SetChildIndex(this.bWinGroupBox1, 0);
            this.Controls.SetChildIndex(this.rbUse, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.bWinGroupBox1.ResumeLayout(false);
            this.bWinGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private BRadioButton rbDoNotUse;
        private BWinGroupBox bWinGroupBox1;
        private BRadioButton rbUse;
        private BCheckBox ckRequireDomainMatch;
        private BLabel bLabel1;
        private BLabel bLabel2;
        private BTextBox tbDomainName;
        private BLabel bLabel3;
        private BCheckBox ckCheckActiveDirectoryUserPassword;
        private BLabel bLabel4;
    }
}
