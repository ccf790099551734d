namespace LanbeLia.WorkFlow
{
    partial class ResendWorkFlowEmailsForm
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

        private void InitializeComponent()
        {
            this.btnResentApprovalEmails = new LanbeLia.Controls.Common.BLinkLabel();
            this.SuspendLayout();
            // 
            // panelDetails
            // 
            this.panelDetails.Size = new System.Drawing.Size(580, 176);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(72, 15);
            this.label1.Size = new System.Drawing.Size(526, 16);
            // 
            // btnResentApprovalEmails
            // 
            this.btnResentApprovalEmails.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.btnResentApprovalEmails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResentApprovalEmails.AutoSize = true;
            this.btnResentApprovalEmails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.btnResentApprovalEmails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResentApprovalEmails.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnResentApprovalEmails.LinkColor = System.Drawing.Color.Green;
            this.btnResentApprovalEmails.Location = new System.Drawing.Point(514, 15);
            this.btnResentApprovalEmails.Name = "btnResentApprovalEmails";
            this.btnResentApprovalEmails.Size = new System.Drawing.Size(75, 13);
            this.btnResentApprovalEmails.TabIndex = 9;
            this.btnResentApprovalEmails.TabStop = true;
            this.btnResentApprovalEmails.Text = "Resend Emails";
            // 
            // ResendWorkFlowEmailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 296);
            this.Controls.Add(this.btnResentApprovalEmails);
            this.Name = "ResendWorkFlowEmailsForm";
            this.Text = "ReSend Emails";
            this.Controls.SetChildIndex(this.panelDetails, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.btnResentApprovalEmails, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LanbeLia.Controls.Common.BLinkLabel btnResentApprovalEmails;
    }
}
