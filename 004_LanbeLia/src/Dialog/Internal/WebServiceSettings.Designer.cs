using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal
{
  partial class WebServiceSettings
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
      this.ckBypass = new BCheckBox();
      this.ckDisableExpect100 = new BCheckBox();
      this.bevelLine1 = new BevelLine();
      this.okCancel1 = new OkCancel();
      this.helpLink1 = new HelpLink();
      this.SuspendLayout();
      // 
      // ckBypass
      // 
      this.ckBypass.AutoSize = true;
      this.ckBypass.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.ckBypass.Location = new Point(12, 12);
      this.ckBypass.Name = "ckBypass";
      this.ckBypass.ReadOnly = false;
      this.ckBypass.Size = new Size(125, 17);
      this.ckBypass.TabIndex = 6;
      this.ckBypass.Text = "Bypass proxy server";
      this.ckBypass.UseVisualStyleBackColor = true;
      // 
      // ckDisableExpect100
      // 
      this.ckDisableExpect100.AutoSize = true;
      this.ckDisableExpect100.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.ckDisableExpect100.Location = new Point(12, 35);
      this.ckDisableExpect100.Name = "ckDisableExpect100";
      this.ckDisableExpect100.ReadOnly = false;
      this.ckDisableExpect100.Size = new Size(206, 17);
      this.ckDisableExpect100.TabIndex = 7;
      this.ckDisableExpect100.Text = "Disable 'Expect100Continue' property";
      this.ckDisableExpect100.UseVisualStyleBackColor = true;
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new Point(12, 59);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new Size(299, 2);
      this.bevelLine1.TabIndex = 8;
      this.bevelLine1.TabStop = false;
      // 
      // okCancel1
      // 
      this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.okCancel1.ButtonColor = Color.WhiteSmoke;
      this.okCancel1.CancelButtonText = "&Cancel";
      this.okCancel1.CanceledEnabled = true;
      this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
      this.okCancel1.Location = new Point(135, 67);
      this.okCancel1.MaximumSize = new Size(0, 23);
      this.okCancel1.MinimumSize = new Size(176, 25);
      this.okCancel1.Name = "okCancel1";
      this.okCancel1.OkButtonText = "&OK";
      this.okCancel1.OkEnabled = true;
      this.okCancel1.ShowCancel = true;
      this.okCancel1.ShowOk = true;
      this.okCancel1.Size = new Size(176, 25);
      this.okCancel1.TabIndex = 9;
      // 
      // helpLink1
      // 
      this.helpLink1.AssociatedControl = null;
      this.helpLink1.AutoSize = true;
      this.helpLink1.BackColor = Color.Transparent;
      this.helpLink1.Cursor = Cursors.Hand;
      this.helpLink1.Font = new Font("Tahoma", 7F);
      this.helpLink1.HelpText = null;
      this.helpLink1.LinkText = "HELP";
      this.helpLink1.Location = new Point(224, 38);
      this.helpLink1.Name = "helpLink1";
      this.helpLink1.PreferredHelpDialogSize = new Size(0, 0);
      this.helpLink1.Size = new Size(29, 12);
      this.helpLink1.TabIndex = 10;
      this.helpLink1.Text = "HELP";
      this.helpLink1.UseDefaultFont = true;
      // 
      // WebServiceSettings
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(323, 104);
      this.Controls.Add(this.helpLink1);
      this.Controls.Add(this.okCancel1);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.ckBypass);
      this.Controls.Add(this.ckDisableExpect100);
      this.Name = "WebServiceSettings";
      this.Text = "Web Service Settings";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private BCheckBox ckBypass;
    private BCheckBox ckDisableExpect100;
    private BevelLine bevelLine1;
    private OkCancel okCancel1;
    private HelpLink helpLink1;
  }
}
