namespace LanbeLia.Controls
{
    partial class YesNoCancel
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
            this.buttonYes = new LanbeLia.Controls.Common.BButton();
            this.buttonNo = new LanbeLia.Controls.Common.BButton();
            this.buttonCancel = new LanbeLia.Controls.Common.BButton();
            this.SuspendLayout();
            // 
            // buttonYes
            // 
            this.buttonYes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonYes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonYes.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonYes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.buttonYes.ForeColor = System.Drawing.Color.Black;
            this.buttonYes.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonYes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonYes.ImageIndex = 0;
            this.buttonYes.Location = new System.Drawing.Point(3, 0);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.ReadOnly = false;
            this.buttonYes.Size = new System.Drawing.Size(78, 23);
            this.buttonYes.TabIndex = 0;
            this.buttonYes.Text = "&Yes";
            this.buttonYes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonYes.UseVisualStyleBackColor = false;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonNo.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.buttonNo.ForeColor = System.Drawing.Color.Black;
            this.buttonNo.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNo.ImageIndex = 5;
            this.buttonNo.Location = new System.Drawing.Point(87, 0);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.ReadOnly = false;
            this.buttonNo.Size = new System.Drawing.Size(78, 23);
            this.buttonNo.TabIndex = 1;
            this.buttonNo.Text = "&No";
            this.buttonNo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNo.UseVisualStyleBackColor = false;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.ImageIndex = 1;
            this.buttonCancel.Location = new System.Drawing.Point(171, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ReadOnly = false;
            this.buttonCancel.Size = new System.Drawing.Size(78, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // YesNoCancel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonCancel);
            this.MaximumSize = new System.Drawing.Size(0, 23);
            this.MinimumSize = new System.Drawing.Size(254, 23);
            this.Name = "YesNoCancel";
            this.Size = new System.Drawing.Size(254, 23);
            this.Resize += new System.EventHandler(this.YesNoCancel_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private LanbeLia.Controls.Common.BButton buttonYes;
        private LanbeLia.Controls.Common.BButton buttonNo;
        private LanbeLia.Controls.Common.BButton buttonCancel;
    }
}
