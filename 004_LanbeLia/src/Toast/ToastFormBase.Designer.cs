namespace LanbeLia.Toast
{
    partial class ToastFormBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToastFormBase));
            this.bPanelHeader = new LanbeLia.Controls.Common.BPanel();
            this.pbClose = new LanbeLia.Controls.Common.BAutoScalePictureBox();
            this.lblTitle = new LanbeLia.Controls.Common.BLabel();
            this.bPanelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // bPanelHeader
            // 
            this.bPanelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanelHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bPanelHeader.BackgroundImage")));
            this.bPanelHeader.Controls.Add(this.pbClose);
            this.bPanelHeader.Controls.Add(this.lblTitle);
            this.bPanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.bPanelHeader.Location = new System.Drawing.Point(0, 0);
            this.bPanelHeader.Name = "bPanelHeader";
            this.bPanelHeader.Size = new System.Drawing.Size(435, 30);
            this.bPanelHeader.TabIndex = 0;
            // 
            // pbClose
            // 
            this.pbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = ((System.Drawing.Image)(resources.GetObject("pbClose.Image")));
            this.pbClose.Location = new System.Drawing.Point(415, 5);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(16, 16);
            this.pbClose.SizeMode = LanbeLia.Controls.Common.PhotoBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 2;
            this.pbClose.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.DefaultColorWhenEnabled = System.Drawing.Color.White;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.OverrideCustomBackColorWithDefault = true;
            this.lblTitle.OverrideCustomColorWithDefault = true;
            this.lblTitle.Size = new System.Drawing.Size(398, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Message From Example Vendor";
            // 
            // ToastFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 161);
            this.Controls.Add(this.bPanelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ToastFormBase";
            this.Text = "BralanorToastForm";
            this.bPanelHeader.ResumeLayout(false);
            this.bPanelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.Common.BPanel bPanelHeader;
        private LanbeLia.Controls.Common.BLabel lblTitle;
        private LanbeLia.Controls.Common.BAutoScalePictureBox pbClose;
    }
}
