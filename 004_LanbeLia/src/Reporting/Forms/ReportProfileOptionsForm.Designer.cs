namespace LanbeLia.Reporting.Forms
{
    partial class ReportProfileOptionsForm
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
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.optionsPanel = new LanbeLia.Controls.Common.BPanel();
            this.panelEmailOptions = new LanbeLia.Controls.Common.BPanel();
            this.btnMarginFonts = new LanbeLia.Controls.Common.BButton();
            this.ckRunToSpreadsheet = new LanbeLia.Controls.Common.BCheckBox();
            this.btnEmailAddresses = new LanbeLia.Controls.Common.BButton();
            this.ckEmailAfterRun = new LanbeLia.Controls.Common.BCheckBox();
            this.panelEmailOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 346);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(426, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(363, 358);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // optionsPanel
            // 
            this.optionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsPanel.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.optionsPanel.Location = new System.Drawing.Point(12, 12);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(426, 265);
            this.optionsPanel.TabIndex = 3;
            // 
            // panelEmailOptions
            // 
            this.panelEmailOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEmailOptions.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.panelEmailOptions.Controls.Add(this.btnMarginFonts);
            this.panelEmailOptions.Controls.Add(this.ckRunToSpreadsheet);
            this.panelEmailOptions.Controls.Add(this.btnEmailAddresses);
            this.panelEmailOptions.Controls.Add(this.ckEmailAfterRun);
            this.panelEmailOptions.Location = new System.Drawing.Point(12, 283);
            this.panelEmailOptions.Name = "panelEmailOptions";
            this.panelEmailOptions.Size = new System.Drawing.Size(426, 57);
            this.panelEmailOptions.TabIndex = 4;
            // 
            // btnMarginFonts
            // 
            this.btnMarginFonts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarginFonts.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarginFonts.ForeColor = System.Drawing.Color.Black;
            this.btnMarginFonts.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarginFonts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarginFonts.ImageKey = "edit_16x16.bmp";
            this.btnMarginFonts.Location = new System.Drawing.Point(190, 30);
            this.btnMarginFonts.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.btnMarginFonts.Name = "btnMarginFonts";
            this.btnMarginFonts.ReadOnly = false;
            this.btnMarginFonts.Size = new System.Drawing.Size(114, 23);
            this.btnMarginFonts.TabIndex = 3;
            this.btnMarginFonts.Text = "&Margins/Fonts...";
            this.btnMarginFonts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMarginFonts.UseVisualStyleBackColor = false;
            this.btnMarginFonts.Click += new System.EventHandler(this.btnMarginFonts_Click);
            // 
            // ckRunToSpreadsheet
            // 
            this.ckRunToSpreadsheet.AutoSize = true;
            this.ckRunToSpreadsheet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckRunToSpreadsheet.Location = new System.Drawing.Point(190, 7);
            this.ckRunToSpreadsheet.Name = "ckRunToSpreadsheet";
            this.ckRunToSpreadsheet.ReadOnly = false;
            this.ckRunToSpreadsheet.Size = new System.Drawing.Size(160, 17);
            this.ckRunToSpreadsheet.TabIndex = 2;
            this.ckRunToSpreadsheet.Text = "Run Report To Spreadsheet";
            this.ckRunToSpreadsheet.UseVisualStyleBackColor = true;
            // 
            // btnEmailAddresses
            // 
            this.btnEmailAddresses.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnEmailAddresses.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnEmailAddresses.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmailAddresses.ForeColor = System.Drawing.Color.Black;
            this.btnEmailAddresses.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnEmailAddresses.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmailAddresses.Location = new System.Drawing.Point(19, 30);
            this.btnEmailAddresses.Name = "btnEmailAddresses";
            this.btnEmailAddresses.ReadOnly = false;
            this.btnEmailAddresses.Size = new System.Drawing.Size(142, 23);
            this.btnEmailAddresses.TabIndex = 1;
            this.btnEmailAddresses.Text = "Setup Email Addresses...";
            this.btnEmailAddresses.UseVisualStyleBackColor = false;
            // 
            // ckEmailAfterRun
            // 
            this.ckEmailAfterRun.AutoSize = true;
            this.ckEmailAfterRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckEmailAfterRun.Location = new System.Drawing.Point(3, 7);
            this.ckEmailAfterRun.Name = "ckEmailAfterRun";
            this.ckEmailAfterRun.ReadOnly = false;
            this.ckEmailAfterRun.Size = new System.Drawing.Size(172, 17);
            this.ckEmailAfterRun.TabIndex = 0;
            this.ckEmailAfterRun.Text = "Email Report After Report Run";
            this.ckEmailAfterRun.UseVisualStyleBackColor = true;
            // 
            // ReportProfileOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 393);
            this.Controls.Add(this.panelEmailOptions);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.Name = "ReportProfileOptionsForm";
            this.Text = "Report Options";
            this.panelEmailOptions.ResumeLayout(false);
            this.panelEmailOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.Common.BPanel optionsPanel;
        private LanbeLia.Controls.Common.BPanel panelEmailOptions;
        private LanbeLia.Controls.Common.BButton btnEmailAddresses;
        private LanbeLia.Controls.Common.BCheckBox ckEmailAfterRun;
        private LanbeLia.Controls.Common.BCheckBox ckRunToSpreadsheet;
        protected LanbeLia.Controls.Common.BButton btnMarginFonts;
    }
}
