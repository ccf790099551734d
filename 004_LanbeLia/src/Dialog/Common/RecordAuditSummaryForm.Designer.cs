namespace LanbeLia.Dialog.Common
{
    partial class RecordAuditSummaryForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridAuditDetails = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.id = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.DateTime = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.UserName = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.Summary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.referenceField1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.referenceField2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.referenceField3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.referenceField4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalDetails = new LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn();
            this.auditType = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.btnViewDetails = new LanbeLia.Controls.Common.BButton();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.cbDisplayOptions = new LanbeLia.Controls.Common.BComboBox();
            this.lbDisplayOption = new LanbeLia.Controls.Common.BLabel();
            this.rtTotalEntries = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bToolStrip1 = new LanbeLia.Controls.Common.BToolStrip();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridAuditDetails)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.bToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridAuditDetails
            // 
            this.gridAuditDetails.AllowCustomStyle = false;
            this.gridAuditDetails.AllowUserToAddRows = false;
            this.gridAuditDetails.AllowUserToDeleteRows = false;
            this.gridAuditDetails.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridAuditDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridAuditDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAuditDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAuditDetails.BackgroundColor = System.Drawing.Color.Silver;
            this.gridAuditDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridAuditDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAuditDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridAuditDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAuditDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.DateTime,
            this.UserName,
            this.Summary,
            this.referenceField1,
            this.referenceField2,
            this.referenceField3,
            this.referenceField4,
            this.totalDetails,
            this.auditType});
            this.gridAuditDetails.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridAuditDetails.EnableHeadersVisualStyles = false;
            this.gridAuditDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridAuditDetails.GridColor = System.Drawing.Color.Silver;
            this.gridAuditDetails.Location = new System.Drawing.Point(6, 57);
            this.gridAuditDetails.MultiSelect = false;
            this.gridAuditDetails.Name = "gridAuditDetails";
            this.gridAuditDetails.ReadOnly = true;
            this.gridAuditDetails.RowHeadersVisible = false;
            this.gridAuditDetails.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridAuditDetails.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridAuditDetails.RowTemplate.Height = 18;
            this.gridAuditDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAuditDetails.Size = new System.Drawing.Size(656, 220);
            this.gridAuditDetails.TabIndex = 10;
            this.gridAuditDetails.UseDataBindings = false;
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // DateTime
            // 
            this.DateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Firebrick;
            dataGridViewCellStyle4.Format = "g";
            dataGridViewCellStyle4.NullValue = "g";
            this.DateTime.DefaultCellStyle = dataGridViewCellStyle4;
            this.DateTime.HeaderText = "Date/Time";
            this.DateTime.Name = "DateTime";
            this.DateTime.ReadOnly = true;
            this.DateTime.Width = 125;
            // 
            // UserName
            // 
            this.UserName.FillWeight = 40F;
            this.UserName.HeaderText = "User";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // Summary
            // 
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Summary.DefaultCellStyle = dataGridViewCellStyle5;
            this.Summary.HeaderText = "Description";
            this.Summary.Name = "Summary";
            this.Summary.ReadOnly = true;
            this.Summary.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // referenceField1
            // 
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField1.DefaultCellStyle = dataGridViewCellStyle6;
            this.referenceField1.HeaderText = "referenceField1";
            this.referenceField1.Name = "referenceField1";
            this.referenceField1.ReadOnly = true;
            this.referenceField1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField1.Visible = false;
            // 
            // referenceField2
            // 
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField2.DefaultCellStyle = dataGridViewCellStyle7;
            this.referenceField2.HeaderText = "referenceField2";
            this.referenceField2.Name = "referenceField2";
            this.referenceField2.ReadOnly = true;
            this.referenceField2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField2.Visible = false;
            // 
            // referenceField3
            // 
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField3.DefaultCellStyle = dataGridViewCellStyle8;
            this.referenceField3.HeaderText = "referenceField3";
            this.referenceField3.Name = "referenceField3";
            this.referenceField3.ReadOnly = true;
            this.referenceField3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField3.Visible = false;
            // 
            // referenceField4
            // 
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField4.DefaultCellStyle = dataGridViewCellStyle9;
            this.referenceField4.HeaderText = "referenceField4";
            this.referenceField4.Name = "referenceField4";
            this.referenceField4.ReadOnly = true;
            this.referenceField4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.referenceField4.Visible = false;
            // 
            // totalDetails
            // 
            this.totalDetails.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.totalDetails.HeaderText = "Details";
            this.totalDetails.Name = "totalDetails";
            this.totalDetails.ReadOnly = true;
            this.totalDetails.UseComma = true;
            this.totalDetails.Width = 75;
            // 
            // auditType
            // 
            this.auditType.HeaderText = "Audit Type";
            this.auditType.Name = "auditType";
            this.auditType.ReadOnly = true;
            this.auditType.Visible = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(2, 338);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(687, 2);
            this.bevelLine1.TabIndex = 11;
            this.bevelLine1.TabStop = false;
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
            this.btnClose.Location = new System.Drawing.Point(605, 349);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnViewDetails
            // 
            this.btnViewDetails.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnViewDetails.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnViewDetails.Enabled = false;
            this.btnViewDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewDetails.ForeColor = System.Drawing.Color.Black;
            this.btnViewDetails.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnViewDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnViewDetails.Location = new System.Drawing.Point(6, 28);
            this.btnViewDetails.Name = "btnViewDetails";
            this.btnViewDetails.ReadOnly = false;
            this.btnViewDetails.Size = new System.Drawing.Size(96, 23);
            this.btnViewDetails.TabIndex = 13;
            this.btnViewDetails.Text = "&View Details...";
            this.btnViewDetails.UseVisualStyleBackColor = false;
            this.btnViewDetails.Click += new System.EventHandler(this.btnViewDetails_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel1.ContentColor = System.Drawing.Color.LightGray;
            this.groupPanel1.Controls.Add(this.cbDisplayOptions);
            this.groupPanel1.Controls.Add(this.lbDisplayOption);
            this.groupPanel1.Controls.Add(this.rtTotalEntries);
            this.groupPanel1.Controls.Add(this.btnViewDetails);
            this.groupPanel1.Controls.Add(this.gridAuditDetails);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel1.HeaderText = "Audit Entries";
            this.groupPanel1.Location = new System.Drawing.Point(12, 28);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.groupPanel1.ReadOnly = false;
            this.groupPanel1.ShowHeader = true;
            this.groupPanel1.Size = new System.Drawing.Size(668, 304);
            this.groupPanel1.TabIndex = 14;
            // 
            // cbDisplayOptions
            // 
            this.cbDisplayOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDisplayOptions.AssociatedLabel = this.lbDisplayOption;
            this.cbDisplayOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDisplayOptions.ForeColor = System.Drawing.Color.Green;
            this.cbDisplayOptions.FormattingEnabled = true;
            this.cbDisplayOptions.Items.AddRange(new object[] {
            "Show audit records tied to this record.",
            "List deleted records"});
            this.cbDisplayOptions.Location = new System.Drawing.Point(365, 30);
            this.cbDisplayOptions.Name = "cbDisplayOptions";
            this.cbDisplayOptions.Size = new System.Drawing.Size(297, 21);
            this.cbDisplayOptions.TabIndex = 17;
            // 
            // lbDisplayOption
            // 
            this.lbDisplayOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDisplayOption.AssociatedControl = this.cbDisplayOptions;
            this.lbDisplayOption.AutoSize = true;
            this.lbDisplayOption.BackColor = System.Drawing.Color.LightGray;
            this.lbDisplayOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDisplayOption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDisplayOption.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDisplayOption.Location = new System.Drawing.Point(279, 33);
            this.lbDisplayOption.Name = "lbDisplayOption";
            this.lbDisplayOption.Size = new System.Drawing.Size(80, 13);
            this.lbDisplayOption.TabIndex = 16;
            this.lbDisplayOption.Text = "Display Option:";
            // 
            // rtTotalEntries
            // 
            this.rtTotalEntries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rtTotalEntries.BackColor = System.Drawing.Color.LightGray;
            this.rtTotalEntries.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtTotalEntries.ForeColor = System.Drawing.Color.Navy;
            this.rtTotalEntries.Location = new System.Drawing.Point(413, 280);
            this.rtTotalEntries.Name = "rtTotalEntries";
            this.rtTotalEntries.Size = new System.Drawing.Size(249, 19);
            this.rtTotalEntries.TabIndex = 15;
            this.rtTotalEntries.Text = "Total Entries: 0";
            this.rtTotalEntries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rtTotalEntries.UseMnemonic = false;
            // 
            // bToolStrip1
            // 
            this.bToolStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrint});
            this.bToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.bToolStrip1.Name = "bToolStrip1";
            this.bToolStrip1.Size = new System.Drawing.Size(692, 25);
            this.bToolStrip1.TabIndex = 15;
            this.bToolStrip1.Text = "bToolStrip1";
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = global::LanbeLia.Resource.print_16x16;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(49, 22);
            this.tsbPrint.Text = "&Print";
            // 
            // RecordAuditSummaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 381);
            this.Controls.Add(this.bToolStrip1);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "RecordAuditSummaryForm";
            this.Text = "Record Audit Summary";
            ((System.ComponentModel.ISupportInitialize)(this.gridAuditDetails)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.bToolStrip1.ResumeLayout(false);
            this.bToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected LanbeLia.Controls.Common.BDataGridViewReadOnly gridAuditDetails;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.Common.BButton btnViewDetails;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BReadOnlyField rtTotalEntries;
        private LanbeLia.Controls.Common.BComboBox cbDisplayOptions;
        private LanbeLia.Controls.Common.BLabel lbDisplayOption;
        private Controls.Common.DataGridViewBTextBoxColumn id;
        private Controls.Common.DataGridViewBTextBoxColumn DateTime;
        private Controls.Common.DataGridViewBTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Summary;
        private System.Windows.Forms.DataGridViewTextBoxColumn referenceField1;
        private System.Windows.Forms.DataGridViewTextBoxColumn referenceField2;
        private System.Windows.Forms.DataGridViewTextBoxColumn referenceField3;
        private System.Windows.Forms.DataGridViewTextBoxColumn referenceField4;
        private Controls.Common.DataGridViewBNumberBoxColumn totalDetails;
        private Controls.Common.DataGridViewBTextBoxColumn auditType;
        private LanbeLia.Controls.Common.BToolStrip bToolStrip1;
        private System.Windows.Forms.ToolStripButton tsbPrint;

    }
}
