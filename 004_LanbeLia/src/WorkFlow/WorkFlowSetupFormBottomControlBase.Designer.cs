namespace LanbeLia.WorkFlow
{
    partial class WorkFlowSetupFormBottomControlBase
    {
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

        #region Component Designer generated code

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ckDontSendEmailsToLevel = new LanbeLia.Controls.Common.BCheckBox();
            this.gridLinks = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.linkToLevel = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.overBudget = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
            this.useMinAmount = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
            this.minAmount = new LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn();
            this.useMaxAmount = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
            this.maxAmount = new LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn();
            this.advancedColumn = new LanbeLia.Controls.Common.DataGridViewBButtonColumn();
            this.gridLevelUsers = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.userName = new LanbeLia.Controls.Common.DataGridViewBLookupTextBoxColumn();
            this.department = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.tbNodeLabel = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.ckDistributionApproval = new LanbeLia.Controls.Common.BCheckBox();
            this.llDistributionSetup = new LanbeLia.Controls.Common.BLinkLabel();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.panelLevelControl = new LanbeLia.Controls.Common.BPanel();
            this.panelLevelUserControls = new LanbeLia.Controls.Common.BPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLevelUsers)).BeginInit();
            this.bTableLayoutPanel1.SuspendLayout();
            this.panelLevelControl.SuspendLayout();
            this.panelLevelUserControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckDontSendEmailsToLevel
            // 
            this.ckDontSendEmailsToLevel.AutoSize = true;
            this.ckDontSendEmailsToLevel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckDontSendEmailsToLevel.Location = new System.Drawing.Point(6, 30);
            this.ckDontSendEmailsToLevel.Name = "ckDontSendEmailsToLevel";
            this.ckDontSendEmailsToLevel.ReadOnly = false;
            this.ckDontSendEmailsToLevel.Size = new System.Drawing.Size(237, 17);
            this.ckDontSendEmailsToLevel.TabIndex = 47;
            this.ckDontSendEmailsToLevel.Text = "Don\'t Email Approvals To Users In This Level";
            this.ckDontSendEmailsToLevel.UseVisualStyleBackColor = true;
            // 
            // gridLinks
            // 
            this.gridLinks.AllowUserToAddRows = false;
            this.gridLinks.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridLinks.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLinks.BackgroundColor = System.Drawing.Color.Silver;
            this.gridLinks.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridLinks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridLinks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLinks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.linkToLevel,
            this.overBudget,
            this.useMinAmount,
            this.minAmount,
            this.useMaxAmount,
            this.maxAmount,
            this.advancedColumn});
            this.gridLinks.EnableHeadersVisualStyles = false;
            this.gridLinks.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gridLinks.GridColor = System.Drawing.Color.Silver;
            this.gridLinks.Location = new System.Drawing.Point(3, 53);
            this.gridLinks.MultiSelect = false;
            this.gridLinks.Name = "gridLinks";
            this.gridLinks.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridLinks.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridLinks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridLinks.ShowDeleteRowButton = false;
            this.gridLinks.ShowNewRowString = false;
            this.gridLinks.Size = new System.Drawing.Size(515, 162);
            this.gridLinks.TabIndex = 38;
            // 
            // linkToLevel
            // 
            this.linkToLevel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.linkToLevel.DefaultCellStyle = dataGridViewCellStyle4;
            this.linkToLevel.HeaderText = "Link To Level";
            this.linkToLevel.Name = "linkToLevel";
            this.linkToLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.linkToLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // overBudget
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = false;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.overBudget.DefaultCellStyle = dataGridViewCellStyle5;
            this.overBudget.HeaderText = "Over Budget";
            this.overBudget.Name = "overBudget";
            this.overBudget.Width = 50;
            // 
            // useMinAmount
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = false;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.useMinAmount.DefaultCellStyle = dataGridViewCellStyle6;
            this.useMinAmount.HeaderText = "More Than Filter";
            this.useMinAmount.Name = "useMinAmount";
            this.useMinAmount.Width = 70;
            // 
            // minAmount
            // 
            this.minAmount.DecimalPlaces = 2;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.minAmount.DefaultCellStyle = dataGridViewCellStyle7;
            this.minAmount.HeaderText = "More Than Amount";
            this.minAmount.Name = "minAmount";
            this.minAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.minAmount.UseComma = true;
            this.minAmount.UseDollarSign = true;
            // 
            // useMaxAmount
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = false;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.useMaxAmount.DefaultCellStyle = dataGridViewCellStyle8;
            this.useMaxAmount.HeaderText = "Less Than Filter";
            this.useMaxAmount.Name = "useMaxAmount";
            this.useMaxAmount.Width = 70;
            // 
            // maxAmount
            // 
            this.maxAmount.DecimalPlaces = 2;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.maxAmount.DefaultCellStyle = dataGridViewCellStyle9;
            this.maxAmount.HeaderText = "Less Than Amount";
            this.maxAmount.Name = "maxAmount";
            this.maxAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.maxAmount.UseComma = true;
            this.maxAmount.UseDollarSign = true;
            // 
            // advancedColumn
            // 
            this.advancedColumn.ButtonText = "*";
            this.advancedColumn.HeaderText = "Advanced";
            this.advancedColumn.Name = "advancedColumn";
            this.advancedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.advancedColumn.Width = 60;
            // 
            // gridLevelUsers
            // 
            this.gridLevelUsers.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridLevelUsers.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.gridLevelUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLevelUsers.BackgroundColor = System.Drawing.Color.Silver;
            this.gridLevelUsers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridLevelUsers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.gridLevelUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLevelUsers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userName,
            this.department});
            this.gridLevelUsers.EnableHeadersVisualStyles = false;
            this.gridLevelUsers.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gridLevelUsers.GridColor = System.Drawing.Color.Silver;
            this.gridLevelUsers.Location = new System.Drawing.Point(5, 43);
            this.gridLevelUsers.MultiSelect = false;
            this.gridLevelUsers.Name = "gridLevelUsers";
            this.gridLevelUsers.RowHeadersVisible = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            this.gridLevelUsers.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this.gridLevelUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridLevelUsers.Size = new System.Drawing.Size(234, 172);
            this.gridLevelUsers.TabIndex = 39;
            // 
            // userName
            // 
            this.userName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.userName.HeaderText = "Username";
            this.userName.Name = "userName";
            this.userName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.userName.ResultField = null;
            this.userName.TableName = null;
            // 
            // department
            // 
            this.department.HeaderText = "Department";
            this.department.Name = "department";
            this.department.Width = 85;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbNodeLabel;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 6);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(108, 13);
            this.bLabel1.TabIndex = 40;
            this.bLabel1.Text = "Selected Node Label:";
            // 
            // tbNodeLabel
            // 
            this.tbNodeLabel.AssociatedLabel = this.bLabel1;
            this.tbNodeLabel.BackColor = System.Drawing.SystemColors.Window;
            this.tbNodeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbNodeLabel.ForeColor = System.Drawing.Color.Maroon;
            this.tbNodeLabel.Location = new System.Drawing.Point(117, 3);
            this.tbNodeLabel.Name = "tbNodeLabel";
            this.tbNodeLabel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNodeLabel.Size = new System.Drawing.Size(159, 21);
            this.tbNodeLabel.TabIndex = 37;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(5, 27);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(173, 13);
            this.bLabel4.TabIndex = 46;
            this.bLabel4.Text = "(Leave blank for all administrators)";
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(5, 6);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(201, 13);
            this.bLabel3.TabIndex = 45;
            this.bLabel3.Text = "Users Who Can Approve This Level";
            // 
            // ckDistributionApproval
            // 
            this.ckDistributionApproval.AutoSize = true;
            this.ckDistributionApproval.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckDistributionApproval.Location = new System.Drawing.Point(282, 6);
            this.ckDistributionApproval.Name = "ckDistributionApproval";
            this.ckDistributionApproval.ReadOnly = false;
            this.ckDistributionApproval.Size = new System.Drawing.Size(176, 17);
            this.ckDistributionApproval.TabIndex = 49;
            this.ckDistributionApproval.Text = "Requires Distribution Approvals";
            this.ckDistributionApproval.UseVisualStyleBackColor = true;
            // 
            // llDistributionSetup
            // 
            this.llDistributionSetup.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llDistributionSetup.AutoSize = true;
            this.llDistributionSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llDistributionSetup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llDistributionSetup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llDistributionSetup.LinkColor = System.Drawing.Color.Green;
            this.llDistributionSetup.Location = new System.Drawing.Point(468, 7);
            this.llDistributionSetup.Name = "llDistributionSetup";
            this.llDistributionSetup.Size = new System.Drawing.Size(47, 13);
            this.llDistributionSetup.TabIndex = 48;
            this.llDistributionSetup.TabStop = true;
            this.llDistributionSetup.Text = "Setup...";
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.bTableLayoutPanel1.Controls.Add(this.panelLevelControl, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.panelLevelUserControls, 1, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 177F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(775, 224);
            this.bTableLayoutPanel1.TabIndex = 50;
            // 
            // panelLevelControl
            // 
            this.panelLevelControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelLevelControl.Controls.Add(this.bLabel1);
            this.panelLevelControl.Controls.Add(this.tbNodeLabel);
            this.panelLevelControl.Controls.Add(this.ckDistributionApproval);
            this.panelLevelControl.Controls.Add(this.gridLinks);
            this.panelLevelControl.Controls.Add(this.llDistributionSetup);
            this.panelLevelControl.Controls.Add(this.ckDontSendEmailsToLevel);
            this.panelLevelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLevelControl.Location = new System.Drawing.Point(3, 3);
            this.panelLevelControl.Name = "panelLevelControl";
            this.panelLevelControl.Size = new System.Drawing.Size(521, 218);
            this.panelLevelControl.TabIndex = 51;
            // 
            // panelLevelUserControls
            // 
            this.panelLevelUserControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelLevelUserControls.Controls.Add(this.bLabel3);
            this.panelLevelUserControls.Controls.Add(this.bLabel4);
            this.panelLevelUserControls.Controls.Add(this.gridLevelUsers);
            this.panelLevelUserControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLevelUserControls.Location = new System.Drawing.Point(530, 3);
            this.panelLevelUserControls.Name = "panelLevelUserControls";
            this.panelLevelUserControls.Size = new System.Drawing.Size(242, 218);
            this.panelLevelUserControls.TabIndex = 52;
            // 
            // WorkFlowSetupFormBottomControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "WorkFlowSetupFormBottomControlBase";
            this.Size = new System.Drawing.Size(775, 224);
            ((System.ComponentModel.ISupportInitialize)(this.gridLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLevelUsers)).EndInit();
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.panelLevelControl.ResumeLayout(false);
            this.panelLevelControl.PerformLayout();
            this.panelLevelUserControls.ResumeLayout(false);
            this.panelLevelUserControls.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        protected WorkFlowControlBase approvalControl;
        protected WorkFlowSetupFormBase setupForm;
        #region Declarations
        private System.ComponentModel.IContainer components;

        protected LanbeLia.Controls.Common.BCheckBox ckDontSendEmailsToLevel;
        protected LanbeLia.Controls.Common.BDataGridViewEdit gridLinks;
        protected LanbeLia.Controls.Common.DataGridViewBTextBoxColumn linkToLevel;
        protected LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn overBudget;
        protected LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn useMinAmount;
        protected LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn minAmount;
        protected LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn useMaxAmount;
        protected LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn maxAmount;
        protected LanbeLia.Controls.Common.DataGridViewBButtonColumn advancedColumn;
        protected LanbeLia.Controls.Common.BDataGridViewEdit gridLevelUsers;
        protected LanbeLia.Controls.Common.DataGridViewBLookupTextBoxColumn userName;
        protected LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn department;
        protected LanbeLia.Controls.Common.BLabel bLabel1;
        protected LanbeLia.Controls.Common.BTextBox tbNodeLabel;
        protected LanbeLia.Controls.Common.BLabel bLabel4;
        protected LanbeLia.Controls.Common.BLabel bLabel3;
        public LanbeLia.Controls.Common.BCheckBox ckDistributionApproval;
        protected LanbeLia.Controls.Common.BLinkLabel llDistributionSetup;
        protected LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        protected LanbeLia.Controls.Common.BPanel panelLevelControl;
        protected LanbeLia.Controls.Common.BPanel panelLevelUserControls;

        #endregion
    }
}
