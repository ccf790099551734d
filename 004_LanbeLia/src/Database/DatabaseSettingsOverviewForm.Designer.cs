namespace LanbeLia.Database {
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    using LanbeLia.Controls;
    using LanbeLia.Controls.Common;
    using LanbeLia.Dialog.Base;
    using LanbeLia.Settings;

    using MelveTor.Data.SqlClient;
    using MelveTor.Tools;

    partial class DatabaseSettingsOverviewForm {
        private IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            bevelLine1 = new BevelLine();
            btnClose = new BButton();
            rtAdminServer = new BReadOnlyField();
            bLabel2 = new BLabel();
            bLabel3 = new BLabel();
            rtAdminDatabase = new BReadOnlyField();
            groupPanel1 = new GroupPanel();
            rtAdminSize = new BReadOnlyField();
            bLabel8 = new BLabel();
            groupPanel2 = new GroupPanel();
            rtAppDbSize = new BReadOnlyField();
            bLabel7 = new BLabel();
            bLabel1 = new BLabel();
            rtAppServer = new BReadOnlyField();
            rtAppDatabase = new BReadOnlyField();
            bLabel4 = new BLabel();
            groupPanel3 = new GroupPanel();
            rtSqlVersionNumber = new BReadOnlyField();
            bLabel11 = new BLabel();
            rtDatabaseVersion = new BReadOnlyField();
            bLabel9 = new BLabel();
            bLabel5 = new BLabel();
            bLabel6 = new BLabel();
            rtCreatedBy = new BReadOnlyField();
            rtCreationDate = new BReadOnlyField();
            bLabel12 = new BLabel();
            bLabel13 = new BLabel();
            rtOriginalDatabase = new BReadOnlyField();
            rtOriginalServer = new BReadOnlyField();
            groupPanel1.SuspendLayout();
            groupPanel2.SuspendLayout();
            groupPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // bevelLine1
            // 
            bevelLine1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left) 
                        | AnchorStyles.Right;
            bevelLine1.Angle = 90;
            bevelLine1.Location = new Point(12, 322);
            bevelLine1.Name = "bevelLine1";
            bevelLine1.Size = new Size(332, 2);
            bevelLine1.TabIndex = 0;
            bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            btnClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnClose.BackColor = Color.WhiteSmoke;
            btnClose.BackColorOverride = Color.WhiteSmoke;
            btnClose.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnClose.ForeColor = Color.Black;
            btnClose.ForeColorOverride = SystemColors.ControlText;
            btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            btnClose.Location = new Point(269, 332);
            btnClose.Name = "btnClose";
            btnClose.ReadOnly = false;
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // rtAdminServer
            // 
            rtAdminServer.AutoSize = true;
            rtAdminServer.BackColor = Color.LightGray;
            rtAdminServer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtAdminServer.ForeColor = Color.Navy;
            rtAdminServer.Location = new Point(69, 24);
            rtAdminServer.Name = "rtAdminServer";
            rtAdminServer.Size = new Size(47, 13);
            rtAdminServer.TabIndex = 3;
            rtAdminServer.Text = "<none>";
            rtAdminServer.UseMnemonic = false;
            // 
            // bLabel2
            // 
            bLabel2.AutoSize = true;
            bLabel2.BackColor = Color.LightGray;
            bLabel2.FlatStyle = FlatStyle.System;
            bLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel2.ForeColor = SystemColors.ControlText;
            bLabel2.Location = new Point(20, 24);
            bLabel2.Name = "bLabel2";
            bLabel2.Size = new Size(43, 13);
            bLabel2.TabIndex = 4;
            bLabel2.Text = "Server:";
            // 
            // bLabel3
            // 
            bLabel3.AutoSize = true;
            bLabel3.BackColor = Color.LightGray;
            bLabel3.FlatStyle = FlatStyle.System;
            bLabel3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel3.ForeColor = SystemColors.ControlText;
            bLabel3.Location = new Point(6, 40);
            bLabel3.Name = "bLabel3";
            bLabel3.Size = new Size(57, 13);
            bLabel3.TabIndex = 6;
            bLabel3.Text = "Database:";
            // 
            // rtAdminDatabase
            // 
            rtAdminDatabase.AutoSize = true;
            rtAdminDatabase.BackColor = Color.LightGray;
            rtAdminDatabase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtAdminDatabase.ForeColor = Color.Navy;
            rtAdminDatabase.Location = new Point(69, 40);
            rtAdminDatabase.Name = "rtAdminDatabase";
            rtAdminDatabase.Size = new Size(47, 13);
            rtAdminDatabase.TabIndex = 5;
            rtAdminDatabase.Text = "<none>";
            rtAdminDatabase.UseMnemonic = false;
            // 
            // groupPanel1
            // 
            groupPanel1.Controls.Add(rtAdminSize);
            groupPanel1.Controls.Add(bLabel8);
            groupPanel1.Controls.Add(bLabel2);
            groupPanel1.Controls.Add(rtAdminServer);
            groupPanel1.Controls.Add(rtAdminDatabase);
            groupPanel1.Controls.Add(bLabel3);
            groupPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupPanel1.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupPanel1.HeaderText = "Administration Database Settings";
            groupPanel1.Location = new Point(12, 12);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new Size(329, 75);
            groupPanel1.TabIndex = 12;
            // 
            // rtAdminSize
            // 
            rtAdminSize.AutoSize = true;
            rtAdminSize.BackColor = Color.LightGray;
            rtAdminSize.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtAdminSize.ForeColor = Color.Navy;
            rtAdminSize.Location = new Point(69, 56);
            rtAdminSize.Name = "rtAdminSize";
            rtAdminSize.Size = new Size(47, 13);
            rtAdminSize.TabIndex = 9;
            rtAdminSize.Text = "<none>";
            rtAdminSize.UseMnemonic = false;
            // 
            // bLabel8
            // 
            bLabel8.AutoSize = true;
            bLabel8.BackColor = Color.LightGray;
            bLabel8.FlatStyle = FlatStyle.System;
            bLabel8.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel8.ForeColor = SystemColors.ControlText;
            bLabel8.Location = new Point(33, 55);
            bLabel8.Name = "bLabel8";
            bLabel8.Size = new Size(30, 13);
            bLabel8.TabIndex = 8;
            bLabel8.Text = "Size:";
            // 
            // groupPanel2
            // 
            groupPanel2.Controls.Add(rtAppDbSize);
            groupPanel2.Controls.Add(bLabel7);
            groupPanel2.Controls.Add(bLabel1);
            groupPanel2.Controls.Add(rtAppServer);
            groupPanel2.Controls.Add(rtAppDatabase);
            groupPanel2.Controls.Add(bLabel4);
            groupPanel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupPanel2.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupPanel2.HeaderText = "Application Database Settings";
            groupPanel2.Location = new Point(12, 93);
            groupPanel2.Name = "groupPanel2";
            groupPanel2.Size = new Size(329, 75);
            groupPanel2.TabIndex = 13;
            // 
            // rtAppDbSize
            // 
            rtAppDbSize.AutoSize = true;
            rtAppDbSize.BackColor = Color.LightGray;
            rtAppDbSize.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtAppDbSize.ForeColor = Color.Navy;
            rtAppDbSize.Location = new Point(69, 56);
            rtAppDbSize.Name = "rtAppDbSize";
            rtAppDbSize.Size = new Size(47, 13);
            rtAppDbSize.TabIndex = 8;
            rtAppDbSize.Text = "<none>";
            rtAppDbSize.UseMnemonic = false;
            // 
            // bLabel7
            // 
            bLabel7.AutoSize = true;
            bLabel7.BackColor = Color.LightGray;
            bLabel7.FlatStyle = FlatStyle.System;
            bLabel7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel7.ForeColor = SystemColors.ControlText;
            bLabel7.Location = new Point(33, 56);
            bLabel7.Name = "bLabel7";
            bLabel7.Size = new Size(30, 13);
            bLabel7.TabIndex = 7;
            bLabel7.Text = "Size:";
            // 
            // bLabel1
            // 
            bLabel1.AutoSize = true;
            bLabel1.BackColor = Color.LightGray;
            bLabel1.FlatStyle = FlatStyle.System;
            bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel1.ForeColor = SystemColors.ControlText;
            bLabel1.Location = new Point(20, 24);
            bLabel1.Name = "bLabel1";
            bLabel1.Size = new Size(43, 13);
            bLabel1.TabIndex = 4;
            bLabel1.Text = "Server:";
            // 
            // rtAppServer
            // 
            rtAppServer.AutoSize = true;
            rtAppServer.BackColor = Color.LightGray;
            rtAppServer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtAppServer.ForeColor = Color.Navy;
            rtAppServer.Location = new Point(69, 24);
            rtAppServer.Name = "rtAppServer";
            rtAppServer.Size = new Size(47, 13);
            rtAppServer.TabIndex = 3;
            rtAppServer.Text = "<none>";
            rtAppServer.UseMnemonic = false;
            // 
            // rtAppDatabase
            // 
            rtAppDatabase.AutoSize = true;
            rtAppDatabase.BackColor = Color.LightGray;
            rtAppDatabase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtAppDatabase.ForeColor = Color.Navy;
            rtAppDatabase.Location = new Point(69, 40);
            rtAppDatabase.Name = "rtAppDatabase";
            rtAppDatabase.Size = new Size(47, 13);
            rtAppDatabase.TabIndex = 5;
            rtAppDatabase.Text = "<none>";
            rtAppDatabase.UseMnemonic = false;
            // 
            // bLabel4
            // 
            bLabel4.AutoSize = true;
            bLabel4.BackColor = Color.LightGray;
            bLabel4.FlatStyle = FlatStyle.System;
            bLabel4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel4.ForeColor = SystemColors.ControlText;
            bLabel4.Location = new Point(6, 40);
            bLabel4.Name = "bLabel4";
            bLabel4.Size = new Size(57, 13);
            bLabel4.TabIndex = 6;
            bLabel4.Text = "Database:";
            // 
            // groupPanel3
            // 
            groupPanel3.Controls.Add(rtSqlVersionNumber);
            groupPanel3.Controls.Add(bLabel11);
            groupPanel3.Controls.Add(rtDatabaseVersion);
            groupPanel3.Controls.Add(bLabel9);
            groupPanel3.Controls.Add(bLabel5);
            groupPanel3.Controls.Add(bLabel6);
            groupPanel3.Controls.Add(rtCreatedBy);
            groupPanel3.Controls.Add(rtCreationDate);
            groupPanel3.Controls.Add(bLabel12);
            groupPanel3.Controls.Add(bLabel13);
            groupPanel3.Controls.Add(rtOriginalDatabase);
            groupPanel3.Controls.Add(rtOriginalServer);
            groupPanel3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupPanel3.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupPanel3.HeaderText = "Information On Last Restored Backup File";
            groupPanel3.Location = new Point(12, 174);
            groupPanel3.Name = "groupPanel3";
            groupPanel3.Size = new Size(329, 140);
            groupPanel3.TabIndex = 14;
            // 
            // rtSqlVersionNumber
            // 
            rtSqlVersionNumber.AssociatedLabel = bLabel11;
            rtSqlVersionNumber.AutoSize = true;
            rtSqlVersionNumber.BackColor = Color.LightGray;
            rtSqlVersionNumber.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtSqlVersionNumber.ForeColor = Color.Navy;
            rtSqlVersionNumber.Location = new Point(108, 119);
            rtSqlVersionNumber.Name = "rtSqlVersionNumber";
            rtSqlVersionNumber.Size = new Size(88, 13);
            rtSqlVersionNumber.TabIndex = 46;
            rtSqlVersionNumber.Text = "bReadOnlyField2";
            rtSqlVersionNumber.UseMnemonic = false;
            // 
            // bLabel11
            // 
            bLabel11.AssociatedControl = rtSqlVersionNumber;
            bLabel11.AutoSize = true;
            bLabel11.BackColor = Color.LightGray;
            bLabel11.FlatStyle = FlatStyle.System;
            bLabel11.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel11.ForeColor = SystemColors.ControlText;
            bLabel11.Location = new Point(23, 119);
            bLabel11.Name = "bLabel11";
            bLabel11.Size = new Size(79, 13);
            bLabel11.TabIndex = 45;
            bLabel11.Text = "SQL Version #:";
            bLabel11.TextAlign = ContentAlignment.TopRight;
            // 
            // rtDatabaseVersion
            // 
            rtDatabaseVersion.AssociatedLabel = bLabel9;
            rtDatabaseVersion.AutoSize = true;
            rtDatabaseVersion.BackColor = Color.LightGray;
            rtDatabaseVersion.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtDatabaseVersion.ForeColor = Color.Navy;
            rtDatabaseVersion.Location = new Point(108, 62);
            rtDatabaseVersion.Name = "rtDatabaseVersion";
            rtDatabaseVersion.Size = new Size(88, 13);
            rtDatabaseVersion.TabIndex = 42;
            rtDatabaseVersion.Text = "bReadOnlyField2";
            rtDatabaseVersion.UseMnemonic = false;
            // 
            // bLabel9
            // 
            bLabel9.AssociatedControl = rtDatabaseVersion;
            bLabel9.AutoSize = true;
            bLabel9.BackColor = Color.LightGray;
            bLabel9.FlatStyle = FlatStyle.System;
            bLabel9.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel9.ForeColor = SystemColors.ControlText;
            bLabel9.Location = new Point(7, 62);
            bLabel9.Name = "bLabel9";
            bLabel9.Size = new Size(95, 13);
            bLabel9.TabIndex = 41;
            bLabel9.Text = "Database Version:";
            bLabel9.TextAlign = ContentAlignment.TopRight;
            // 
            // bLabel5
            // 
            bLabel5.AutoSize = true;
            bLabel5.BackColor = Color.LightGray;
            bLabel5.FlatStyle = FlatStyle.System;
            bLabel5.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel5.ForeColor = SystemColors.ControlText;
            bLabel5.Location = new Point(24, 81);
            bLabel5.Name = "bLabel5";
            bLabel5.Size = new Size(78, 13);
            bLabel5.TabIndex = 37;
            bLabel5.Text = "Creation Date:";
            bLabel5.TextAlign = ContentAlignment.TopRight;
            // 
            // bLabel6
            // 
            bLabel6.AutoSize = true;
            bLabel6.BackColor = Color.LightGray;
            bLabel6.FlatStyle = FlatStyle.System;
            bLabel6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel6.ForeColor = SystemColors.ControlText;
            bLabel6.Location = new Point(37, 100);
            bLabel6.Name = "bLabel6";
            bLabel6.Size = new Size(65, 13);
            bLabel6.TabIndex = 39;
            bLabel6.Text = "Created By:";
            bLabel6.TextAlign = ContentAlignment.TopRight;
            // 
            // rtCreatedBy
            // 
            rtCreatedBy.AutoSize = true;
            rtCreatedBy.BackColor = Color.LightGray;
            rtCreatedBy.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtCreatedBy.ForeColor = Color.Navy;
            rtCreatedBy.Location = new Point(108, 100);
            rtCreatedBy.Name = "rtCreatedBy";
            rtCreatedBy.Size = new Size(122, 13);
            rtCreatedBy.TabIndex = 40;
            rtCreatedBy.Text = "City of Examples (2007)";
            rtCreatedBy.TextAlign = ContentAlignment.MiddleLeft;
            rtCreatedBy.UseMnemonic = false;
            // 
            // rtCreationDate
            // 
            rtCreationDate.AutoSize = true;
            rtCreationDate.BackColor = Color.LightGray;
            rtCreationDate.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtCreationDate.ForeColor = Color.Navy;
            rtCreationDate.Location = new Point(108, 81);
            rtCreationDate.Name = "rtCreationDate";
            rtCreationDate.Size = new Size(66, 13);
            rtCreationDate.TabIndex = 38;
            rtCreationDate.Text = "ServerName";
            rtCreationDate.TextAlign = ContentAlignment.MiddleLeft;
            rtCreationDate.UseMnemonic = false;
            // 
            // bLabel12
            // 
            bLabel12.AutoSize = true;
            bLabel12.BackColor = Color.LightGray;
            bLabel12.FlatStyle = FlatStyle.System;
            bLabel12.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel12.ForeColor = SystemColors.ControlText;
            bLabel12.Location = new Point(20, 24);
            bLabel12.Name = "bLabel12";
            bLabel12.Size = new Size(82, 13);
            bLabel12.TabIndex = 33;
            bLabel12.Text = "Original Server:";
            bLabel12.TextAlign = ContentAlignment.TopRight;
            // 
            // bLabel13
            // 
            bLabel13.AutoSize = true;
            bLabel13.BackColor = Color.LightGray;
            bLabel13.FlatStyle = FlatStyle.System;
            bLabel13.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            bLabel13.ForeColor = SystemColors.ControlText;
            bLabel13.Location = new Point(6, 43);
            bLabel13.Name = "bLabel13";
            bLabel13.Size = new Size(96, 13);
            bLabel13.TabIndex = 35;
            bLabel13.Text = "Original Database:";
            bLabel13.TextAlign = ContentAlignment.TopRight;
            // 
            // rtOriginalDatabase
            // 
            rtOriginalDatabase.AutoSize = true;
            rtOriginalDatabase.BackColor = Color.LightGray;
            rtOriginalDatabase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtOriginalDatabase.ForeColor = Color.Navy;
            rtOriginalDatabase.Location = new Point(108, 43);
            rtOriginalDatabase.Name = "rtOriginalDatabase";
            rtOriginalDatabase.Size = new Size(122, 13);
            rtOriginalDatabase.TabIndex = 36;
            rtOriginalDatabase.Text = "City of Examples (2007)";
            rtOriginalDatabase.TextAlign = ContentAlignment.MiddleLeft;
            rtOriginalDatabase.UseMnemonic = false;
            // 
            // rtOriginalServer
            // 
            rtOriginalServer.AutoSize = true;
            rtOriginalServer.BackColor = Color.LightGray;
            rtOriginalServer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtOriginalServer.ForeColor = Color.Navy;
            rtOriginalServer.Location = new Point(108, 24);
            rtOriginalServer.Name = "rtOriginalServer";
            rtOriginalServer.Size = new Size(66, 13);
            rtOriginalServer.TabIndex = 34;
            rtOriginalServer.Text = "ServerName";
            rtOriginalServer.TextAlign = ContentAlignment.MiddleLeft;
            rtOriginalServer.UseMnemonic = false;
            // 
            // DatabaseSettingsOverviewForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(356, 365);
            Controls.Add(groupPanel3);
            Controls.Add(groupPanel2);
            Controls.Add(groupPanel1);
            Controls.Add(btnClose);
            Controls.Add(bevelLine1);
            Name = "DatabaseSettingsOverviewForm";
            Text = "Database Settings Summary";
            groupPanel1.ResumeLayout(false);
            groupPanel1.PerformLayout();
            groupPanel2.ResumeLayout(false);
            groupPanel2.PerformLayout();
            groupPanel3.ResumeLayout(false);
            groupPanel3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private BevelLine bevelLine1;
        private BButton btnClose;
        private BReadOnlyField rtAdminServer;
        private BLabel bLabel2;
        private BLabel bLabel3;
        private BReadOnlyField rtAdminDatabase;
        private GroupPanel groupPanel1;
        private GroupPanel groupPanel2;
        private BLabel bLabel1;
        private BReadOnlyField rtAppServer;
        private BReadOnlyField rtAppDatabase;
        private BLabel bLabel4;
        private GroupPanel groupPanel3;
        private BReadOnlyField rtSqlVersionNumber;
        private BLabel bLabel11;
        private BReadOnlyField rtDatabaseVersion;
        private BLabel bLabel9;
        private BLabel bLabel5;
        private BLabel bLabel6;
        private BReadOnlyField rtCreatedBy;
        private BReadOnlyField rtCreationDate;
        private BLabel bLabel12;
        private BLabel bLabel13;
        private BReadOnlyField rtOriginalDatabase;
        private BReadOnlyField rtOriginalServer;
        private BReadOnlyField rtAppDbSize;
        private BLabel bLabel7;
        private BReadOnlyField rtAdminSize;
        private BLabel bLabel8;


    }
}
