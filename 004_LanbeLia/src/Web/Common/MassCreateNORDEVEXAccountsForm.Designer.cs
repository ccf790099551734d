namespace LanbeLia.Web.Common
{
	partial class MassCreateNORDEVEXAccountsForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassCreateNORDEVEXAccountsForm));
			this.gpPasswordCreation = new LanbeLia.Controls.Common.BWinGroupBox();
			this.btnSendTestEmail = new LanbeLia.Controls.Common.BButton();
			this.ckFilterEmailAddress = new LanbeLia.Controls.Common.BCheckBox();
			this.ckFilterNordevexAccount = new LanbeLia.Controls.Common.BCheckBox();
			this.ckShowDefaultGroupsOnly = new LanbeLia.Controls.Common.BCheckBox();
			this.lbPasswordDescription = new LanbeLia.Controls.Common.BLabel();
			this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
			this.comboPassword = new LanbeLia.Controls.Common.BComboBox();
			this.groupBoxTechSupport = new LanbeLia.Controls.Common.BWinGroupBox();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.ckDoNotSend = new LanbeLia.Controls.Common.BCheckBox();
			this.llHelp = new LanbeLia.Controls.Common.HelpLink();
			this.ckUseRealEmailAddresses = new LanbeLia.Controls.Common.BCheckBox();
			this.tbAlternateEmail = new LanbeLia.Controls.Common.BTextBox();
			this.lblAlternate = new LanbeLia.Controls.Common.BLabel();
			this.pickerBRALANORUsers = new LanbeLia.Controls.Common.BTablePicker();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.okCancel = new LanbeLia.Controls.OkCancel();
			this.gpPasswordCreation.SuspendLayout();
			this.groupBoxTechSupport.SuspendLayout();
			this.SuspendLayout();
			// 
			// llHelpVideo
			// 
			this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
			this.llHelpVideo.Location = new System.Drawing.Point(12, 543);
			// 
			// gpPasswordCreation
			// 
			this.gpPasswordCreation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.gpPasswordCreation.Controls.Add(this.btnSendTestEmail);
			this.gpPasswordCreation.Controls.Add(this.ckFilterEmailAddress);
			this.gpPasswordCreation.Controls.Add(this.ckFilterNordevexAccount);
			this.gpPasswordCreation.Controls.Add(this.ckShowDefaultGroupsOnly);
			this.gpPasswordCreation.Controls.Add(this.lbPasswordDescription);
			this.gpPasswordCreation.Controls.Add(this.bLabel4);
			this.gpPasswordCreation.Controls.Add(this.comboPassword);
			this.gpPasswordCreation.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.gpPasswordCreation.Location = new System.Drawing.Point(12, 12);
			this.gpPasswordCreation.Name = "gpPasswordCreation";
			this.gpPasswordCreation.Size = new System.Drawing.Size(1000, 79);
			this.gpPasswordCreation.TabIndex = 6;
			this.gpPasswordCreation.TabStop = false;
			this.gpPasswordCreation.Text = "Password Creation";
			// 
			// btnSendTestEmail
			// 
			this.btnSendTestEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSendTestEmail.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSendTestEmail.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnSendTestEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSendTestEmail.ForeColor = System.Drawing.Color.Black;
			this.btnSendTestEmail.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnSendTestEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSendTestEmail.Location = new System.Drawing.Point(863, 50);
			this.btnSendTestEmail.Name = "btnSendTestEmail";
			this.btnSendTestEmail.ReadOnly = false;
			this.btnSendTestEmail.Size = new System.Drawing.Size(123, 23);
			this.btnSendTestEmail.TabIndex = 16;
			this.btnSendTestEmail.Text = "Send Me a Test Email";
			this.btnSendTestEmail.UseVisualStyleBackColor = false;
			// 
			// ckFilterEmailAddress
			// 
			this.ckFilterEmailAddress.AutoSize = true;
			this.ckFilterEmailAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckFilterEmailAddress.Location = new System.Drawing.Point(338, 22);
			this.ckFilterEmailAddress.Name = "ckFilterEmailAddress";
			this.ckFilterEmailAddress.ReadOnly = false;
			this.ckFilterEmailAddress.Size = new System.Drawing.Size(249, 17);
			this.ckFilterEmailAddress.TabIndex = 8;
			this.ckFilterEmailAddress.Text = "Only Display Employees With An Email Address";
			this.ckFilterEmailAddress.UseVisualStyleBackColor = true;
			this.ckFilterEmailAddress.Visible = false;
			// 
			// ckFilterNordevexAccount
			// 
			this.ckFilterNordevexAccount.AutoSize = true;
			this.ckFilterNordevexAccount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckFilterNordevexAccount.Location = new System.Drawing.Point(593, 22);
			this.ckFilterNordevexAccount.Name = "ckFilterNordevexAccount";
			this.ckFilterNordevexAccount.ReadOnly = false;
			this.ckFilterNordevexAccount.Size = new System.Drawing.Size(396, 17);
			this.ckFilterNordevexAccount.TabIndex = 7;
			this.ckFilterNordevexAccount.Text = "Only Display Employees Without an existing BS&&A Online Account Association";
			this.ckFilterNordevexAccount.UseVisualStyleBackColor = true;
			this.ckFilterNordevexAccount.Visible = false;
			// 
			// ckShowDefaultGroupsOnly
			// 
			this.ckShowDefaultGroupsOnly.AutoSize = true;
			this.ckShowDefaultGroupsOnly.Checked = true;
			this.ckShowDefaultGroupsOnly.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckShowDefaultGroupsOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckShowDefaultGroupsOnly.Location = new System.Drawing.Point(338, 22);
			this.ckShowDefaultGroupsOnly.Name = "ckShowDefaultGroupsOnly";
			this.ckShowDefaultGroupsOnly.ReadOnly = false;
			this.ckShowDefaultGroupsOnly.Size = new System.Drawing.Size(243, 17);
			this.ckShowDefaultGroupsOnly.TabIndex = 5;
			this.ckShowDefaultGroupsOnly.Text = "Show Default Group For This Application Only";
			this.ckShowDefaultGroupsOnly.UseVisualStyleBackColor = true;
			this.ckShowDefaultGroupsOnly.Visible = false;
			// 
			// lbPasswordDescription
			// 
			this.lbPasswordDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbPasswordDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbPasswordDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbPasswordDescription.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbPasswordDescription.Location = new System.Drawing.Point(92, 44);
			this.lbPasswordDescription.Name = "lbPasswordDescription";
			this.lbPasswordDescription.Size = new System.Drawing.Size(477, 29);
			this.lbPasswordDescription.TabIndex = 6;
			this.lbPasswordDescription.Text = "<Description>";
			// 
			// bLabel4
			// 
			this.bLabel4.AutoSize = true;
			this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel4.Location = new System.Drawing.Point(7, 23);
			this.bLabel4.Name = "bLabel4";
			this.bLabel4.Size = new System.Drawing.Size(79, 13);
			this.bLabel4.TabIndex = 4;
			this.bLabel4.Text = "Creation Style:";
			// 
			// comboPassword
			// 
			this.comboPassword.BackColor = System.Drawing.SystemColors.Window;
			this.comboPassword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboPassword.ForeColor = System.Drawing.Color.Green;
			this.comboPassword.FormattingEnabled = true;
			this.comboPassword.Items.AddRange(new object[] {
			"No Default Password",
			"Last Name, Last Four Digits of SSN"});
			this.comboPassword.Location = new System.Drawing.Point(92, 20);
			this.comboPassword.Name = "comboPassword";
			this.comboPassword.Size = new System.Drawing.Size(240, 21);
			this.comboPassword.TabIndex = 3;
			// 
			// groupBoxTechSupport
			// 
			this.groupBoxTechSupport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.groupBoxTechSupport.Controls.Add(this.bLabel1);
			this.groupBoxTechSupport.Controls.Add(this.ckDoNotSend);
			this.groupBoxTechSupport.Controls.Add(this.llHelp);
			this.groupBoxTechSupport.Controls.Add(this.ckUseRealEmailAddresses);
			this.groupBoxTechSupport.Controls.Add(this.tbAlternateEmail);
			this.groupBoxTechSupport.Controls.Add(this.lblAlternate);
			this.groupBoxTechSupport.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.groupBoxTechSupport.Location = new System.Drawing.Point(12, 97);
			this.groupBoxTechSupport.Name = "groupBoxTechSupport";
			this.groupBoxTechSupport.Size = new System.Drawing.Size(1000, 97);
			this.groupBoxTechSupport.TabIndex = 14;
			this.groupBoxTechSupport.TabStop = false;
			this.groupBoxTechSupport.Text = "Tech Support Detected";
			// 
			// bLabel1
			// 
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(7, 23);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(560, 47);
			this.bLabel1.TabIndex = 0;
			this.bLabel1.Text = resources.GetString("bLabel1.Text");
			// 
			// ckDoNotSend
			// 
			this.ckDoNotSend.AutoSize = true;
			this.ckDoNotSend.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckDoNotSend.Location = new System.Drawing.Point(561, 69);
			this.ckDoNotSend.Name = "ckDoNotSend";
			this.ckDoNotSend.ReadOnly = false;
			this.ckDoNotSend.Size = new System.Drawing.Size(133, 17);
			this.ckDoNotSend.TabIndex = 3;
			this.ckDoNotSend.Text = "DO NOT SEND EMAILS";
			this.ckDoNotSend.UseVisualStyleBackColor = true;
			// 
			// llHelp
			// 
			this.llHelp.AssociatedControl = null;
			this.llHelp.AutoSize = true;
			this.llHelp.BackColor = System.Drawing.Color.Transparent;
			this.llHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.llHelp.Font = new System.Drawing.Font("Tahoma", 7F);
			this.llHelp.HelpText = null;
			this.llHelp.LinkText = "Why am I seeing this?";
			this.llHelp.Location = new System.Drawing.Point(573, 23);
			this.llHelp.Name = "llHelp";
			this.llHelp.PreferredHelpDialogSize = new System.Drawing.Size(400, 500);
			this.llHelp.Size = new System.Drawing.Size(104, 12);
			this.llHelp.TabIndex = 4;
			this.llHelp.TabStop = true;
			this.llHelp.Text = "Why am I seeing this?";
			this.llHelp.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.llHelp.UseDefaultFont = true;
			// 
			// ckUseRealEmailAddresses
			// 
			this.ckUseRealEmailAddresses.AutoSize = true;
			this.ckUseRealEmailAddresses.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckUseRealEmailAddresses.Location = new System.Drawing.Point(349, 69);
			this.ckUseRealEmailAddresses.Name = "ckUseRealEmailAddresses";
			this.ckUseRealEmailAddresses.ReadOnly = false;
			this.ckUseRealEmailAddresses.Size = new System.Drawing.Size(201, 17);
			this.ckUseRealEmailAddresses.TabIndex = 2;
			this.ckUseRealEmailAddresses.Text = "Use REAL Employee Email Addresses";
			this.ckUseRealEmailAddresses.UseVisualStyleBackColor = true;
			// 
			// tbAlternateEmail
			// 
			this.tbAlternateEmail.BackColor = System.Drawing.SystemColors.Window;
			this.tbAlternateEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbAlternateEmail.ForeColor = System.Drawing.Color.Maroon;
			this.tbAlternateEmail.Location = new System.Drawing.Point(143, 67);
			this.tbAlternateEmail.Name = "tbAlternateEmail";
			this.tbAlternateEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbAlternateEmail.Size = new System.Drawing.Size(189, 21);
			this.tbAlternateEmail.TabIndex = 1;
			// 
			// lblAlternate
			// 
			this.lblAlternate.AutoSize = true;
			this.lblAlternate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lblAlternate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAlternate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAlternate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblAlternate.Location = new System.Drawing.Point(16, 71);
			this.lblAlternate.Name = "lblAlternate";
			this.lblAlternate.Size = new System.Drawing.Size(124, 13);
			this.lblAlternate.TabIndex = 3;
			this.lblAlternate.Text = "Alternate Support Email:";
			// 
			// pickerBRALANORUsers
			// 
			this.pickerBRALANORUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pickerBRALANORUsers.Location = new System.Drawing.Point(12, 200);
			this.pickerBRALANORUsers.Name = "pickerBRALANORUsers";
			this.pickerBRALANORUsers.Size = new System.Drawing.Size(1000, 319);
			this.pickerBRALANORUsers.TabIndex = 23;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 525);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(1000, 2);
			this.bevelLine1.TabIndex = 24;
			this.bevelLine1.TabStop = false;
			// 
			// okCancel
			// 
			this.okCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel.CancelButtonText = "&Cancel";
			this.okCancel.CanceledEnabled = true;
			this.okCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel.Location = new System.Drawing.Point(836, 533);
			this.okCancel.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel.Name = "okCancel";
			this.okCancel.OkButtonText = "&Preview";
			this.okCancel.OkEnabled = true;
			this.okCancel.ShowCancel = true;
			this.okCancel.ShowOk = true;
			this.okCancel.Size = new System.Drawing.Size(176, 25);
			this.okCancel.TabIndex = 25;
			// 
			// MassCreateNORDEVEXAccountsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1024, 569);
			this.Controls.Add(this.groupBoxTechSupport);
			this.Controls.Add(this.okCancel);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.pickerBRALANORUsers);
			this.Controls.Add(this.gpPasswordCreation);
			this.Name = "MassCreateNORDEVEXAccountsForm";
			this.Text = "Mass Create JALTARO Online Users";
			this.Controls.SetChildIndex(this.llHelpVideo, 0);
			this.Controls.SetChildIndex(this.gpPasswordCreation, 0);
			this.Controls.SetChildIndex(this.pickerBRALANORUsers, 0);
			this.Controls.SetChildIndex(this.bevelLine1, 0);
			this.Controls.SetChildIndex(this.okCancel, 0);
			this.Controls.SetChildIndex(this.groupBoxTechSupport, 0);
			this.gpPasswordCreation.ResumeLayout(false);
			this.gpPasswordCreation.PerformLayout();
			this.groupBoxTechSupport.ResumeLayout(false);
			this.groupBoxTechSupport.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private LanbeLia.Controls.Common.BWinGroupBox gpPasswordCreation;
		private LanbeLia.Controls.Common.BLabel bLabel4;
		private LanbeLia.Controls.Common.BComboBox comboPassword;
		private LanbeLia.Controls.Common.BWinGroupBox groupBoxTechSupport;
		private LanbeLia.Controls.Common.BCheckBox ckDoNotSend;
		private LanbeLia.Controls.Common.BCheckBox ckUseRealEmailAddresses;
		private LanbeLia.Controls.Common.BLabel lblAlternate;
		private LanbeLia.Controls.Common.BTextBox tbAlternateEmail;
		private LanbeLia.Controls.Common.HelpLink llHelp;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BTablePicker pickerBRALANORUsers;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.OkCancel okCancel;
		private LanbeLia.Controls.Common.BLabel lbPasswordDescription;
		private LanbeLia.Controls.Common.BCheckBox ckShowDefaultGroupsOnly;
		private LanbeLia.Controls.Common.BCheckBox ckFilterEmailAddress;
		private LanbeLia.Controls.Common.BCheckBox ckFilterNordevexAccount;
		private LanbeLia.Controls.Common.BButton btnSendTestEmail;
	}
}
