namespace LanbeLia.Controls.Common
{
    partial class BTimeSpanTextBox
    {
        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.lbHours = new LanbeLia.Controls.Common.BLabel();
            this.lbMinutes = new LanbeLia.Controls.Common.BLabel();
            this.nbHours = new LanbeLia.Controls.Common.BNumberBox();
            this.nbMinutes = new LanbeLia.Controls.Common.BNumberBox();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 4;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.lbHours, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.lbMinutes, 3, 0);
            this.bTableLayoutPanel1.Controls.Add(this.nbHours, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.nbMinutes, 2, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(177, 26);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // lbHours
            // 
            this.lbHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbHours.AutoSize = true;
            this.lbHours.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbHours.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbHours.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHours.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbHours.Location = new System.Drawing.Point(71, 6);
            this.lbHours.Name = "lbHours";
            this.lbHours.Size = new System.Drawing.Size(13, 13);
            this.lbHours.TabIndex = 0;
            this.lbHours.Text = "h";
            this.lbHours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMinutes
            // 
            this.lbMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMinutes.AutoSize = true;
            this.lbMinutes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbMinutes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMinutes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMinutes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbMinutes.Location = new System.Drawing.Point(158, 6);
            this.lbMinutes.Name = "lbMinutes";
            this.lbMinutes.Size = new System.Drawing.Size(16, 13);
            this.lbMinutes.TabIndex = 1;
            this.lbMinutes.Text = "m";
            this.lbMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nbHours
            // 
            this.nbHours.BackColor = System.Drawing.SystemColors.Window;
            this.nbHours.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.Normal;
            this.nbHours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nbHours.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbHours.ForeColor = System.Drawing.Color.Blue;
            this.nbHours.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Integer;
            this.nbHours.Location = new System.Drawing.Point(3, 3);
            this.nbHours.Maximum = 999;
            this.nbHours.Minimum = 0;
            this.nbHours.Name = "nbHours";
            this.nbHours.Size = new System.Drawing.Size(62, 21);
            this.nbHours.TabIndex = 2;
            this.nbHours.Text = "0";
            this.nbHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbHours.Value = 0;
            this.nbHours.ValueChanged += new System.EventHandler(this.nbHours_ValueChanged);
            // 
            // nbMinutes
            // 
            this.nbMinutes.BackColor = System.Drawing.SystemColors.Window;
            this.nbMinutes.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.Normal;
            this.nbMinutes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nbMinutes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbMinutes.ForeColor = System.Drawing.Color.Blue;
            this.nbMinutes.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Integer;
            this.nbMinutes.Location = new System.Drawing.Point(90, 3);
            this.nbMinutes.Maximum = 59;
            this.nbMinutes.Minimum = 0;
            this.nbMinutes.Name = "nbMinutes";
            this.nbMinutes.Size = new System.Drawing.Size(62, 21);
            this.nbMinutes.TabIndex = 3;
            this.nbMinutes.Text = "0";
            this.nbMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbMinutes.Value = 0;
            this.nbMinutes.ValueChanged += new System.EventHandler(this.nbMinutes_ValueChanged);
            // 
            // BTimeSpanTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BTimeSpanTextBox";
            this.Size = new System.Drawing.Size(177, 26);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BLabel lbHours;
        private LanbeLia.Controls.Common.BLabel lbMinutes;
        private LanbeLia.Controls.Common.BNumberBox nbHours;
        private LanbeLia.Controls.Common.BNumberBox nbMinutes;
    }
}
