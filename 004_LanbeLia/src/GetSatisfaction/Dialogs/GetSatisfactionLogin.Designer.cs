namespace LanbeLia.GetSatisfaction.Dialogs
{
    partial class GetSatisfactionLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetSatisfactionLogin));
            this.btnGetHelp = new LanbeLia.Controls.Common.BButton();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.clearLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.tbUsername = new LanbeLia.Controls.Common.BTextBox();
            this.tbEmail = new LanbeLia.Controls.Common.BTextBox();
            this.clearLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bAutoScalePictureBox1 = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.helpLink1 = new LanbeLia.Controls.Common.HelpLink();
            this.bTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGetHelp
            // 
            this.btnGetHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGetHelp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGetHelp.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnGetHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetHelp.ForeColor = System.Drawing.Color.Black;
            this.btnGetHelp.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnGetHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetHelp.Location = new System.Drawing.Point(122, 163);
            this.btnGetHelp.Name = "btnGetHelp";
            this.btnGetHelp.ReadOnly = false;
            this.btnGetHelp.Size = new System.Drawing.Size(132, 23);
            this.btnGetHelp.TabIndex = 0;
            this.btnGetHelp.Text = "Visit Community";
            this.btnGetHelp.UseVisualStyleBackColor = false;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.clearLabel1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.tbUsername, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.tbEmail, 1, 1);
            this.bTableLayoutPanel1.Controls.Add(this.clearLabel2, 0, 1);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(38, 101);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 2;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(301, 52);
            this.bTableLayoutPanel1.TabIndex = 3;
            // 
            // clearLabel1
            // 
            this.clearLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.clearLabel1.AutoSize = true;
            this.clearLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.clearLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.clearLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.clearLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.clearLabel1.Location = new System.Drawing.Point(3, 6);
            this.clearLabel1.Name = "clearLabel1";
            this.clearLabel1.Size = new System.Drawing.Size(77, 13);
            this.clearLabel1.TabIndex = 0;
            this.clearLabel1.Text = "Full Name:";
            this.clearLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbUsername
            // 
            this.tbUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUsername.BackColor = System.Drawing.SystemColors.Window;
            this.tbUsername.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbUsername.DisableQuickText = true;
            this.tbUsername.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbUsername.ForeColor = System.Drawing.Color.Maroon;
            this.tbUsername.IgnoreForceCaps = true;
            this.tbUsername.Location = new System.Drawing.Point(86, 3);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbUsername.Size = new System.Drawing.Size(212, 21);
            this.tbUsername.TabIndex = 1;
            // 
            // tbEmail
            // 
            this.tbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmail.BackColor = System.Drawing.SystemColors.Window;
            this.tbEmail.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbEmail.DisableQuickText = true;
            this.tbEmail.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbEmail.ForeColor = System.Drawing.Color.Maroon;
            this.tbEmail.IgnoreForceCaps = true;
            this.tbEmail.Location = new System.Drawing.Point(86, 29);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbEmail.Size = new System.Drawing.Size(212, 21);
            this.tbEmail.TabIndex = 3;
            // 
            // clearLabel2
            // 
            this.clearLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.clearLabel2.AutoSize = true;
            this.clearLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.clearLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.clearLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.clearLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.clearLabel2.Location = new System.Drawing.Point(3, 32);
            this.clearLabel2.Name = "clearLabel2";
            this.clearLabel2.Size = new System.Drawing.Size(77, 13);
            this.clearLabel2.TabIndex = 2;
            this.clearLabel2.Text = "Email Address:";
            this.clearLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bAutoScalePictureBox1
            // 
            this.bAutoScalePictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bAutoScalePictureBox1.Image = global::LanbeLia.GetSatisfaction.GetSatisfactionResources.BRALANOR_Logo_small;
            this.bAutoScalePictureBox1.Location = new System.Drawing.Point(95, 12);
            this.bAutoScalePictureBox1.Name = "bAutoScalePictureBox1";
            this.bAutoScalePictureBox1.Size = new System.Drawing.Size(186, 75);
            this.bAutoScalePictureBox1.TabIndex = 2;
            this.bAutoScalePictureBox1.TabStop = false;
            // 
            // helpLink1
            // 
            this.helpLink1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.helpLink1.AssociatedControl = null;
            this.helpLink1.AutoSize = true;
            this.helpLink1.BackColor = System.Drawing.Color.Transparent;
            this.helpLink1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLink1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.helpLink1.HelpText = resources.GetString("helpLink1.HelpText");
            this.helpLink1.LinkText = "HELP";
            this.helpLink1.Location = new System.Drawing.Point(307, 163);
            this.helpLink1.Name = "helpLink1";
            this.helpLink1.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
            this.helpLink1.Size = new System.Drawing.Size(29, 12);
            this.helpLink1.TabIndex = 4;
            this.helpLink1.Text = "HELP";
            this.helpLink1.UseDefaultFont = true;
            // 
            // GetSatisfactionLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 196);
            this.Controls.Add(this.helpLink1);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Controls.Add(this.bAutoScalePictureBox1);
            this.Controls.Add(this.btnGetHelp);
            this.Name = "GetSatisfactionLogin";
            this.Text = "JALTARO Support Community";
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bAutoScalePictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BButton btnGetHelp;
        private LanbeLia.Controls.Common.BAutoScalePictureBox bAutoScalePictureBox1;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BLabel clearLabel1;
        private LanbeLia.Controls.Common.BTextBox tbUsername;
        private LanbeLia.Controls.Common.BTextBox tbEmail;
        private LanbeLia.Controls.Common.BLabel clearLabel2;
        private LanbeLia.Controls.Common.HelpLink helpLink1;
    }
}
