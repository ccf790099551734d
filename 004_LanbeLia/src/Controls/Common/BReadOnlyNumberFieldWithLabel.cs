/*
 * Combines a label and a read-only number field in a two-column table, where the label column
 * stretches and the field column sizes to fit. The base class reaches the parts through
 * EditControl and AssociatedLabel. Decimal places, comma use and underline pass straight through
 * to the inner field, and each setter returns early on an unchanged value. When the control is
 * created it turns off its own tab stop.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    public class BReadOnlyNumberFieldWithLabel : LanbeLia.Controls.Common.BBindableControlBase
    {
        public override Control EditControl
        {
            get
            {
                // Returns the field created in InitializeComponent, so it is null before the
                // constructor has run.
                return bReadOnlyNumberField1;
            }
        }

        public override LanbeLia.Controls.Common.BLabel AssociatedLabel
        {
            get
            {
                return bLabel1;
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public int DecimalPlaces
        {
            // Reads come straight from the inner field, which InitializeComponent starts at 0
            // decimal places with commas and underline on.
            get { return bReadOnlyNumberField1.DecimalPlaces; }
            set
            {
                if (bReadOnlyNumberField1.DecimalPlaces == value) { return; }
                bReadOnlyNumberField1.DecimalPlaces = value;
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public bool UseComma
        {
            get { return bReadOnlyNumberField1.UseComma; }
            set
            {
                if (bReadOnlyNumberField1.UseComma == value) { return; }
                bReadOnlyNumberField1.UseComma = value;
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public bool Underline
        {
            get { return bReadOnlyNumberField1.Underline; }
            set
            {
                if (bReadOnlyNumberField1.Underline == value) { return; }
                bReadOnlyNumberField1.Underline = value;
            }
        }

        public BReadOnlyNumberFieldWithLabel()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Set after base creation, so the composite control itself is skipped when tabbing.
            // The inner field's own TabIndex is set separately in InitializeComponent.
            this.TabStop = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bReadOnlyNumberField1 = new LanbeLia.Controls.Common.BReadOnlyNumberField();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.bReadOnlyNumberField1, 1, 0);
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
            this.bLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel1.AssociatedControl = this.bReadOnlyNumberField1;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 3);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(58, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Value 1:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bReadOnlyNumberField1
            // 
            this.bReadOnlyNumberField1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bReadOnlyNumberField1.AssociatedLabel = this.bLabel1;
            this.bReadOnlyNumberField1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bReadOnlyNumberField1.DecimalPlaces = 0;
            this.bReadOnlyNumberField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReadOnlyNumberField1.ForeColor = System.Drawing.Color.Blue;
            this.bReadOnlyNumberField1.Location = new System.Drawing.Point(70, 1);
            this.bReadOnlyNumberField1.Name = "bReadOnlyNumberField1";
            this.bReadOnlyNumberField1.ReadOnly = false;
            this.bReadOnlyNumberField1.Size = new System.Drawing.Size(75, 16);
            this.bReadOnlyNumberField1.TabIndex = 1;
            this.bReadOnlyNumberField1.Text = "0";
            this.bReadOnlyNumberField1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bReadOnlyNumberField1.Underline = true;
            this.bReadOnlyNumberField1.UseComma = true;
            this.bReadOnlyNumberField1.UseDollarSign = false;
            this.bReadOnlyNumberField1.UseSetDecimalCount = false;
            this.bReadOnlyNumberField1.Value = 0;
            // 
            // BReadOnlyNumberFieldWithLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "BReadOnlyNumberFieldWithLabel";
            this.Size = new System.Drawing.Size(148, 19);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// All three fields are assigned in InitializeComponent, and the table holds the label in
        /// column 0 and the field in column 1.
        /// </summary>
        private BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private BReadOnlyNumberField bReadOnlyNumberField1;
    }
}
