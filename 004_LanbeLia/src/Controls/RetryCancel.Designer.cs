namespace LanbeLia.Controls
{
    partial class RetryCancel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.buttonCancel = new LanbeLia.Controls.Common.BButton();
            this.buttonRetry = new LanbeLia.Controls.Common.BButton();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.ImageIndex = 0;
            this.buttonCancel.Location = new System.Drawing.Point(98, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ReadOnly = false;
            this.buttonCancel.Size = new System.Drawing.Size(78, 23);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = " C&ancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRetry
            // 
            this.buttonRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRetry.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRetry.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonRetry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonRetry.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRetry.ForeColor = System.Drawing.Color.Black;
            this.buttonRetry.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonRetry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRetry.ImageIndex = 0;
            this.buttonRetry.Location = new System.Drawing.Point(0, 0);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.ReadOnly = false;
            this.buttonRetry.Size = new System.Drawing.Size(78, 23);
            this.buttonRetry.TabIndex = 19;
            this.buttonRetry.Text = "  &Retry";
            this.buttonRetry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRetry.UseVisualStyleBackColor = false;
            this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
            // 
            // RetryCancel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonRetry);
            this.MaximumSize = new System.Drawing.Size(0, 23);
            this.MinimumSize = new System.Drawing.Size(176, 23);
            this.Name = "RetryCancel";
            this.Size = new System.Drawing.Size(176, 23);
            this.Resize += new System.EventHandler(this.RetryCancel_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private LanbeLia.Controls.Common.BButton buttonCancel;
        private LanbeLia.Controls.Common.BButton buttonRetry;
    }
}
