using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveTor;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A control for combining a label and a MaskedTextBox
    /// </summary>
    public class BMultiMaskedTextBoxWithLabel : BBindableControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private BTableLayoutPanel bTableLayoutPanel1;
        private BLabel bLabel1;
        private BMultiMaskedTextBox bMultiMaskedTextBox1;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            bTableLayoutPanel1 = new BTableLayoutPanel();
            bLabel1 = new BLabel();
            bMultiMaskedTextBox1 = new BMultiMaskedTextBox();
            bTableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            bTableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
            bTableLayoutPanel1.ColumnCount = 2;
            bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            bTableLayoutPanel1.Controls.Add(bLabel1, 0, 0);
            bTableLayoutPanel1.Controls.Add(bMultiMaskedTextBox1, 1, 0);
            bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            bTableLayoutPanel1.RowCount = 1;
            bTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            bTableLayoutPanel1.Size = new System.Drawing.Size(224, 21);
            bTableLayoutPanel1.TabIndex = 1;
            // 
            // bLabel1
            // 
            bLabel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                              | AnchorStyles.Right)));
            bLabel1.AssociatedControl = bMultiMaskedTextBox1;
            bLabel1.AutoSize = true;
            bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            bLabel1.Location = new System.Drawing.Point(3, 4);
            bLabel1.Margin = new System.Windows.Forms.Padding(3, 4, 6, 0);
            bLabel1.Name = "bLabel1";
            bLabel1.Size = new System.Drawing.Size(115, 13);
            bLabel1.TabIndex = 0;
            bLabel1.Text = "Value 1:";
            bLabel1.TextAlign = ContentAlignment.TopRight;
            // 
            // bMultiMaskedTextBox1
            // 
            bMultiMaskedTextBox1.AssociatedLabel = bLabel1;
            bMultiMaskedTextBox1.BackColor = System.Drawing.SystemColors.Window;
            bMultiMaskedTextBox1.Dock = DockStyle.Fill;
            bMultiMaskedTextBox1.Font = new System.Drawing.Font("Tahoma",
                                                                8.25F,
                                                                System.Drawing.FontStyle.Regular,
                                                                System.Drawing.GraphicsUnit.Point,
                                                                0);
            bMultiMaskedTextBox1.ForeColor = System.Drawing.Color.Maroon;
            bMultiMaskedTextBox1.Location = new System.Drawing.Point(124, 0);
            bMultiMaskedTextBox1.Margin = new System.Windows.Forms.Padding(0);
            bMultiMaskedTextBox1.MaskList = new string[0];
            bMultiMaskedTextBox1.Name = "bMultiMaskedTextBox1";
            bMultiMaskedTextBox1.PromptChar = ' ';
            bMultiMaskedTextBox1.Size = new System.Drawing.Size(100, 21);
            bMultiMaskedTextBox1.SkipLiterals = false;
            bMultiMaskedTextBox1.TabIndex = 1;
            // 
            // BMultiMaskedTextBoxWithLabel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(bTableLayoutPanel1);
            Name = "BMultiMaskedTextBoxWithLabel";
            Size = new System.Drawing.Size(224, 21);
            bTableLayoutPanel1.ResumeLayout(false);
            bTableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        public override Control EditControl
        {
            get { return bMultiMaskedTextBox1; }
        }

        public override BLabel AssociatedLabel 
        { 
            get { return bLabel1; } 
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BMultiMaskedTextBoxWithLabel()
        {
            InitializeComponent();
        }
    }
}
