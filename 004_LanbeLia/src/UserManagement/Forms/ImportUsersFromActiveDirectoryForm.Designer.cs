namespace LanbeLia.UserManagement.Forms
{
    partial class ImportUsersFromActiveDirectoryForm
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
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.gbFeeInfo = new LanbeLia.Controls.Common.BWinGroupBox();
            this.tbNameFilter = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.tbUsernameFilter = new LanbeLia.Controls.Common.BTextBox();
            this.tbDomain = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.tbEmailFilter = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.tableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.label3 = new LanbeLia.Controls.Common.BLabel();
            this.label4 = new LanbeLia.Controls.Common.BLabel();
            this.panel1 = new LanbeLia.Controls.Common.BPanel();
            this.btnRemoveFromGroup = new LanbeLia.Controls.Common.BButton();
            this.btnAddToGroup = new LanbeLia.Controls.Common.BButton();
            this.gridInGroup = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.username1 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.Name1 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.email1 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.phone1 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.gridNotInGroup = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.username2 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.Name2 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.email = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.phone = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.tbDefaultPassword = new LanbeLia.Controls.Common.BTextBox();
            this.btnCreateUsers = new LanbeLia.Controls.Common.BButton();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel2.SuspendLayout();
            this.gbFeeInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotInGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(128, 682);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 679);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(992, 2);
            this.bevelLine1.TabIndex = 0;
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
            this.btnClose.Location = new System.Drawing.Point(930, 690);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupPanel2
            // 
            this.groupPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel2.Controls.Add(this.gbFeeInfo);
            this.groupPanel2.Controls.Add(this.bLabel2);
            this.groupPanel2.Controls.Add(this.bLabel1);
            this.groupPanel2.Controls.Add(this.tableLayoutPanel1);
            this.groupPanel2.Controls.Add(this.tbDefaultPassword);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Select Users to Create";
            this.groupPanel2.Location = new System.Drawing.Point(12, 12);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(993, 661);
            this.groupPanel2.TabIndex = 15;
            // 
            // gbFeeInfo
            // 
            this.gbFeeInfo.BackColor = System.Drawing.Color.LightGray;
            this.gbFeeInfo.Controls.Add(this.bLabel7);
            this.gbFeeInfo.Controls.Add(this.tbNameFilter);
            this.gbFeeInfo.Controls.Add(this.bLabel6);
            this.gbFeeInfo.Controls.Add(this.tbUsernameFilter);
            this.gbFeeInfo.Controls.Add(this.tbDomain);
            this.gbFeeInfo.Controls.Add(this.bLabel4);
            this.gbFeeInfo.Controls.Add(this.bLabel3);
            this.gbFeeInfo.Controls.Add(this.tbEmailFilter);
            this.gbFeeInfo.Controls.Add(this.bLabel5);
            this.gbFeeInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFeeInfo.Location = new System.Drawing.Point(4, 51);
            this.gbFeeInfo.Name = "gbFeeInfo";
            this.gbFeeInfo.Size = new System.Drawing.Size(972, 76);
            this.gbFeeInfo.TabIndex = 21;
            this.gbFeeInfo.TabStop = false;
            this.gbFeeInfo.Text = "Filter Options";
            // 
            // tbNameFilter
            // 
            this.tbNameFilter.BackColor = System.Drawing.SystemColors.Window;
            this.tbNameFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNameFilter.ForeColor = System.Drawing.Color.Maroon;
            this.tbNameFilter.Location = new System.Drawing.Point(82, 47);
            this.tbNameFilter.Name = "tbNameFilter";
            this.tbNameFilter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNameFilter.Size = new System.Drawing.Size(250, 21);
            this.tbNameFilter.TabIndex = 10;
            // 
            // bLabel6
            // 
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = System.Drawing.Color.LightGray;
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(343, 50);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new System.Drawing.Size(46, 13);
            this.bLabel6.TabIndex = 13;
            this.bLabel6.Text = "Domain:";
            // 
            // tbUsernameFilter
            // 
            this.tbUsernameFilter.BackColor = System.Drawing.SystemColors.Window;
            this.tbUsernameFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUsernameFilter.ForeColor = System.Drawing.Color.Maroon;
            this.tbUsernameFilter.Location = new System.Drawing.Point(82, 20);
            this.tbUsernameFilter.Name = "tbUsernameFilter";
            this.tbUsernameFilter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUsernameFilter.Size = new System.Drawing.Size(250, 21);
            this.tbUsernameFilter.TabIndex = 4;
            // 
            // tbDomain
            // 
            this.tbDomain.BackColor = System.Drawing.SystemColors.Window;
            this.tbDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDomain.ForeColor = System.Drawing.Color.Maroon;
            this.tbDomain.Location = new System.Drawing.Point(395, 47);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDomain.Size = new System.Drawing.Size(250, 21);
            this.tbDomain.TabIndex = 12;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.LightGray;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(38, 50);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(38, 13);
            this.bLabel4.TabIndex = 7;
            this.bLabel4.Text = "Name:";
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.LightGray;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(17, 23);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(59, 13);
            this.bLabel3.TabIndex = 5;
            this.bLabel3.Text = "Username:";
            // 
            // tbEmailFilter
            // 
            this.tbEmailFilter.BackColor = System.Drawing.SystemColors.Window;
            this.tbEmailFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEmailFilter.ForeColor = System.Drawing.Color.Maroon;
            this.tbEmailFilter.Location = new System.Drawing.Point(395, 20);
            this.tbEmailFilter.Name = "tbEmailFilter";
            this.tbEmailFilter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbEmailFilter.Size = new System.Drawing.Size(250, 21);
            this.tbEmailFilter.TabIndex = 11;
            // 
            // bLabel5
            // 
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.LightGray;
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(354, 23);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(35, 13);
            this.bLabel5.TabIndex = 9;
            this.bLabel5.Text = "Email:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(408, 27);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(158, 13);
            this.bLabel2.TabIndex = 3;
            this.bLabel2.Text = "(Leave empty for no password)";
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(15, 27);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(207, 13);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = "Default Password for new User Accounts:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridInGroup, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridNotInGroup, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 136);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(976, 519);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(457, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Active Directory Users (Not in Fabrikam Database)";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.LightGray;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(516, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(457, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Users to Create and add to Database";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.btnRemoveFromGroup);
            this.panel1.Controls.Add(this.btnAddToGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(466, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(44, 493);
            this.panel1.TabIndex = 4;
            // 
            // btnRemoveFromGroup
            // 
            this.btnRemoveFromGroup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoveFromGroup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnRemoveFromGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveFromGroup.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveFromGroup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnRemoveFromGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveFromGroup.Location = new System.Drawing.Point(4, 32);
            this.btnRemoveFromGroup.Name = "btnRemoveFromGroup";
            this.btnRemoveFromGroup.ReadOnly = false;
            this.btnRemoveFromGroup.Size = new System.Drawing.Size(37, 23);
            this.btnRemoveFromGroup.TabIndex = 1;
            this.btnRemoveFromGroup.Text = "<";
            this.btnRemoveFromGroup.UseVisualStyleBackColor = false;
            this.btnRemoveFromGroup.Click += new System.EventHandler(this.btnRemoveFromGroup_Click);
            // 
            // btnAddToGroup
            // 
            this.btnAddToGroup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddToGroup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnAddToGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddToGroup.ForeColor = System.Drawing.Color.Black;
            this.btnAddToGroup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAddToGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddToGroup.Location = new System.Drawing.Point(3, 3);
            this.btnAddToGroup.Name = "btnAddToGroup";
            this.btnAddToGroup.ReadOnly = false;
            this.btnAddToGroup.Size = new System.Drawing.Size(37, 23);
            this.btnAddToGroup.TabIndex = 0;
            this.btnAddToGroup.Text = ">";
            this.btnAddToGroup.UseVisualStyleBackColor = false;
            this.btnAddToGroup.Click += new System.EventHandler(this.btnAddToGroup_Click);
            // 
            // gridInGroup
            // 
            this.gridInGroup.AllowUserToAddRows = false;
            this.gridInGroup.AllowUserToDeleteRows = false;
            this.gridInGroup.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridInGroup.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridInGroup.AutoGenerateColumns = false;
            this.gridInGroup.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridInGroup.BackgroundColor = System.Drawing.Color.Silver;
            this.gridInGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridInGroup.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridInGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridInGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridInGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.username1,
            this.Name1,
            this.email1,
            this.phone1});
            this.gridInGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInGroup.EnableHeadersVisualStyles = false;
            this.gridInGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridInGroup.GridColor = System.Drawing.Color.Silver;
            this.gridInGroup.Location = new System.Drawing.Point(515, 22);
            this.gridInGroup.Margin = new System.Windows.Forms.Padding(2);
            this.gridInGroup.MultiSelect = false;
            this.gridInGroup.Name = "gridInGroup";
            this.gridInGroup.ReadOnly = true;
            this.gridInGroup.RowHeadersVisible = false;
            this.gridInGroup.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
            this.gridInGroup.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridInGroup.RowTemplate.Height = 18;
            this.gridInGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridInGroup.ShowEditingIcon = false;
            this.gridInGroup.Size = new System.Drawing.Size(459, 495);
            this.gridInGroup.TabIndex = 2;
            this.gridInGroup.UseFullCustomPainting = false;
            // 
            // username1
            // 
            this.username1.DataPropertyName = "username";
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            this.username1.DefaultCellStyle = dataGridViewCellStyle4;
            this.username1.FillWeight = 80F;
            this.username1.HeaderText = "User Name";
            this.username1.Name = "username1";
            this.username1.ReadOnly = true;
            this.username1.Width = 93;
            // 
            // Name1
            // 
            this.Name1.DataPropertyName = "name";
            this.Name1.HeaderText = "Name";
            this.Name1.Name = "Name1";
            this.Name1.ReadOnly = true;
            this.Name1.Width = 120;
            // 
            // email1
            // 
            this.email1.DataPropertyName = "email";
            this.email1.HeaderText = "E-Mail";
            this.email1.Name = "email1";
            this.email1.ReadOnly = true;
            this.email1.Width = 140;
            // 
            // phone1
            // 
            this.phone1.HeaderText = "Phone";
            this.phone1.Name = "phone1";
            this.phone1.ReadOnly = true;
            // 
            // gridNotInGroup
            // 
            this.gridNotInGroup.AllowUserToAddRows = false;
            this.gridNotInGroup.AllowUserToDeleteRows = false;
            this.gridNotInGroup.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridNotInGroup.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.gridNotInGroup.AutoGenerateColumns = false;
            this.gridNotInGroup.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridNotInGroup.BackgroundColor = System.Drawing.Color.Silver;
            this.gridNotInGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridNotInGroup.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridNotInGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.gridNotInGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNotInGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.username2,
            this.Name2,
            this.email,
            this.phone});
            this.gridNotInGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridNotInGroup.EnableHeadersVisualStyles = false;
            this.gridNotInGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridNotInGroup.GridColor = System.Drawing.Color.Silver;
            this.gridNotInGroup.Location = new System.Drawing.Point(2, 22);
            this.gridNotInGroup.Margin = new System.Windows.Forms.Padding(2);
            this.gridNotInGroup.MultiSelect = false;
            this.gridNotInGroup.Name = "gridNotInGroup";
            this.gridNotInGroup.ReadOnly = true;
            this.gridNotInGroup.RowHeadersVisible = false;
            this.gridNotInGroup.RowLineCount = 1;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Navy;
            this.gridNotInGroup.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.gridNotInGroup.RowTemplate.Height = 18;
            this.gridNotInGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridNotInGroup.ShowEditingIcon = false;
            this.gridNotInGroup.Size = new System.Drawing.Size(459, 495);
            this.gridNotInGroup.TabIndex = 3;
            this.gridNotInGroup.UseFullCustomPainting = false;
            // 
            // username2
            // 
            this.username2.DataPropertyName = "username";
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.White;
            this.username2.DefaultCellStyle = dataGridViewCellStyle8;
            this.username2.FillWeight = 80F;
            this.username2.HeaderText = "User Name";
            this.username2.Name = "username2";
            this.username2.ReadOnly = true;
            this.username2.Width = 93;
            // 
            // Name2
            // 
            this.Name2.DataPropertyName = "name";
            this.Name2.HeaderText = "Name";
            this.Name2.Name = "Name2";
            this.Name2.ReadOnly = true;
            this.Name2.Width = 120;
            // 
            // email
            // 
            this.email.DataPropertyName = "email";
            this.email.HeaderText = "E-Mail";
            this.email.Name = "email";
            this.email.ReadOnly = true;
            this.email.Width = 140;
            // 
            // phone
            // 
            this.phone.HeaderText = "Phone";
            this.phone.Name = "phone";
            this.phone.ReadOnly = true;
            // 
            // tbDefaultPassword
            // 
            this.tbDefaultPassword.BackColor = System.Drawing.SystemColors.Window;
            this.tbDefaultPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDefaultPassword.ForeColor = System.Drawing.Color.Maroon;
            this.tbDefaultPassword.Location = new System.Drawing.Point(228, 24);
            this.tbDefaultPassword.Name = "tbDefaultPassword";
            this.tbDefaultPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDefaultPassword.Size = new System.Drawing.Size(174, 21);
            this.tbDefaultPassword.TabIndex = 1;
            // 
            // btnCreateUsers
            // 
            this.btnCreateUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateUsers.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCreateUsers.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCreateUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateUsers.ForeColor = System.Drawing.Color.Black;
            this.btnCreateUsers.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCreateUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateUsers.Location = new System.Drawing.Point(775, 690);
            this.btnCreateUsers.Name = "btnCreateUsers";
            this.btnCreateUsers.ReadOnly = false;
            this.btnCreateUsers.Size = new System.Drawing.Size(149, 23);
            this.btnCreateUsers.TabIndex = 1;
            this.btnCreateUsers.Text = "Create &New Users";
            this.btnCreateUsers.UseVisualStyleBackColor = false;
            this.btnCreateUsers.Click += new System.EventHandler(this.btnCreateUsers_Click);
            // 
            // bLabel7
            // 
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.LightGray;
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(652, 50);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new System.Drawing.Size(199, 13);
            this.bLabel7.TabIndex = 14;
            this.bLabel7.Text = "(Leave blank to use the current domain)";
            // 
            // ImportUsersFromActiveDirectoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1017, 725);
            this.Controls.Add(this.btnCreateUsers);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "ImportUsersFromActiveDirectoryForm";
            this.Text = "Import Users From Active Directory";
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.btnCreateUsers, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.gbFeeInfo.ResumeLayout(false);
            this.gbFeeInfo.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotInGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.GroupPanel groupPanel2;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private Controls.Common.BTableLayoutPanel tableLayoutPanel1;
        private Controls.Common.BLabel label3;
        private Controls.Common.BLabel label4;
        private Controls.Common.BPanel panel1;
        private Controls.Common.BButton btnRemoveFromGroup;
        private Controls.Common.BButton btnAddToGroup;
        private Controls.Common.BDataGridViewReadOnly gridInGroup;
        private Controls.Common.BDataGridViewReadOnly gridNotInGroup;
        private Controls.Common.BButton btnCreateUsers;
        private Controls.Common.BLabel bLabel2;
        private Controls.Common.BLabel bLabel5;
        private Controls.Common.BLabel bLabel4;
        private Controls.Common.BLabel bLabel3;
        private Controls.Common.BTextBox tbDefaultPassword;
        private Controls.Common.BLabel bLabel6;
        private Controls.Common.BTextBox tbDomain;
        private Controls.Common.BTextBox tbEmailFilter;
        private Controls.Common.BTextBox tbNameFilter;
        private Controls.Common.BTextBox tbUsernameFilter;
        private Controls.Common.DataGridViewBTextBoxColumn username1;
        private Controls.Common.DataGridViewBTextBoxColumn Name1;
        private Controls.Common.DataGridViewBTextBoxColumn email1;
        private Controls.Common.DataGridViewBTextBoxColumn phone1;
        private Controls.Common.DataGridViewBTextBoxColumn username2;
        private Controls.Common.DataGridViewBTextBoxColumn Name2;
        private Controls.Common.DataGridViewBTextBoxColumn email;
        private Controls.Common.DataGridViewBTextBoxColumn phone;
        private Controls.Common.BWinGroupBox gbFeeInfo;
        private Controls.Common.BLabel bLabel7;
    }
}
