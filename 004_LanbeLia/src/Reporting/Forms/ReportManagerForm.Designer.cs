namespace LanbeLia.Reporting.Forms
{
    partial class ReportManagerForm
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
            _ReportOptionsControl = null;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportManagerForm));
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.buttonClose = new LanbeLia.Controls.Common.BButton();
            this.buttonRun = new LanbeLia.Controls.Common.BButton();
            this.gpReportPreview = new LanbeLia.Controls.GroupPanel();
            this.pbGeneratingPreview = new System.Windows.Forms.PictureBox();
            this.pbPreviewReport = new LanbeLia.Controls.Common.BReportPreviewPictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRename = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAudit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTools = new LanbeLia.Controls.Common.BToolStripSplitButton();
            this.tsbImport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbImportFPC = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBackupAllUserReports = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRestoreAllUserReports = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.setPrinterOptionsForAllReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setMarginsFontsForAllReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.reportOptionsPanel = new LanbeLia.Controls.Common.BPanel();
            this.ckUseReportPreview = new LanbeLia.Controls.Common.BCheckBox();
            this.gpReportPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneratingPreview)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 340);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(761, 2);
            this.bevelLine1.TabIndex = 14;
            this.bevelLine1.TabStop = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(665, 349);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.ReadOnly = false;
            this.buttonClose.Size = new System.Drawing.Size(105, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRun
            // 
            this.buttonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRun.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRun.ForeColor = System.Drawing.Color.Black;
            this.buttonRun.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRun.Location = new System.Drawing.Point(554, 349);
            this.buttonRun.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.ReadOnly = false;
            this.buttonRun.Size = new System.Drawing.Size(105, 23);
            this.buttonRun.TabIndex = 1;
            this.buttonRun.Text = "&Run Report";
            this.buttonRun.UseVisualStyleBackColor = false;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // gpReportPreview
            // 
            this.gpReportPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpReportPreview.Controls.Add(this.pbGeneratingPreview);
            this.gpReportPreview.Controls.Add(this.pbPreviewReport);
            this.gpReportPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpReportPreview.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpReportPreview.HeaderText = "Sample Report";
            this.gpReportPreview.Location = new System.Drawing.Point(3, 3);
            this.gpReportPreview.Name = "gpReportPreview";
            this.gpReportPreview.Size = new System.Drawing.Size(755, 276);
            this.gpReportPreview.TabIndex = 56;
            // 
            // pbGeneratingPreview
            // 
            this.pbGeneratingPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbGeneratingPreview.BackColor = System.Drawing.Color.Transparent;
            this.pbGeneratingPreview.Image = ((System.Drawing.Image)(resources.GetObject("pbGeneratingPreview.Image")));
            this.pbGeneratingPreview.Location = new System.Drawing.Point(220, 135);
            this.pbGeneratingPreview.Name = "pbGeneratingPreview";
            this.pbGeneratingPreview.Size = new System.Drawing.Size(318, 49);
            this.pbGeneratingPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbGeneratingPreview.TabIndex = 44;
            this.pbGeneratingPreview.TabStop = false;
            // 
            // pbPreviewReport
            // 
            this.pbPreviewReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbPreviewReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbPreviewReport.Location = new System.Drawing.Point(0, 16);
            this.pbPreviewReport.Margin = new System.Windows.Forms.Padding(4);
            this.pbPreviewReport.Name = "pbPreviewReport";
            this.pbPreviewReport.Size = new System.Drawing.Size(754, 260);
            this.pbPreviewReport.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbDelete,
            this.toolStripSeparator1,
            this.tsbEdit,
            this.toolStripSeparator3,
            this.tsbRename,
            this.toolStripSeparator2,
            this.tsbAudit,
            this.toolStripSeparator5,
            this.tsbTools});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(782, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = global::LanbeLia.ToolBarImages.AddRecord;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(87, 22);
            this.tsbAdd.Text = "&Add Report";
            this.tsbAdd.ToolTipText = "Add a new report based on the currently selected report";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = global::LanbeLia.ToolBarImages.DeleteRecord;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(98, 22);
            this.tsbDelete.Text = "&Delete Report";
            this.tsbDelete.ToolTipText = "Delete the current report";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = global::LanbeLia.ToolBarImages.edit_16x16;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(47, 22);
            this.tsbEdit.Text = "&Edit";
            this.tsbEdit.ToolTipText = "Edit the current report";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbRename
            // 
            this.tsbRename.Image = global::LanbeLia.ToolBarImages.graded_paper_16x16;
            this.tsbRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRename.Name = "tsbRename";
            this.tsbRename.Size = new System.Drawing.Size(70, 22);
            this.tsbRename.Text = "Re&name";
            this.tsbRename.ToolTipText = "Rename the current report";
            this.tsbRename.Click += new System.EventHandler(this.tsbRename_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAudit
            // 
            this.tsbAudit.Image = global::LanbeLia.ToolBarImages.audit_16x16;
            this.tsbAudit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAudit.Name = "tsbAudit";
            this.tsbAudit.Size = new System.Drawing.Size(56, 22);
            this.tsbAudit.Text = "A&udit";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTools
            // 
            this.tsbTools.AutoToolTip = false;
            this.tsbTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbImport,
            this.tsbImportFPC,
            this.tsbExport,
            this.toolStripSeparator4,
            this.tsbBackupAllUserReports,
            this.tsbRestoreAllUserReports,
            this.toolStripSeparator6,
            this.setPrinterOptionsForAllReportsToolStripMenuItem,
            this.setMarginsFontsForAllReportsToolStripMenuItem});
            this.tsbTools.Image = global::LanbeLia.ToolBarImages.tools_16x16;
            this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new System.Drawing.Size(68, 22);
            this.tsbTools.Text = "Tools";
            this.tsbTools.Click += new System.EventHandler(this.tsbTools_Click);
            // 
            // tsbImport
            // 
            this.tsbImport.Image = global::LanbeLia.ToolBarImages.impt_16x16;
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Size = new System.Drawing.Size(292, 22);
            this.tsbImport.Text = "&Import";
            this.tsbImport.Click += new System.EventHandler(this.tsbImport_Click);
            // 
            // tsbImportFPC
            // 
            this.tsbImportFPC.Image = global::LanbeLia.ToolBarImages.impt_16x16;
            this.tsbImportFPC.Name = "tsbImportFPC";
            this.tsbImportFPC.Size = new System.Drawing.Size(292, 22);
            this.tsbImportFPC.Text = "Import &FPC File (Pervasive Report Import)";
            this.tsbImportFPC.Click += new System.EventHandler(this.tsbImportFPC_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Image = global::LanbeLia.ToolBarImages.exp_16x16;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(292, 22);
            this.tsbExport.Text = "&Export";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(289, 6);
            // 
            // tsbBackupAllUserReports
            // 
            this.tsbBackupAllUserReports.Name = "tsbBackupAllUserReports";
            this.tsbBackupAllUserReports.Size = new System.Drawing.Size(292, 22);
            this.tsbBackupAllUserReports.Text = "&Backup All User Reports...";
            // 
            // tsbRestoreAllUserReports
            // 
            this.tsbRestoreAllUserReports.Name = "tsbRestoreAllUserReports";
            this.tsbRestoreAllUserReports.Size = new System.Drawing.Size(292, 22);
            this.tsbRestoreAllUserReports.Text = "&Restore All User Reports...";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(289, 6);
            // 
            // setPrinterOptionsForAllReportsToolStripMenuItem
            // 
            this.setPrinterOptionsForAllReportsToolStripMenuItem.Name = "setPrinterOptionsForAllReportsToolStripMenuItem";
            this.setPrinterOptionsForAllReportsToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.setPrinterOptionsForAllReportsToolStripMenuItem.Text = "Set Printer Options for All Reports...";
            this.setPrinterOptionsForAllReportsToolStripMenuItem.Click += new System.EventHandler(this.setPrinterOptionsForAllReportsToolStripMenuItem_Click);
            // 
            // setMarginsFontsForAllReportsToolStripMenuItem
            // 
            this.setMarginsFontsForAllReportsToolStripMenuItem.Name = "setMarginsFontsForAllReportsToolStripMenuItem";
            this.setMarginsFontsForAllReportsToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.setMarginsFontsForAllReportsToolStripMenuItem.Text = "Mass Set System Report Fonts...";
            this.setMarginsFontsForAllReportsToolStripMenuItem.Click += new System.EventHandler(this.setMarginsFontsForAllReportsToolStripMenuItem_Click);
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.gpReportPreview, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.reportOptionsPanel, 0, 0);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 29);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(761, 282);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // reportOptionsPanel
            // 
            this.reportOptionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportOptionsPanel.AutoSize = true;
            this.reportOptionsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.reportOptionsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.reportOptionsPanel.Location = new System.Drawing.Point(0, 0);
            this.reportOptionsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.reportOptionsPanel.Name = "reportOptionsPanel";
            this.reportOptionsPanel.Size = new System.Drawing.Size(1, 0);
            this.reportOptionsPanel.TabIndex = 57;
            // 
            // ckUseReportPreview
            // 
            this.ckUseReportPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckUseReportPreview.AutoSize = true;
            this.ckUseReportPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUseReportPreview.Location = new System.Drawing.Point(12, 348);
            this.ckUseReportPreview.Name = "ckUseReportPreview";
            this.ckUseReportPreview.ReadOnly = false;
            this.ckUseReportPreview.Size = new System.Drawing.Size(130, 17);
            this.ckUseReportPreview.TabIndex = 3;
            this.ckUseReportPreview.Text = "Show Sample Reports";
            this.ckUseReportPreview.UseVisualStyleBackColor = true;
            // 
            // ReportManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 381);
            this.Controls.Add(this.ckUseReportPreview);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRun);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(782, 298);
            this.Name = "ReportManagerForm";
            this.Text = "Run Reports";
            this.gpReportPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneratingPreview)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion // Windows Form Designer generated code

        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton buttonClose;
        private LanbeLia.Controls.Common.BButton buttonRun;
        private LanbeLia.Controls.GroupPanel gpReportPreview;
        private System.Windows.Forms.PictureBox pbGeneratingPreview;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbRename;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private LanbeLia.Controls.Common.BToolStripSplitButton tsbTools;
        private System.Windows.Forms.ToolStripMenuItem tsbImport;
        private System.Windows.Forms.ToolStripMenuItem tsbImportFPC;
        private System.Windows.Forms.ToolStripMenuItem tsbExport;
        private LanbeLia.Controls.Common.BReportPreviewPictureBox pbPreviewReport;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BCheckBox ckUseReportPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem setPrinterOptionsForAllReportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setMarginsFontsForAllReportsToolStripMenuItem;
        private LanbeLia.Controls.Common.BPanel reportOptionsPanel;
        private System.Windows.Forms.ToolStripButton tsbAudit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsbBackupAllUserReports;
        private System.Windows.Forms.ToolStripMenuItem tsbRestoreAllUserReports;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    }
}
