using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Controls;

namespace LanbeLia.Controls
{
    public partial class AbortRetryIgnore
    {
        private LanbeLia.Controls.Common.BButton buttonAbort;
        private LanbeLia.Controls.Common.BButton buttonRetry;
        private LanbeLia.Controls.Common.BButton buttonIgnore;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.buttonAbort = new LanbeLia.Controls.Common.BButton();
            this.buttonRetry = new LanbeLia.Controls.Common.BButton();
            this.buttonIgnore = new LanbeLia.Controls.Common.BButton();
            this.SuspendLayout();
            // 
            // buttonAbort
            // 
            this.buttonAbort.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAbort.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonAbort.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAbort.ForeColor = System.Drawing.Color.Black;
            this.buttonAbort.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonAbort.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAbort.ImageIndex = 0;
            this.buttonAbort.Location = new System.Drawing.Point(0, 0);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.ReadOnly = false;
            this.buttonAbort.Size = new System.Drawing.Size(78, 23);
            this.buttonAbort.TabIndex = 21;
            this.buttonAbort.Text = "  &Abort";
            this.buttonAbort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbort.UseVisualStyleBackColor = false;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonRetry
            // 
            this.buttonRetry.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRetry.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonRetry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonRetry.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRetry.ForeColor = System.Drawing.Color.Black;
            this.buttonRetry.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonRetry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRetry.ImageIndex = 0;
            this.buttonRetry.Location = new System.Drawing.Point(98, 0);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.ReadOnly = false;
            this.buttonRetry.Size = new System.Drawing.Size(78, 23);
            this.buttonRetry.TabIndex = 20;
            this.buttonRetry.Text = "  &Retry";
            this.buttonRetry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRetry.UseVisualStyleBackColor = false;
            this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
            // 
            // buttonIgnore
            // 
            this.buttonIgnore.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonIgnore.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonIgnore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonIgnore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonIgnore.ForeColor = System.Drawing.Color.Black;
            this.buttonIgnore.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonIgnore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonIgnore.ImageIndex = 0;
            this.buttonIgnore.Location = new System.Drawing.Point(196, 0);
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.ReadOnly = false;
            this.buttonIgnore.Size = new System.Drawing.Size(78, 23);
            this.buttonIgnore.TabIndex = 19;
            this.buttonIgnore.Text = "  &Ignore";
            this.buttonIgnore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonIgnore.UseVisualStyleBackColor = false;
            this.buttonIgnore.Click += new System.EventHandler(this.buttonIgnore_Click);
            // 
            // AbortRetryIgnore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonIgnore);
            this.MaximumSize = new System.Drawing.Size(0, 23);
            this.MinimumSize = new System.Drawing.Size(274, 23);
            this.Name = "AbortRetryIgnore";
            this.Size = new System.Drawing.Size(274, 23);
            this.Resize += new EventHandler(AbortRetryIgnore_Resize);
            this.ResumeLayout(false);

        }
    }
}
