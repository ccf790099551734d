using System.Windows.Forms;
using LanbeLia.Controls.Base;
namespace LanbeLia.Controls.Common
{
    partial class BTimeTextBoxWithLabel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bTableLayoutPanel1 = new BTableLayoutPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bTimeTextBox1 = new LanbeLia.Controls.Common.BTimeTextBox();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.bTimeTextBox1, 1, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(231, 21);
            this.bTableLayoutPanel1.TabIndex = 1;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel1.AssociatedControl = this.bTimeTextBox1;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 4);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(122, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Value 1:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bTimeTextBox1
            // 
            this.bTimeTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bTimeTextBox1.AssociatedLabel = this.bLabel1;
            this.bTimeTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.bTimeTextBox1.DateTime = null;
            this.bTimeTextBox1.DateTimeNotNull = new System.DateTime(((long)(0)));
            this.bTimeTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTimeTextBox1.ForeColor = System.Drawing.Color.Maroon;
            this.bTimeTextBox1.Location = new System.Drawing.Point(131, 0);
            this.bTimeTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.bTimeTextBox1.Mask = "90:00 >LL";
            this.bTimeTextBox1.Name = "bTimeTextBox1";
            this.bTimeTextBox1.PromptChar = ' ';
            this.bTimeTextBox1.Size = new System.Drawing.Size(100, 21);
            this.bTimeTextBox1.SkipLiterals = false;
            this.bTimeTextBox1.TabIndex = 1;
            // 
            // BTimeTextBoxWithLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "BTimeTextBoxWithLabel";
            this.Size = new System.Drawing.Size(231, 21);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BTableLayoutPanel bTableLayoutPanel1;
        private BLabel bLabel1;
        private BTimeTextBox bTimeTextBox1;
    }
}
