namespace Telsavel.Administration.Forms
{
    partial class AdvancedSettingsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSettingsForm));
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.rbAlternate = new LanbeLia.Controls.Common.BRadioButton();
            this.rbDefault = new LanbeLia.Controls.Common.BRadioButton();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.rtLicensedTo = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.tbLicenseFile = new LanbeLia.Controls.Common.BFileBrowserTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.ckUpdateSchema = new LanbeLia.Controls.Common.BCheckBox();
            this.groupPanel3 = new LanbeLia.Controls.GroupPanel();
            this.trackBarLogging = new System.Windows.Forms.TrackBar();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel9 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel10 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel11 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel12 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel1.SuspendLayout();
            this.bWinGroupBox1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLogging)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 368);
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
            this.btnClose.Location = new System.Drawing.Point(569, 512);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(76, 23);
            this.btnClose.TabIndex = 24;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 503);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(633, 2);
            this.bevelLine1.TabIndex = 22;
            this.bevelLine1.TabStop = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Controls.Add(this.rbAlternate);
            this.groupPanel1.Controls.Add(this.rbDefault);
            this.groupPanel1.Controls.Add(this.bWinGroupBox1);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Select Program License Option";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Padding = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.groupPanel1.Size = new System.Drawing.Size(633, 242);
            this.groupPanel1.TabIndex = 25;
            this.groupPanel1.Text = "groupPanel1";
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(39, 45);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(582, 36);
            this.bLabel1.TabIndex = 3;
            this.bLabel1.Text = "This option is recommended if the TELSAVEL is running at a Municipality.  This will use the License file for each program copied along with the application DLLs.";
            // 
            // rbAlternate
            // 
            this.rbAlternate.AutoSize = true;
            this.rbAlternate.BackColor = System.Drawing.Color.Transparent;
            this.rbAlternate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAlternate.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbAlternate.Location = new System.Drawing.Point(20, 84);
            this.rbAlternate.Name = "rbAlternate";
            this.rbAlternate.ReadOnly = false;
            this.rbAlternate.SelectedValue = null;
            this.rbAlternate.Size = new System.Drawing.Size(148, 17);
            this.rbAlternate.TabIndex = 1;
            this.rbAlternate.TabStop = true;
            this.rbAlternate.Text = "Use Alternate License File";
            this.rbAlternate.UseVisualStyleBackColor = false;
            this.rbAlternate.Value = "Default Option";
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.BackColor = System.Drawing.Color.Transparent;
            this.rbDefault.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDefault.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbDefault.Location = new System.Drawing.Point(20, 25);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.ReadOnly = false;
            this.rbDefault.SelectedValue = null;
            this.rbDefault.Size = new System.Drawing.Size(95, 17);
            this.rbDefault.TabIndex = 0;
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = "Default Option";
            this.rbDefault.UseVisualStyleBackColor = false;
            this.rbDefault.Value = "Default Option";
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.LightGray;
            this.bWinGroupBox1.Controls.Add(this.rtLicensedTo);
            this.bWinGroupBox1.Controls.Add(this.bLabel4);
            this.bWinGroupBox1.Controls.Add(this.bLabel3);
            this.bWinGroupBox1.Controls.Add(this.tbLicenseFile);
            this.bWinGroupBox1.Controls.Add(this.bLabel2);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new System.Drawing.Point(10, 92);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(617, 138);
            this.bWinGroupBox1.TabIndex = 2;
            this.bWinGroupBox1.TabStop = false;
            // 
            // rtLicensedTo
            // 
            this.rtLicensedTo.AutoSize = true;
            this.rtLicensedTo.BackColor = System.Drawing.Color.LightGray;
            this.rtLicensedTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtLicensedTo.ForeColor = System.Drawing.Color.Navy;
            this.rtLicensedTo.Location = new System.Drawing.Point(83, 113);
            this.rtLicensedTo.Name = "rtLicensedTo";
            this.rtLicensedTo.Size = new System.Drawing.Size(43, 13);
            this.rtLicensedTo.TabIndex = 21;
            this.rtLicensedTo.Text = "Not Set";
            this.rtLicensedTo.UseMnemonic = false;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.LightGray;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(10, 113);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(67, 13);
            this.bLabel4.TabIndex = 20;
            this.bLabel4.Text = "Licensed To:";
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.LightGray;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(10, 88);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(65, 13);
            this.bLabel3.TabIndex = 19;
            this.bLabel3.Text = "License File:";
            // 
            // tbLicenseFile
            // 
            this.tbLicenseFile.BroswerFormTitle = "Please select a valid license file.";
            this.tbLicenseFile.BrowserType = LanbeLia.Controls.Common.BrowserType.File;
            this.tbLicenseFile.DefaultExtension = "";
            this.tbLicenseFile.FileBrowserMode = LanbeLia.Controls.Common.FileBrowserMode.Open;
            this.tbLicenseFile.FileFilter = "all files (*.DAT)|*.DAT";
            this.tbLicenseFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLicenseFile.Location = new System.Drawing.Point(81, 83);
            this.tbLicenseFile.Name = "tbLicenseFile";
            this.tbLicenseFile.RequireExistingFile = true;
            this.tbLicenseFile.Size = new System.Drawing.Size(530, 23);
            this.tbLicenseFile.TabIndex = 18;
            // 
            // bLabel2
            // 
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(29, 19);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(582, 42);
            this.bLabel2.TabIndex = 4;
            this.bLabel2.Text = resources.GetString("bLabel2.Text");
            this.bLabel2.UseMnemonic = false;
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.bLabel5);
            this.groupPanel2.Controls.Add(this.ckUpdateSchema);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Application Database Schema Update Option";
            this.groupPanel2.Location = new System.Drawing.Point(12, 260);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(633, 110);
            this.groupPanel2.TabIndex = 26;
            // 
            // bLabel5
            // 
            this.bLabel5.BackColor = System.Drawing.Color.LightGray;
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(39, 50);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(582, 54);
            this.bLabel5.TabIndex = 14;
            this.bLabel5.Text = resources.GetString("bLabel5.Text");
            this.bLabel5.UseMnemonic = false;
            // 
            // ckUpdateSchema
            // 
            this.ckUpdateSchema.AutoSize = true;
            this.ckUpdateSchema.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUpdateSchema.Location = new System.Drawing.Point(6, 24);
            this.ckUpdateSchema.Name = "ckUpdateSchema";
            this.ckUpdateSchema.ReadOnly = false;
            this.ckUpdateSchema.Size = new System.Drawing.Size(544, 17);
            this.ckUpdateSchema.TabIndex = 13;
            this.ckUpdateSchema.Text = "Update Application Database Schema on Service Startup (Only happens if the schema needs to be updated)";
            this.ckUpdateSchema.UseVisualStyleBackColor = true;
            // 
            // groupPanel3
            // 
            this.groupPanel3.Controls.Add(this.bLabel12);
            this.groupPanel3.Controls.Add(this.bLabel11);
            this.groupPanel3.Controls.Add(this.bLabel10);
            this.groupPanel3.Controls.Add(this.bLabel9);
            this.groupPanel3.Controls.Add(this.bLabel8);
            this.groupPanel3.Controls.Add(this.bLabel7);
            this.groupPanel3.Controls.Add(this.bLabel6);
            this.groupPanel3.Controls.Add(this.trackBarLogging);
            this.groupPanel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel3.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel3.HeaderText = "Real Time Service Logging";
            this.groupPanel3.Location = new System.Drawing.Point(12, 384);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(633, 110);
            this.groupPanel3.TabIndex = 27;
            // 
            // trackBarLogging
            // 
            this.trackBarLogging.Location = new System.Drawing.Point(10, 57);
            this.trackBarLogging.Maximum = 5;
            this.trackBarLogging.Name = "trackBarLogging";
            this.trackBarLogging.Size = new System.Drawing.Size(611, 45);
            this.trackBarLogging.TabIndex = 0;
            this.trackBarLogging.ValueChanged += new System.EventHandler(this.trackBarLogging_ValueChanged);
            // 
            // bLabel6
            // 
            this.bLabel6.BackColor = System.Drawing.Color.LightGray;
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(10, 88);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new System.Drawing.Size(53, 14);
            this.bLabel6.TabIndex = 15;
            this.bLabel6.Text = "None";
            this.bLabel6.UseMnemonic = false;
            // 
            // bLabel7
            // 
            this.bLabel7.BackColor = System.Drawing.Color.LightGray;
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(127, 88);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new System.Drawing.Size(53, 14);
            this.bLabel7.TabIndex = 16;
            this.bLabel7.Text = "Fatal";
            this.bLabel7.UseMnemonic = false;
            // 
            // bLabel8
            // 
            this.bLabel8.BackColor = System.Drawing.Color.LightGray;
            this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel8.Location = new System.Drawing.Point(245, 88);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new System.Drawing.Size(53, 14);
            this.bLabel8.TabIndex = 17;
            this.bLabel8.Text = "Error";
            this.bLabel8.UseMnemonic = false;
            // 
            // bLabel9
            // 
            this.bLabel9.BackColor = System.Drawing.Color.LightGray;
            this.bLabel9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel9.Location = new System.Drawing.Point(355, 88);
            this.bLabel9.Name = "bLabel9";
            this.bLabel9.Size = new System.Drawing.Size(53, 14);
            this.bLabel9.TabIndex = 18;
            this.bLabel9.Text = "Warning";
            this.bLabel9.UseMnemonic = false;
            // 
            // bLabel10
            // 
            this.bLabel10.BackColor = System.Drawing.Color.LightGray;
            this.bLabel10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel10.Location = new System.Drawing.Point(482, 88);
            this.bLabel10.Name = "bLabel10";
            this.bLabel10.Size = new System.Drawing.Size(53, 14);
            this.bLabel10.TabIndex = 19;
            this.bLabel10.Text = "Info";
            this.bLabel10.UseMnemonic = false;
            // 
            // bLabel11
            // 
            this.bLabel11.BackColor = System.Drawing.Color.LightGray;
            this.bLabel11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel11.Location = new System.Drawing.Point(594, 88);
            this.bLabel11.Name = "bLabel11";
            this.bLabel11.Size = new System.Drawing.Size(33, 14);
            this.bLabel11.TabIndex = 20;
            this.bLabel11.Text = "Debug";
            this.bLabel11.UseMnemonic = false;
            // 
            // bLabel12
            // 
            this.bLabel12.BackColor = System.Drawing.Color.LightGray;
            this.bLabel12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel12.Location = new System.Drawing.Point(10, 24);
            this.bLabel12.Name = "bLabel12";
            this.bLabel12.Size = new System.Drawing.Size(611, 14);
            this.bLabel12.TabIndex = 21;
            this.bLabel12.Text = "<----------------------- Less Logging ----------------------- More Logging ----------------------->";
            this.bLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bLabel12.UseMnemonic = false;
            // 
            // AdvancedSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 547);
            this.Controls.Add(this.groupPanel3);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.Name = "AdvancedSettingsForm";
            this.Text = "Advanced Settings";
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.groupPanel3, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.bWinGroupBox1.ResumeLayout(false);
            this.bWinGroupBox1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLogging)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BRadioButton rbDefault;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BRadioButton rbAlternate;
        private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.BFileBrowserTextBox tbLicenseFile;
        private LanbeLia.Controls.Common.BReadOnlyField rtLicensedTo;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.GroupPanel groupPanel2;
        private LanbeLia.Controls.Common.BLabel bLabel5;
        private LanbeLia.Controls.Common.BCheckBox ckUpdateSchema;
        private LanbeLia.Controls.GroupPanel groupPanel3;
        private System.Windows.Forms.TrackBar trackBarLogging;
        private LanbeLia.Controls.Common.BLabel bLabel12;
        private LanbeLia.Controls.Common.BLabel bLabel11;
        private LanbeLia.Controls.Common.BLabel bLabel10;
        private LanbeLia.Controls.Common.BLabel bLabel9;
        private LanbeLia.Controls.Common.BLabel bLabel8;
        private LanbeLia.Controls.Common.BLabel bLabel7;
        private LanbeLia.Controls.Common.BLabel bLabel6;
    }
}
