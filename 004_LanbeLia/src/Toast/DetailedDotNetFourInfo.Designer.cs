namespace LanbeLia.Toast
{
    partial class DetailedDotNetFourInfo
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedDotNetFourInfo));
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.linkInstall = new LanbeLia.Controls.Common.BLinkLabel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.webBrowser1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.btnClose, 1, 2);
            this.bTableLayoutPanel1.Controls.Add(this.bevelLine1, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.linkInstall, 0, 2);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(761, 563);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // webBrowser1
            // 
            this.bTableLayoutPanel1.SetColumnSpan(this.webBrowser1, 2);
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(3, 3);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(755, 520);
            this.webBrowser1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(683, 537);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bTableLayoutPanel1.SetColumnSpan(this.bevelLine1, 2);
            this.bevelLine1.Location = new System.Drawing.Point(3, 529);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(755, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // linkInstall
            // 
            this.linkInstall.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkInstall.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkInstall.AutoSize = true;
            this.linkInstall.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkInstall.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInstall.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkInstall.LinkColor = System.Drawing.Color.Green;
            this.linkInstall.Location = new System.Drawing.Point(3, 542);
            this.linkInstall.Name = "linkInstall";
            this.linkInstall.Size = new System.Drawing.Size(199, 13);
            this.linkInstall.TabIndex = 3;
            this.linkInstall.TabStop = true;
            this.linkInstall.Text = "Install Microsoft .Net Framework Now...";
            // 
            // DetailedDotNetFourInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 587);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DetailedDotNetFourInfo";
            this.ShowIcon = true;
            this.Text = "Details Regarding BS&A Software's .Net Framework Update";
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLinkLabel linkInstall;
    }
}
