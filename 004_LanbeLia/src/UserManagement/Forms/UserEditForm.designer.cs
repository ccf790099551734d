namespace LanbeLia.UserManagement.Forms
{
	partial class UserEditForm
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
            this.tbUserName = new LanbeLia.Controls.Common.BToggleTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.lPrenoteDate = new LanbeLia.Controls.Common.BLabel();
            this.dtbExpireDate = new LanbeLia.Controls.Common.BDateTextBoxWithLookup();
            this.cbInactiveUser = new LanbeLia.Controls.Common.BCheckBox();
            this.tbAlternateADUsername = new LanbeLia.Controls.Common.BTextBox();
            this.groupBoxNordevex = new LanbeLia.Controls.Common.BWinGroupBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.btnClear = new LanbeLia.Controls.Common.BButton();
            this.rtAssociatedUser = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnSetAccessMyGovAccount = new LanbeLia.Controls.Common.BButton();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.btnEnterpriseAdministratorHelp = new LanbeLia.Controls.Common.HelpLink();
            this.ckUseAlternateADUsername = new LanbeLia.Controls.Common.BCheckBox();
            this.ckEnterpriseAdministrator = new LanbeLia.Controls.Common.BCheckBox();
            this.lbUserField2 = new LanbeLia.Controls.Common.BLookupButton();
            this.tbUserField2 = new LanbeLia.Controls.Common.BTextBox();
            this.labelUserField2 = new LanbeLia.Controls.Common.BLabel();
            this.lbUserField1 = new LanbeLia.Controls.Common.BLookupButton();
            this.tbUserField1 = new LanbeLia.Controls.Common.BTextBox();
            this.labelUserField1 = new LanbeLia.Controls.Common.BLabel();
            this.lbOffice = new LanbeLia.Controls.Common.BLookupButton();
            this.tbOffice = new LanbeLia.Controls.Common.BTextBox();
            this.label10 = new LanbeLia.Controls.Common.BLabel();
            this.lbDepartment = new LanbeLia.Controls.Common.BLookupButton();
            this.tbDepartment = new LanbeLia.Controls.Common.BTextBox();
            this.label6 = new LanbeLia.Controls.Common.BLabel();
            this.lbTitle = new LanbeLia.Controls.Common.BLookupButton();
            this.tbTitle = new LanbeLia.Controls.Common.BTextBox();
            this.label7 = new LanbeLia.Controls.Common.BLabel();
            this.label11 = new LanbeLia.Controls.Common.BLabel();
            this.mtbPhoneOther = new LanbeLia.Controls.Common.BMaskedTextBox();
            this.mtbExtension = new LanbeLia.Controls.Common.BMaskedTextBox();
            this.label3 = new LanbeLia.Controls.Common.BLabel();
            this.label5 = new LanbeLia.Controls.Common.BLabel();
            this.tbEmail = new LanbeLia.Controls.Common.BTextBox();
            this.mtbPhone = new LanbeLia.Controls.Common.BMaskedTextBox();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.tbName = new LanbeLia.Controls.Common.BTextBox();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.btnSetActiveDatabase = new LanbeLia.Controls.Common.BButton();
            this.btnAdvanced = new LanbeLia.Controls.Common.BButton();
            this.buttonAutoLogin = new LanbeLia.Controls.Common.BButton();
            this.buttonSecuritySettings = new LanbeLia.Controls.Common.BButton();
            this.buttonChangePassword = new LanbeLia.Controls.Common.BButton();
            this.llLockedOut = new LanbeLia.Controls.Common.BLinkLabel();
            this.groupPanel1.SuspendLayout();
            this.bWinGroupBox1.SuspendLayout();
            this.groupBoxNordevex.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(78, 13);
            this.llHelpVideo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            // 
            // tbUserName
            // 
            this.tbUserName.AssociatedLabel = this.bLabel1;
            this.tbUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            // 
            // 
            // 
            this.tbUserName.BCheckBox.AutoSize = true;
            this.tbUserName.BCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BCheckBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BCheckBox.Name = "CheckBox";
            this.tbUserName.BCheckBox.ReadOnly = false;
            this.tbUserName.BCheckBox.Size = new System.Drawing.Size(73, 17);
            this.tbUserName.BCheckBox.TabIndex = 45;
            this.tbUserName.BCheckBox.Text = "CheckBox";
            this.tbUserName.BCheckBox.UseVisualStyleBackColor = true;
            this.tbUserName.BCheckBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BCityTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserName.BCityTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BCityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BCityTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserName.BCityTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BCityTextBox.MaxLength = 25;
            this.tbUserName.BCityTextBox.Name = "CityTextBox";
            this.tbUserName.BCityTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BCityTextBox.RequireUnique = true;
            this.tbUserName.BCityTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUserName.BCityTextBox.TabIndex = 17;
            this.tbUserName.BCityTextBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbUserName.BComboBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BComboBox.ForeColor = System.Drawing.Color.Green;
            this.tbUserName.BComboBox.FormattingEnabled = true;
            this.tbUserName.BComboBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BComboBox.Name = "ComboBox";
            this.tbUserName.BComboBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BComboBox.RequireUnique = true;
            this.tbUserName.BComboBox.Size = new System.Drawing.Size(101, 21);
            this.tbUserName.BComboBox.TabIndex = 5;
            this.tbUserName.BComboBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BDateTextBoxWithLookup.AssociatedLabel = null;
            this.tbUserName.BDateTextBoxWithLookup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tbUserName.BDateTextBoxWithLookup.Controls.Add(this.tbUserName.BDateTextBoxWithLookup.DateTextbox);
            this.tbUserName.BDateTextBoxWithLookup.Controls.Add(this.tbUserName.BDateTextBoxWithLookup.DateLookupButton);
            this.tbUserName.BDateTextBoxWithLookup.DateTime = null;
            this.tbUserName.BDateTextBoxWithLookup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BDateTextBoxWithLookup.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BDateTextBoxWithLookup.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BDateTextBoxWithLookup.MinimumSize = new System.Drawing.Size(102, 22);
            this.tbUserName.BDateTextBoxWithLookup.Name = "DateTextBoxWithLookup";
            this.tbUserName.BDateTextBoxWithLookup.ReadOnly = false;
            this.tbUserName.BDateTextBoxWithLookup.Size = new System.Drawing.Size(102, 22);
            this.tbUserName.BDateTextBoxWithLookup.TabIndex = 9;
            this.tbUserName.BDateTextBoxWithLookup.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BGLNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tbUserName.BGLNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BGLNumber.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BGLNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BGLNumber.InvalidLookupAction = LanbeLia.InvalidLookupAction.StrictPromptLookup;
            this.tbUserName.BGLNumber.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BGLNumber.MinimumSize = new System.Drawing.Size(50, 22);
            this.tbUserName.BGLNumber.Name = "GLNumber";
            this.tbUserName.BGLNumber.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BGLNumber.RequireUnique = true;
            this.tbUserName.BGLNumber.Size = new System.Drawing.Size(101, 22);
            this.tbUserName.BGLNumber.TabIndex = 6;
            this.tbUserName.BGLNumber.TabStop = false;
            this.tbUserName.BGLNumber.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BLinkLabel.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.tbUserName.BLinkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tbUserName.BLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BLinkLabel.ForeColor = System.Drawing.Color.Blue;
            this.tbUserName.BLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.tbUserName.BLinkLabel.LinkColor = System.Drawing.Color.Green;
            this.tbUserName.BLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BLinkLabel.Name = "LinkLabel";
            this.tbUserName.BLinkLabel.Size = new System.Drawing.Size(101, 21);
            this.tbUserName.BLinkLabel.TabIndex = 13;
            this.tbUserName.BLinkLabel.TabStop = true;
            this.tbUserName.BLinkLabel.Text = "bLinkLabel1";
            this.tbUserName.BLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbUserName.BLinkLabel.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BLookupMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BLookupMaskedTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BLookupMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BLookupMaskedTextBox.InputMask = "";
            this.tbUserName.BLookupMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BLookupMaskedTextBox.MaskList = new string[0];
            this.tbUserName.BLookupMaskedTextBox.MinimumSize = new System.Drawing.Size(50, 22);
            this.tbUserName.BLookupMaskedTextBox.Name = "LookupMaskedTextBox";
            this.tbUserName.BLookupMaskedTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BLookupMaskedTextBox.RequireUnique = true;
            this.tbUserName.BLookupMaskedTextBox.ResultField = null;
            this.tbUserName.BLookupMaskedTextBox.Size = new System.Drawing.Size(101, 22);
            this.tbUserName.BLookupMaskedTextBox.TabIndex = 15;
            this.tbUserName.BLookupMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BLookupTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tbUserName.BLookupTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BLookupTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BLookupTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BLookupTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BLookupTextBox.MinimumSize = new System.Drawing.Size(50, 22);
            this.tbUserName.BLookupTextBox.Name = "LookupTextBox";
            this.tbUserName.BLookupTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BLookupTextBox.RequireUnique = true;
            this.tbUserName.BLookupTextBox.ResultField = null;
            this.tbUserName.BLookupTextBox.Size = new System.Drawing.Size(101, 22);
            this.tbUserName.BLookupTextBox.TabIndex = 11;
            this.tbUserName.BLookupTextBox.TableName = null;
            this.tbUserName.BLookupTextBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserName.BMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BMaskedTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserName.BMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BMaskedTextBox.Name = "MaskedTextBox";
            this.tbUserName.BMaskedTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BMaskedTextBox.RequireUnique = true;
            this.tbUserName.BMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.tbUserName.BMaskedTextBox.SkipLiterals = false;
            this.tbUserName.BMaskedTextBox.TabIndex = 2;
            this.tbUserName.BMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BMultiMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserName.BMultiMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BMultiMaskedTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BMultiMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BMultiMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserName.BMultiMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BMultiMaskedTextBox.MaskList = new string[0];
            this.tbUserName.BMultiMaskedTextBox.Name = "MultiMaskedTextBox";
            this.tbUserName.BMultiMaskedTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BMultiMaskedTextBox.RequireUnique = true;
            this.tbUserName.BMultiMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.tbUserName.BMultiMaskedTextBox.SkipLiterals = false;
            this.tbUserName.BMultiMaskedTextBox.TabIndex = 3;
            this.tbUserName.BMultiMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BNumberBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserName.BNumberBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BNumberBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BNumberBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BNumberBox.ForeColor = System.Drawing.Color.Blue;
            this.tbUserName.BNumberBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BNumberBox.Name = "NumberBox";
            this.tbUserName.BNumberBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BNumberBox.RequireUnique = true;
            this.tbUserName.BNumberBox.Size = new System.Drawing.Size(101, 21);
            this.tbUserName.BNumberBox.TabIndex = 4;
            this.tbUserName.BNumberBox.Text = "0";
            this.tbUserName.BNumberBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbUserName.BNumberBox.Value = 0D;
            this.tbUserName.BNumberBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BStateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserName.BStateTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BStateTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BStateTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserName.BStateTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BStateTextBox.MaxLength = 2;
            this.tbUserName.BStateTextBox.Name = "StateTextBox";
            this.tbUserName.BStateTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BStateTextBox.RequireUnique = true;
            this.tbUserName.BStateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUserName.BStateTextBox.TabIndex = 18;
            this.tbUserName.BStateTextBox.Visible = false;
            // 
            // 
            // 
            this.tbUserName.BTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserName.BTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserName.BTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserName.BTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BTextBox.Name = "TextBox";
            this.tbUserName.BTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BTextBox.RequireUnique = true;
            this.tbUserName.BTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUserName.BTextBox.Size = new System.Drawing.Size(404, 21);
            this.tbUserName.BTextBox.TabIndex = 0;
            // 
            // 
            // 
            this.tbUserName.BZipTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserName.BZipTextBox.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.BZipTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.BZipTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserName.BZipTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbUserName.BZipTextBox.Mask = "#####";
            this.tbUserName.BZipTextBox.Name = "ZipTextBox";
            this.tbUserName.BZipTextBox.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.BZipTextBox.OptionalEnding = "-####";
            this.tbUserName.BZipTextBox.PromptChar = ' ';
            this.tbUserName.BZipTextBox.RequireUnique = true;
            this.tbUserName.BZipTextBox.SkipLiterals = false;
            this.tbUserName.BZipTextBox.TabIndex = 19;
            this.tbUserName.BZipTextBox.Visible = false;
            this.tbUserName.DateTime = null;
            this.tbUserName.EmptyValueMessage = "Before you can save the user you must enter a User Name.";
            this.tbUserName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserName.Location = new System.Drawing.Point(126, 28);
            this.tbUserName.Margin = new System.Windows.Forms.Padding(4);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.NotUniqueMessage = "User Name is already in use.";
            this.tbUserName.ReadOnly = false;
            this.tbUserName.RequiredField = true;
            this.tbUserName.RequireUnique = true;
            this.tbUserName.Size = new System.Drawing.Size(404, 21);
            this.tbUserName.TabIndex = 0;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbUserName;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(56, 31);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.RequiredField = true;
            this.bLabel1.Size = new System.Drawing.Size(63, 13);
            this.bLabel1.TabIndex = 1;
            this.bLabel1.Text = "User Name:";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.bWinGroupBox1);
            this.groupPanel1.Controls.Add(this.tbAlternateADUsername);
            this.groupPanel1.Controls.Add(this.groupBoxNordevex);
            this.groupPanel1.Controls.Add(this.bLabel3);
            this.groupPanel1.Controls.Add(this.btnEnterpriseAdministratorHelp);
            this.groupPanel1.Controls.Add(this.ckUseAlternateADUsername);
            this.groupPanel1.Controls.Add(this.ckEnterpriseAdministrator);
            this.groupPanel1.Controls.Add(this.lbUserField2);
            this.groupPanel1.Controls.Add(this.lbUserField1);
            this.groupPanel1.Controls.Add(this.lbOffice);
            this.groupPanel1.Controls.Add(this.lbDepartment);
            this.groupPanel1.Controls.Add(this.lbTitle);
            this.groupPanel1.Controls.Add(this.label11);
            this.groupPanel1.Controls.Add(this.mtbPhoneOther);
            this.groupPanel1.Controls.Add(this.tbTitle);
            this.groupPanel1.Controls.Add(this.label7);
            this.groupPanel1.Controls.Add(this.mtbExtension);
            this.groupPanel1.Controls.Add(this.label6);
            this.groupPanel1.Controls.Add(this.tbOffice);
            this.groupPanel1.Controls.Add(this.label3);
            this.groupPanel1.Controls.Add(this.label10);
            this.groupPanel1.Controls.Add(this.tbDepartment);
            this.groupPanel1.Controls.Add(this.label5);
            this.groupPanel1.Controls.Add(this.mtbPhone);
            this.groupPanel1.Controls.Add(this.tbUserField2);
            this.groupPanel1.Controls.Add(this.labelUserField1);
            this.groupPanel1.Controls.Add(this.tbEmail);
            this.groupPanel1.Controls.Add(this.label2);
            this.groupPanel1.Controls.Add(this.labelUserField2);
            this.groupPanel1.Controls.Add(this.tbUserField1);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel1.HeaderText = "Other Information";
            this.groupPanel1.Location = new System.Drawing.Point(12, 83);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(605, 327);
            this.groupPanel1.TabIndex = 2;
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.LightGray;
            this.bWinGroupBox1.Controls.Add(this.lPrenoteDate);
            this.bWinGroupBox1.Controls.Add(this.dtbExpireDate);
            this.bWinGroupBox1.Controls.Add(this.cbInactiveUser);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bWinGroupBox1.Location = new System.Drawing.Point(6, 236);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(229, 76);
            this.bWinGroupBox1.TabIndex = 29;
            this.bWinGroupBox1.TabStop = false;
            this.bWinGroupBox1.Text = "Inactive / Expire Settings";
            // 
            // lPrenoteDate
            // 
            this.lPrenoteDate.AutoSize = true;
            this.lPrenoteDate.BackColor = System.Drawing.Color.LightGray;
            this.lPrenoteDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lPrenoteDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lPrenoteDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lPrenoteDate.Location = new System.Drawing.Point(20, 48);
            this.lPrenoteDate.Name = "lPrenoteDate";
            this.lPrenoteDate.Size = new System.Drawing.Size(67, 13);
            this.lPrenoteDate.TabIndex = 242;
            this.lPrenoteDate.Text = "Expire Date:";
            // 
            // 
            // 
            this.dtbExpireDate.AssociatedLabel = null;
            this.dtbExpireDate.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dtbExpireDate.DateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.dtbExpireDate.DateLookupButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtbExpireDate.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.dtbExpireDate.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.dtbExpireDate.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtbExpireDate.DateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.dtbExpireDate.DateLookupButton.Name = "bDateLookupButton";
            this.dtbExpireDate.DateLookupButton.ReadOnly = false;
            this.dtbExpireDate.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.dtbExpireDate.DateLookupButton.TabIndex = 1;
            this.dtbExpireDate.DateLookupButton.TabStop = false;
            this.dtbExpireDate.DateLookupButton.UseVisualStyleBackColor = false;
            // 
            // 
            // 
            this.dtbExpireDate.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.dtbExpireDate.DateTextbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtbExpireDate.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.dtbExpireDate.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.dtbExpireDate.DateTextbox.Mask = "##/##/####";
            this.dtbExpireDate.DateTextbox.Name = "bDateTextBox";
            this.dtbExpireDate.DateTextbox.PromptChar = ' ';
            this.dtbExpireDate.DateTextbox.Size = new System.Drawing.Size(72, 20);
            this.dtbExpireDate.DateTextbox.SkipLiterals = false;
            this.dtbExpireDate.DateTextbox.TabIndex = 0;
            this.dtbExpireDate.DateTime = null;
            this.dtbExpireDate.Location = new System.Drawing.Point(93, 45);
            this.dtbExpireDate.Name = "dtbExpireDate";
            this.dtbExpireDate.ReadOnly = false;
            this.dtbExpireDate.Size = new System.Drawing.Size(102, 21);
            this.dtbExpireDate.TabIndex = 241;
            // 
            // cbInactiveUser
            // 
            this.cbInactiveUser.AutoSize = true;
            this.cbInactiveUser.BackColor = System.Drawing.Color.Transparent;
            this.cbInactiveUser.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cbInactiveUser.ForeColor = System.Drawing.Color.MediumBlue;
            this.cbInactiveUser.Location = new System.Drawing.Point(20, 20);
            this.cbInactiveUser.Name = "cbInactiveUser";
            this.cbInactiveUser.ReadOnly = false;
            this.cbInactiveUser.Size = new System.Drawing.Size(189, 17);
            this.cbInactiveUser.TabIndex = 28;
            this.cbInactiveUser.Text = "Inactive User ( disable user login )";
            this.cbInactiveUser.UseVisualStyleBackColor = true;
            // 
            // tbAlternateADUsername
            // 
            this.tbAlternateADUsername.BackColor = System.Drawing.SystemColors.Window;
            this.tbAlternateADUsername.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbAlternateADUsername.ForeColor = System.Drawing.Color.Maroon;
            this.tbAlternateADUsername.Location = new System.Drawing.Point(121, 209);
            this.tbAlternateADUsername.Name = "tbAlternateADUsername";
            this.tbAlternateADUsername.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAlternateADUsername.Size = new System.Drawing.Size(405, 21);
            this.tbAlternateADUsername.TabIndex = 27;
            // 
            // groupBoxNordevex
            // 
            this.groupBoxNordevex.BackColor = System.Drawing.Color.LightGray;
            this.groupBoxNordevex.Controls.Add(this.bLabel2);
            this.groupBoxNordevex.Controls.Add(this.btnClear);
            this.groupBoxNordevex.Controls.Add(this.rtAssociatedUser);
            this.groupBoxNordevex.Controls.Add(this.btnSetAccessMyGovAccount);
            this.groupBoxNordevex.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupBoxNordevex.Location = new System.Drawing.Point(241, 236);
            this.groupBoxNordevex.Name = "groupBoxNordevex";
            this.groupBoxNordevex.Size = new System.Drawing.Size(358, 76);
            this.groupBoxNordevex.TabIndex = 25;
            this.groupBoxNordevex.TabStop = false;
            this.groupBoxNordevex.Text = "JALTARO Online Settings";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(6, 23);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(130, 13);
            this.bLabel2.TabIndex = 22;
            this.bLabel2.Text = "Associated User Account:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnClear.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnClear.ForeColor = System.Drawing.Color.Black;
            this.btnClear.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(276, 43);
            this.btnClear.Name = "btnClear";
            this.btnClear.ReadOnly = false;
            this.btnClear.Size = new System.Drawing.Size(73, 23);
            this.btnClear.TabIndex = 24;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // rtAssociatedUser
            // 
            this.rtAssociatedUser.BackColor = System.Drawing.Color.LightGray;
            this.rtAssociatedUser.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rtAssociatedUser.ForeColor = System.Drawing.Color.Navy;
            this.rtAssociatedUser.Location = new System.Drawing.Point(142, 23);
            this.rtAssociatedUser.Name = "rtAssociatedUser";
            this.rtAssociatedUser.Size = new System.Drawing.Size(210, 15);
            this.rtAssociatedUser.TabIndex = 23;
            this.rtAssociatedUser.Text = "<Not Set>";
            this.rtAssociatedUser.UseMnemonic = false;
            // 
            // btnSetAccessMyGovAccount
            // 
            this.btnSetAccessMyGovAccount.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSetAccessMyGovAccount.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSetAccessMyGovAccount.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnSetAccessMyGovAccount.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnSetAccessMyGovAccount.ForeColor = System.Drawing.Color.Black;
            this.btnSetAccessMyGovAccount.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSetAccessMyGovAccount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetAccessMyGovAccount.Location = new System.Drawing.Point(145, 43);
            this.btnSetAccessMyGovAccount.Name = "btnSetAccessMyGovAccount";
            this.btnSetAccessMyGovAccount.ReadOnly = false;
            this.btnSetAccessMyGovAccount.Size = new System.Drawing.Size(125, 23);
            this.btnSetAccessMyGovAccount.TabIndex = 17;
            this.btnSetAccessMyGovAccount.Text = "Set Account...";
            this.btnSetAccessMyGovAccount.UseVisualStyleBackColor = false;
            this.btnSetAccessMyGovAccount.Click += new System.EventHandler(this.btnSetAccessMyGovAccount_Click);
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.LightGray;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(8, 212);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(107, 13);
            this.bLabel3.TabIndex = 25;
            this.bLabel3.Text = "Alternate Username:";
            // 
            // btnEnterpriseAdministratorHelp
            // 
            this.btnEnterpriseAdministratorHelp.AssociatedControl = null;
            this.btnEnterpriseAdministratorHelp.AutoSize = true;
            this.btnEnterpriseAdministratorHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnEnterpriseAdministratorHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnterpriseAdministratorHelp.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnEnterpriseAdministratorHelp.HelpText = "Blah";
            this.btnEnterpriseAdministratorHelp.LinkText = "HELP";
            this.btnEnterpriseAdministratorHelp.Location = new System.Drawing.Point(532, 108);
            this.btnEnterpriseAdministratorHelp.Name = "btnEnterpriseAdministratorHelp";
            this.btnEnterpriseAdministratorHelp.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
            this.btnEnterpriseAdministratorHelp.Size = new System.Drawing.Size(29, 12);
            this.btnEnterpriseAdministratorHelp.TabIndex = 16;
            this.btnEnterpriseAdministratorHelp.Text = "HELP";
            this.btnEnterpriseAdministratorHelp.UseDefaultFont = true;
            // 
            // ckUseAlternateADUsername
            // 
            this.ckUseAlternateADUsername.AutoSize = true;
            this.ckUseAlternateADUsername.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ckUseAlternateADUsername.Location = new System.Drawing.Point(121, 186);
            this.ckUseAlternateADUsername.Name = "ckUseAlternateADUsername";
            this.ckUseAlternateADUsername.ReadOnly = false;
            this.ckUseAlternateADUsername.Size = new System.Drawing.Size(295, 17);
            this.ckUseAlternateADUsername.TabIndex = 23;
            this.ckUseAlternateADUsername.Text = "Use Alternate Username for Active Directory Auto-Login";
            this.ckUseAlternateADUsername.UseVisualStyleBackColor = true;
            // 
            // ckEnterpriseAdministrator
            // 
            this.ckEnterpriseAdministrator.AutoSize = true;
            this.ckEnterpriseAdministrator.BackColor = System.Drawing.Color.Transparent;
            this.ckEnterpriseAdministrator.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ckEnterpriseAdministrator.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckEnterpriseAdministrator.Location = new System.Drawing.Point(385, 107);
            this.ckEnterpriseAdministrator.Name = "ckEnterpriseAdministrator";
            this.ckEnterpriseAdministrator.ReadOnly = false;
            this.ckEnterpriseAdministrator.Size = new System.Drawing.Size(142, 17);
            this.ckEnterpriseAdministrator.TabIndex = 15;
            this.ckEnterpriseAdministrator.Text = "Enterprise Administrator";
            this.ckEnterpriseAdministrator.UseVisualStyleBackColor = true;
            // 
            // lbUserField2
            // 
            this.lbUserField2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUserField2.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.lbUserField2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbUserField2.CorrectCase = true;
            this.lbUserField2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbUserField2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbUserField2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.lbUserField2.GetDataRowOverride = null;
            this.lbUserField2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbUserField2.InvalidLookupAction = LanbeLia.InvalidLookupAction.PromptLookup;
            this.lbUserField2.Location = new System.Drawing.Point(570, 78);
            this.lbUserField2.Name = "lbUserField2";
            this.lbUserField2.ReadOnly = false;
            this.lbUserField2.ResultControl = this.tbUserField2;
            this.lbUserField2.ResultField = "pickListTypeName";
            this.lbUserField2.Size = new System.Drawing.Size(24, 20);
            this.lbUserField2.TabIndex = 14;
            this.lbUserField2.TableName = "AdminPickList";
            this.lbUserField2.TabStop = false;
            this.lbUserField2.UseForeColorOverride = true;
            this.lbUserField2.UseVisualStyleBackColor = false;
            // 
            // tbUserField2
            // 
            this.tbUserField2.AssociatedLabel = this.labelUserField2;
            this.tbUserField2.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserField2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbUserField2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserField2.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserField2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbUserField2.Location = new System.Drawing.Point(418, 78);
            this.tbUserField2.MaxLength = 50;
            this.tbUserField2.Name = "tbUserField2";
            this.tbUserField2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUserField2.Size = new System.Drawing.Size(146, 21);
            this.tbUserField2.TabIndex = 13;
            this.tbUserField2.Tag = "";
            // 
            // labelUserField2
            // 
            this.labelUserField2.AssociatedControl = this.tbUserField2;
            this.labelUserField2.BackColor = System.Drawing.Color.LightGray;
            this.labelUserField2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelUserField2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelUserField2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUserField2.Location = new System.Drawing.Point(299, 78);
            this.labelUserField2.Name = "labelUserField2";
            this.labelUserField2.Size = new System.Drawing.Size(113, 20);
            this.labelUserField2.TabIndex = 20;
            this.labelUserField2.Text = "User Field 2:";
            this.labelUserField2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbUserField1
            // 
            this.lbUserField1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUserField1.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.lbUserField1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbUserField1.CorrectCase = true;
            this.lbUserField1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbUserField1.ForeColor = System.Drawing.Color.Black;
            this.lbUserField1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.lbUserField1.GetDataRowOverride = null;
            this.lbUserField1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbUserField1.InvalidLookupAction = LanbeLia.InvalidLookupAction.PromptLookup;
            this.lbUserField1.Location = new System.Drawing.Point(570, 51);
            this.lbUserField1.Name = "lbUserField1";
            this.lbUserField1.ReadOnly = false;
            this.lbUserField1.ResultControl = this.tbUserField1;
            this.lbUserField1.ResultField = "pickListTypeName";
            this.lbUserField1.Size = new System.Drawing.Size(24, 20);
            this.lbUserField1.TabIndex = 12;
            this.lbUserField1.TableName = "AdminPickList";
            this.lbUserField1.TabStop = false;
            this.lbUserField1.UseVisualStyleBackColor = false;
            // 
            // tbUserField1
            // 
            this.tbUserField1.AssociatedLabel = this.labelUserField1;
            this.tbUserField1.BackColor = System.Drawing.SystemColors.Window;
            this.tbUserField1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbUserField1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUserField1.ForeColor = System.Drawing.Color.Maroon;
            this.tbUserField1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbUserField1.Location = new System.Drawing.Point(418, 51);
            this.tbUserField1.MaxLength = 50;
            this.tbUserField1.Name = "tbUserField1";
            this.tbUserField1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUserField1.Size = new System.Drawing.Size(146, 21);
            this.tbUserField1.TabIndex = 11;
            this.tbUserField1.Tag = "";
            // 
            // labelUserField1
            // 
            this.labelUserField1.AssociatedControl = this.tbUserField1;
            this.labelUserField1.BackColor = System.Drawing.Color.LightGray;
            this.labelUserField1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelUserField1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelUserField1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUserField1.Location = new System.Drawing.Point(302, 52);
            this.labelUserField1.Name = "labelUserField1";
            this.labelUserField1.Size = new System.Drawing.Size(110, 20);
            this.labelUserField1.TabIndex = 17;
            this.labelUserField1.Text = "User Field 1:";
            this.labelUserField1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbOffice
            // 
            this.lbOffice.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbOffice.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.lbOffice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbOffice.CorrectCase = true;
            this.lbOffice.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbOffice.ForeColor = System.Drawing.Color.Black;
            this.lbOffice.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.lbOffice.GetDataRowOverride = null;
            this.lbOffice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbOffice.InvalidLookupAction = LanbeLia.InvalidLookupAction.PromptLookup;
            this.lbOffice.Location = new System.Drawing.Point(269, 105);
            this.lbOffice.Name = "lbOffice";
            this.lbOffice.ReadOnly = false;
            this.lbOffice.ResultControl = this.tbOffice;
            this.lbOffice.ResultField = "pickListTypeName";
            this.lbOffice.Size = new System.Drawing.Size(24, 20);
            this.lbOffice.TabIndex = 6;
            this.lbOffice.TableName = "AdminPickList";
            this.lbOffice.TabStop = false;
            this.lbOffice.UseVisualStyleBackColor = false;
            // 
            // tbOffice
            // 
            this.tbOffice.AssociatedLabel = this.label10;
            this.tbOffice.BackColor = System.Drawing.SystemColors.Window;
            this.tbOffice.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbOffice.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbOffice.ForeColor = System.Drawing.Color.Maroon;
            this.tbOffice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbOffice.Location = new System.Drawing.Point(121, 105);
            this.tbOffice.MaxLength = 50;
            this.tbOffice.Name = "tbOffice";
            this.tbOffice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbOffice.Size = new System.Drawing.Size(142, 21);
            this.tbOffice.TabIndex = 5;
            this.tbOffice.Tag = "";
            // 
            // label10
            // 
            this.label10.AssociatedControl = this.tbOffice;
            this.label10.BackColor = System.Drawing.Color.LightGray;
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(41, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(74, 20);
            this.label10.TabIndex = 8;
            this.label10.Text = "Office:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDepartment
            // 
            this.lbDepartment.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDepartment.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.lbDepartment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbDepartment.CorrectCase = true;
            this.lbDepartment.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbDepartment.ForeColor = System.Drawing.Color.Black;
            this.lbDepartment.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.lbDepartment.GetDataRowOverride = null;
            this.lbDepartment.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbDepartment.InvalidLookupAction = LanbeLia.InvalidLookupAction.PromptLookup;
            this.lbDepartment.Location = new System.Drawing.Point(269, 78);
            this.lbDepartment.Name = "lbDepartment";
            this.lbDepartment.ReadOnly = false;
            this.lbDepartment.ResultControl = this.tbDepartment;
            this.lbDepartment.ResultField = "pickListTypeName";
            this.lbDepartment.Size = new System.Drawing.Size(24, 20);
            this.lbDepartment.TabIndex = 4;
            this.lbDepartment.TableName = "AdminPickList";
            this.lbDepartment.TabStop = false;
            this.lbDepartment.UseVisualStyleBackColor = false;
            // 
            // tbDepartment
            // 
            this.tbDepartment.AssociatedLabel = this.label6;
            this.tbDepartment.BackColor = System.Drawing.SystemColors.Window;
            this.tbDepartment.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbDepartment.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbDepartment.ForeColor = System.Drawing.Color.Maroon;
            this.tbDepartment.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbDepartment.Location = new System.Drawing.Point(121, 78);
            this.tbDepartment.MaxLength = 50;
            this.tbDepartment.Name = "tbDepartment";
            this.tbDepartment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDepartment.Size = new System.Drawing.Size(142, 21);
            this.tbDepartment.TabIndex = 3;
            this.tbDepartment.Tag = "";
            // 
            // label6
            // 
            this.label6.AssociatedControl = this.tbDepartment;
            this.label6.BackColor = System.Drawing.Color.LightGray;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(41, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 20);
            this.label6.TabIndex = 5;
            this.label6.Text = "Division:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbTitle.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.lbTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbTitle.CorrectCase = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbTitle.ForeColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.lbTitle.GetDataRowOverride = null;
            this.lbTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbTitle.InvalidLookupAction = LanbeLia.InvalidLookupAction.PromptLookup;
            this.lbTitle.Location = new System.Drawing.Point(269, 51);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.ReadOnly = false;
            this.lbTitle.ResultControl = this.tbTitle;
            this.lbTitle.ResultField = "pickListTypeName";
            this.lbTitle.Size = new System.Drawing.Size(24, 20);
            this.lbTitle.TabIndex = 2;
            this.lbTitle.TableName = "AdminPickList";
            this.lbTitle.TabStop = false;
            this.lbTitle.UseVisualStyleBackColor = false;
            // 
            // tbTitle
            // 
            this.tbTitle.AssociatedLabel = this.label7;
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbTitle.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbTitle.ForeColor = System.Drawing.Color.Maroon;
            this.tbTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbTitle.Location = new System.Drawing.Point(121, 51);
            this.tbTitle.MaxLength = 50;
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTitle.Size = new System.Drawing.Size(142, 21);
            this.tbTitle.TabIndex = 1;
            this.tbTitle.Tag = "";
            // 
            // label7
            // 
            this.label7.AssociatedControl = this.tbTitle;
            this.label7.BackColor = System.Drawing.Color.LightGray;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(41, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 20);
            this.label7.TabIndex = 2;
            this.label7.Text = "Title:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AssociatedControl = this.mtbPhoneOther;
            this.label11.BackColor = System.Drawing.Color.LightGray;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(51, 162);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 20);
            this.label11.TabIndex = 15;
            this.label11.Text = "Phone 2:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mtbPhoneOther
            // 
            this.mtbPhoneOther.AssociatedLabel = this.label11;
            this.mtbPhoneOther.BackColor = System.Drawing.SystemColors.Window;
            this.mtbPhoneOther.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mtbPhoneOther.ForeColor = System.Drawing.Color.Maroon;
            this.mtbPhoneOther.Location = new System.Drawing.Point(121, 159);
            this.mtbPhoneOther.Mask = "(999) 000-0000";
            this.mtbPhoneOther.Name = "mtbPhoneOther";
            this.mtbPhoneOther.PromptChar = ' ';
            this.mtbPhoneOther.Size = new System.Drawing.Size(142, 21);
            this.mtbPhoneOther.SkipLiterals = false;
            this.mtbPhoneOther.TabIndex = 10;
            // 
            // mtbExtension
            // 
            this.mtbExtension.BackColor = System.Drawing.SystemColors.Window;
            this.mtbExtension.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mtbExtension.ForeColor = System.Drawing.Color.Maroon;
            this.mtbExtension.Location = new System.Drawing.Point(319, 135);
            this.mtbExtension.Mask = "00000";
            this.mtbExtension.Name = "mtbExtension";
            this.mtbExtension.PromptChar = ' ';
            this.mtbExtension.Size = new System.Drawing.Size(42, 21);
            this.mtbExtension.SkipLiterals = false;
            this.mtbExtension.TabIndex = 9;
            this.mtbExtension.ValidatingType = typeof(int);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(274, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Ext:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AssociatedControl = this.tbEmail;
            this.label5.BackColor = System.Drawing.Color.LightGray;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(51, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "E-Mail:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbEmail
            // 
            this.tbEmail.AssociatedLabel = this.label5;
            this.tbEmail.BackColor = System.Drawing.SystemColors.Window;
            this.tbEmail.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbEmail.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbEmail.ForeColor = System.Drawing.Color.Maroon;
            this.tbEmail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbEmail.Location = new System.Drawing.Point(121, 22);
            this.tbEmail.MaxLength = 200;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbEmail.Size = new System.Drawing.Size(443, 21);
            this.tbEmail.TabIndex = 0;
            this.tbEmail.Tag = "emailAddress";
            // 
            // mtbPhone
            // 
            this.mtbPhone.AssociatedLabel = this.label2;
            this.mtbPhone.BackColor = System.Drawing.SystemColors.Window;
            this.mtbPhone.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mtbPhone.ForeColor = System.Drawing.Color.Maroon;
            this.mtbPhone.Location = new System.Drawing.Point(121, 132);
            this.mtbPhone.Mask = "(999) 000-0000";
            this.mtbPhone.Name = "mtbPhone";
            this.mtbPhone.PromptChar = ' ';
            this.mtbPhone.Size = new System.Drawing.Size(142, 21);
            this.mtbPhone.SkipLiterals = false;
            this.mtbPhone.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AssociatedControl = this.mtbPhone;
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(51, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "Phone:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.SystemColors.Window;
            this.tbName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbName.ForeColor = System.Drawing.Color.Maroon;
            this.tbName.Location = new System.Drawing.Point(126, 56);
            this.tbName.Name = "tbName";
            this.tbName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbName.Size = new System.Drawing.Size(404, 21);
            this.tbName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(82, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Name:";
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.btnSetActiveDatabase);
            this.groupPanel2.Controls.Add(this.btnAdvanced);
            this.groupPanel2.Controls.Add(this.buttonAutoLogin);
            this.groupPanel2.Controls.Add(this.buttonSecuritySettings);
            this.groupPanel2.Controls.Add(this.buttonChangePassword);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel2.HeaderText = "Additional Options";
            this.groupPanel2.Location = new System.Drawing.Point(13, 416);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(605, 86);
            this.groupPanel2.TabIndex = 3;
            // 
            // btnSetActiveDatabase
            // 
            this.btnSetActiveDatabase.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSetActiveDatabase.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSetActiveDatabase.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnSetActiveDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnSetActiveDatabase.ForeColor = System.Drawing.Color.Black;
            this.btnSetActiveDatabase.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSetActiveDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetActiveDatabase.Location = new System.Drawing.Point(6, 57);
            this.btnSetActiveDatabase.Name = "btnSetActiveDatabase";
            this.btnSetActiveDatabase.ReadOnly = false;
            this.btnSetActiveDatabase.Size = new System.Drawing.Size(173, 23);
            this.btnSetActiveDatabase.TabIndex = 4;
            this.btnSetActiveDatabase.Text = "Set Active App Database...";
            this.btnSetActiveDatabase.UseVisualStyleBackColor = false;
            this.btnSetActiveDatabase.Visible = false;
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAdvanced.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced.Location = new System.Drawing.Point(450, 28);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.ReadOnly = false;
            this.btnAdvanced.Size = new System.Drawing.Size(142, 23);
            this.btnAdvanced.TabIndex = 3;
            this.btnAdvanced.Text = "Advanced Settings...";
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Visible = false;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // buttonAutoLogin
            // 
            this.buttonAutoLogin.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAutoLogin.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonAutoLogin.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonAutoLogin.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttonAutoLogin.ForeColor = System.Drawing.Color.Black;
            this.buttonAutoLogin.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonAutoLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAutoLogin.Location = new System.Drawing.Point(154, 28);
            this.buttonAutoLogin.Name = "buttonAutoLogin";
            this.buttonAutoLogin.ReadOnly = false;
            this.buttonAutoLogin.Size = new System.Drawing.Size(142, 23);
            this.buttonAutoLogin.TabIndex = 1;
            this.buttonAutoLogin.Text = "Auto Login...";
            this.buttonAutoLogin.UseVisualStyleBackColor = false;
            // 
            // buttonSecuritySettings
            // 
            this.buttonSecuritySettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSecuritySettings.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonSecuritySettings.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonSecuritySettings.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttonSecuritySettings.ForeColor = System.Drawing.Color.Black;
            this.buttonSecuritySettings.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonSecuritySettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSecuritySettings.Location = new System.Drawing.Point(302, 28);
            this.buttonSecuritySettings.Name = "buttonSecuritySettings";
            this.buttonSecuritySettings.ReadOnly = false;
            this.buttonSecuritySettings.Size = new System.Drawing.Size(142, 23);
            this.buttonSecuritySettings.TabIndex = 2;
            this.buttonSecuritySettings.Text = "Security Settings...";
            this.buttonSecuritySettings.UseVisualStyleBackColor = false;
            this.buttonSecuritySettings.Click += new System.EventHandler(this.buttonSecuritySettings_Click);
            // 
            // buttonChangePassword
            // 
            this.buttonChangePassword.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonChangePassword.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonChangePassword.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonChangePassword.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttonChangePassword.ForeColor = System.Drawing.Color.Black;
            this.buttonChangePassword.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonChangePassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonChangePassword.Location = new System.Drawing.Point(6, 28);
            this.buttonChangePassword.Name = "buttonChangePassword";
            this.buttonChangePassword.ReadOnly = false;
            this.buttonChangePassword.Size = new System.Drawing.Size(142, 23);
            this.buttonChangePassword.TabIndex = 0;
            this.buttonChangePassword.Text = "Change Password...";
            this.buttonChangePassword.UseVisualStyleBackColor = false;
            this.buttonChangePassword.Click += new System.EventHandler(this.buttonChangePassword_Click);
            // 
            // llLockedOut
            // 
            this.llLockedOut.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llLockedOut.AutoSize = true;
            this.llLockedOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llLockedOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.llLockedOut.ForeColor = System.Drawing.Color.Blue;
            this.llLockedOut.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llLockedOut.LinkColor = System.Drawing.Color.Green;
            this.llLockedOut.Location = new System.Drawing.Point(546, 28);
            this.llLockedOut.Name = "llLockedOut";
            this.llLockedOut.Size = new System.Drawing.Size(72, 13);
            this.llLockedOut.TabIndex = 23;
            this.llLockedOut.TabStop = true;
            this.llLockedOut.Text = "Locked Out...";
            // 
            // UserEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 555);
            this.Controls.Add(this.llLockedOut);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.bLabel1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UserEditForm";
            this.ShowTools = true;
            this.Text = "Users";
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.tbName, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.tbUserName, 0);
            this.Controls.SetChildIndex(this.llLockedOut, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.bWinGroupBox1.ResumeLayout(false);
            this.bWinGroupBox1.PerformLayout();
            this.groupBoxNordevex.ResumeLayout(false);
            this.groupBoxNordevex.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private LanbeLia.Controls.Common.BToggleTextBox tbUserName;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.GroupPanel groupPanel1;
		private LanbeLia.Controls.Common.BTextBox tbName;
		private LanbeLia.Controls.Common.BLabel label1;
		private LanbeLia.Controls.GroupPanel groupPanel2;
		private LanbeLia.Controls.Common.BButton buttonSecuritySettings;
		private LanbeLia.Controls.Common.BButton buttonChangePassword;
		private LanbeLia.Controls.Common.BLookupButton lbUserField2;
		private LanbeLia.Controls.Common.BLookupButton lbUserField1;
		private LanbeLia.Controls.Common.BLookupButton lbOffice;
		private LanbeLia.Controls.Common.BLookupButton lbDepartment;
		private LanbeLia.Controls.Common.BLookupButton lbTitle;
		private LanbeLia.Controls.Common.BLabel label11;
		private LanbeLia.Controls.Common.BMaskedTextBox mtbPhoneOther;
		private LanbeLia.Controls.Common.BTextBox tbTitle;
		private LanbeLia.Controls.Common.BLabel label7;
		private LanbeLia.Controls.Common.BMaskedTextBox mtbExtension;
		private LanbeLia.Controls.Common.BLabel label6;
		private LanbeLia.Controls.Common.BTextBox tbOffice;
		private LanbeLia.Controls.Common.BLabel label10;
		private LanbeLia.Controls.Common.BLabel label3;
		private LanbeLia.Controls.Common.BTextBox tbDepartment;
		private LanbeLia.Controls.Common.BLabel label5;
		private LanbeLia.Controls.Common.BMaskedTextBox mtbPhone;
		private LanbeLia.Controls.Common.BLabel label2;
		private LanbeLia.Controls.Common.BTextBox tbUserField2;
		private LanbeLia.Controls.Common.BLabel labelUserField2;
		private LanbeLia.Controls.Common.BLabel labelUserField1;
		private LanbeLia.Controls.Common.BTextBox tbEmail;
		private LanbeLia.Controls.Common.BTextBox tbUserField1;
		private LanbeLia.Controls.Common.HelpLink btnEnterpriseAdministratorHelp;
		private LanbeLia.Controls.Common.BCheckBox ckEnterpriseAdministrator;
		private LanbeLia.Controls.Common.BButton buttonAutoLogin;
		private LanbeLia.Controls.Common.BButton btnAdvanced;
		private LanbeLia.Controls.Common.BButton btnSetActiveDatabase;
		private LanbeLia.Controls.Common.BButton btnSetAccessMyGovAccount;
		private LanbeLia.Controls.Common.BReadOnlyField rtAssociatedUser;
		private LanbeLia.Controls.Common.BLabel bLabel2;
		private LanbeLia.Controls.Common.BButton btnClear;
		private LanbeLia.Controls.Common.BWinGroupBox groupBoxNordevex;
		private LanbeLia.Controls.Common.BCheckBox ckUseAlternateADUsername;
		private LanbeLia.Controls.Common.BLabel bLabel3;
		private LanbeLia.Controls.Common.BTextBox tbAlternateADUsername;
		private LanbeLia.Controls.Common.BCheckBox cbInactiveUser;
		private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox1;
		private LanbeLia.Controls.Common.BLabel lPrenoteDate;
		private LanbeLia.Controls.Common.BDateTextBoxWithLookup dtbExpireDate;
		private LanbeLia.Controls.Common.BLinkLabel llLockedOut;
	}
}
