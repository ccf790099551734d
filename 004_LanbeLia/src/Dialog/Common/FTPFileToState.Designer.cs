using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Common
{
    partial class FTPFileToState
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

        private void InitializeComponent()
        {
            this.textBoxFileToUpload = new BTextBox();
            this.label1 = new BLabel();
            this.buttonBrowse = new BButton();
            this.okCancel1 = new OkCancel();
            this.bevelLine1 = new BevelLine();
            this.bTableLayoutPanel1 = new BTableLayoutPanel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxFileToUpload
            // 
            this.textBoxFileToUpload.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxFileToUpload.BackColor = SystemColors.Window;
            this.textBoxFileToUpload.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFileToUpload.ForeColor = Color.Maroon;
            this.textBoxFileToUpload.Location = new Point(84, 4);
            this.textBoxFileToUpload.Name = "textBoxFileToUpload";
            this.textBoxFileToUpload.ScrollBars = ScrollBars.Vertical;
            this.textBoxFileToUpload.Size = new Size(454, 21);
            this.textBoxFileToUpload.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = SystemColors.ControlText;
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(75, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "File to upload:";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = AnchorStyles.Left;
            this.buttonBrowse.BackColor = Color.WhiteSmoke;
            this.buttonBrowse.BackColorOverride = Color.WhiteSmoke;
            this.buttonBrowse.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrowse.ForeColor = Color.Black;
            this.buttonBrowse.ForeColorOverride = SystemColors.ControlText;
            this.buttonBrowse.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonBrowse.Location = new Point(544, 3);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.ReadOnly = false;
            this.buttonBrowse.Size = new Size(75, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okCancel1.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(456, 54);
            this.okCancel1.MaximumSize = new Size(0, 30);
            this.okCancel1.MinimumSize = new Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 30);
            this.okCancel1.TabIndex = 6;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new Point(16, 48);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(618, 2);
            this.bevelLine1.TabIndex = 7;
            this.bevelLine1.TabStop = false;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 3;
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.textBoxFileToUpload, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.buttonBrowse, 2, 0);
            this.bTableLayoutPanel1.Location = new Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.Size = new Size(622, 29);
            this.bTableLayoutPanel1.TabIndex = 8;
            // 
            // FTPFileToState
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new Size(644, 86);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "FTPFileToState";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FTP File to the State of Michigan";
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private BTextBox textBoxFileToUpload;
        private BLabel label1;
        private BButton buttonBrowse;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private BTableLayoutPanel bTableLayoutPanel1;
    }
}
