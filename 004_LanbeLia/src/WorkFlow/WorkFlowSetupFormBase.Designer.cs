namespace LanbeLia.WorkFlow
{
    partial class WorkFlowSetupFormBase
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
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bPanel2 = new LanbeLia.Controls.Common.BPanel();
            this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
            this.btnAdvanced = new LanbeLia.Controls.Common.BButton();
            this.bPanel3 = new LanbeLia.Controls.Common.BPanel();
            this.btnPrint = new LanbeLia.Controls.Common.BButton();
            this.bTableLayoutPanel1.SuspendLayout();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 513);
            this.panelSaveCancel.Size = new System.Drawing.Size(792, 49);
            this.panelSaveCancel.TabIndex = 0;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.bPanel2, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.bPanel1, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.bPanel3, 0, 0);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(792, 512);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // bPanel2
            // 
            this.bPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel2.Location = new System.Drawing.Point(3, 295);
            this.bPanel2.Name = "bPanel2";
            this.bPanel2.Size = new System.Drawing.Size(786, 214);
            this.bPanel2.TabIndex = 0;
            // 
            // bPanel1
            // 
            this.bPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel1.Controls.Add(this.btnAdvanced);
            this.bPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel1.Location = new System.Drawing.Point(3, 74);
            this.bPanel1.Name = "bPanel1";
            this.bPanel1.Size = new System.Drawing.Size(786, 215);
            this.bPanel1.TabIndex = 0;
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdvanced.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnAdvanced.DontAdvanceControlOnClick = true;
            this.btnAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced.Location = new System.Drawing.Point(696, -1);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.ReadOnly = false;
            this.btnAdvanced.Size = new System.Drawing.Size(87, 23);
            this.btnAdvanced.TabIndex = 3;
            this.btnAdvanced.Text = "Ad&vanced...";
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // bPanel3
            // 
            this.bPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel3.Location = new System.Drawing.Point(3, 3);
            this.bPanel3.Name = "bPanel3";
            this.bPanel3.Size = new System.Drawing.Size(786, 65);
            this.bPanel3.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrint.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnPrint.DontAdvanceControlOnClick = true;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(104, 526);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReadOnly = false;
            this.btnPrint.Size = new System.Drawing.Size(92, 23);
            this.btnPrint.TabIndex = 9;
            this.btnPrint.Text = "&Print Groups...";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // WorkFlowSetupFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 562);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(800, 575);
            this.Name = "WorkFlowSetupFormBase";
            this.ShowAuditButton = true;
            this.Text = "Approval Level Setup";
            this.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        protected LanbeLia.Controls.Common.BPanel bPanel1;
        protected LanbeLia.WorkFlow.WorkFlowControlBase approvalControl;
        protected LanbeLia.Controls.Common.BPanel bPanel3;
        protected LanbeLia.Controls.Common.BPanel bPanel2;
        public System.Windows.Forms.BindingSource BindingSourceLevel = new System.Windows.Forms.BindingSource();
        public System.Windows.Forms.BindingSource BindingSourceLink = new System.Windows.Forms.BindingSource();
        public System.Windows.Forms.BindingSource BindingSourceGroup = new System.Windows.Forms.BindingSource();
        protected LanbeLia.Controls.Common.BButton btnAdvanced;
        protected LanbeLia.Controls.Common.BButton btnPrint;
    }
}
