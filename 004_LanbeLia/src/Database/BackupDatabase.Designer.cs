namespace LanbeLia.Database
{
	partial class BackupDatabase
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
			this.comboDatabases = new LanbeLia.Controls.Common.BComboBox();
			this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
			this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
			this.lbActiveDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
			this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
			this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
			this.cbFTPBackToBRALANOR = new LanbeLia.Controls.Common.BCheckBox();
			this.rofCompression = new LanbeLia.Controls.Common.BReadOnlyField();
			this.tbFileName = new LanbeLia.Controls.Common.BFileBrowserTextBox();
			this.ckGenericBackup = new LanbeLia.Controls.Common.BCheckBox();
			this.lblAdvanced = new LanbeLia.Controls.Common.BLabel();
			this.helpLink1 = new LanbeLia.Controls.Common.HelpLink();
			this.linkDontSaveNetworkBackup = new LanbeLia.Controls.Common.BLinkLabel();
			this.bTableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// llHelpVideo
			// 
			this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
			this.llHelpVideo.Location = new System.Drawing.Point(12, 249);
			// 
			// comboDatabases
			// 
			this.comboDatabases.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.bTableLayoutPanel1.SetColumnSpan(this.comboDatabases, 2);
			this.comboDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboDatabases.ForeColor = System.Drawing.Color.Green;
			this.comboDatabases.FormattingEnabled = true;
			this.comboDatabases.Location = new System.Drawing.Point(147, 50);
			this.comboDatabases.Name = "comboDatabases";
			this.comboDatabases.Size = new System.Drawing.Size(247, 21);
			this.comboDatabases.TabIndex = 5;
			this.comboDatabases.SelectedIndexChanged += new System.EventHandler(this.comboDatabases_SelectedIndexChanged);
			// 
			// bLabel2
			// 
			this.bLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.bLabel2.AutoSize = true;
			this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel2.Location = new System.Drawing.Point(32, 54);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new System.Drawing.Size(109, 13);
			this.bLabel2.TabIndex = 4;
			this.bLabel2.Text = "Database To Backup:";
			this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(413, 203);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 1;
			this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 195);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(577, 2);
			this.bevelLine1.TabIndex = 2;
			this.bevelLine1.TabStop = false;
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
			// lbCurrentServer
			// 
			this.lbCurrentServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbCurrentServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bTableLayoutPanel1.SetColumnSpan(this.lbCurrentServer, 2);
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
			this.bTableLayoutPanel1.SetColumnSpan(this.lbActiveDatabase, 2);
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
			// bLabel3
			// 
			this.bLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.bLabel3.AutoSize = true;
			this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel3.Location = new System.Drawing.Point(54, 82);
			this.bLabel3.Name = "bLabel3";
			this.bLabel3.Size = new System.Drawing.Size(87, 13);
			this.bLabel3.TabIndex = 6;
			this.bLabel3.Text = "Save Backup As:";
			this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bTableLayoutPanel1
			// 
			this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bTableLayoutPanel1.ColumnCount = 3;
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bTableLayoutPanel1.Controls.Add(this.cbFTPBackToBRALANOR, 1, 6);
			this.bTableLayoutPanel1.Controls.Add(this.lbAvailableDatabases, 0, 0);
			this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 1);
			this.bTableLayoutPanel1.Controls.Add(this.bLabel2, 0, 2);
			this.bTableLayoutPanel1.Controls.Add(this.bLabel3, 0, 3);
			this.bTableLayoutPanel1.Controls.Add(this.rofCompression, 1, 4);
			this.bTableLayoutPanel1.Controls.Add(this.lbCurrentServer, 1, 0);
			this.bTableLayoutPanel1.Controls.Add(this.lbActiveDatabase, 1, 1);
			this.bTableLayoutPanel1.Controls.Add(this.comboDatabases, 1, 2);
			this.bTableLayoutPanel1.Controls.Add(this.tbFileName, 1, 3);
			this.bTableLayoutPanel1.Controls.Add(this.ckGenericBackup, 1, 7);
			this.bTableLayoutPanel1.Controls.Add(this.lblAdvanced, 0, 4);
			this.bTableLayoutPanel1.Controls.Add(this.helpLink1, 2, 4);
			this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
			this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
			this.bTableLayoutPanel1.RowCount = 8;
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.bTableLayoutPanel1.Size = new System.Drawing.Size(579, 169);
			this.bTableLayoutPanel1.TabIndex = 0;
			// 
			// cbFTPBackToBRALANOR
			// 
			this.cbFTPBackToBRALANOR.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cbFTPBackToBRALANOR.AutoSize = true;
			this.cbFTPBackToBRALANOR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbFTPBackToBRALANOR.Location = new System.Drawing.Point(147, 126);
			this.cbFTPBackToBRALANOR.Name = "cbFTPBackToBRALANOR";
			this.cbFTPBackToBRALANOR.ReadOnly = false;
			this.cbFTPBackToBRALANOR.Size = new System.Drawing.Size(213, 16);
			this.cbFTPBackToBRALANOR.TabIndex = 10;
			this.cbFTPBackToBRALANOR.Text = "Upload / FTP Backup to Vendor Support";
			this.cbFTPBackToBRALANOR.UseVisualStyleBackColor = true;
			// 
			// rofCompression
			// 
			this.rofCompression.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rofCompression.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rofCompression.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rofCompression.ForeColor = System.Drawing.Color.Navy;
			this.rofCompression.Location = new System.Drawing.Point(147, 103);
			this.rofCompression.Name = "rofCompression";
			this.rofCompression.Size = new System.Drawing.Size(189, 20);
			this.rofCompression.TabIndex = 17;
			this.rofCompression.Text = "Default";
			this.rofCompression.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rofCompression.UseMnemonic = false;
			// 
			// tbFileName
			// 
			this.tbFileName.BroswerFormTitle = "Please select a filename and location for your backup";
			this.tbFileName.BrowserType = LanbeLia.Controls.Common.BrowserType.File;
			this.bTableLayoutPanel1.SetColumnSpan(this.tbFileName, 2);
			this.tbFileName.DefaultExtension = "";
			this.tbFileName.FileBrowserMode = LanbeLia.Controls.Common.FileBrowserMode.Save;
			this.tbFileName.FileFilter = "zip files (*.zip)|*.zip";
			this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbFileName.Location = new System.Drawing.Point(147, 77);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.RequireExistingFile = false;
			this.tbFileName.Size = new System.Drawing.Size(423, 23);
			this.tbFileName.TabIndex = 7;
			// 
			// ckGenericBackup
			// 
			this.ckGenericBackup.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ckGenericBackup.AutoSize = true;
			this.ckGenericBackup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckGenericBackup.Location = new System.Drawing.Point(147, 148);
			this.ckGenericBackup.Name = "ckGenericBackup";
			this.ckGenericBackup.ReadOnly = false;
			this.ckGenericBackup.Size = new System.Drawing.Size(120, 17);
			this.ckGenericBackup.TabIndex = 9;
			this.ckGenericBackup.Text = "Use Generic Backup";
			this.ckGenericBackup.UseVisualStyleBackColor = true;
			// 
			// lblAdvanced
			// 
			this.lblAdvanced.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblAdvanced.AutoSize = true;
			this.lblAdvanced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lblAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAdvanced.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblAdvanced.Location = new System.Drawing.Point(69, 106);
			this.lblAdvanced.Name = "lblAdvanced";
			this.lblAdvanced.Size = new System.Drawing.Size(72, 13);
			this.lblAdvanced.TabIndex = 17;
			this.lblAdvanced.Text = "Compression:";
			this.lblAdvanced.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// helpLink1
			// 
			this.helpLink1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.helpLink1.AssociatedControl = null;
			this.helpLink1.AutoSize = true;
			this.helpLink1.BackColor = System.Drawing.Color.Transparent;
			this.helpLink1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.helpLink1.Font = new System.Drawing.Font("Tahoma", 7F);
			this.helpLink1.HelpText = null;
			this.helpLink1.LinkText = "HELP";
			this.helpLink1.Location = new System.Drawing.Point(363, 108);
			this.helpLink1.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.helpLink1.Name = "helpLink1";
			this.helpLink1.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
			this.helpLink1.Size = new System.Drawing.Size(216, 12);
			this.helpLink1.TabIndex = 4;
			this.helpLink1.Text = "HELP";
			this.helpLink1.UseDefaultFont = true;
			// 
			// linkDontSaveNetworkBackup
			// 
			this.linkDontSaveNetworkBackup.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.linkDontSaveNetworkBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkDontSaveNetworkBackup.AutoSize = true;
			this.linkDontSaveNetworkBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.linkDontSaveNetworkBackup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkDontSaveNetworkBackup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkDontSaveNetworkBackup.LinkColor = System.Drawing.Color.Green;
			this.linkDontSaveNetworkBackup.Location = new System.Drawing.Point(15, 206);
			this.linkDontSaveNetworkBackup.Name = "linkDontSaveNetworkBackup";
			this.linkDontSaveNetworkBackup.Size = new System.Drawing.Size(67, 13);
			this.linkDontSaveNetworkBackup.TabIndex = 3;
			this.linkDontSaveNetworkBackup.TabStop = true;
			this.linkDontSaveNetworkBackup.Text = "Advanced...";
			this.linkDontSaveNetworkBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDontSaveNetworkBackup_LinkClicked);
			// 
			// BackupDatabase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSyncApplicationSettings = true;
			this.ClientSize = new System.Drawing.Size(603, 240);
			this.Controls.Add(this.linkDontSaveNetworkBackup);
			this.Controls.Add(this.bTableLayoutPanel1);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.bevelLine1);
			this.Name = "BackupDatabase";
			this.Text = "Select Database To Backup";
			this.Controls.SetChildIndex(this.bevelLine1, 0);
			this.Controls.SetChildIndex(this.okCancel1, 0);
			this.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.linkDontSaveNetworkBackup, 0);
			this.Controls.SetChildIndex(this.llHelpVideo, 0);
			this.bTableLayoutPanel1.ResumeLayout(false);
			this.bTableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private LanbeLia.Controls.Common.BComboBox comboDatabases;
		private LanbeLia.Controls.Common.BLabel bLabel2;
		private LanbeLia.Controls.Common.BLabel lbAvailableDatabases;
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BReadOnlyField lbCurrentServer;
		private LanbeLia.Controls.Common.BReadOnlyField lbActiveDatabase;
		private LanbeLia.Controls.Common.BLabel bLabel3;
		private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
		private LanbeLia.Controls.Common.BFileBrowserTextBox tbFileName;
		private LanbeLia.Controls.Common.BLinkLabel linkDontSaveNetworkBackup;
		private LanbeLia.Controls.Common.BLabel lblAdvanced;
		private LanbeLia.Controls.Common.BReadOnlyField rofCompression;
		private LanbeLia.Controls.Common.HelpLink helpLink1;
		private LanbeLia.Controls.Common.BCheckBox ckGenericBackup;
		private LanbeLia.Controls.Common.BCheckBox cbFTPBackToBRALANOR;
	}
}
