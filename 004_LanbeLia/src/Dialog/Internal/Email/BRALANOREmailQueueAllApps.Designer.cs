namespace LanbeLia.Dialog.Internal.Email
{
    public partial class BRALANOREmailQueueAllApps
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
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.dgEmailQueue = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.application = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.dateCreated = new LanbeLia.Controls.Common.DataGridViewBDateTextBoxColumn();
            this.toAddress = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.Subject = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.instance = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.errorMessage = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.lQueueCount = new LanbeLia.Controls.Common.BLabel();
            this.dtbDateScheduledFromFilter = new LanbeLia.Controls.Common.BDateTextBox();
            this.labelDateScheduledFromFilter = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.cbApplicationName = new LanbeLia.Controls.Common.BComboBoxWithLabel();
            this.cbFilterByApplication = new LanbeLia.Controls.Common.BCheckBox();
            this.dlbDateScheduledFrom = new LanbeLia.Controls.Common.BDateLookupButton();
            this.dlbDateScheduledTo = new LanbeLia.Controls.Common.BDateLookupButton();
            this.dtbDateScheduledToFilter = new LanbeLia.Controls.Common.BDateTextBox();
            this.labelDateScheduledToFilter = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine2 = new LanbeLia.Controls.BevelLine();
            this.btnRefreshData = new LanbeLia.Controls.Common.BButton();
            this.tbEmailServiceServer = new LanbeLia.Controls.Common.BTextBox();
            this.lbEmailServer = new LanbeLia.Controls.Common.BLabel();
            this.lLoadingData = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEmailQueue)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(10, 490);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(5, 490);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(807, 2);
            this.bevelLine1.TabIndex = 15;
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
            this.btnClose.Location = new System.Drawing.Point(736, 496);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.dgEmailQueue);
            this.groupPanel2.Controls.Add(this.lQueueCount);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Email Queue";
            this.groupPanel2.Location = new System.Drawing.Point(4, 129);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(807, 352);
            this.groupPanel2.TabIndex = 17;
            // 
            // dgEmailQueue
            // 
            this.dgEmailQueue.AllowUserToAddRows = false;
            this.dgEmailQueue.AllowUserToDeleteRows = false;
            this.dgEmailQueue.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.dgEmailQueue.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgEmailQueue.AutoGenerateColumns = false;
            this.dgEmailQueue.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgEmailQueue.BackgroundColor = System.Drawing.Color.Silver;
            this.dgEmailQueue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgEmailQueue.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgEmailQueue.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgEmailQueue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgEmailQueue.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.application,
            this.dateCreated,
            this.toAddress,
            this.Subject,
            this.instance,
            this.errorMessage});
            this.dgEmailQueue.EnableHeadersVisualStyles = false;
            this.dgEmailQueue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgEmailQueue.GridColor = System.Drawing.Color.Silver;
            this.dgEmailQueue.Location = new System.Drawing.Point(7, 24);
            this.dgEmailQueue.MultiSelect = false;
            this.dgEmailQueue.Name = "dgEmailQueue";
            this.dgEmailQueue.ReadOnly = true;
            this.dgEmailQueue.RowHeadersVisible = false;
            this.dgEmailQueue.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgEmailQueue.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgEmailQueue.RowTemplate.Height = 18;
            this.dgEmailQueue.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgEmailQueue.Size = new System.Drawing.Size(794, 301);
            this.dgEmailQueue.TabIndex = 2;
            this.dgEmailQueue.UseFullCustomPainting = false;
            // 
            // application
            // 
            this.application.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.application.HeaderText = "Application";
            this.application.Name = "application";
            this.application.ReadOnly = true;
            // 
            // dateCreated
            // 
            this.dateCreated.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dateCreated.HeaderText = "Date Created";
            this.dateCreated.Name = "dateCreated";
            this.dateCreated.ReadOnly = true;
            this.dateCreated.Width = 85;
            // 
            // toAddress
            // 
            this.toAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.toAddress.HeaderText = "Email To";
            this.toAddress.Name = "toAddress";
            this.toAddress.ReadOnly = true;
            // 
            // Subject
            // 
            this.Subject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Subject.HeaderText = "Subject";
            this.Subject.Name = "Subject";
            this.Subject.ReadOnly = true;
            this.Subject.Width = 150;
            // 
            // instance
            // 
            this.instance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.instance.HeaderText = "Server + Database";
            this.instance.Name = "instance";
            this.instance.ReadOnly = true;
            this.instance.Width = 150;
            // 
            // errorMessage
            // 
            this.errorMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.errorMessage.HeaderText = "Error Message";
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.ReadOnly = true;
            // 
            // lQueueCount
            // 
            this.lQueueCount.AssociatedControl = this.dtbDateScheduledFromFilter;
            this.lQueueCount.AutoSize = true;
            this.lQueueCount.BackColor = System.Drawing.Color.LightGray;
            this.lQueueCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lQueueCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lQueueCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lQueueCount.Location = new System.Drawing.Point(634, 332);
            this.lQueueCount.Name = "lQueueCount";
            this.lQueueCount.Size = new System.Drawing.Size(111, 13);
            this.lQueueCount.TabIndex = 194;
            this.lQueueCount.Text = "Email Queue Count: 0";
            this.lQueueCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dtbDateScheduledFromFilter
            // 
            this.dtbDateScheduledFromFilter.AssociatedLabel = this.lQueueCount;
            this.dtbDateScheduledFromFilter.BackColor = System.Drawing.SystemColors.Window;
            this.dtbDateScheduledFromFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbDateScheduledFromFilter.ForeColor = System.Drawing.Color.Maroon;
            this.dtbDateScheduledFromFilter.Location = new System.Drawing.Point(174, 59);
            this.dtbDateScheduledFromFilter.Mask = "##/##/####";
            this.dtbDateScheduledFromFilter.Name = "dtbDateScheduledFromFilter";
            this.dtbDateScheduledFromFilter.PromptChar = ' ';
            this.dtbDateScheduledFromFilter.Size = new System.Drawing.Size(70, 21);
            this.dtbDateScheduledFromFilter.SkipLiterals = false;
            this.dtbDateScheduledFromFilter.TabIndex = 192;
            // 
            // labelDateScheduledFromFilter
            // 
            this.labelDateScheduledFromFilter.AssociatedControl = this.dtbDateScheduledFromFilter;
            this.labelDateScheduledFromFilter.AutoSize = true;
            this.labelDateScheduledFromFilter.BackColor = System.Drawing.Color.LightGray;
            this.labelDateScheduledFromFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDateScheduledFromFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDateScheduledFromFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDateScheduledFromFilter.Location = new System.Drawing.Point(56, 62);
            this.labelDateScheduledFromFilter.Name = "labelDateScheduledFromFilter";
            this.labelDateScheduledFromFilter.Size = new System.Drawing.Size(110, 13);
            this.labelDateScheduledFromFilter.TabIndex = 193;
            this.labelDateScheduledFromFilter.Text = "Date scheduled from:";
            this.labelDateScheduledFromFilter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.cbApplicationName);
            this.groupPanel1.Controls.Add(this.cbFilterByApplication);
            this.groupPanel1.Controls.Add(this.dlbDateScheduledFrom);
            this.groupPanel1.Controls.Add(this.dtbDateScheduledFromFilter);
            this.groupPanel1.Controls.Add(this.dlbDateScheduledTo);
            this.groupPanel1.Controls.Add(this.labelDateScheduledToFilter);
            this.groupPanel1.Controls.Add(this.labelDateScheduledFromFilter);
            this.groupPanel1.Controls.Add(this.dtbDateScheduledToFilter);
            this.groupPanel1.Controls.Add(this.bevelLine2);
            this.groupPanel1.Controls.Add(this.btnRefreshData);
            this.groupPanel1.Controls.Add(this.tbEmailServiceServer);
            this.groupPanel1.Controls.Add(this.lbEmailServer);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel1.HeaderText = "Filter";
            this.groupPanel1.Location = new System.Drawing.Point(4, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(807, 111);
            this.groupPanel1.TabIndex = 16;
            // 
            // cbApplicationName
            // 
            this.cbApplicationName.DataField = null;
            this.cbApplicationName.DataTable = null;
            this.cbApplicationName.EditControlWidth = 225;
            this.cbApplicationName.IndexBased = false;
            this.cbApplicationName.LabelText = "Application Name:";
            this.cbApplicationName.Location = new System.Drawing.Point(468, 82);
            this.cbApplicationName.Name = "cbApplicationName";
            this.cbApplicationName.Size = new System.Drawing.Size(324, 22);
            this.cbApplicationName.TabIndex = 199;
            // 
            // cbFilterByApplication
            // 
            this.cbFilterByApplication.AutoSize = true;
            this.cbFilterByApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFilterByApplication.Location = new System.Drawing.Point(468, 59);
            this.cbFilterByApplication.Name = "cbFilterByApplication";
            this.cbFilterByApplication.ReadOnly = false;
            this.cbFilterByApplication.Size = new System.Drawing.Size(119, 17);
            this.cbFilterByApplication.TabIndex = 198;
            this.cbFilterByApplication.Text = "Filter by application";
            this.cbFilterByApplication.UseVisualStyleBackColor = true;
            // 
            // dlbDateScheduledFrom
            // 
            this.dlbDateScheduledFrom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dlbDateScheduledFrom.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.dlbDateScheduledFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dlbDateScheduledFrom.ForeColor = System.Drawing.Color.Black;
            this.dlbDateScheduledFrom.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.dlbDateScheduledFrom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dlbDateScheduledFrom.Location = new System.Drawing.Point(248, 58);
            this.dlbDateScheduledFrom.Name = "dlbDateScheduledFrom";
            this.dlbDateScheduledFrom.Placement = LanbeLia.Controls.Common.CalendarLocation.AboveDateControl;
            this.dlbDateScheduledFrom.ReadOnly = false;
            this.dlbDateScheduledFrom.ResultControl = this.dtbDateScheduledFromFilter;
            this.dlbDateScheduledFrom.Size = new System.Drawing.Size(24, 23);
            this.dlbDateScheduledFrom.TabIndex = 194;
            this.dlbDateScheduledFrom.TabStop = false;
            this.dlbDateScheduledFrom.UseVisualStyleBackColor = false;
            // 
            // dlbDateScheduledTo
            // 
            this.dlbDateScheduledTo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dlbDateScheduledTo.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.dlbDateScheduledTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dlbDateScheduledTo.ForeColor = System.Drawing.Color.Black;
            this.dlbDateScheduledTo.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.dlbDateScheduledTo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dlbDateScheduledTo.Location = new System.Drawing.Point(381, 58);
            this.dlbDateScheduledTo.Name = "dlbDateScheduledTo";
            this.dlbDateScheduledTo.Placement = LanbeLia.Controls.Common.CalendarLocation.AboveDateControl;
            this.dlbDateScheduledTo.ReadOnly = false;
            this.dlbDateScheduledTo.ResultControl = this.dtbDateScheduledToFilter;
            this.dlbDateScheduledTo.Size = new System.Drawing.Size(24, 23);
            this.dlbDateScheduledTo.TabIndex = 196;
            this.dlbDateScheduledTo.TabStop = false;
            this.dlbDateScheduledTo.UseVisualStyleBackColor = false;
            // 
            // dtbDateScheduledToFilter
            // 
            this.dtbDateScheduledToFilter.AssociatedLabel = this.labelDateScheduledToFilter;
            this.dtbDateScheduledToFilter.BackColor = System.Drawing.SystemColors.Window;
            this.dtbDateScheduledToFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbDateScheduledToFilter.ForeColor = System.Drawing.Color.Maroon;
            this.dtbDateScheduledToFilter.Location = new System.Drawing.Point(307, 59);
            this.dtbDateScheduledToFilter.Mask = "##/##/####";
            this.dtbDateScheduledToFilter.Name = "dtbDateScheduledToFilter";
            this.dtbDateScheduledToFilter.PromptChar = ' ';
            this.dtbDateScheduledToFilter.Size = new System.Drawing.Size(70, 21);
            this.dtbDateScheduledToFilter.SkipLiterals = false;
            this.dtbDateScheduledToFilter.TabIndex = 195;
            // 
            // labelDateScheduledToFilter
            // 
            this.labelDateScheduledToFilter.AssociatedControl = this.dtbDateScheduledToFilter;
            this.labelDateScheduledToFilter.AutoSize = true;
            this.labelDateScheduledToFilter.BackColor = System.Drawing.Color.LightGray;
            this.labelDateScheduledToFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDateScheduledToFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDateScheduledToFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDateScheduledToFilter.Location = new System.Drawing.Point(277, 62);
            this.labelDateScheduledToFilter.Name = "labelDateScheduledToFilter";
            this.labelDateScheduledToFilter.Size = new System.Drawing.Size(23, 13);
            this.labelDateScheduledToFilter.TabIndex = 197;
            this.labelDateScheduledToFilter.Text = "To:";
            this.labelDateScheduledToFilter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bevelLine2
            // 
            this.bevelLine2.Angle = 90;
            this.bevelLine2.Location = new System.Drawing.Point(10, 51);
            this.bevelLine2.Name = "bevelLine2";
            this.bevelLine2.Size = new System.Drawing.Size(782, 2);
            this.bevelLine2.TabIndex = 191;
            this.bevelLine2.TabStop = false;
            // 
            // btnRefreshData
            // 
            this.btnRefreshData.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRefreshData.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnRefreshData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshData.ForeColor = System.Drawing.Color.Black;
            this.btnRefreshData.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnRefreshData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshData.Location = new System.Drawing.Point(647, 22);
            this.btnRefreshData.Name = "btnRefreshData";
            this.btnRefreshData.ReadOnly = false;
            this.btnRefreshData.Size = new System.Drawing.Size(145, 23);
            this.btnRefreshData.TabIndex = 0;
            this.btnRefreshData.Text = "&Refresh Data";
            this.btnRefreshData.UseVisualStyleBackColor = false;
            this.btnRefreshData.Click += new System.EventHandler(this.btnRefreshData_Click);
            // 
            // tbEmailServiceServer
            // 
            this.tbEmailServiceServer.AssociatedLabel = this.lbEmailServer;
            this.tbEmailServiceServer.BackColor = System.Drawing.SystemColors.Window;
            this.tbEmailServiceServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEmailServiceServer.ForeColor = System.Drawing.Color.Maroon;
            this.tbEmailServiceServer.IgnoreForceCaps = true;
            this.tbEmailServiceServer.Location = new System.Drawing.Point(174, 24);
            this.tbEmailServiceServer.Name = "tbEmailServiceServer";
            this.tbEmailServiceServer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbEmailServiceServer.Size = new System.Drawing.Size(312, 21);
            this.tbEmailServiceServer.TabIndex = 189;
            // 
            // lbEmailServer
            // 
            this.lbEmailServer.AssociatedControl = this.tbEmailServiceServer;
            this.lbEmailServer.AutoSize = true;
            this.lbEmailServer.BackColor = System.Drawing.Color.LightGray;
            this.lbEmailServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbEmailServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEmailServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbEmailServer.Location = new System.Drawing.Point(9, 27);
            this.lbEmailServer.Name = "lbEmailServer";
            this.lbEmailServer.Size = new System.Drawing.Size(159, 13);
            this.lbEmailServer.TabIndex = 190;
            this.lbEmailServer.Text = "Email Service Location (Server):";
            // 
            // lLoadingData
            // 
            this.lLoadingData.AutoSize = true;
            this.lLoadingData.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (232)))), ((int) (((byte) (232)))), ((int) (((byte) (232)))));
            this.lLoadingData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lLoadingData.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lLoadingData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lLoadingData.Location = new System.Drawing.Point(12, 501);
            this.lLoadingData.Name = "lLoadingData";
            this.lLoadingData.Size = new System.Drawing.Size(239, 19);
            this.lLoadingData.TabIndex = 18;
            this.lLoadingData.Text = "Loading Data, Please Wait...";
            // 
            // BRALANOREmailQueueAllApps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 531);
            this.Controls.Add(this.lLoadingData);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.btnClose);
            this.Name = "BRALANOREmailQueueAllApps";
            this.Text = "Email Queue Viewer";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.lLoadingData, 0);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEmailQueue)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.GroupPanel groupPanel2;
        private LanbeLia.Controls.Common.BDataGridViewReadOnly dgEmailQueue;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BButton btnRefreshData;
        private LanbeLia.Controls.Common.BTextBox tbEmailServiceServer;
        private LanbeLia.Controls.Common.BLabel lbEmailServer;
        private LanbeLia.Controls.Common.BDateLookupButton dlbDateScheduledFrom;
        private LanbeLia.Controls.Common.BDateTextBox dtbDateScheduledFromFilter;
        private LanbeLia.Controls.Common.BLabel labelDateScheduledFromFilter;
        private LanbeLia.Controls.Common.BDateLookupButton dlbDateScheduledTo;
        private LanbeLia.Controls.Common.BDateTextBox dtbDateScheduledToFilter;
        private LanbeLia.Controls.Common.BLabel labelDateScheduledToFilter;
        private LanbeLia.Controls.BevelLine bevelLine2;
        private LanbeLia.Controls.Common.BComboBoxWithLabel cbApplicationName;
        private LanbeLia.Controls.Common.BCheckBox cbFilterByApplication;
        private LanbeLia.Controls.Common.BLabel lLoadingData;
        private LanbeLia.Controls.Common.BLabel lQueueCount;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn application;
        private LanbeLia.Controls.Common.DataGridViewBDateTextBoxColumn dateCreated;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn toAddress;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn Subject;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn instance;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn errorMessage;
    }
}
