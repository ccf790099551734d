namespace LanbeLia.WorkFlow
{
    partial class WorkFlowDenialOptionsForm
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

        private void InitializeComponent()
        {
            this.rbDeny = new LanbeLia.Controls.Common.BRadioButton();
            this.rbPrevious = new LanbeLia.Controls.Common.BRadioButton();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.tbBriefReason = new LanbeLia.Controls.Common.BTextBox();
            this.tbNotes = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.tableLayoutPanel = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bPanel2 = new LanbeLia.Controls.Common.BPanel();
            this.panelOptions = new LanbeLia.Controls.Common.BPanel();
            this.comboPreviousLevel = new LanbeLia.Controls.Common.BComboBox();
            this.tableLayoutPanel.SuspendLayout();
            this.bPanel2.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbDeny
            // 
            this.rbDeny.AutoSize = true;
            this.rbDeny.BackColor = System.Drawing.Color.Transparent;
            this.rbDeny.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDeny.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbDeny.Location = new System.Drawing.Point(3, 3);
            this.rbDeny.Name = "rbDeny";
            this.rbDeny.ReadOnly = false;
            this.rbDeny.SelectedValue = null;
            this.rbDeny.Size = new System.Drawing.Size(157, 17);
            this.rbDeny.TabIndex = 0;
            this.rbDeny.TabStop = true;
            this.rbDeny.Text = "Permanently Cancel Record";
            this.rbDeny.UseVisualStyleBackColor = false;
            this.rbDeny.Value = "Permanently Cancel Requisition";
            // 
            // rbPrevious
            // 
            this.rbPrevious.AutoSize = true;
            this.rbPrevious.BackColor = System.Drawing.Color.Transparent;
            this.rbPrevious.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPrevious.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbPrevious.Location = new System.Drawing.Point(3, 26);
            this.rbPrevious.Name = "rbPrevious";
            this.rbPrevious.ReadOnly = false;
            this.rbPrevious.SelectedValue = null;
            this.rbPrevious.Size = new System.Drawing.Size(171, 17);
            this.rbPrevious.TabIndex = 1;
            this.rbPrevious.TabStop = true;
            this.rbPrevious.Text = "Send Back To A Previous Level";
            this.rbPrevious.UseVisualStyleBackColor = false;
            this.rbPrevious.Value = "bRadioButton1";
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(323, 414);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 4;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 406);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(487, 2);
            this.bevelLine1.TabIndex = 5;
            this.bevelLine1.TabStop = false;
            // 
            // tbBriefReason
            // 
            this.tbBriefReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBriefReason.BackColor = System.Drawing.SystemColors.Window;
            this.tbBriefReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbBriefReason.ForeColor = System.Drawing.Color.Maroon;
            this.tbBriefReason.Location = new System.Drawing.Point(3, 19);
            this.tbBriefReason.Name = "tbBriefReason";
            this.tbBriefReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbBriefReason.Size = new System.Drawing.Size(475, 21);
            this.tbBriefReason.TabIndex = 0;
            // 
            // tbNotes
            // 
            this.tbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotes.BackColor = System.Drawing.SystemColors.Window;
            this.tbNotes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNotes.ForeColor = System.Drawing.Color.Maroon;
            this.tbNotes.Location = new System.Drawing.Point(3, 60);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotes.Size = new System.Drawing.Size(475, 233);
            this.tbNotes.TabIndex = 1;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 3);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(72, 13);
            this.bLabel1.TabIndex = 9;
            this.bLabel1.Text = "Brief Reason:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(3, 44);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(39, 13);
            this.bLabel2.TabIndex = 10;
            this.bLabel2.Text = "Notes:";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.bPanel2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panelOptions, 0, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(487, 387);
            this.tableLayoutPanel.TabIndex = 11;
            // 
            // bPanel2
            // 
            this.bPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel2.Controls.Add(this.bLabel1);
            this.bPanel2.Controls.Add(this.bLabel2);
            this.bPanel2.Controls.Add(this.tbBriefReason);
            this.bPanel2.Controls.Add(this.tbNotes);
            this.bPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel2.Location = new System.Drawing.Point(3, 86);
            this.bPanel2.Name = "bPanel2";
            this.bPanel2.Size = new System.Drawing.Size(481, 298);
            this.bPanel2.TabIndex = 1;
            // 
            // panelOptions
            // 
            this.panelOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelOptions.Controls.Add(this.comboPreviousLevel);
            this.panelOptions.Controls.Add(this.rbDeny);
            this.panelOptions.Controls.Add(this.rbPrevious);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOptions.Location = new System.Drawing.Point(3, 3);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(481, 77);
            this.panelOptions.TabIndex = 0;
            // 
            // comboPreviousLevel
            // 
            this.comboPreviousLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreviousLevel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboPreviousLevel.ForeColor = System.Drawing.Color.Green;
            this.comboPreviousLevel.FormattingEnabled = true;
            this.comboPreviousLevel.Location = new System.Drawing.Point(23, 49);
            this.comboPreviousLevel.Name = "comboPreviousLevel";
            this.comboPreviousLevel.Size = new System.Drawing.Size(241, 21);
            this.comboPreviousLevel.TabIndex = 3;
            // 
            // WorkFlowDenialOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 451);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "WorkFlowDenialOptionsForm";
            this.Text = "Deny Options";
            this.tableLayoutPanel.ResumeLayout(false);
            this.bPanel2.ResumeLayout(false);
            this.bPanel2.PerformLayout();
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private LanbeLia.Controls.Common.BRadioButton rbDeny;
        private LanbeLia.Controls.Common.BRadioButton rbPrevious;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BTextBox tbBriefReason;
        private LanbeLia.Controls.Common.BTextBox tbNotes;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BTableLayoutPanel tableLayoutPanel;
        private LanbeLia.Controls.Common.BPanel bPanel2;
        private LanbeLia.Controls.Common.BPanel panelOptions;
        private LanbeLia.Controls.Common.BComboBox comboPreviousLevel;
    }
}
