/*
 * Combines a label and a number box in a two-column table: the label column takes the leftover
 * width, and the box column sizes to fit its content. The table fills the whole control. The base
 * class reaches the parts through EditControl and AssociatedLabel. The numeric settings pass
 * straight through to the inner number box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    public class BNumberBoxWithLabel : LanbeLia.Controls.Common.BBindableControlBase
    {
        /// <summary>
        /// Returns the number box created in InitializeComponent, so it is null before the
        /// constructor has run.
        /// </summary>
        public override Control EditControl
        {
	        get 
	        {
                return bNumberBox1;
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
            // Each setter here returns early when the value is unchanged, so the inner box's
            // setter runs only on a real change.
            get { return bNumberBox1.DecimalPlaces; }
            set
            {
                if (bNumberBox1.DecimalPlaces == value) { return; }
                bNumberBox1.DecimalPlaces = value; 
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public double MinimumValue
        {
            // The minimum and maximum are compared as exact doubles. InitializeComponent starts
            // them at the full double range.
            get { return bNumberBox1.Minimum; }
            set
            {
                if (bNumberBox1.Minimum == value) { return; }
                bNumberBox1.Minimum = value;
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public double MaximumValue
        {
            get { return bNumberBox1.Maximum; }
            set
            {
                if (bNumberBox1.Maximum == value) { return; }
                bNumberBox1.Maximum = value;
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public bool UseComma
        {
            get { return bNumberBox1.UseComma; }
            set
            {
                if (bNumberBox1.UseComma == value) { return; }
                bNumberBox1.UseComma = value; 
            }
        }

        public BNumberBoxWithLabel()
        {
            InitializeComponent();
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
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bNumberBox1 = new LanbeLia.Controls.Common.BNumberBox();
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
            this.bTableLayoutPanel1.Controls.Add(this.bNumberBox1, 1, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(179, 21);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel1.AssociatedControl = this.bNumberBox1;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 4);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(80, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Value 1:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bNumberBox1
            // 
            this.bNumberBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bNumberBox1.AssociatedLabel = this.bLabel1;
            this.bNumberBox1.BackColor = System.Drawing.SystemColors.Window;
            this.bNumberBox1.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.ProgramDefault;
            this.bNumberBox1.DecimalPlaces = 0;
            this.bNumberBox1.EditingControlDataGridView = null;
            this.bNumberBox1.EditingControlFormattedValue = "0";
            this.bNumberBox1.EditingControlRowIndex = 0;
            this.bNumberBox1.EditingControlValueChanged = false;
            this.bNumberBox1.EmptyValueMessage = "";
            this.bNumberBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNumberBox1.ForeColor = System.Drawing.Color.Blue;
            this.bNumberBox1.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Double;
            this.bNumberBox1.Location = new System.Drawing.Point(89, 0);
            this.bNumberBox1.Margin = new System.Windows.Forms.Padding(0);
            this.bNumberBox1.Maximum = 1.7976931348623157E+308D;
            this.bNumberBox1.Minimum = -1.7976931348623157E+308D;
            this.bNumberBox1.Name = "bNumberBox1";
            this.bNumberBox1.Negative = false;
            this.bNumberBox1.NotUniqueMessage = "";
            this.bNumberBox1.RequiredField = false;
            this.bNumberBox1.RequireUnique = false;
            this.bNumberBox1.Size = new System.Drawing.Size(90, 21);
            this.bNumberBox1.TabIndex = 1;
            this.bNumberBox1.Text = "0";
            this.bNumberBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.bNumberBox1.UseBeepForError = true;
            this.bNumberBox1.UseComma = false;
            this.bNumberBox1.UseDollarSign = false;
            this.bNumberBox1.UseRealTimeValueChecking = true;
            this.bNumberBox1.UseToolTipForError = false;
            this.bNumberBox1.ValidateField = true;
            this.bNumberBox1.Value = 0;
            // 
            // BNumberBoxWithLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "BNumberBoxWithLabel";
            this.Size = new System.Drawing.Size(179, 21);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// All three fields are assigned in InitializeComponent, and the table holds the label in
        /// column 0 and the number box in column 1.
        /// </summary>
        private BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private BNumberBox bNumberBox1;
    }
}
