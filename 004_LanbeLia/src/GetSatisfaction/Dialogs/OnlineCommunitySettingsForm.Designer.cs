namespace LanbeLia.GetSatisfaction.Dialogs
{
    partial class OnlineCommunitySettingsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineCommunitySettingsForm));
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.gpAccountDetails = new LanbeLia.Controls.GroupPanel();
            this.linkChangePassword = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.pbAvatar = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.helpLink = new LanbeLia.Controls.Common.HelpLink();
            this.rtEmail = new LanbeLia.Controls.Common.BReadOnlyField();
            this.linkViewProfile = new LanbeLia.Controls.Common.BLinkLabel();
            this.rtUserName = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.linkSignInFirstTime = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.gpProgramSettings = new LanbeLia.Controls.GroupPanel();
            this.bTableLayoutPanel2 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.cbAutoRefresh = new LanbeLia.Controls.Common.BCheckBox();
            this.nbSeconds = new LanbeLia.Controls.Common.BNumberBox();
            this.cbShowAllResults = new LanbeLia.Controls.Common.BCheckBox();
            this.cbSkipToSite = new LanbeLia.Controls.Common.BCheckBox();
            this.bReadOnlyField1 = new LanbeLia.Controls.Common.BReadOnlyField();
            this.helpLink1 = new LanbeLia.Controls.Common.HelpLink();
            this.gpAccountDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAvatar)).BeginInit();
            this.bTableLayoutPanel1.SuspendLayout();
            this.gpProgramSettings.SuspendLayout();
            this.bTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(91, 43);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(119, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Community User Name:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(119, 62);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(91, 13);
            this.bLabel2.TabIndex = 1;
            this.bLabel2.Text = "Community Email:";
            // 
            // gpAccountDetails
            // 
            this.gpAccountDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.SetColumnSpan(this.gpAccountDetails, 2);
            this.gpAccountDetails.Controls.Add(this.linkChangePassword);
            this.gpAccountDetails.Controls.Add(this.bLabel4);
            this.gpAccountDetails.Controls.Add(this.pbAvatar);
            this.gpAccountDetails.Controls.Add(this.helpLink);
            this.gpAccountDetails.Controls.Add(this.rtEmail);
            this.gpAccountDetails.Controls.Add(this.linkViewProfile);
            this.gpAccountDetails.Controls.Add(this.rtUserName);
            this.gpAccountDetails.Controls.Add(this.bLabel2);
            this.gpAccountDetails.Controls.Add(this.bLabel1);
            this.gpAccountDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpAccountDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpAccountDetails.HeaderText = "Account Details";
            this.gpAccountDetails.Location = new System.Drawing.Point(3, 88);
            this.gpAccountDetails.Name = "gpAccountDetails";
            this.gpAccountDetails.Size = new System.Drawing.Size(467, 137);
            this.gpAccountDetails.TabIndex = 1;
            // 
            // linkChangePassword
            // 
            this.linkChangePassword.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkChangePassword.AutoSize = true;
            this.linkChangePassword.BackColor = System.Drawing.Color.LightGray;
            this.linkChangePassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkChangePassword.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkChangePassword.LinkColor = System.Drawing.Color.Green;
            this.linkChangePassword.Location = new System.Drawing.Point(219, 81);
            this.linkChangePassword.Name = "linkChangePassword";
            this.linkChangePassword.Size = new System.Drawing.Size(161, 13);
            this.linkChangePassword.TabIndex = 8;
            this.linkChangePassword.TabStop = true;
            this.linkChangePassword.Text = "Change Community Password...";
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.LightGray;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(8, 26);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(77, 13);
            this.bLabel4.TabIndex = 7;
            this.bLabel4.Text = "Profile Picture:";
            this.bLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbAvatar
            // 
            this.pbAvatar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAvatar.InitialImage = null;
            this.pbAvatar.Location = new System.Drawing.Point(21, 44);
            this.pbAvatar.Name = "pbAvatar";
            this.pbAvatar.Size = new System.Drawing.Size(64, 64);
            this.pbAvatar.TabIndex = 6;
            this.pbAvatar.TabStop = false;
            this.pbAvatar.WaitOnLoad = true;
            // 
            // helpLink
            // 
            this.helpLink.AssociatedControl = null;
            this.helpLink.AutoSize = true;
            this.helpLink.BackColor = System.Drawing.Color.Transparent;
            this.helpLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLink.Font = new System.Drawing.Font("Tahoma", 7F);
            this.helpLink.HelpText = resources.GetString("helpLink.HelpText");
            this.helpLink.LinkText = "HELP";
            this.helpLink.Location = new System.Drawing.Point(430, 24);
            this.helpLink.Name = "helpLink";
            this.helpLink.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
            this.helpLink.Size = new System.Drawing.Size(29, 12);
            this.helpLink.TabIndex = 5;
            this.helpLink.Text = "HELP";
            this.helpLink.UseDefaultFont = true;
            // 
            // rtEmail
            // 
            this.rtEmail.AutoSize = true;
            this.rtEmail.BackColor = System.Drawing.Color.LightGray;
            this.rtEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtEmail.ForeColor = System.Drawing.Color.Navy;
            this.rtEmail.Location = new System.Drawing.Point(216, 62);
            this.rtEmail.Name = "rtEmail";
            this.rtEmail.Size = new System.Drawing.Size(39, 13);
            this.rtEmail.TabIndex = 3;
            this.rtEmail.Text = "[email]";
            this.rtEmail.UseMnemonic = false;
            // 
            // linkViewProfile
            // 
            this.linkViewProfile.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkViewProfile.AutoSize = true;
            this.linkViewProfile.BackColor = System.Drawing.Color.LightGray;
            this.linkViewProfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkViewProfile.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkViewProfile.LinkColor = System.Drawing.Color.Green;
            this.linkViewProfile.Location = new System.Drawing.Point(21, 113);
            this.linkViewProfile.Name = "linkViewProfile";
            this.linkViewProfile.Size = new System.Drawing.Size(147, 13);
            this.linkViewProfile.TabIndex = 4;
            this.linkViewProfile.TabStop = true;
            this.linkViewProfile.Text = "View my Community Profile...";
            // 
            // rtUserName
            // 
            this.rtUserName.AutoSize = true;
            this.rtUserName.BackColor = System.Drawing.Color.LightGray;
            this.rtUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtUserName.ForeColor = System.Drawing.Color.Navy;
            this.rtUserName.Location = new System.Drawing.Point(216, 43);
            this.rtUserName.Name = "rtUserName";
            this.rtUserName.Size = new System.Drawing.Size(41, 13);
            this.rtUserName.TabIndex = 2;
            this.rtUserName.Text = "[name]";
            this.rtUserName.UseMnemonic = false;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.Controls.Add(this.btnClose, 1, 5);
            this.bTableLayoutPanel1.Controls.Add(this.bevelLine1, 0, 4);
            this.bTableLayoutPanel1.Controls.Add(this.gpAccountDetails, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.linkSignInFirstTime, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel3, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.gpProgramSettings, 0, 3);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 6;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(473, 419);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(395, 393);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bTableLayoutPanel1.SetColumnSpan(this.bevelLine1, 2);
            this.bevelLine1.Location = new System.Drawing.Point(3, 385);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(467, 2);
            this.bevelLine1.TabIndex = 4;
            this.bevelLine1.TabStop = false;
            // 
            // linkSignInFirstTime
            // 
            this.linkSignInFirstTime.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkSignInFirstTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkSignInFirstTime.AutoSize = true;
            this.linkSignInFirstTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.SetColumnSpan(this.linkSignInFirstTime, 2);
            this.linkSignInFirstTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkSignInFirstTime.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkSignInFirstTime.LinkColor = System.Drawing.Color.Green;
            this.linkSignInFirstTime.Location = new System.Drawing.Point(6, 66);
            this.linkSignInFirstTime.Margin = new System.Windows.Forms.Padding(6);
            this.linkSignInFirstTime.Name = "linkSignInFirstTime";
            this.linkSignInFirstTime.Size = new System.Drawing.Size(461, 13);
            this.linkSignInFirstTime.TabIndex = 0;
            this.linkSignInFirstTime.TabStop = true;
            this.linkSignInFirstTime.Text = "You do not appear to have registered with our community yet, click here to sign in now!";
            // 
            // bLabel3
            // 
            this.bLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.SetColumnSpan(this.bLabel3, 2);
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(3, 3);
            this.bLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(467, 54);
            this.bLabel3.TabIndex = 3;
            this.bLabel3.Text = resources.GetString("bLabel3.Text");
            // 
            // gpProgramSettings
            // 
            this.gpProgramSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.SetColumnSpan(this.gpProgramSettings, 2);
            this.gpProgramSettings.Controls.Add(this.bTableLayoutPanel2);
            this.gpProgramSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpProgramSettings.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpProgramSettings.HeaderText = "Program Settings";
            this.gpProgramSettings.Location = new System.Drawing.Point(3, 231);
            this.gpProgramSettings.Name = "gpProgramSettings";
            this.gpProgramSettings.Size = new System.Drawing.Size(467, 148);
            this.gpProgramSettings.TabIndex = 2;
            // 
            // bTableLayoutPanel2
            // 
            this.bTableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.bTableLayoutPanel2.ColumnCount = 4;
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 113F));
            this.bTableLayoutPanel2.Controls.Add(this.cbAutoRefresh, 0, 0);
            this.bTableLayoutPanel2.Controls.Add(this.nbSeconds, 1, 0);
            this.bTableLayoutPanel2.Controls.Add(this.cbShowAllResults, 0, 2);
            this.bTableLayoutPanel2.Controls.Add(this.cbSkipToSite, 0, 1);
            this.bTableLayoutPanel2.Controls.Add(this.bReadOnlyField1, 2, 0);
            this.bTableLayoutPanel2.Controls.Add(this.helpLink1, 3, 0);
            this.bTableLayoutPanel2.Location = new System.Drawing.Point(3, 24);
            this.bTableLayoutPanel2.Name = "bTableLayoutPanel2";
            this.bTableLayoutPanel2.RowCount = 4;
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel2.Size = new System.Drawing.Size(461, 118);
            this.bTableLayoutPanel2.TabIndex = 4;
            // 
            // cbAutoRefresh
            // 
            this.cbAutoRefresh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAutoRefresh.AutoSize = true;
            this.cbAutoRefresh.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAutoRefresh.Location = new System.Drawing.Point(3, 5);
            this.cbAutoRefresh.Name = "cbAutoRefresh";
            this.cbAutoRefresh.ReadOnly = false;
            this.cbAutoRefresh.Size = new System.Drawing.Size(233, 17);
            this.cbAutoRefresh.TabIndex = 0;
            this.cbAutoRefresh.Text = "Automatically refresh 'Recent Topics' every";
            this.cbAutoRefresh.UseVisualStyleBackColor = true;
            // 
            // nbSeconds
            // 
            this.nbSeconds.BackColor = System.Drawing.SystemColors.Window;
            this.nbSeconds.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbSeconds.ForeColor = System.Drawing.Color.Blue;
            this.nbSeconds.Location = new System.Drawing.Point(242, 3);
            this.nbSeconds.Name = "nbSeconds";
            this.nbSeconds.Size = new System.Drawing.Size(51, 21);
            this.nbSeconds.TabIndex = 1;
            this.nbSeconds.Text = "0";
            this.nbSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbSeconds.Value = 0D;
            // 
            // cbShowAllResults
            // 
            this.cbShowAllResults.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbShowAllResults.AutoSize = true;
            this.bTableLayoutPanel2.SetColumnSpan(this.cbShowAllResults, 2);
            this.cbShowAllResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbShowAllResults.Location = new System.Drawing.Point(3, 53);
            this.cbShowAllResults.Name = "cbShowAllResults";
            this.cbShowAllResults.ReadOnly = false;
            this.cbShowAllResults.Size = new System.Drawing.Size(212, 17);
            this.cbShowAllResults.TabIndex = 3;
            this.cbShowAllResults.Text = "Show search results from ALL products";
            this.cbShowAllResults.UseVisualStyleBackColor = true;
            // 
            // cbSkipToSite
            // 
            this.cbSkipToSite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSkipToSite.AutoSize = true;
            this.bTableLayoutPanel2.SetColumnSpan(this.cbSkipToSite, 2);
            this.cbSkipToSite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSkipToSite.Location = new System.Drawing.Point(3, 30);
            this.cbSkipToSite.Name = "cbSkipToSite";
            this.cbSkipToSite.ReadOnly = false;
            this.cbSkipToSite.Size = new System.Drawing.Size(244, 17);
            this.cbSkipToSite.TabIndex = 2;
            this.cbSkipToSite.Text = "Skip directly to the Online Community website";
            this.cbSkipToSite.UseVisualStyleBackColor = true;
            // 
            // bReadOnlyField1
            // 
            this.bReadOnlyField1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bReadOnlyField1.AutoSize = true;
            this.bReadOnlyField1.BackColor = System.Drawing.Color.LightGray;
            this.bReadOnlyField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReadOnlyField1.ForeColor = System.Drawing.Color.Navy;
            this.bReadOnlyField1.Location = new System.Drawing.Point(299, 7);
            this.bReadOnlyField1.Name = "bReadOnlyField1";
            this.bReadOnlyField1.Size = new System.Drawing.Size(46, 13);
            this.bReadOnlyField1.TabIndex = 4;
            this.bReadOnlyField1.Text = "seconds";
            this.bReadOnlyField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bReadOnlyField1.UseMnemonic = false;
            // 
            // helpLink1
            // 
            this.helpLink1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpLink1.AssociatedControl = null;
            this.helpLink1.AutoSize = true;
            this.helpLink1.BackColor = System.Drawing.Color.Transparent;
            this.helpLink1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLink1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.helpLink1.HelpText = resources.GetString("helpLink1.HelpText");
            this.helpLink1.LinkText = "HELP";
            this.helpLink1.Location = new System.Drawing.Point(429, 0);
            this.helpLink1.Name = "helpLink1";
            this.helpLink1.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
            this.helpLink1.Size = new System.Drawing.Size(29, 12);
            this.helpLink1.TabIndex = 5;
            this.helpLink1.Text = "HELP";
            this.helpLink1.UseDefaultFont = true;
            // 
            // OnlineCommunitySettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 443);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "OnlineCommunitySettingsForm";
            this.Text = "Fabrikam Online Community Settings";
            this.gpAccountDetails.ResumeLayout(false);
            this.gpAccountDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAvatar)).EndInit();
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.gpProgramSettings.ResumeLayout(false);
            this.bTableLayoutPanel2.ResumeLayout(false);
            this.bTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.GroupPanel gpAccountDetails;
        private LanbeLia.Controls.Common.BReadOnlyField rtEmail;
        private LanbeLia.Controls.Common.BReadOnlyField rtUserName;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.Common.BLinkLabel linkSignInFirstTime;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.HelpLink helpLink;
        private LanbeLia.Controls.Common.BLinkLabel linkViewProfile;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BAutoScalePictureBox pbAvatar;
        private LanbeLia.Controls.Common.BLinkLabel linkChangePassword;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.GroupPanel gpProgramSettings;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel2;
        private LanbeLia.Controls.Common.BCheckBox cbAutoRefresh;
        private LanbeLia.Controls.Common.BNumberBox nbSeconds;
        private LanbeLia.Controls.Common.BCheckBox cbShowAllResults;
        private LanbeLia.Controls.Common.BCheckBox cbSkipToSite;
        private LanbeLia.Controls.Common.BReadOnlyField bReadOnlyField1;
        private LanbeLia.Controls.Common.HelpLink helpLink1;
    }
}
