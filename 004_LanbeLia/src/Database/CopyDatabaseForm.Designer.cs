using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Database
{
    partial class CopyDatabaseForm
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

        private BRadioButton rbNewDB;
        private BRadioButton rbExistingDB;
        private BTextBox tbNewDBName;
        private Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private BLabel lbAvailableDatabases;
        private BLabel bLabel1;
        private BLabel bLabel2;
        private BReadOnlyField lbCurrentServer;
        private BReadOnlyField lbActiveDatabase;
        private BComboBox comboDatabases;
        private GroupPanel gpDestination;
        private BComboBox comboDestinationDatabase;
        private BTableLayoutPanel bTableLayoutPanel2;
        private BLabel bLabel3;
        private BLabel bLabel4;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private BLabel lbWarning;
        private GroupPanel groupPanel1;
        private BCheckBox ckUseLegacyBulkInsertLogic;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbNewDB = new LanbeLia.Controls.Common.BRadioButton();
            this.rbExistingDB = new LanbeLia.Controls.Common.BRadioButton();
            this.tbNewDBName = new LanbeLia.Controls.Common.BTextBox();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.lbActiveDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
            this.comboDatabases = new LanbeLia.Controls.Common.BComboBox();
            this.gpDestination = new LanbeLia.Controls.GroupPanel();
            this.lbWarning = new LanbeLia.Controls.Common.BLabel();
            this.comboDestinationDatabase = new LanbeLia.Controls.Common.BComboBox();
            this.bTableLayoutPanel2 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.ckUseLegacyBulkInsertLogic = new LanbeLia.Controls.Common.BCheckBox();
            this.bTableLayoutPanel1.SuspendLayout();
            this.gpDestination.SuspendLayout();
            this.bTableLayoutPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 312);
            // 
            // rbNewDB
            // 
            this.rbNewDB.AutoSize = true;
            this.rbNewDB.BackColor = System.Drawing.Color.Transparent;
            this.rbNewDB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNewDB.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbNewDB.Location = new System.Drawing.Point(10, 24);
            this.rbNewDB.Name = "rbNewDB";
            this.rbNewDB.ReadOnly = false;
            this.rbNewDB.SelectedValue = null;
            this.rbNewDB.Size = new System.Drawing.Size(134, 17);
            this.rbNewDB.TabIndex = 4;
            this.rbNewDB.TabStop = true;
            this.rbNewDB.Text = "Copy to new database";
            this.rbNewDB.UseVisualStyleBackColor = false;
            this.rbNewDB.Value = "Copy to new database";
            // 
            // rbExistingDB
            // 
            this.rbExistingDB.AutoSize = true;
            this.rbExistingDB.BackColor = System.Drawing.Color.Transparent;
            this.rbExistingDB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbExistingDB.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbExistingDB.Location = new System.Drawing.Point(10, 73);
            this.rbExistingDB.Name = "rbExistingDB";
            this.rbExistingDB.ReadOnly = false;
            this.rbExistingDB.SelectedValue = null;
            this.rbExistingDB.Size = new System.Drawing.Size(151, 17);
            this.rbExistingDB.TabIndex = 5;
            this.rbExistingDB.TabStop = true;
            this.rbExistingDB.Text = "Copy to existing database";
            this.rbExistingDB.UseVisualStyleBackColor = false;
            this.rbExistingDB.Value = "bRadioButton1";
            // 
            // tbNewDBName
            // 
            this.tbNewDBName.BackColor = System.Drawing.SystemColors.Window;
            this.tbNewDBName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNewDBName.ForeColor = System.Drawing.Color.Maroon;
            this.tbNewDBName.Location = new System.Drawing.Point(23, 47);
            this.tbNewDBName.Name = "tbNewDBName";
            this.tbNewDBName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNewDBName.Size = new System.Drawing.Size(349, 21);
            this.tbNewDBName.TabIndex = 6;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 3;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.bTableLayoutPanel1.Controls.Add(this.lbAvailableDatabases, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel2, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.lbCurrentServer, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.lbActiveDatabase, 1, 1);
            this.bTableLayoutPanel1.Controls.Add(this.comboDatabases, 1, 2);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(570, 74);
            this.bTableLayoutPanel1.TabIndex = 8;
            // 
            // lbAvailableDatabases
            // 
            this.lbAvailableDatabases.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbAvailableDatabases.AutoSize = true;
            this.lbAvailableDatabases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAvailableDatabases.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAvailableDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAvailableDatabases.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAvailableDatabases.Location = new System.Drawing.Point(58, 5);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 0;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 28);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(138, 13);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = "Currently Active Database:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel2
            // 
            this.bLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(41, 54);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(100, 13);
            this.bLabel2.TabIndex = 4;
            this.bLabel2.Text = "Database To Copy:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCurrentServer
            // 
            this.lbCurrentServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCurrentServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentServer.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentServer.Location = new System.Drawing.Point(147, 0);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
            this.lbCurrentServer.TabIndex = 1;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCurrentServer.UseMnemonic = false;
            // 
            // lbActiveDatabase
            // 
            this.lbActiveDatabase.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbActiveDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbActiveDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbActiveDatabase.ForeColor = System.Drawing.Color.Navy;
            this.lbActiveDatabase.Location = new System.Drawing.Point(147, 23);
            this.lbActiveDatabase.Name = "lbActiveDatabase";
            this.lbActiveDatabase.Size = new System.Drawing.Size(377, 24);
            this.lbActiveDatabase.TabIndex = 3;
            this.lbActiveDatabase.Text = "City of Examples (2007)";
            this.lbActiveDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbActiveDatabase.UseMnemonic = false;
            // 
            // comboDatabases
            // 
            this.comboDatabases.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDatabases.ForeColor = System.Drawing.Color.Green;
            this.comboDatabases.FormattingEnabled = true;
            this.comboDatabases.Location = new System.Drawing.Point(147, 50);
            this.comboDatabases.Name = "comboDatabases";
            this.comboDatabases.Size = new System.Drawing.Size(247, 21);
            this.comboDatabases.TabIndex = 5;
            // 
            // gpDestination
            // 
            this.gpDestination.Controls.Add(this.rbNewDB);
            this.gpDestination.Controls.Add(this.tbNewDBName);
            this.gpDestination.Controls.Add(this.lbWarning);
            this.gpDestination.Controls.Add(this.rbExistingDB);
            this.gpDestination.Controls.Add(this.comboDestinationDatabase);
            this.gpDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderText = "Destination Database";
            this.gpDestination.Location = new System.Drawing.Point(12, 97);
            this.gpDestination.Name = "gpDestination";
            this.gpDestination.Size = new System.Drawing.Size(570, 147);
            this.gpDestination.TabIndex = 9;
            // 
            // lbWarning
            // 
            this.lbWarning.AutoSize = true;
            this.lbWarning.BackColor = System.Drawing.Color.LightGray;
            this.lbWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbWarning.Location = new System.Drawing.Point(23, 96);
            this.lbWarning.Name = "lbWarning";
            this.lbWarning.Size = new System.Drawing.Size(484, 13);
            this.lbWarning.TabIndex = 11;
            this.lbWarning.Text = "Warning: Copying into an existing database will erase all of the data in that dat" +
    "abase";
            this.lbWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboDestinationDatabase
            // 
            this.comboDestinationDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDestinationDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDestinationDatabase.ForeColor = System.Drawing.Color.Green;
            this.comboDestinationDatabase.FormattingEnabled = true;
            this.comboDestinationDatabase.Location = new System.Drawing.Point(23, 114);
            this.comboDestinationDatabase.Name = "comboDestinationDatabase";
            this.comboDestinationDatabase.Size = new System.Drawing.Size(349, 21);
            this.comboDestinationDatabase.TabIndex = 9;
            // 
            // bTableLayoutPanel2
            // 
            this.bTableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel2.AutoSize = true;
            this.bTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel2.ColumnCount = 3;
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.bTableLayoutPanel2.Controls.Add(this.bLabel3, 0, 0);
            this.bTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel2.Name = "bTableLayoutPanel2";
            this.bTableLayoutPanel2.RowCount = 1;
            this.bTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bTableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.bTableLayoutPanel2.TabIndex = 0;
            // 
            // bLabel3
            // 
            this.bLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(3, 43);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(83, 13);
            this.bLabel3.TabIndex = 0;
            this.bLabel3.Text = "Current Server:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel4
            // 
            this.bLabel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(3, 28);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(138, 13);
            this.bLabel4.TabIndex = 2;
            this.bLabel4.Text = "Currently Active Database:";
            this.bLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(407, 326);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 11;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(15, 318);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(568, 2);
            this.bevelLine1.TabIndex = 12;
            this.bevelLine1.TabStop = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.ckUseLegacyBulkInsertLogic);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Options";
            this.groupPanel1.Location = new System.Drawing.Point(12, 253);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(570, 50);
            this.groupPanel1.TabIndex = 12;
            // 
            // ckUseLegacyBulkInsertLogic
            // 
            this.ckUseLegacyBulkInsertLogic.AutoSize = true;
            this.ckUseLegacyBulkInsertLogic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUseLegacyBulkInsertLogic.Location = new System.Drawing.Point(10, 24);
            this.ckUseLegacyBulkInsertLogic.Name = "ckUseLegacyBulkInsertLogic";
            this.ckUseLegacyBulkInsertLogic.ReadOnly = false;
            this.ckUseLegacyBulkInsertLogic.Size = new System.Drawing.Size(155, 17);
            this.ckUseLegacyBulkInsertLogic.TabIndex = 1;
            this.ckUseLegacyBulkInsertLogic.Text = "Use legacy bulk insert logic";
            this.ckUseLegacyBulkInsertLogic.UseVisualStyleBackColor = true;
            // 
            // CopyDatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSyncApplicationDatabaseSettings = true;
            this.ClientSize = new System.Drawing.Size(595, 363);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.gpDestination);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "CopyDatabaseForm";
            this.Text = "Copy To Database";
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.okCancel1, 0);
            this.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.gpDestination, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.gpDestination.ResumeLayout(false);
            this.gpDestination.PerformLayout();
            this.bTableLayoutPanel2.ResumeLayout(false);
            this.bTableLayoutPanel2.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
