namespace LanbeLia.Reporting.Forms
{
    partial class ReportMarginFontsForm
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
            this.bButton1 = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.nbLeft = new LanbeLia.Controls.Common.BNumberBox();
            this.nbTop = new LanbeLia.Controls.Common.BNumberBox();
            this.nbBottom = new LanbeLia.Controls.Common.BNumberBox();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.nbRight = new LanbeLia.Controls.Common.BNumberBox();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.rbSmallSize = new LanbeLia.Controls.Common.BRadioButton();
            this.rbLargeSize = new LanbeLia.Controls.Common.BRadioButton();
            this.rbNormalSize = new LanbeLia.Controls.Common.BRadioButton();
            this.ckAlternateMargins = new LanbeLia.Controls.Common.BCheckBox();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bButton1
            // 
            this.bButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButton1.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButton1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButton1.ForeColor = System.Drawing.Color.Black;
            this.bButton1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButton1.Location = new System.Drawing.Point(410, 189);
            this.bButton1.Name = "bButton1";
            this.bButton1.ReadOnly = false;
            this.bButton1.Size = new System.Drawing.Size(75, 23);
            this.bButton1.TabIndex = 2;
            this.bButton1.Text = "&Close";
            this.bButton1.UseVisualStyleBackColor = false;
            this.bButton1.Click += new System.EventHandler(this.bButton1_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 178);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(473, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // nbLeft
            // 
            this.nbLeft.BackColor = System.Drawing.SystemColors.Window;
            this.nbLeft.DecimalPlaces = 2;
            this.nbLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbLeft.ForeColor = System.Drawing.Color.Blue;
            this.nbLeft.Location = new System.Drawing.Point(57, 26);
            this.nbLeft.Maximum = 1.7976931348623156E+306;
            this.nbLeft.Minimum = -1.7976931348623156E+306;
            this.nbLeft.Name = "nbLeft";
            this.nbLeft.Size = new System.Drawing.Size(55, 21);
            this.nbLeft.TabIndex = 0;
            this.nbLeft.Text = "0.00";
            this.nbLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbLeft.Value = 0;
            // 
            // nbTop
            // 
            this.nbTop.BackColor = System.Drawing.SystemColors.Window;
            this.nbTop.DecimalPlaces = 2;
            this.nbTop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbTop.ForeColor = System.Drawing.Color.Blue;
            this.nbTop.Location = new System.Drawing.Point(57, 53);
            this.nbTop.Maximum = 1.7976931348623156E+306;
            this.nbTop.Minimum = -1.7976931348623156E+306;
            this.nbTop.Name = "nbTop";
            this.nbTop.Size = new System.Drawing.Size(55, 21);
            this.nbTop.TabIndex = 1;
            this.nbTop.Text = "0.00";
            this.nbTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbTop.Value = 0;
            // 
            // nbBottom
            // 
            this.nbBottom.BackColor = System.Drawing.SystemColors.Window;
            this.nbBottom.DecimalPlaces = 2;
            this.nbBottom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbBottom.ForeColor = System.Drawing.Color.Blue;
            this.nbBottom.Location = new System.Drawing.Point(57, 79);
            this.nbBottom.Maximum = 1.7976931348623156E+306;
            this.nbBottom.Minimum = -1.7976931348623156E+306;
            this.nbBottom.Name = "nbBottom";
            this.nbBottom.Size = new System.Drawing.Size(55, 21);
            this.nbBottom.TabIndex = 2;
            this.nbBottom.Text = "0.00";
            this.nbBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbBottom.Value = 0;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.nbRight);
            this.groupPanel1.Controls.Add(this.bLabel4);
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Controls.Add(this.nbLeft);
            this.groupPanel1.Controls.Add(this.nbTop);
            this.groupPanel1.Controls.Add(this.nbBottom);
            this.groupPanel1.Controls.Add(this.bLabel2);
            this.groupPanel1.Controls.Add(this.bLabel3);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Margins (Inches)";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(169, 138);
            this.groupPanel1.TabIndex = 0;
            // 
            // nbRight
            // 
            this.nbRight.BackColor = System.Drawing.SystemColors.Window;
            this.nbRight.DecimalPlaces = 2;
            this.nbRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbRight.ForeColor = System.Drawing.Color.Blue;
            this.nbRight.Location = new System.Drawing.Point(57, 106);
            this.nbRight.Maximum = 1.7976931348623156E+306;
            this.nbRight.Minimum = -1.7976931348623156E+306;
            this.nbRight.Name = "nbRight";
            this.nbRight.Size = new System.Drawing.Size(55, 21);
            this.nbRight.TabIndex = 8;
            this.nbRight.Text = "0.00";
            this.nbRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbRight.Value = 0;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.LightGray;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(15, 109);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(36, 13);
            this.bLabel4.TabIndex = 9;
            this.bLabel4.Text = "Right:";
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(21, 29);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(30, 13);
            this.bLabel1.TabIndex = 5;
            this.bLabel1.Text = "Left:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(22, 56);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(29, 13);
            this.bLabel2.TabIndex = 6;
            this.bLabel2.Text = "Top:";
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.LightGray;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(6, 82);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(45, 13);
            this.bLabel3.TabIndex = 7;
            this.bLabel3.Text = "Bottom:";
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.rbSmallSize);
            this.groupPanel2.Controls.Add(this.rbLargeSize);
            this.groupPanel2.Controls.Add(this.rbNormalSize);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Report Font Size";
            this.groupPanel2.Location = new System.Drawing.Point(187, 12);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(298, 138);
            this.groupPanel2.TabIndex = 1;
            // 
            // rbSmallSize
            // 
            this.rbSmallSize.AutoSize = true;
            this.rbSmallSize.BackColor = System.Drawing.Color.Transparent;
            this.rbSmallSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSmallSize.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbSmallSize.Location = new System.Drawing.Point(6, 25);
            this.rbSmallSize.Name = "rbSmallSize";
            this.rbSmallSize.ReadOnly = false;
            this.rbSmallSize.SelectedValue = null;
            this.rbSmallSize.Size = new System.Drawing.Size(96, 17);
            this.rbSmallSize.TabIndex = 0;
            this.rbSmallSize.TabStop = true;
            this.rbSmallSize.Text = "Small Size Font";
            this.rbSmallSize.UseVisualStyleBackColor = false;
            this.rbSmallSize.Value = "Normal Size Font (Default)";
            // 
            // rbLargeSize
            // 
            this.rbLargeSize.AutoSize = true;
            this.rbLargeSize.BackColor = System.Drawing.Color.Transparent;
            this.rbLargeSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLargeSize.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbLargeSize.Location = new System.Drawing.Point(6, 71);
            this.rbLargeSize.Name = "rbLargeSize";
            this.rbLargeSize.ReadOnly = false;
            this.rbLargeSize.SelectedValue = null;
            this.rbLargeSize.Size = new System.Drawing.Size(99, 17);
            this.rbLargeSize.TabIndex = 2;
            this.rbLargeSize.TabStop = true;
            this.rbLargeSize.Text = "Large Size Font";
            this.rbLargeSize.UseVisualStyleBackColor = false;
            this.rbLargeSize.Value = "Normal Size Font (Default)";
            // 
            // rbNormalSize
            // 
            this.rbNormalSize.AutoSize = true;
            this.rbNormalSize.BackColor = System.Drawing.Color.Transparent;
            this.rbNormalSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNormalSize.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbNormalSize.Location = new System.Drawing.Point(6, 48);
            this.rbNormalSize.Name = "rbNormalSize";
            this.rbNormalSize.ReadOnly = false;
            this.rbNormalSize.SelectedValue = null;
            this.rbNormalSize.Size = new System.Drawing.Size(151, 17);
            this.rbNormalSize.TabIndex = 1;
            this.rbNormalSize.TabStop = true;
            this.rbNormalSize.Text = "Normal Size Font (Default)";
            this.rbNormalSize.UseVisualStyleBackColor = false;
            this.rbNormalSize.Value = "Normal Size Font (Default)";
            // 
            // ckAlternateMargins
            // 
            this.ckAlternateMargins.AutoSize = true;
            this.ckAlternateMargins.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckAlternateMargins.Location = new System.Drawing.Point(12, 156);
            this.ckAlternateMargins.Name = "ckAlternateMargins";
            this.ckAlternateMargins.ReadOnly = false;
            this.ckAlternateMargins.Size = new System.Drawing.Size(259, 17);
            this.ckAlternateMargins.TabIndex = 3;
            this.ckAlternateMargins.Text = "Alternate Left/Right Page Margins When Report Destination Is Printer";
            this.ckAlternateMargins.UseVisualStyleBackColor = true;
            // 
            // ReportMarginFontsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 221);
            this.Controls.Add(this.ckAlternateMargins);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bButton1);
            this.Name = "ReportMarginFontsForm";
            this.Text = "Margins/Fonts";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BButton bButton1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BNumberBox nbLeft;
        private LanbeLia.Controls.Common.BNumberBox nbTop;
        private LanbeLia.Controls.Common.BNumberBox nbBottom;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.GroupPanel groupPanel2;
        private LanbeLia.Controls.Common.BRadioButton rbLargeSize;
        private LanbeLia.Controls.Common.BRadioButton rbNormalSize;
        private LanbeLia.Controls.Common.BRadioButton rbSmallSize;
        private LanbeLia.Controls.Common.BNumberBox nbRight;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BCheckBox ckAlternateMargins;
    }
}
