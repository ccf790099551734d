using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal
{
  partial class VerifyTechSupportPasswordForm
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
      this.bLabel1 = new BLabel();
      this.rtHint = new BReadOnlyField();
      this.bTableLayoutPanel1 = new BTableLayoutPanel();
      this.bLabel2 = new BLabel();
      this.bevelLine1 = new BevelLine();
      this.btnCancel = new BButton();
      this.btnOk = new BButton();
      this.tbPassword = new BTextBox();
      this.linkGetPassword = new BLinkLabel();
      this.linkBypass = new BLinkLabel();
      this.bTableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // bLabel1
      // 
      this.bLabel1.Anchor = AnchorStyles.Right;
      this.bLabel1.AutoSize = true;
      this.bLabel1.BackColor = Color.FromArgb(232, 232, 232);
      this.bLabel1.FlatStyle = FlatStyle.System;
      this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.bLabel1.ForeColor = SystemColors.ControlText;
      this.bLabel1.Location = new Point(9, 3);
      this.bLabel1.Margin = new Padding(3);
      this.bLabel1.Name = "bLabel1";
      this.bLabel1.Size = new Size(30, 13);
      this.bLabel1.TabIndex = 0;
      this.bLabel1.Text = "Hint:";
      this.bLabel1.TextAlign = ContentAlignment.MiddleRight;
      // 
      // rtHint
      // 
      this.rtHint.Anchor = AnchorStyles.Left;
      this.rtHint.AutoSize = true;
      this.rtHint.BackColor = Color.FromArgb(232, 232, 232);
      this.bTableLayoutPanel1.SetColumnSpan(this.rtHint, 3);
      this.rtHint.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.rtHint.ForeColor = Color.Navy;
      this.rtHint.Location = new Point(45, 3);
      this.rtHint.Margin = new Padding(3);
      this.rtHint.Name = "rtHint";
      this.rtHint.Size = new Size(33, 13);
      this.rtHint.TabIndex = 1;
      this.rtHint.Text = "[hint]";
      this.rtHint.TextAlign = ContentAlignment.MiddleLeft;
      this.rtHint.UseMnemonic = false;
      // 
      // bTableLayoutPanel1
      // 
      this.bTableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.bTableLayoutPanel1.AutoSize = true;
      this.bTableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.bTableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
      this.bTableLayoutPanel1.ColumnCount = 5;
      this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
      this.bTableLayoutPanel1.Controls.Add(this.bLabel2, 0, 1);
      this.bTableLayoutPanel1.Controls.Add(this.bevelLine1, 0, 2);
      this.bTableLayoutPanel1.Controls.Add(this.btnCancel, 4, 3);
      this.bTableLayoutPanel1.Controls.Add(this.btnOk, 3, 3);
      this.bTableLayoutPanel1.Controls.Add(this.tbPassword, 1, 1);
      this.bTableLayoutPanel1.Controls.Add(this.linkGetPassword, 4, 0);
      this.bTableLayoutPanel1.Controls.Add(this.rtHint, 1, 0);
      this.bTableLayoutPanel1.Controls.Add(this.linkBypass, 0, 3);
      this.bTableLayoutPanel1.Location = new Point(12, 12);
      this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
      this.bTableLayoutPanel1.RowCount = 4;
      this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.bTableLayoutPanel1.Size = new Size(306, 83);
      this.bTableLayoutPanel1.TabIndex = 0;
      // 
      // bLabel2
      // 
      this.bLabel2.Anchor = AnchorStyles.Right;
      this.bLabel2.AutoSize = true;
      this.bLabel2.BackColor = Color.FromArgb(232, 232, 232);
      this.bLabel2.FlatStyle = FlatStyle.System;
      this.bLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.bLabel2.ForeColor = SystemColors.ControlText;
      this.bLabel2.Location = new Point(3, 26);
      this.bLabel2.Margin = new Padding(3);
      this.bLabel2.Name = "bLabel2";
      this.bLabel2.Size = new Size(36, 13);
      this.bLabel2.TabIndex = 2;
      this.bLabel2.Text = "Code:";
      this.bLabel2.TextAlign = ContentAlignment.MiddleRight;
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.bevelLine1.Angle = 90;
      this.bTableLayoutPanel1.SetColumnSpan(this.bevelLine1, 5);
      this.bevelLine1.Location = new Point(3, 49);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new Size(300, 2);
      this.bevelLine1.TabIndex = 4;
      this.bevelLine1.TabStop = false;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnCancel.AutoSize = true;
      this.btnCancel.BackColor = Color.WhiteSmoke;
      this.btnCancel.BackColorOverride = Color.WhiteSmoke;
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.btnCancel.ForeColor = Color.Black;
      this.btnCancel.ForeColorOverride = SystemColors.ControlText;
      this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnCancel.Location = new Point(228, 57);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.ReadOnly = false;
      this.btnCancel.Size = new Size(75, 23);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = false;
      // 
      // btnOk
      // 
      this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnOk.AutoSize = true;
      this.btnOk.BackColor = Color.WhiteSmoke;
      this.btnOk.BackColorOverride = Color.WhiteSmoke;
      this.btnOk.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.btnOk.ForeColor = Color.Black;
      this.btnOk.ForeColorOverride = SystemColors.ControlText;
      this.btnOk.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnOk.Location = new Point(147, 57);
      this.btnOk.Name = "btnOk";
      this.btnOk.ReadOnly = false;
      this.btnOk.Size = new Size(75, 23);
      this.btnOk.TabIndex = 1;
      this.btnOk.Text = "&Ok";
      this.btnOk.UseVisualStyleBackColor = false;
      // 
      // tbPassword
      // 
      this.tbPassword.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.tbPassword.BackColor = SystemColors.Window;
      this.bTableLayoutPanel1.SetColumnSpan(this.tbPassword, 4);
      this.tbPassword.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.tbPassword.ForeColor = Color.Maroon;
      this.tbPassword.Location = new Point(45, 22);
      this.tbPassword.MinimumSize = new Size(200, 4);
      this.tbPassword.Name = "tbPassword";
      this.tbPassword.PasswordChar = '\u2022';
      this.tbPassword.ScrollBars = ScrollBars.Vertical;
      this.tbPassword.Size = new Size(258, 21);
      this.tbPassword.TabIndex = 0;
      // 
      // linkGetPassword
      // 
      this.linkGetPassword.ActiveLinkColor = Color.DodgerBlue;
      this.linkGetPassword.Anchor = AnchorStyles.Right;
      this.linkGetPassword.AutoSize = true;
      this.linkGetPassword.BackColor = Color.FromArgb(232, 232, 232);
      this.linkGetPassword.Enabled = false;
      this.linkGetPassword.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.linkGetPassword.ImageAlign = ContentAlignment.MiddleLeft;
      this.linkGetPassword.LinkBehavior = LinkBehavior.HoverUnderline;
      this.linkGetPassword.LinkColor = Color.Green;
      this.linkGetPassword.Location = new Point(241, 3);
      this.linkGetPassword.Margin = new Padding(3);
      this.linkGetPassword.Name = "linkGetPassword";
      this.linkGetPassword.Size = new Size(62, 13);
      this.linkGetPassword.TabIndex = 3;
      this.linkGetPassword.TabStop = true;
      this.linkGetPassword.Text = "Get code...";
      this.linkGetPassword.Visible = false;
      // 
      // linkBypass
      // 
      this.linkBypass.ActiveLinkColor = Color.DodgerBlue;
      this.linkBypass.Anchor = AnchorStyles.Left;
      this.linkBypass.AutoSize = true;
      this.linkBypass.BackColor = Color.FromArgb(232, 232, 232);
      this.bTableLayoutPanel1.SetColumnSpan(this.linkBypass, 2);
      this.linkBypass.Enabled = false;
      this.linkBypass.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.linkBypass.LinkBehavior = LinkBehavior.HoverUnderline;
      this.linkBypass.LinkColor = Color.Green;
      this.linkBypass.Location = new Point(3, 62);
      this.linkBypass.Name = "linkBypass";
      this.linkBypass.Size = new Size(94, 13);
      this.linkBypass.TabIndex = 4;
      this.linkBypass.TabStop = true;
      this.linkBypass.Text = "Internal Bypass...";
      this.linkBypass.Visible = false;
      // 
      // VerifyTechSupportPasswordForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(327, 102);
      this.Controls.Add(this.bTableLayoutPanel1);
      this.Name = "VerifyTechSupportPasswordForm";
      this.Text = "Enter Utility Code";
      this.bTableLayoutPanel1.ResumeLayout(false);
      this.bTableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private BLabel bLabel1;
    private BReadOnlyField rtHint;
    private BTableLayoutPanel bTableLayoutPanel1;
    private BLabel bLabel2;
    private BevelLine bevelLine1;
    private BButton btnCancel;
    private BButton btnOk;
    private BTextBox tbPassword;
    private BLinkLabel linkGetPassword;
    private BLinkLabel linkBypass;
  }
}
