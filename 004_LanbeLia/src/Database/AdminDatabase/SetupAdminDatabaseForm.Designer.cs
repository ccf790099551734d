namespace LanbeLia.Database.AdminDatabase
{
	partial class SetupAdminDatabaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        bool _HadSuccessfulTestRun = false;
		bool settingsChanged = true;
		readonly int minHeight = 186;


		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.tbDatabaseServer = new LanbeLia.Controls.Common.BTextBox();
            this.buttonBrowseForServer = new LanbeLia.Controls.Common.BButton();
            this.rbNetwork = new LanbeLia.Controls.Common.BRadioButton();
            this.rbLocal = new LanbeLia.Controls.Common.BRadioButton();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.pancelAdvanced = new LanbeLia.Controls.Common.BPanel();
            this.ckUseAdvanced = new LanbeLia.Controls.Common.BCheckBox();
            this.btnAdvanced = new LanbeLia.Controls.Common.BSlimButton();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.rtLocal = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnConnectionOptions = new LanbeLia.Controls.Common.BButton();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.groupPanel1.SuspendLayout();
            this.pancelAdvanced.SuspendLayout();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bTableLayoutPanel1.SetColumnSpan(this.bevelLine1, 2);
            this.bevelLine1.Location = new System.Drawing.Point(4, 165);
            this.bevelLine1.Margin = new System.Windows.Forms.Padding(4);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(487, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(207, 175);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.bButton1_Click);
            // 
            // tbDatabaseServer
            // 
            this.tbDatabaseServer.BackColor = System.Drawing.SystemColors.Window;
            this.tbDatabaseServer.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbDatabaseServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatabaseServer.ForeColor = System.Drawing.Color.Maroon;
            this.tbDatabaseServer.Location = new System.Drawing.Point(212, 82);
            this.tbDatabaseServer.Margin = new System.Windows.Forms.Padding(4);
            this.tbDatabaseServer.Name = "tbDatabaseServer";
            this.tbDatabaseServer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDatabaseServer.Size = new System.Drawing.Size(203, 24);
            this.tbDatabaseServer.TabIndex = 3;
            // 
            // buttonBrowseForServer
            // 
            this.buttonBrowseForServer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowseForServer.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowseForServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrowseForServer.ForeColor = System.Drawing.Color.Black;
            this.buttonBrowseForServer.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonBrowseForServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBrowseForServer.Location = new System.Drawing.Point(424, 81);
            this.buttonBrowseForServer.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBrowseForServer.Name = "buttonBrowseForServer";
            this.buttonBrowseForServer.ReadOnly = false;
            this.buttonBrowseForServer.Size = new System.Drawing.Size(36, 27);
            this.buttonBrowseForServer.SkipControlInDataEntry = true;
            this.buttonBrowseForServer.TabIndex = 4;
            this.buttonBrowseForServer.Text = "...";
            this.buttonBrowseForServer.UseVisualStyleBackColor = false;
            this.buttonBrowseForServer.Click += new System.EventHandler(this.buttonBrowseForServer_Click);
            // 
            // rbNetwork
            // 
            this.rbNetwork.AutoSize = true;
            this.rbNetwork.BackColor = System.Drawing.Color.Transparent;
            this.rbNetwork.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNetwork.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbNetwork.Location = new System.Drawing.Point(29, 84);
            this.rbNetwork.Margin = new System.Windows.Forms.Padding(4);
            this.rbNetwork.Name = "rbNetwork";
            this.rbNetwork.ReadOnly = false;
            this.rbNetwork.SelectedValue = null;
            this.rbNetwork.Size = new System.Drawing.Size(129, 21);
            this.rbNetwork.TabIndex = 2;
            this.rbNetwork.TabStop = true;
            this.rbNetwork.Text = "Network Server:";
            this.rbNetwork.UseVisualStyleBackColor = false;
            this.rbNetwork.Value = "Local machine";
            // 
            // rbLocal
            // 
            this.rbLocal.AutoSize = true;
            this.rbLocal.BackColor = System.Drawing.Color.Transparent;
            this.rbLocal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLocal.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbLocal.Location = new System.Drawing.Point(29, 52);
            this.rbLocal.Margin = new System.Windows.Forms.Padding(4);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.ReadOnly = false;
            this.rbLocal.SelectedValue = null;
            this.rbLocal.Size = new System.Drawing.Size(111, 21);
            this.rbLocal.TabIndex = 0;
            this.rbLocal.TabStop = true;
            this.rbLocal.Text = "Contoso Server:";
            this.rbLocal.UseVisualStyleBackColor = false;
            this.rbLocal.Value = "Local machine";
            // 
            // groupPanel1
            // 
            this.groupPanel1.AutoSize = true;
            this.bTableLayoutPanel1.SetColumnSpan(this.groupPanel1, 2);
            this.groupPanel1.Controls.Add(this.pancelAdvanced);
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Controls.Add(this.rtLocal);
            this.groupPanel1.Controls.Add(this.rbLocal);
            this.groupPanel1.Controls.Add(this.buttonBrowseForServer);
            this.groupPanel1.Controls.Add(this.tbDatabaseServer);
            this.groupPanel1.Controls.Add(this.rbNetwork);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Database Setup";
            this.groupPanel1.Location = new System.Drawing.Point(4, 4);
            this.groupPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.groupPanel1.MinimumSize = new System.Drawing.Size(480, 95);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(487, 153);
            this.groupPanel1.TabIndex = 0;
            // 
            // pancelAdvanced
            // 
            this.pancelAdvanced.BackColor = System.Drawing.Color.LightGray;
            this.pancelAdvanced.Controls.Add(this.ckUseAdvanced);
            this.pancelAdvanced.Controls.Add(this.btnAdvanced);
            this.pancelAdvanced.Location = new System.Drawing.Point(48, 118);
            this.pancelAdvanced.Margin = new System.Windows.Forms.Padding(4);
            this.pancelAdvanced.Name = "pancelAdvanced";
            this.pancelAdvanced.Size = new System.Drawing.Size(421, 31);
            this.pancelAdvanced.TabIndex = 13;
            // 
            // ckUseAdvanced
            // 
            this.ckUseAdvanced.AutoSize = true;
            this.ckUseAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUseAdvanced.Location = new System.Drawing.Point(4, 8);
            this.ckUseAdvanced.Margin = new System.Windows.Forms.Padding(4);
            this.ckUseAdvanced.Name = "ckUseAdvanced";
            this.ckUseAdvanced.ReadOnly = false;
            this.ckUseAdvanced.Size = new System.Drawing.Size(208, 21);
            this.ckUseAdvanced.TabIndex = 12;
            this.ckUseAdvanced.Text = "Use Advanced Configuration:";
            this.ckUseAdvanced.UseVisualStyleBackColor = true;
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced.Location = new System.Drawing.Point(232, 4);
            this.btnAdvanced.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.ReadOnly = false;
            this.btnAdvanced.Size = new System.Drawing.Size(180, 27);
            this.btnAdvanced.TabIndex = 6;
            this.btnAdvanced.Text = "&Advanced Setup...";
            this.btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(8, 31);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(171, 17);
            this.bLabel1.TabIndex = 10;
            this.bLabel1.Text = "Standard Configuration";
            // 
            // rtLocal
            // 
            this.rtLocal.AutoSize = true;
            this.rtLocal.BackColor = System.Drawing.Color.LightGray;
            this.rtLocal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtLocal.ForeColor = System.Drawing.Color.Navy;
            this.rtLocal.Location = new System.Drawing.Point(208, 55);
            this.rtLocal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.rtLocal.Name = "rtLocal";
            this.rtLocal.Size = new System.Drawing.Size(92, 17);
            this.rtLocal.TabIndex = 1;
            this.rtLocal.Text = "Local Machine";
            this.rtLocal.UseMnemonic = false;
            // 
            // btnConnectionOptions
            // 
            this.btnConnectionOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectionOptions.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnConnectionOptions.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnConnectionOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnectionOptions.ForeColor = System.Drawing.Color.Black;
            this.btnConnectionOptions.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnConnectionOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnectionOptions.Location = new System.Drawing.Point(315, 175);
            this.btnConnectionOptions.Margin = new System.Windows.Forms.Padding(4);
            this.btnConnectionOptions.Name = "btnConnectionOptions";
            this.btnConnectionOptions.ReadOnly = false;
            this.btnConnectionOptions.Size = new System.Drawing.Size(176, 30);
            this.btnConnectionOptions.TabIndex = 2;
            this.btnConnectionOptions.Text = "Connection Options >>";
            this.btnConnectionOptions.UseVisualStyleBackColor = false;
            this.btnConnectionOptions.Click += new System.EventHandler(this.btnConnectionOptions_Click);
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.btnConnectionOptions, 1, 2);
            this.bTableLayoutPanel1.Controls.Add(this.bevelLine1, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.btnClose, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.groupPanel1, 0, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(495, 217);
            this.bTableLayoutPanel1.TabIndex = 3;
            // 
            // SetupAdminDatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(495, 217);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SetupAdminDatabaseForm";
            this.Text = "Specify User Database Server";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.pancelAdvanced.ResumeLayout(false);
            this.pancelAdvanced.PerformLayout();
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private Controls.BevelLine bevelLine1;
		private Controls.Common.BButton btnClose;
		private Controls.Common.BTextBox tbDatabaseServer;
		private Controls.Common.BButton buttonBrowseForServer;
		private Controls.Common.BRadioButton rbNetwork;
		private Controls.Common.BRadioButton rbLocal;
		private Controls.GroupPanel groupPanel1;
		private Controls.Common.BSlimButton btnAdvanced;
		private Controls.Common.BReadOnlyField rtLocal;
		private Controls.Common.BLabel bLabel1;
		private Controls.Common.BButton btnConnectionOptions;
		private Controls.Common.BCheckBox ckUseAdvanced;
		private Controls.Common.BPanel pancelAdvanced;
		private Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
		public bool HadSuccessfulTestRun
		{
			get { return _HadSuccessfulTestRun; }
		}
	}
}
