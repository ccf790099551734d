using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Common
{
	/// <summary>Shows a scan's text (the advanced system specs) with buttons to copy it and close.</summary>
	public class AdvancedHardwareForm : BRALANORForm
	{
		private TextBox tbSpecs;
		private BButton btnCopy;
		private BButton btnClose;

		public AdvancedHardwareForm(string specs, string title)
		{
			InitializeComponent();
			tbSpecs.Text = specs;
			Text = title;
			// Clipboard.SetText throws on an empty string.
			btnCopy.Click += (sender, e) => { if (tbSpecs.Text.Length > 0) Clipboard.SetText(tbSpecs.Text); };
			btnClose.Click += (sender, e) => Close();
		}

		private void InitializeComponent()
		{
			this.tbSpecs = new TextBox();
			this.btnCopy = new BButton();
			this.btnClose = new BButton();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.tbSpecs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbSpecs.Font = new Font(FontFamily.GenericMonospace, 8.25F);
			this.tbSpecs.Location = new Point(10, 10);
			this.tbSpecs.Multiline = true;
			this.tbSpecs.ReadOnly = true;
			this.tbSpecs.ScrollBars = ScrollBars.Both;
			this.tbSpecs.Size = new Size(500, 360);
			this.tbSpecs.WordWrap = false;
			this.btnCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCopy.Font = font;
			this.btnCopy.Location = new Point(354, 378);
			this.btnCopy.Size = new Size(75, 24);
			this.btnCopy.Text = "C&opy";
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Font = font;
			this.btnClose.Location = new Point(435, 378);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "&Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(520, 410);
			this.Controls.AddRange(new Control[] { tbSpecs, btnCopy, btnClose });
			this.Name = "AdvancedHardwareForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
