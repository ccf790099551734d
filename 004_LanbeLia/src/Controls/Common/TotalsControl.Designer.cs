namespace LanbeLia.Controls.Common
{
    partial class TotalsControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new BTableLayoutPanel();
            this.rtTotal = new BReadOnlyNumberField();
            this.lbTotalLabel = new BLabel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rtTotal, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lbTotalLabel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(185, 19);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // rtTotal
            // 
            this.rtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtTotal.AssociatedLabel = null;
            this.rtTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtTotal.DecimalPlaces = 0;
            this.rtTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtTotal.ForeColor = System.Drawing.Color.Blue;
            this.rtTotal.Location = new System.Drawing.Point(132, 3);
            this.rtTotal.Name = "rtTotal";
            this.rtTotal.ReadOnly = false;
            this.rtTotal.Size = new System.Drawing.Size(50, 13);
            this.rtTotal.TabIndex = 0;
            this.rtTotal.Text = "0";
            this.rtTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rtTotal.Underline = false;
            this.rtTotal.UseComma = true;
            this.rtTotal.UseDollarSign = false;
            this.rtTotal.UseSetDecimalCount = false;
            this.rtTotal.Value = 0D;
            // 
            // lbTotalLabel
            // 
            this.lbTotalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTotalLabel.AssociatedControl = null;
            this.lbTotalLabel.AutoSize = true;
            this.lbTotalLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbTotalLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbTotalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTotalLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbTotalLabel.Location = new System.Drawing.Point(3, 3);
            this.lbTotalLabel.Name = "lbTotalLabel";
            this.lbTotalLabel.ReadOnly = false;
            this.lbTotalLabel.RequiredField = false;
            this.lbTotalLabel.Size = new System.Drawing.Size(123, 13);
            this.lbTotalLabel.TabIndex = 1;
            this.lbTotalLabel.Text = "Total:";
            this.lbTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TotalsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TotalsControl";
            this.Size = new System.Drawing.Size(185, 19);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BTableLayoutPanel tableLayoutPanel;
        private BLabel lbTotalLabel;
        private BReadOnlyNumberField rtTotal;
    }
}
