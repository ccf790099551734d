using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanbeLia.Reporting.Forms
{
    public class ReportSelectFontSizeForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        public MelveTor.Reporting.ReportOptionsBase.ReportFontSizeEnum FontSize
        {
            get
            {
                if (rbNormalSize.Checked)
                {
                    return MelveTor.Reporting.ReportOptionsBase.ReportFontSizeEnum.Normal;
                }
                else if (rbLargeSize.Checked)
                {
                    return MelveTor.Reporting.ReportOptionsBase.ReportFontSizeEnum.Large;
                }
                else
                {
                    return MelveTor.Reporting.ReportOptionsBase.ReportFontSizeEnum.Small;
                }

            }
        }

        public ReportSelectFontSizeForm()
        {
            InitializeComponent();
            rbNormalSize.Checked = true;
        }

		   #region Event Handlers


		   private void bButton1_Click(object sender,
            EventArgs e)
		   {
            DialogResult = DialogResult.Cancel;
            Close();
		   }

		   private void bButton2_Click(object sender,
            EventArgs e)
        {
            DialogResult = DialogResult.OK;


        }
        
        
		   #endregion



		   #region Component Designer generated code
		   /// <summary>
		   /// Clean up any resources being used.
		   /// </summary>
		   protected override void Dispose(bool disposing) {
			   if (disposing && (components != null)) {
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
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.rbLargeSize = new LanbeLia.Controls.Common.BRadioButton();
            this.rbNormalSize = new LanbeLia.Controls.Common.BRadioButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bButton1 = new LanbeLia.Controls.Common.BButton();
            this.bButton2 = new LanbeLia.Controls.Common.BButton();
            this.rbSmallFont = new LanbeLia.Controls.Common.BRadioButton();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.rbSmallFont);
            this.groupPanel2.Controls.Add(this.rbLargeSize);
            this.groupPanel2.Controls.Add(this.rbNormalSize);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Report Font Size";
            this.groupPanel2.Location = new System.Drawing.Point(12, 12);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(298, 99);
            this.groupPanel2.TabIndex = 4;
            // 
            // rbLargeSize
            // 
            this.rbLargeSize.AutoSize = true;
            this.rbLargeSize.BackColor = System.Drawing.Color.Transparent;
            this.rbLargeSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLargeSize.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbLargeSize.Location = new System.Drawing.Point(6, 70);
            this.rbLargeSize.Name = "rbLargeSize";
            this.rbLargeSize.ReadOnly = false;
            this.rbLargeSize.SelectedValue = null;
            this.rbLargeSize.Size = new System.Drawing.Size(99, 17);
            this.rbLargeSize.TabIndex = 1;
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
            this.rbNormalSize.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbNormalSize.Location = new System.Drawing.Point(6, 47);
            this.rbNormalSize.Name = "rbNormalSize";
            this.rbNormalSize.ReadOnly = false;
            this.rbNormalSize.SelectedValue = null;
            this.rbNormalSize.Size = new System.Drawing.Size(151, 17);
            this.rbNormalSize.TabIndex = 0;
            this.rbNormalSize.TabStop = true;
            this.rbNormalSize.Text = "Normal Size Font (Default)";
            this.rbNormalSize.UseVisualStyleBackColor = false;
            this.rbNormalSize.Value = "Normal Size Font (Default)";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 119);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(298, 2);
            this.bevelLine1.TabIndex = 3;
            this.bevelLine1.TabStop = false;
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
            this.bButton1.Location = new System.Drawing.Point(235, 129);
            this.bButton1.Name = "bButton1";
            this.bButton1.ReadOnly = false;
            this.bButton1.Size = new System.Drawing.Size(75, 23);
            this.bButton1.TabIndex = 5;
            this.bButton1.Text = "&Cancel";
            this.bButton1.UseVisualStyleBackColor = false;
            this.bButton1.Click += new System.EventHandler(this.bButton1_Click);
            // 
            // bButton2
            // 
            this.bButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButton2.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButton2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButton2.ForeColor = System.Drawing.Color.Black;
            this.bButton2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButton2.Location = new System.Drawing.Point(154, 129);
            this.bButton2.Name = "bButton2";
            this.bButton2.ReadOnly = false;
            this.bButton2.Size = new System.Drawing.Size(75, 23);
            this.bButton2.TabIndex = 6;
            this.bButton2.Text = "&Ok";
            this.bButton2.UseVisualStyleBackColor = false;
            this.bButton2.Click += new System.EventHandler(this.bButton2_Click);
            // 
            // rbSmallFont
            // 
            this.rbSmallFont.AutoSize = true;
            this.rbSmallFont.BackColor = System.Drawing.Color.Transparent;
            this.rbSmallFont.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSmallFont.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbSmallFont.Location = new System.Drawing.Point(6, 24);
            this.rbSmallFont.Name = "rbSmallFont";
            this.rbSmallFont.ReadOnly = false;
            this.rbSmallFont.SelectedValue = null;
            this.rbSmallFont.Size = new System.Drawing.Size(96, 17);
            this.rbSmallFont.TabIndex = 2;
            this.rbSmallFont.TabStop = true;
            this.rbSmallFont.Text = "Small Size Font";
            this.rbSmallFont.UseVisualStyleBackColor = false;
            this.rbSmallFont.Value = "Normal Size Font (Default)";
            // 
            // ReportSelectFontSizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 159);
            this.Controls.Add(this.bButton2);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bButton1);
            this.Name = "ReportSelectFontSizeForm";
            this.Text = "Set Font Size For All Reports";
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion


		LanbeLia.Controls.GroupPanel groupPanel2;
		private LanbeLia.Controls.Common.BRadioButton rbLargeSize;
		private LanbeLia.Controls.Common.BRadioButton rbNormalSize;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton bButton1;
        private LanbeLia.Controls.Common.BButton bButton2;
        private LanbeLia.Controls.Common.BRadioButton rbSmallFont;
        private System.ComponentModel.IContainer components;
        
        #endregion
    }
}
