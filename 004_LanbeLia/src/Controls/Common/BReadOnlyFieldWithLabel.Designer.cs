using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Common
{
    partial class BReadOnlyFieldWithLabel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gets the embedded edit control.
        /// </summary>
        public override Control EditControl
        {
            get { return this.bReadOnlyField1; }
        }

        /// <summary>
        /// Gets the associated label.
        /// </summary>
        public override BLabel AssociatedLabel
        {
            get { return this.bLabel1; }
        }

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
            this.bReadOnlyField1 = new LanbeLia.Controls.Common.BReadOnlyField();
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
            this.bTableLayoutPanel1.Controls.Add(this.bReadOnlyField1, 1, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(148, 19);
            this.bTableLayoutPanel1.TabIndex = 1;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = null;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 0);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(33, 19);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Value 1:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bReadOnlyField1
            // 
            this.bReadOnlyField1.AssociatedLabel = null;
            this.bReadOnlyField1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bReadOnlyField1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bReadOnlyField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReadOnlyField1.ForeColor = System.Drawing.Color.Navy;
            this.bReadOnlyField1.Location = new System.Drawing.Point(45, 0);
            this.bReadOnlyField1.Name = "bReadOnlyField1";
            this.bReadOnlyField1.ReadOnly = false;
            this.bReadOnlyField1.Size = new System.Drawing.Size(100, 19);
            this.bReadOnlyField1.TabIndex = 1;
            this.bReadOnlyField1.Text = "[none]";
            this.bReadOnlyField1.Underline = false;
            this.bReadOnlyField1.UseMnemonic = false;
            // 
            // BReadOnlyFieldWithLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "BReadOnlyFieldWithLabel";
            this.Size = new System.Drawing.Size(148, 19);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BTableLayoutPanel bTableLayoutPanel1;
        private BLabel bLabel1;
        private BReadOnlyField bReadOnlyField1;
    }
}
