using LanbeLia.Controls.Common;
namespace LanbeLia.Dialog.Base
{
  partial class BRALANORForm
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
      this.llHelpVideo = new LanbeLia.Controls.Common.HelpVideoControl();
      this.SuspendLayout();
      // 
      // llHelpVideo
      // 
      this.llHelpVideo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
      this.llHelpVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.llHelpVideo.AssociatedHelpURL = null;
      this.llHelpVideo.AutoSize = true;
      this.llHelpVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.llHelpVideo.Enabled = false;
      this.llHelpVideo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.llHelpVideo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
      this.llHelpVideo.Location = new System.Drawing.Point(-82, 2);
      this.llHelpVideo.Name = "llHelpVideo";
      this.llHelpVideo.Size = new System.Drawing.Size(69, 13);
      this.llHelpVideo.TabIndex = 5;
      this.llHelpVideo.TabStop = true;
      this.llHelpVideo.Text = "Help Video...";
      this.llHelpVideo.Visible = false;
      // 
      // BRALANORForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.ClientSize = new System.Drawing.Size(292, 266);
      this.Controls.Add(this.llHelpVideo);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BRALANORForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "BRALANORForm";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    protected LanbeLia.Controls.Common.HelpVideoControl llHelpVideo;

    #endregion

  }
}
