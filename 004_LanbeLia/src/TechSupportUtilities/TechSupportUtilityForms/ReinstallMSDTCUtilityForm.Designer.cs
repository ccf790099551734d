namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    partial class ReinstallMSDTCUtilityForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReinstallMSDTCUtilityForm));
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.llStep1 = new LanbeLia.Controls.Common.BLinkLabel();
            this.llStep2 = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.llStep3 = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.llStep4 = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel9 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel10 = new LanbeLia.Controls.Common.BLabel();
            this.llDiagnostics = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel11 = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 122);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(613, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(449, 130);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 5;
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(613, 34);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = resources.GetString("bLabel1.Text");
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 15F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(12, 121);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(79, 24);
            this.bLabel2.TabIndex = 3;
            this.bLabel2.Text = "STEP 1";
            this.bLabel2.Visible = false;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(12, 151);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(501, 13);
            this.bLabel3.TabIndex = 4;
            this.bLabel3.Text = "This step will uninstall the MSDTC service from the computer.  After this is run a reboot will be required.";
            this.bLabel3.Visible = false;
            // 
            // llStep1
            // 
            this.llStep1.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llStep1.AutoSize = true;
            this.llStep1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llStep1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llStep1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llStep1.LinkColor = System.Drawing.Color.Green;
            this.llStep1.Location = new System.Drawing.Point(12, 170);
            this.llStep1.Name = "llStep1";
            this.llStep1.Size = new System.Drawing.Size(125, 13);
            this.llStep1.TabIndex = 1;
            this.llStep1.TabStop = true;
            this.llStep1.Text = "Click Here To Run Step 1";
            this.llStep1.Visible = false;
            // 
            // llStep2
            // 
            this.llStep2.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llStep2.AutoSize = true;
            this.llStep2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llStep2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llStep2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llStep2.LinkColor = System.Drawing.Color.Green;
            this.llStep2.Location = new System.Drawing.Point(12, 238);
            this.llStep2.Name = "llStep2";
            this.llStep2.Size = new System.Drawing.Size(125, 13);
            this.llStep2.TabIndex = 2;
            this.llStep2.TabStop = true;
            this.llStep2.Text = "Click Here To Run Step 2";
            this.llStep2.Visible = false;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(12, 219);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(279, 13);
            this.bLabel4.TabIndex = 7;
            this.bLabel4.Text = "This step will install the MSDTC service on the computer. ";
            this.bLabel4.Visible = false;
            // 
            // bLabel5
            // 
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 15F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(12, 189);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(79, 24);
            this.bLabel5.TabIndex = 6;
            this.bLabel5.Text = "STEP 2";
            this.bLabel5.Visible = false;
            // 
            // llStep3
            // 
            this.llStep3.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llStep3.AutoSize = true;
            this.llStep3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llStep3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llStep3.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llStep3.LinkColor = System.Drawing.Color.Green;
            this.llStep3.Location = new System.Drawing.Point(12, 306);
            this.llStep3.Name = "llStep3";
            this.llStep3.Size = new System.Drawing.Size(125, 13);
            this.llStep3.TabIndex = 3;
            this.llStep3.TabStop = true;
            this.llStep3.Text = "Click Here To Run Step 3";
            this.llStep3.Visible = false;
            // 
            // bLabel6
            // 
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(12, 287);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new System.Drawing.Size(510, 13);
            this.bLabel6.TabIndex = 10;
            this.bLabel6.Text = "This step will configure the MSDTC service with the proper settings needed for use with Fabrikam applications.";
            this.bLabel6.Visible = false;
            // 
            // bLabel7
            // 
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 15F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(12, 257);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new System.Drawing.Size(79, 24);
            this.bLabel7.TabIndex = 9;
            this.bLabel7.Text = "STEP 3";
            this.bLabel7.Visible = false;
            // 
            // llStep4
            // 
            this.llStep4.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llStep4.AutoSize = true;
            this.llStep4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llStep4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llStep4.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llStep4.LinkColor = System.Drawing.Color.Green;
            this.llStep4.Location = new System.Drawing.Point(12, 389);
            this.llStep4.Name = "llStep4";
            this.llStep4.Size = new System.Drawing.Size(125, 13);
            this.llStep4.TabIndex = 4;
            this.llStep4.TabStop = true;
            this.llStep4.Text = "Click Here To Run Step 4";
            this.llStep4.Visible = false;
            // 
            // bLabel8
            // 
            this.bLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel8.Location = new System.Drawing.Point(12, 355);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new System.Drawing.Size(602, 28);
            this.bLabel8.TabIndex = 13;
            this.bLabel8.Text = "The final step will be to run the 'Test Transactions' tech support utility.  This will ensure that the MSDTC was properly installed and configured.";
            this.bLabel8.Visible = false;
            // 
            // bLabel9
            // 
            this.bLabel9.AutoSize = true;
            this.bLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel9.Font = new System.Drawing.Font("Tahoma", 15F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel9.Location = new System.Drawing.Point(12, 325);
            this.bLabel9.Name = "bLabel9";
            this.bLabel9.Size = new System.Drawing.Size(79, 24);
            this.bLabel9.TabIndex = 12;
            this.bLabel9.Text = "STEP 4";
            this.bLabel9.Visible = false;
            // 
            // bLabel10
            // 
            this.bLabel10.AutoSize = true;
            this.bLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel10.Font = new System.Drawing.Font("Tahoma", 15F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel10.Location = new System.Drawing.Point(12, 55);
            this.bLabel10.Name = "bLabel10";
            this.bLabel10.Size = new System.Drawing.Size(155, 24);
            this.bLabel10.TabIndex = 15;
            this.bLabel10.Text = "DIAGNOSTICS";
            // 
            // llDiagnostics
            // 
            this.llDiagnostics.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llDiagnostics.AutoSize = true;
            this.llDiagnostics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llDiagnostics.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llDiagnostics.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llDiagnostics.LinkColor = System.Drawing.Color.Green;
            this.llDiagnostics.Location = new System.Drawing.Point(12, 104);
            this.llDiagnostics.Name = "llDiagnostics";
            this.llDiagnostics.Size = new System.Drawing.Size(148, 13);
            this.llDiagnostics.TabIndex = 0;
            this.llDiagnostics.TabStop = true;
            this.llDiagnostics.Text = "Click Here To Run Diagnostics";
            // 
            // bLabel11
            // 
            this.bLabel11.AutoSize = true;
            this.bLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel11.Location = new System.Drawing.Point(12, 85);
            this.bLabel11.Name = "bLabel11";
            this.bLabel11.Size = new System.Drawing.Size(309, 13);
            this.bLabel11.TabIndex = 16;
            this.bLabel11.Text = "Run diagnostics on the current state of the MSDTC installation.";
            // 
            // ReinstallMSDTCUtilityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 167);
            this.Controls.Add(this.llDiagnostics);
            this.Controls.Add(this.bLabel11);
            this.Controls.Add(this.bLabel10);
            this.Controls.Add(this.llStep4);
            this.Controls.Add(this.bLabel8);
            this.Controls.Add(this.bLabel9);
            this.Controls.Add(this.llStep3);
            this.Controls.Add(this.bLabel6);
            this.Controls.Add(this.bLabel7);
            this.Controls.Add(this.llStep2);
            this.Controls.Add(this.bLabel4);
            this.Controls.Add(this.bLabel5);
            this.Controls.Add(this.llStep1);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "ReinstallMSDTCUtilityForm";
            this.Text = "Diagnose MSDTC Service";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.BLinkLabel llStep1;
        private LanbeLia.Controls.Common.BLinkLabel llStep2;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BLabel bLabel5;
        private LanbeLia.Controls.Common.BLinkLabel llStep3;
        private LanbeLia.Controls.Common.BLabel bLabel6;
        private LanbeLia.Controls.Common.BLabel bLabel7;
        private LanbeLia.Controls.Common.BLinkLabel llStep4;
        private LanbeLia.Controls.Common.BLabel bLabel8;
        private LanbeLia.Controls.Common.BLabel bLabel9;
        private LanbeLia.Controls.Common.BLabel bLabel10;
        private LanbeLia.Controls.Common.BLinkLabel llDiagnostics;
        private LanbeLia.Controls.Common.BLabel bLabel11;
    }
}
