using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Database
{
    partial class BackupAllDatabases
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private BLabel bLabel1;
        private BReadOnlyField lbActiveDatabaseGroup;
        private BLabel bLabel3;
        public BTextBox tbFileName;
        private BButton btnBrowse;
        private BDataGridViewEdit gridDetails;
        private DataGridViewBTextBoxColumn application;
        private DataGridViewBTextBoxColumn databaseName;
        private DataGridViewBCheckBoxColumn include;
        private BLinkLabel llSelectAll;
        private BLinkLabel llSelectNone;
        private Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private BRadioButton rbBackup;
        private BRadioButton rbExportXml;
        private BRadioButton rbImportXml;
        private BLabel lblExport;
        private BLabel lblImport;
        private BTextBox tbExportZipFile;
        private BTextBox tbImportFileXml;
        private BButton btnBrowseExportXml;
        private BButton btnBrowseImportXml;
        private BCheckBox cbFTPBackToBRALANOR;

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
        /// This method is required for Windows Form Designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle60 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle61 = new System.Windows.Forms.DataGridViewCellStyle();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.lbActiveDatabaseGroup = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.tbFileName = new LanbeLia.Controls.Common.BTextBox();
            this.btnBrowse = new LanbeLia.Controls.Common.BButton();
            this.gridDetails = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.application = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.databaseName = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.include = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
            this.llSelectAll = new LanbeLia.Controls.Common.BLinkLabel();
            this.llSelectNone = new LanbeLia.Controls.Common.BLinkLabel();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.rbBackup = new LanbeLia.Controls.Common.BRadioButton();
            this.rbExportXml = new LanbeLia.Controls.Common.BRadioButton();
            this.rbImportXml = new LanbeLia.Controls.Common.BRadioButton();
            this.lblExport = new LanbeLia.Controls.Common.BLabel();
            this.lblImport = new LanbeLia.Controls.Common.BLabel();
            this.tbExportZipFile = new LanbeLia.Controls.Common.BTextBox();
            this.tbImportFileXml = new LanbeLia.Controls.Common.BTextBox();
            this.btnBrowseExportXml = new LanbeLia.Controls.Common.BButton();
            this.btnBrowseImportXml = new LanbeLia.Controls.Common.BButton();
            this.cbFTPBackToBRALANOR = new LanbeLia.Controls.Common.BCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetails)).BeginInit();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 289);
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.bTableLayoutPanel1.SetColumnSpan(this.okCancel1, 4);
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(505, 479);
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
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bTableLayoutPanel1.SetColumnSpan(this.bevelLine1, 5);
            this.bevelLine1.Location = new System.Drawing.Point(3, 471);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(678, 2);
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
            this.bLabel1.Location = new System.Drawing.Point(3, 3);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(129, 13);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = "Current Database Group:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbActiveDatabaseGroup
            // 
            this.lbActiveDatabaseGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbActiveDatabaseGroup.AutoSize = true;
            this.lbActiveDatabaseGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.SetColumnSpan(this.lbActiveDatabaseGroup, 2);
            this.lbActiveDatabaseGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbActiveDatabaseGroup.ForeColor = System.Drawing.Color.Navy;
            this.lbActiveDatabaseGroup.Location = new System.Drawing.Point(138, 3);
            this.lbActiveDatabaseGroup.Name = "lbActiveDatabaseGroup";
            this.lbActiveDatabaseGroup.Size = new System.Drawing.Size(414, 13);
            this.lbActiveDatabaseGroup.TabIndex = 3;
            this.lbActiveDatabaseGroup.Text = "City of Examples (2007)";
            this.lbActiveDatabaseGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbActiveDatabaseGroup.UseMnemonic = false;
            // 
            // bLabel3
            // 
            this.bLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(138, 364);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(87, 13);
            this.bLabel3.TabIndex = 6;
            this.bLabel3.Text = "Save Backup As:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbFileName
            // 
            this.tbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFileName.BackColor = System.Drawing.SystemColors.Window;
            this.bTableLayoutPanel1.SetColumnSpan(this.tbFileName, 2);
            this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFileName.ForeColor = System.Drawing.Color.Maroon;
            this.tbFileName.Location = new System.Drawing.Point(231, 360);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFileName.Size = new System.Drawing.Size(378, 21);
            this.tbFileName.TabIndex = 7;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(615, 359);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ReadOnly = false;
            this.btnBrowse.Size = new System.Drawing.Size(31, 23);
            this.btnBrowse.TabIndex = 8;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            // 
            // gridDetails
            // 
            this.gridDetails.AllowUserToAddRows = false;
            this.gridDetails.AllowUserToDeleteRows = false;
            this.gridDetails.AllowUserToResizeRows = false;
            dataGridViewCellStyle59.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle59;
            this.gridDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDetails.AutoGenerateColumns = false;
            this.gridDetails.BackgroundColor = System.Drawing.Color.Silver;
            this.gridDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle60.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle60.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle60.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle60.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle60;
            this.gridDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.application,
            this.databaseName,
            this.include});
            this.bTableLayoutPanel1.SetColumnSpan(this.gridDetails, 5);
            this.gridDetails.EnableHeadersVisualStyles = false;
            this.gridDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridDetails.GridColor = System.Drawing.Color.Silver;
            this.gridDetails.Location = new System.Drawing.Point(3, 22);
            this.gridDetails.MultiSelect = false;
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.RowHeadersVisible = false;
            dataGridViewCellStyle61.BackColor = System.Drawing.Color.White;
            this.gridDetails.RowsDefaultCellStyle = dataGridViewCellStyle61;
            this.gridDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridDetails.ShowDeleteRowButton = false;
            this.gridDetails.ShowNewRowString = false;
            this.gridDetails.Size = new System.Drawing.Size(678, 331);
            this.gridDetails.TabIndex = 9;
            // 
            // application
            // 
            this.application.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.application.HeaderText = "Application";
            this.application.Name = "application";
            this.application.ReadOnly = true;
            this.application.Width = 125;
            // 
            // databaseName
            // 
            this.databaseName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.databaseName.HeaderText = "Database";
            this.databaseName.Name = "databaseName";
            this.databaseName.ReadOnly = true;
            // 
            // include
            // 
            this.include.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.include.HeaderText = "Include";
            this.include.Name = "include";
            this.include.Width = 50;
            // 
            // llSelectAll
            // 
            this.llSelectAll.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.llSelectAll.AutoSize = true;
            this.llSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llSelectAll.ForeColor = System.Drawing.Color.Blue;
            this.llSelectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llSelectAll.LinkColor = System.Drawing.Color.Green;
            this.llSelectAll.Location = new System.Drawing.Point(558, 3);
            this.llSelectAll.Name = "llSelectAll";
            this.llSelectAll.Size = new System.Drawing.Size(51, 13);
            this.llSelectAll.TabIndex = 10;
            this.llSelectAll.TabStop = true;
            this.llSelectAll.Text = "Select All";
            // 
            // llSelectNone
            // 
            this.llSelectNone.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llSelectNone.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.llSelectNone.AutoSize = true;
            this.llSelectNone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llSelectNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llSelectNone.ForeColor = System.Drawing.Color.Blue;
            this.llSelectNone.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llSelectNone.LinkColor = System.Drawing.Color.Green;
            this.llSelectNone.Location = new System.Drawing.Point(615, 3);
            this.llSelectNone.Name = "llSelectNone";
            this.llSelectNone.Size = new System.Drawing.Size(66, 13);
            this.llSelectNone.TabIndex = 11;
            this.llSelectNone.TabStop = true;
            this.llSelectNone.Text = "Select None";
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 5;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.llSelectNone, 4, 0);
            this.bTableLayoutPanel1.Controls.Add(this.llSelectAll, 3, 0);
            this.bTableLayoutPanel1.Controls.Add(this.bevelLine1, 0, 7);
            this.bTableLayoutPanel1.Controls.Add(this.okCancel1, 1, 8);
            this.bTableLayoutPanel1.Controls.Add(this.btnBrowse, 4, 2);
            this.bTableLayoutPanel1.Controls.Add(this.lbActiveDatabaseGroup, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.tbFileName, 2, 2);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel3, 1, 2);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.gridDetails, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.rbBackup, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.rbExportXml, 0, 5);
            this.bTableLayoutPanel1.Controls.Add(this.rbImportXml, 0, 6);
            this.bTableLayoutPanel1.Controls.Add(this.lblExport, 1, 5);
            this.bTableLayoutPanel1.Controls.Add(this.lblImport, 1, 6);
            this.bTableLayoutPanel1.Controls.Add(this.tbExportZipFile, 2, 5);
            this.bTableLayoutPanel1.Controls.Add(this.tbImportFileXml, 2, 6);
            this.bTableLayoutPanel1.Controls.Add(this.btnBrowseExportXml, 4, 5);
            this.bTableLayoutPanel1.Controls.Add(this.btnBrowseImportXml, 4, 6);
            this.bTableLayoutPanel1.Controls.Add(this.cbFTPBackToBRALANOR, 2, 4);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(8, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 9;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(684, 507);
            this.bTableLayoutPanel1.TabIndex = 12;
            // 
            // rbBackup
            // 
            this.rbBackup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbBackup.AutoSize = true;
            this.rbBackup.BackColor = System.Drawing.Color.Transparent;
            this.rbBackup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBackup.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbBackup.Location = new System.Drawing.Point(3, 362);
            this.rbBackup.Name = "rbBackup";
            this.rbBackup.ReadOnly = false;
            this.rbBackup.SelectedValue = null;
            this.rbBackup.Size = new System.Drawing.Size(113, 17);
            this.rbBackup.TabIndex = 12;
            this.rbBackup.TabStop = true;
            this.rbBackup.Text = "Backup Databases";
            this.rbBackup.UseVisualStyleBackColor = false;
            this.rbBackup.Value = "Back Up Databases";
            // 
            // rbExportXml
            // 
            this.rbExportXml.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbExportXml.AutoSize = true;
            this.rbExportXml.BackColor = System.Drawing.Color.Transparent;
            this.rbExportXml.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbExportXml.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbExportXml.Location = new System.Drawing.Point(3, 416);
            this.rbExportXml.Name = "rbExportXml";
            this.rbExportXml.ReadOnly = false;
            this.rbExportXml.SelectedValue = null;
            this.rbExportXml.Size = new System.Drawing.Size(121, 17);
            this.rbExportXml.TabIndex = 13;
            this.rbExportXml.TabStop = true;
            this.rbExportXml.Text = "Export App Settings";
            this.rbExportXml.UseVisualStyleBackColor = false;
            this.rbExportXml.Value = "Export App Settings";
            // 
            // rbImportXml
            // 
            this.rbImportXml.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbImportXml.AutoSize = true;
            this.rbImportXml.BackColor = System.Drawing.Color.Transparent;
            this.rbImportXml.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbImportXml.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbImportXml.Location = new System.Drawing.Point(3, 445);
            this.rbImportXml.Name = "rbImportXml";
            this.rbImportXml.ReadOnly = false;
            this.rbImportXml.SelectedValue = null;
            this.rbImportXml.Size = new System.Drawing.Size(121, 17);
            this.rbImportXml.TabIndex = 14;
            this.rbImportXml.TabStop = true;
            this.rbImportXml.Text = "Import App Settings";
            this.rbImportXml.UseVisualStyleBackColor = false;
            this.rbImportXml.Value = "Import App Settings";
            // 
            // lblExport
            // 
            this.lblExport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblExport.AutoSize = true;
            this.lblExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblExport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExport.Location = new System.Drawing.Point(163, 418);
            this.lblExport.Name = "lblExport";
            this.lblExport.Size = new System.Drawing.Size(62, 13);
            this.lblExport.TabIndex = 15;
            this.lblExport.Text = "Export File:";
            // 
            // lblImport
            // 
            this.lblImport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblImport.AutoSize = true;
            this.lblImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblImport.Location = new System.Drawing.Point(163, 447);
            this.lblImport.Name = "lblImport";
            this.lblImport.Size = new System.Drawing.Size(62, 13);
            this.lblImport.TabIndex = 16;
            this.lblImport.Text = "Import File:";
            // 
            // tbExportZipFile
            // 
            this.tbExportZipFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExportZipFile.BackColor = System.Drawing.SystemColors.Window;
            this.bTableLayoutPanel1.SetColumnSpan(this.tbExportZipFile, 2);
            this.tbExportZipFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExportZipFile.ForeColor = System.Drawing.Color.Maroon;
            this.tbExportZipFile.Location = new System.Drawing.Point(231, 414);
            this.tbExportZipFile.Name = "tbExportZipFile";
            this.tbExportZipFile.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbExportZipFile.Size = new System.Drawing.Size(378, 21);
            this.tbExportZipFile.TabIndex = 17;
            // 
            // tbImportFileXml
            // 
            this.tbImportFileXml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbImportFileXml.BackColor = System.Drawing.SystemColors.Window;
            this.bTableLayoutPanel1.SetColumnSpan(this.tbImportFileXml, 2);
            this.tbImportFileXml.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbImportFileXml.ForeColor = System.Drawing.Color.Maroon;
            this.tbImportFileXml.Location = new System.Drawing.Point(231, 443);
            this.tbImportFileXml.Name = "tbImportFileXml";
            this.tbImportFileXml.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbImportFileXml.Size = new System.Drawing.Size(378, 21);
            this.tbImportFileXml.TabIndex = 18;
            // 
            // btnBrowseExportXml
            // 
            this.btnBrowseExportXml.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowseExportXml.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBrowseExportXml.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseExportXml.ForeColor = System.Drawing.Color.Black;
            this.btnBrowseExportXml.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBrowseExportXml.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowseExportXml.Location = new System.Drawing.Point(615, 413);
            this.btnBrowseExportXml.Name = "btnBrowseExportXml";
            this.btnBrowseExportXml.ReadOnly = false;
            this.btnBrowseExportXml.Size = new System.Drawing.Size(31, 23);
            this.btnBrowseExportXml.TabIndex = 19;
            this.btnBrowseExportXml.Text = "...";
            this.btnBrowseExportXml.UseVisualStyleBackColor = false;
            // 
            // btnBrowseImportXml
            // 
            this.btnBrowseImportXml.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowseImportXml.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBrowseImportXml.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseImportXml.ForeColor = System.Drawing.Color.Black;
            this.btnBrowseImportXml.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBrowseImportXml.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowseImportXml.Location = new System.Drawing.Point(615, 442);
            this.btnBrowseImportXml.Name = "btnBrowseImportXml";
            this.btnBrowseImportXml.ReadOnly = false;
            this.btnBrowseImportXml.Size = new System.Drawing.Size(31, 23);
            this.btnBrowseImportXml.TabIndex = 20;
            this.btnBrowseImportXml.Text = "...";
            this.btnBrowseImportXml.UseVisualStyleBackColor = false;
            // 
            // cbFTPBackToBRALANOR
            // 
            this.cbFTPBackToBRALANOR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbFTPBackToBRALANOR.AutoSize = true;
            this.cbFTPBackToBRALANOR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFTPBackToBRALANOR.Location = new System.Drawing.Point(231, 389);
            this.cbFTPBackToBRALANOR.Name = "cbFTPBackToBRALANOR";
            this.cbFTPBackToBRALANOR.ReadOnly = false;
            this.cbFTPBackToBRALANOR.Size = new System.Drawing.Size(213, 17);
            this.cbFTPBackToBRALANOR.TabIndex = 21;
            this.cbFTPBackToBRALANOR.Text = "Upload / FTP Backup to Fabrikam Support";
            this.cbFTPBackToBRALANOR.UseVisualStyleBackColor = true;
            // 
            // BackupAllDatabases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSyncApplicationSettings = true;
            this.ClientSize = new System.Drawing.Size(704, 549);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "BackupAllDatabases";
            this.Text = "Select Databases To Backup";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetails)).EndInit();
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
