namespace LanbeLia.Database
{
    partial class RestoreDatabase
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
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.lbActiveDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
            this.tbRestoreDatabaseTo = new LanbeLia.Controls.Common.BTextBox();
            this.rbExitingDB = new LanbeLia.Controls.Common.BRadioButton();
            this.rbNewDatabase = new LanbeLia.Controls.Common.BRadioButton();
            this.comboExistingDatabases = new LanbeLia.Controls.Common.BComboBox();
            this.gpDestination = new LanbeLia.Controls.GroupPanel();
            this.btnBrowse = new LanbeLia.Controls.Common.BButton();
            this.tbFileName = new LanbeLia.Controls.Common.BTextBox();
            this.rtOriginalServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtOriginalDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.rtCreationDate = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtCreatedBy = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.rtMisMatch = new LanbeLia.Controls.Common.BLabel();
            this.rtServerVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtBackupVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.gpDestination.SuspendLayout();
            this.bWinGroupBox1.SuspendLayout();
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
            this.okCancel1.Location = new System.Drawing.Point(382, 307);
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
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(14, 299);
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
            this.lbAvailableDatabases.Location = new System.Drawing.Point(67, 15);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 0;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 39);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(138, 13);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = "Currently Active Database:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(37, 63);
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
            this.lbCurrentServer.Location = new System.Drawing.Point(156, 10);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
            this.lbCurrentServer.TabIndex = 1;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCurrentServer.UseMnemonic = false;
            // 
            // lbActiveDatabase
            // 
            this.lbActiveDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbActiveDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbActiveDatabase.ForeColor = System.Drawing.Color.Navy;
            this.lbActiveDatabase.Location = new System.Drawing.Point(156, 33);
            this.lbActiveDatabase.Name = "lbActiveDatabase";
            this.lbActiveDatabase.Size = new System.Drawing.Size(377, 24);
            this.lbActiveDatabase.TabIndex = 3;
            this.lbActiveDatabase.Text = "City of Examples (2007)";
            this.lbActiveDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbActiveDatabase.UseMnemonic = false;
            // 
            // tbRestoreDatabaseTo
            // 
            this.tbRestoreDatabaseTo.BackColor = System.Drawing.SystemColors.Window;
            this.tbRestoreDatabaseTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRestoreDatabaseTo.ForeColor = System.Drawing.Color.Maroon;
            this.tbRestoreDatabaseTo.Location = new System.Drawing.Point(181, 51);
            this.tbRestoreDatabaseTo.Name = "tbRestoreDatabaseTo";
            this.tbRestoreDatabaseTo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbRestoreDatabaseTo.Size = new System.Drawing.Size(330, 21);
            this.tbRestoreDatabaseTo.TabIndex = 3;
            // 
            // rbExitingDB
            // 
            this.rbExitingDB.AutoSize = true;
            this.rbExitingDB.BackColor = System.Drawing.Color.Transparent;
            this.rbExitingDB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbExitingDB.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbExitingDB.Location = new System.Drawing.Point(6, 24);
            this.rbExitingDB.Name = "rbExitingDB";
            this.rbExitingDB.ReadOnly = false;
            this.rbExitingDB.SelectedValue = null;
            this.rbExitingDB.Size = new System.Drawing.Size(171, 17);
            this.rbExitingDB.TabIndex = 0;
            this.rbExitingDB.TabStop = true;
            this.rbExitingDB.Text = "Restore To Existing Database:";
            this.rbExitingDB.UseVisualStyleBackColor = false;
            this.rbExitingDB.Value = "Restore To Existing Database:";
            // 
            // rbNewDatabase
            // 
            this.rbNewDatabase.AutoSize = true;
            this.rbNewDatabase.BackColor = System.Drawing.Color.Transparent;
            this.rbNewDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNewDatabase.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbNewDatabase.Location = new System.Drawing.Point(6, 52);
            this.rbNewDatabase.Name = "rbNewDatabase";
            this.rbNewDatabase.ReadOnly = false;
            this.rbNewDatabase.SelectedValue = null;
            this.rbNewDatabase.Size = new System.Drawing.Size(155, 17);
            this.rbNewDatabase.TabIndex = 2;
            this.rbNewDatabase.TabStop = true;
            this.rbNewDatabase.Text = "Restore To New Database:";
            this.rbNewDatabase.UseVisualStyleBackColor = false;
            this.rbNewDatabase.Value = "bRadioButton1";
            // 
            // comboExistingDatabases
            // 
            this.comboExistingDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExistingDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboExistingDatabases.ForeColor = System.Drawing.Color.Green;
            this.comboExistingDatabases.FormattingEnabled = true;
            this.comboExistingDatabases.Location = new System.Drawing.Point(181, 24);
            this.comboExistingDatabases.Name = "comboExistingDatabases";
            this.comboExistingDatabases.Size = new System.Drawing.Size(330, 21);
            this.comboExistingDatabases.TabIndex = 1;
            // 
            // gpDestination
            // 
            this.gpDestination.Controls.Add(this.comboExistingDatabases);
            this.gpDestination.Controls.Add(this.rbExitingDB);
            this.gpDestination.Controls.Add(this.tbRestoreDatabaseTo);
            this.gpDestination.Controls.Add(this.rbNewDatabase);
            this.gpDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderText = "Destination";
            this.gpDestination.Location = new System.Drawing.Point(12, 215);
            this.gpDestination.Name = "gpDestination";
            this.gpDestination.Size = new System.Drawing.Size(548, 78);
            this.gpDestination.TabIndex = 7;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(529, 58);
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
            this.tbFileName.Location = new System.Drawing.Point(159, 60);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFileName.Size = new System.Drawing.Size(364, 21);
            this.tbFileName.TabIndex = 5;
            // 
            // rtOriginalServer
            // 
            this.rtOriginalServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtOriginalServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtOriginalServer.ForeColor = System.Drawing.Color.Navy;
            this.rtOriginalServer.Location = new System.Drawing.Point(112, 18);
            this.rtOriginalServer.Name = "rtOriginalServer";
            this.rtOriginalServer.Size = new System.Drawing.Size(217, 23);
            this.rtOriginalServer.TabIndex = 11;
            this.rtOriginalServer.Text = "ServerName";
            this.rtOriginalServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtOriginalServer.UseMnemonic = false;
            // 
            // rtOriginalDatabase
            // 
            this.rtOriginalDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtOriginalDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtOriginalDatabase.ForeColor = System.Drawing.Color.Navy;
            this.rtOriginalDatabase.Location = new System.Drawing.Point(112, 41);
            this.rtOriginalDatabase.Name = "rtOriginalDatabase";
            this.rtOriginalDatabase.Size = new System.Drawing.Size(217, 24);
            this.rtOriginalDatabase.TabIndex = 13;
            this.rtOriginalDatabase.Text = "City of Examples (2007)";
            this.rtOriginalDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtOriginalDatabase.UseMnemonic = false;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(9, 47);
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
            // rtCreationDate
            // 
            this.rtCreationDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCreationDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCreationDate.ForeColor = System.Drawing.Color.Navy;
            this.rtCreationDate.Location = new System.Drawing.Point(112, 65);
            this.rtCreationDate.Name = "rtCreationDate";
            this.rtCreationDate.Size = new System.Drawing.Size(203, 23);
            this.rtCreationDate.TabIndex = 15;
            this.rtCreationDate.Text = "ServerName";
            this.rtCreationDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtCreationDate.UseMnemonic = false;
            // 
            // rtCreatedBy
            // 
            this.rtCreatedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCreatedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCreatedBy.ForeColor = System.Drawing.Color.Navy;
            this.rtCreatedBy.Location = new System.Drawing.Point(112, 91);
            this.rtCreatedBy.Name = "rtCreatedBy";
            this.rtCreatedBy.Size = new System.Drawing.Size(217, 19);
            this.rtCreatedBy.TabIndex = 17;
            this.rtCreatedBy.Text = "City of Examples (2007)";
            this.rtCreatedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtCreatedBy.UseMnemonic = false;
            // 
            // bLabel6
            // 
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(36, 94);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new System.Drawing.Size(65, 13);
            this.bLabel6.TabIndex = 16;
            this.bLabel6.Text = "Created By:";
            this.bLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel5
            // 
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(27, 70);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(78, 13);
            this.bLabel5.TabIndex = 14;
            this.bLabel5.Text = "Creation Date:";
            this.bLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel8
            // 
            this.bLabel8.AssociatedControl = this.rtBackupVersion;
            this.bLabel8.AutoSize = true;
            this.bLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel8.Location = new System.Drawing.Point(321, 91);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new System.Drawing.Size(83, 13);
            this.bLabel8.TabIndex = 20;
            this.bLabel8.Text = "Backup Version:";
            this.bLabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel7
            // 
            this.bLabel7.AssociatedControl = this.rtServerVersion;
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(321, 70);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new System.Drawing.Size(81, 13);
            this.bLabel7.TabIndex = 18;
            this.bLabel7.Text = "Server Version:";
            this.bLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtMisMatch
            // 
            this.rtMisMatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtMisMatch.DefaultColorWhenEnabled = System.Drawing.Color.Red;
            this.rtMisMatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rtMisMatch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtMisMatch.ForeColor = System.Drawing.Color.Red;
            this.rtMisMatch.Location = new System.Drawing.Point(368, 18);
            this.rtMisMatch.Name = "rtMisMatch";
            this.rtMisMatch.OverrideCustomColorWithDefault = true;
            this.rtMisMatch.Size = new System.Drawing.Size(172, 35);
            this.rtMisMatch.TabIndex = 22;
            this.rtMisMatch.Text = "Backup SQL Version Does Not Match Server SQL Version";
            this.rtMisMatch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rtServerVersion
            // 
            this.rtServerVersion.AssociatedLabel = this.bLabel7;
            this.rtServerVersion.AutoSize = true;
            this.rtServerVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtServerVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtServerVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtServerVersion.Location = new System.Drawing.Point(408, 70);
            this.rtServerVersion.Name = "rtServerVersion";
            this.rtServerVersion.Size = new System.Drawing.Size(88, 13);
            this.rtServerVersion.TabIndex = 23;
            this.rtServerVersion.Text = "bReadOnlyField1";
            this.rtServerVersion.UseMnemonic = false;
            // 
            // rtBackupVersion
            // 
            this.rtBackupVersion.AssociatedLabel = this.bLabel8;
            this.rtBackupVersion.AutoSize = true;
            this.rtBackupVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtBackupVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtBackupVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtBackupVersion.Location = new System.Drawing.Point(410, 91);
            this.rtBackupVersion.Name = "rtBackupVersion";
            this.rtBackupVersion.Size = new System.Drawing.Size(88, 13);
            this.rtBackupVersion.TabIndex = 24;
            this.rtBackupVersion.Text = "bReadOnlyField2";
            this.rtBackupVersion.UseMnemonic = false;
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox1.Controls.Add(this.rtBackupVersion);
            this.bWinGroupBox1.Controls.Add(this.rtServerVersion);
            this.bWinGroupBox1.Controls.Add(this.rtMisMatch);
            this.bWinGroupBox1.Controls.Add(this.bLabel7);
            this.bWinGroupBox1.Controls.Add(this.bLabel8);
            this.bWinGroupBox1.Controls.Add(this.bLabel5);
            this.bWinGroupBox1.Controls.Add(this.bLabel6);
            this.bWinGroupBox1.Controls.Add(this.rtCreatedBy);
            this.bWinGroupBox1.Controls.Add(this.rtCreationDate);
            this.bWinGroupBox1.Controls.Add(this.bLabel4);
            this.bWinGroupBox1.Controls.Add(this.bLabel2);
            this.bWinGroupBox1.Controls.Add(this.rtOriginalDatabase);
            this.bWinGroupBox1.Controls.Add(this.rtOriginalServer);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new System.Drawing.Point(14, 87);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(548, 117);
            this.bWinGroupBox1.TabIndex = 14;
            this.bWinGroupBox1.TabStop = false;
            this.bWinGroupBox1.Text = "Backup Zip File Information";
            // 
            // RestoreDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(570, 344);
            this.Controls.Add(this.bWinGroupBox1);
            this.Controls.Add(this.gpDestination);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.lbAvailableDatabases);
            this.Controls.Add(this.lbCurrentServer);
            this.Controls.Add(this.lbActiveDatabase);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "RestoreDatabase";
            this.Text = "Select Database To Restore";
            this.gpDestination.ResumeLayout(false);
            this.gpDestination.PerformLayout();
            this.bWinGroupBox1.ResumeLayout(false);
            this.bWinGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected LanbeLia.Controls.OkCancel okCancel1;
        protected LanbeLia.Controls.BevelLine bevelLine1;
        protected LanbeLia.Controls.Common.BLabel lbAvailableDatabases;
        protected LanbeLia.Controls.Common.BLabel bLabel1;
        protected LanbeLia.Controls.Common.BLabel bLabel3;
        protected LanbeLia.Controls.Common.BReadOnlyField lbCurrentServer;
        protected LanbeLia.Controls.Common.BReadOnlyField lbActiveDatabase;
        protected LanbeLia.Controls.Common.BTextBox tbRestoreDatabaseTo;
        protected LanbeLia.Controls.Common.BRadioButton rbExitingDB;
        protected LanbeLia.Controls.Common.BRadioButton rbNewDatabase;
        protected LanbeLia.Controls.Common.BComboBox comboExistingDatabases;
        protected LanbeLia.Controls.GroupPanel gpDestination;
        protected LanbeLia.Controls.Common.BButton btnBrowse;
        public LanbeLia.Controls.Common.BTextBox tbFileName;
        protected LanbeLia.Controls.Common.BReadOnlyField rtOriginalServer;
        protected LanbeLia.Controls.Common.BReadOnlyField rtOriginalDatabase;
        protected LanbeLia.Controls.Common.BLabel bLabel2;
        protected LanbeLia.Controls.Common.BLabel bLabel4;
        protected LanbeLia.Controls.Common.BReadOnlyField rtCreationDate;
        protected LanbeLia.Controls.Common.BReadOnlyField rtCreatedBy;
        protected LanbeLia.Controls.Common.BLabel bLabel6;
        protected LanbeLia.Controls.Common.BLabel bLabel5;
        protected LanbeLia.Controls.Common.BLabel bLabel8;
        protected LanbeLia.Controls.Common.BReadOnlyField rtBackupVersion;
        protected LanbeLia.Controls.Common.BLabel bLabel7;
        protected LanbeLia.Controls.Common.BReadOnlyField rtServerVersion;
        protected LanbeLia.Controls.Common.BLabel rtMisMatch;
        protected LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox1;



    }
}
