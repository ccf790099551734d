namespace LanbeLia.Dialog.Common
{
    partial class ManualDownloadForm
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
            this.fileUpdateFile = new LanbeLia.Controls.Common.BFileBrowserTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.linkVisitSite = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            //
            // llHelpVideo
            //
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 241);
            //
            // okCancel1
            //
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(401, 199);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&Run";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 2;
            //
            // bevelLine1
            //
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 191);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(565, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            //
            // fileUpdateFile
            //
            this.fileUpdateFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fileUpdateFile.BroswerFormTitle = "Please select a file or directory.";
            this.fileUpdateFile.BrowserType = LanbeLia.Controls.Common.BrowserType.Directory;
            this.fileUpdateFile.DefaultExtension = "";
            this.fileUpdateFile.FileBrowserMode = LanbeLia.Controls.Common.FileBrowserMode.Open;
            this.fileUpdateFile.FileFilter = "all files (*.*)|*.*";
            this.fileUpdateFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileUpdateFile.Location = new System.Drawing.Point(64, 59);
            this.fileUpdateFile.Name = "fileUpdateFile";
            this.fileUpdateFile.RequireExistingFile = false;
            this.fileUpdateFile.Size = new System.Drawing.Size(513, 23);
            this.fileUpdateFile.TabIndex = 0;
            //
            // bLabel1
            //
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(46, 13);
            this.bLabel1.TabIndex = 3;
            this.bLabel1.Text = "Step 1:";
            //
            // bLabel2
            //
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(64, 99);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(513, 30);
            this.bLabel2.TabIndex = 4;
            this.bLabel2.Text = "Click the link below to connect to the BRALANOR update server and download the latest v" +
                "ersion of your application.  When the download completes click the Run button be" +
                "low.";
            //
            // bLabel3
            //
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(64, 15);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(513, 42);
            this.bLabel3.TabIndex = 6;
            this.bLabel3.Text = "Use the Browse button below to select a location on your machine to which you wis" +
                "h to download the application update file.";
            //
            // bLabel4
            //
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(12, 99);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(46, 13);
            this.bLabel4.TabIndex = 5;
            this.bLabel4.Text = "Step 2:";
            //
            // linkVisitSite
            //
            this.linkVisitSite.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkVisitSite.AutoSize = true;
            this.linkVisitSite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkVisitSite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkVisitSite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkVisitSite.LinkColor = System.Drawing.Color.Green;
            this.linkVisitSite.Location = new System.Drawing.Point(64, 135);
            this.linkVisitSite.Name = "linkVisitSite";
            this.linkVisitSite.Size = new System.Drawing.Size(275, 13);
            this.linkVisitSite.TabIndex = 1;
            this.linkVisitSite.TabStop = true;
            this.linkVisitSite.Text = "Download Latest Update From The Contoso Update Server";
            //
            // bLabel5
            //
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel5.DefaultColorWhenEnabled = System.Drawing.Color.Red;
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.Color.Red;
            this.bLabel5.Location = new System.Drawing.Point(12, 165);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.OverrideCustomColorWithDefault = true;
            this.bLabel5.Size = new System.Drawing.Size(572, 13);
            this.bLabel5.TabIndex = 8;
            this.bLabel5.Text = "(note: users with local admin security can also run the update by double clicking" +
                " it directly from the download location)";
            //
            // ManualDownloadForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 236);
            this.Controls.Add(this.bLabel5);
            this.Controls.Add(this.linkVisitSite);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.bLabel4);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.fileUpdateFile);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "ManualDownloadForm";
            this.Text = "Download Program Update";
            this.Controls.SetChildIndex(this.okCancel1, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.fileUpdateFile, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.bLabel2, 0);
            this.Controls.SetChildIndex(this.bLabel4, 0);
            this.Controls.SetChildIndex(this.bLabel3, 0);
            this.Controls.SetChildIndex(this.linkVisitSite, 0);
            this.Controls.SetChildIndex(this.bLabel5, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BFileBrowserTextBox fileUpdateFile;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BLinkLabel linkVisitSite;
        private LanbeLia.Controls.Common.BLabel bLabel5;
    }
}
