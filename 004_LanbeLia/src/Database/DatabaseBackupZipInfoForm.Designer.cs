namespace LanbeLia.Database
{
    partial class DatabaseBackupZipInfoForm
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnBrowse = new LanbeLia.Controls.Common.BButton();
            this.tbFileName = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.rtOriginalServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtOriginalDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.rtSqlVersionNumber = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel11 = new LanbeLia.Controls.Common.BLabel();
            this.rtFileNameInZip = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel10 = new LanbeLia.Controls.Common.BLabel();
            this.rtDatabaseVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel9 = new LanbeLia.Controls.Common.BLabel();
            this.rtBackupVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
            this.rtServerVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.rtCreatedBy = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtCreationDate = new LanbeLia.Controls.Common.BReadOnlyField();
            this.gridApplications = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.Application = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.DatabaseName = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel12 = new LanbeLia.Controls.Common.BLabel();
            this.rtGeneric = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bWinGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(382, 369);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 9;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(14, 361);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(544, 2);
            this.bevelLine1.TabIndex = 8;
            this.bevelLine1.TabStop = false;
            // 
            // lbAvailableDatabases
            // 
            this.lbAvailableDatabases.AutoSize = true;
            this.lbAvailableDatabases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAvailableDatabases.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAvailableDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAvailableDatabases.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAvailableDatabases.Location = new System.Drawing.Point(44, 15);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 0;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(14, 39);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(113, 13);
            this.bLabel3.TabIndex = 4;
            this.bLabel3.Text = "Database Backup File:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCurrentServer
            // 
            this.lbCurrentServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentServer.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentServer.Location = new System.Drawing.Point(133, 10);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
            this.lbCurrentServer.TabIndex = 1;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCurrentServer.UseMnemonic = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(527, 34);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ReadOnly = false;
            this.btnBrowse.Size = new System.Drawing.Size(31, 23);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            // 
            // tbFileName
            // 
            this.tbFileName.BackColor = System.Drawing.SystemColors.Window;
            this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFileName.ForeColor = System.Drawing.Color.Maroon;
            this.tbFileName.Location = new System.Drawing.Point(136, 36);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFileName.Size = new System.Drawing.Size(385, 21);
            this.tbFileName.TabIndex = 5;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(9, 42);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(96, 13);
            this.bLabel2.TabIndex = 12;
            this.bLabel2.Text = "Original Database:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(23, 23);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(82, 13);
            this.bLabel4.TabIndex = 10;
            this.bLabel4.Text = "Original Server:";
            this.bLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtOriginalServer
            // 
            this.rtOriginalServer.AutoSize = true;
            this.rtOriginalServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtOriginalServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtOriginalServer.ForeColor = System.Drawing.Color.Navy;
            this.rtOriginalServer.Location = new System.Drawing.Point(111, 23);
            this.rtOriginalServer.Name = "rtOriginalServer";
            this.rtOriginalServer.Size = new System.Drawing.Size(66, 13);
            this.rtOriginalServer.TabIndex = 11;
            this.rtOriginalServer.Text = "ServerName";
            this.rtOriginalServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtOriginalServer.UseMnemonic = false;
            // 
            // rtOriginalDatabase
            // 
            this.rtOriginalDatabase.AutoSize = true;
            this.rtOriginalDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtOriginalDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtOriginalDatabase.ForeColor = System.Drawing.Color.Navy;
            this.rtOriginalDatabase.Location = new System.Drawing.Point(111, 42);
            this.rtOriginalDatabase.Name = "rtOriginalDatabase";
            this.rtOriginalDatabase.Size = new System.Drawing.Size(122, 13);
            this.rtOriginalDatabase.TabIndex = 13;
            this.rtOriginalDatabase.Text = "City of Examples (2007)";
            this.rtOriginalDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtOriginalDatabase.UseMnemonic = false;
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox1.Controls.Add(this.rtGeneric);
            this.bWinGroupBox1.Controls.Add(this.bLabel12);
            this.bWinGroupBox1.Controls.Add(this.rtSqlVersionNumber);
            this.bWinGroupBox1.Controls.Add(this.bLabel11);
            this.bWinGroupBox1.Controls.Add(this.rtFileNameInZip);
            this.bWinGroupBox1.Controls.Add(this.bLabel10);
            this.bWinGroupBox1.Controls.Add(this.rtDatabaseVersion);
            this.bWinGroupBox1.Controls.Add(this.bLabel9);
            this.bWinGroupBox1.Controls.Add(this.rtBackupVersion);
            this.bWinGroupBox1.Controls.Add(this.rtServerVersion);
            this.bWinGroupBox1.Controls.Add(this.bLabel8);
            this.bWinGroupBox1.Controls.Add(this.bLabel5);
            this.bWinGroupBox1.Controls.Add(this.bLabel7);
            this.bWinGroupBox1.Controls.Add(this.bLabel6);
            this.bWinGroupBox1.Controls.Add(this.rtCreatedBy);
            this.bWinGroupBox1.Controls.Add(this.rtCreationDate);
            this.bWinGroupBox1.Controls.Add(this.bLabel4);
            this.bWinGroupBox1.Controls.Add(this.bLabel2);
            this.bWinGroupBox1.Controls.Add(this.rtOriginalDatabase);
            this.bWinGroupBox1.Controls.Add(this.rtOriginalServer);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new System.Drawing.Point(14, 194);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(548, 162);
            this.bWinGroupBox1.TabIndex = 14;
            this.bWinGroupBox1.TabStop = false;
            this.bWinGroupBox1.Text = "Information On Selected Application In Backup";
            // 
            // rtSqlVersionNumber
            // 
            this.rtSqlVersionNumber.AssociatedLabel = this.bLabel11;
            this.rtSqlVersionNumber.AutoSize = true;
            this.rtSqlVersionNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtSqlVersionNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSqlVersionNumber.ForeColor = System.Drawing.Color.Navy;
            this.rtSqlVersionNumber.Location = new System.Drawing.Point(111, 137);
            this.rtSqlVersionNumber.Name = "rtSqlVersionNumber";
            this.rtSqlVersionNumber.Size = new System.Drawing.Size(88, 13);
            this.rtSqlVersionNumber.TabIndex = 32;
            this.rtSqlVersionNumber.Text = "bReadOnlyField2";
            this.rtSqlVersionNumber.UseMnemonic = false;
            // 
            // bLabel11
            // 
            this.bLabel11.AssociatedControl = this.rtSqlVersionNumber;
            this.bLabel11.AutoSize = true;
            this.bLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel11.Location = new System.Drawing.Point(26, 137);
            this.bLabel11.Name = "bLabel11";
            this.bLabel11.Size = new System.Drawing.Size(79, 13);
            this.bLabel11.TabIndex = 31;
            this.bLabel11.Text = "SQL Version #:";
            this.bLabel11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtFileNameInZip
            // 
            this.rtFileNameInZip.AutoSize = true;
            this.rtFileNameInZip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtFileNameInZip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtFileNameInZip.ForeColor = System.Drawing.Color.Navy;
            this.rtFileNameInZip.Location = new System.Drawing.Point(111, 118);
            this.rtFileNameInZip.Name = "rtFileNameInZip";
            this.rtFileNameInZip.Size = new System.Drawing.Size(122, 13);
            this.rtFileNameInZip.TabIndex = 30;
            this.rtFileNameInZip.Text = "City of Examples (2007)";
            this.rtFileNameInZip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtFileNameInZip.UseMnemonic = false;
            // 
            // bLabel10
            // 
            this.bLabel10.AutoSize = true;
            this.bLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel10.Location = new System.Drawing.Point(48, 118);
            this.bLabel10.Name = "bLabel10";
            this.bLabel10.Size = new System.Drawing.Size(57, 13);
            this.bLabel10.TabIndex = 29;
            this.bLabel10.Text = "File Name:";
            this.bLabel10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtDatabaseVersion
            // 
            this.rtDatabaseVersion.AssociatedLabel = this.bLabel9;
            this.rtDatabaseVersion.AutoSize = true;
            this.rtDatabaseVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtDatabaseVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtDatabaseVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtDatabaseVersion.Location = new System.Drawing.Point(111, 61);
            this.rtDatabaseVersion.Name = "rtDatabaseVersion";
            this.rtDatabaseVersion.Size = new System.Drawing.Size(88, 13);
            this.rtDatabaseVersion.TabIndex = 28;
            this.rtDatabaseVersion.Text = "bReadOnlyField2";
            this.rtDatabaseVersion.UseMnemonic = false;
            // 
            // bLabel9
            // 
            this.bLabel9.AssociatedControl = this.rtDatabaseVersion;
            this.bLabel9.AutoSize = true;
            this.bLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel9.Location = new System.Drawing.Point(10, 61);
            this.bLabel9.Name = "bLabel9";
            this.bLabel9.Size = new System.Drawing.Size(95, 13);
            this.bLabel9.TabIndex = 26;
            this.bLabel9.Text = "Database Version:";
            this.bLabel9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtBackupVersion
            // 
            this.rtBackupVersion.AssociatedLabel = this.bLabel8;
            this.rtBackupVersion.AutoSize = true;
            this.rtBackupVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtBackupVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtBackupVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtBackupVersion.Location = new System.Drawing.Point(449, 23);
            this.rtBackupVersion.Name = "rtBackupVersion";
            this.rtBackupVersion.Size = new System.Drawing.Size(88, 13);
            this.rtBackupVersion.TabIndex = 24;
            this.rtBackupVersion.Text = "bReadOnlyField2";
            this.rtBackupVersion.UseMnemonic = false;
            // 
            // bLabel8
            // 
            this.bLabel8.AssociatedControl = this.rtBackupVersion;
            this.bLabel8.AutoSize = true;
            this.bLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel8.Location = new System.Drawing.Point(338, 23);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new System.Drawing.Size(105, 13);
            this.bLabel8.TabIndex = 20;
            this.bLabel8.Text = "Backup SQL Version:";
            this.bLabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtServerVersion
            // 
            this.rtServerVersion.AssociatedLabel = this.bLabel12;
            this.rtServerVersion.AutoSize = true;
            this.rtServerVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtServerVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtServerVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtServerVersion.Location = new System.Drawing.Point(449, 42);
            this.rtServerVersion.Name = "rtServerVersion";
            this.rtServerVersion.Size = new System.Drawing.Size(88, 13);
            this.rtServerVersion.TabIndex = 23;
            this.rtServerVersion.Text = "bReadOnlyField1";
            this.rtServerVersion.UseMnemonic = false;
            // 
            // bLabel7
            // 
            this.bLabel7.AssociatedControl = this.rtServerVersion;
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(340, 42);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new System.Drawing.Size(103, 13);
            this.bLabel7.TabIndex = 18;
            this.bLabel7.Text = "Server SQL Version:";
            this.bLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel5
            // 
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(27, 80);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(78, 13);
            this.bLabel5.TabIndex = 14;
            this.bLabel5.Text = "Creation Date:";
            this.bLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel6
            // 
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(40, 99);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new System.Drawing.Size(65, 13);
            this.bLabel6.TabIndex = 16;
            this.bLabel6.Text = "Created By:";
            this.bLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtCreatedBy
            // 
            this.rtCreatedBy.AutoSize = true;
            this.rtCreatedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCreatedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCreatedBy.ForeColor = System.Drawing.Color.Navy;
            this.rtCreatedBy.Location = new System.Drawing.Point(111, 99);
            this.rtCreatedBy.Name = "rtCreatedBy";
            this.rtCreatedBy.Size = new System.Drawing.Size(122, 13);
            this.rtCreatedBy.TabIndex = 17;
            this.rtCreatedBy.Text = "City of Examples (2007)";
            this.rtCreatedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtCreatedBy.UseMnemonic = false;
            // 
            // rtCreationDate
            // 
            this.rtCreationDate.AutoSize = true;
            this.rtCreationDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCreationDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCreationDate.ForeColor = System.Drawing.Color.Navy;
            this.rtCreationDate.Location = new System.Drawing.Point(111, 80);
            this.rtCreationDate.Name = "rtCreationDate";
            this.rtCreationDate.Size = new System.Drawing.Size(66, 13);
            this.rtCreationDate.TabIndex = 15;
            this.rtCreationDate.Text = "ServerName";
            this.rtCreationDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtCreationDate.UseMnemonic = false;
            // 
            // gridApplications
            // 
            this.gridApplications.AllowUserToAddRows = false;
            this.gridApplications.AllowUserToDeleteRows = false;
            this.gridApplications.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridApplications.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridApplications.BackgroundColor = System.Drawing.Color.Silver;
            this.gridApplications.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridApplications.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridApplications.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Application,
            this.DatabaseName});
            this.gridApplications.EnableHeadersVisualStyles = false;
            this.gridApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridApplications.GridColor = System.Drawing.Color.Silver;
            this.gridApplications.Location = new System.Drawing.Point(14, 81);
            this.gridApplications.MultiSelect = false;
            this.gridApplications.Name = "gridApplications";
            this.gridApplications.ReadOnly = true;
            this.gridApplications.RowHeadersVisible = false;
            this.gridApplications.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridApplications.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridApplications.RowTemplate.Height = 18;
            this.gridApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridApplications.Size = new System.Drawing.Size(548, 107);
            this.gridApplications.TabIndex = 15;
            // 
            // Application
            // 
            this.Application.HeaderText = "Application";
            this.Application.Name = "Application";
            this.Application.ReadOnly = true;
            // 
            // DatabaseName
            // 
            this.DatabaseName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DatabaseName.HeaderText = "Database Name";
            this.DatabaseName.Name = "DatabaseName";
            this.DatabaseName.ReadOnly = true;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(14, 65);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(177, 13);
            this.bLabel1.TabIndex = 16;
            this.bLabel1.Text = "Application Backups In Zip File";
            // 
            // bLabel12
            // 
            this.bLabel12.AssociatedControl = this.rtGeneric;
            this.bLabel12.AutoSize = true;
            this.bLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel12.Location = new System.Drawing.Point(374, 61);
            this.bLabel12.Name = "bLabel12";
            this.bLabel12.Size = new System.Drawing.Size(69, 13);
            this.bLabel12.TabIndex = 33;
            this.bLabel12.Text = "SQL Generic:";
            this.bLabel12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtGeneric
            // 
            this.rtGeneric.AssociatedLabel = this.bLabel12;
            this.rtGeneric.AutoSize = true;
            this.rtGeneric.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtGeneric.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtGeneric.ForeColor = System.Drawing.Color.Navy;
            this.rtGeneric.Location = new System.Drawing.Point(449, 61);
            this.rtGeneric.Name = "rtGeneric";
            this.rtGeneric.Size = new System.Drawing.Size(88, 13);
            this.rtGeneric.TabIndex = 34;
            this.rtGeneric.Text = "bReadOnlyField1";
            this.rtGeneric.UseMnemonic = false;
            // 
            // DatabaseBackupZipInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSyncApplicationSettings = true;
            this.ClientSize = new System.Drawing.Size(570, 406);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.gridApplications);
            this.Controls.Add(this.bWinGroupBox1);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.lbAvailableDatabases);
            this.Controls.Add(this.lbCurrentServer);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "DatabaseBackupZipInfoForm";
            this.Text = "Database Backup File Information";
            this.bWinGroupBox1.ResumeLayout(false);
            this.bWinGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel lbAvailableDatabases;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.BReadOnlyField lbCurrentServer;
        private LanbeLia.Controls.Common.BButton btnBrowse;
        public LanbeLia.Controls.Common.BTextBox tbFileName;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BReadOnlyField rtOriginalServer;
        private LanbeLia.Controls.Common.BReadOnlyField rtOriginalDatabase;
        private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox1;
        private LanbeLia.Controls.Common.BLabel bLabel5;
        private LanbeLia.Controls.Common.BLabel bLabel6;
        private LanbeLia.Controls.Common.BReadOnlyField rtCreatedBy;
        private LanbeLia.Controls.Common.BReadOnlyField rtCreationDate;
        private LanbeLia.Controls.Common.BLabel bLabel7;
        private LanbeLia.Controls.Common.BLabel bLabel8;
        private LanbeLia.Controls.Common.BReadOnlyField rtBackupVersion;
        private LanbeLia.Controls.Common.BReadOnlyField rtServerVersion;
        private LanbeLia.Controls.Common.BDataGridViewReadOnly gridApplications;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn Application;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn DatabaseName;
        private LanbeLia.Controls.Common.BReadOnlyField rtDatabaseVersion;
        private LanbeLia.Controls.Common.BLabel bLabel9;
        private LanbeLia.Controls.Common.BReadOnlyField rtFileNameInZip;
        private LanbeLia.Controls.Common.BLabel bLabel10;
        private LanbeLia.Controls.Common.BReadOnlyField rtSqlVersionNumber;
        private LanbeLia.Controls.Common.BLabel bLabel11;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BReadOnlyField rtGeneric;
        private LanbeLia.Controls.Common.BLabel bLabel12;
    }
}
