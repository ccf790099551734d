using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Tells the user that their security rights do not allow what they tried, naming the
	/// security category and item that would be needed.
	/// </summary>
	public class SecurityAccessWarningDialog : BRALANORForm
	{
		private PictureBox pbIcon;
		private BLabel lbError;
		private BLabel lbCategory;
		private BLabel lbItem;
		private BevelLine bevelLine1;
		private BButton btnOk;

		public SecurityAccessWarningDialog()
		{
			InitializeComponent();
			btnOk.Click += new EventHandler(btnOk_Click);
		}

		public string ErrorText
		{
			get { return lbError.Text; }
			// A null becomes an empty label.
			set { lbError.Text = value ?? string.Empty; }
		}

		/// <summary>The security category (or categories) that grants the access.</summary>
		public string Category
		{
			// Returns null until a value is set.
			get { return lbCategory.Tag as string; }
			set
			{
				// The Tag keeps the bare value, so the getter returns it without the "Security
				// Category: " prefix.
				lbCategory.Tag = value;
				lbCategory.Text = "Security Category: " + value;
			}
		}

		/// <summary>The security item (or items) the user tried to use.</summary>
		public string Item
		{
			get { return lbItem.Tag as string; }
			set
			{
				lbItem.Tag = value;
				lbItem.Text = "Security Item: " + value;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.pbIcon = new PictureBox();
			this.lbError = new BLabel();
			this.lbCategory = new BLabel();
			this.lbItem = new BLabel();
			this.bevelLine1 = new BevelLine();
			this.btnOk = new BButton();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.pbIcon.Image = SystemIcons.Warning.ToBitmap();
			this.pbIcon.Location = new Point(12, 12);
			this.pbIcon.Size = new Size(32, 32);
			this.lbError.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.lbError.Location = new Point(56, 12);
			this.lbError.Size = new Size(330, 48);
			this.lbError.Text = "You do not have access to this part of the program.";
			this.lbCategory.AutoSize = true;
			this.lbCategory.Font = font;
			this.lbCategory.Location = new Point(56, 66);
			this.lbItem.AutoSize = true;
			this.lbItem.Font = font;
			this.lbItem.Location = new Point(56, 86);
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.bevelLine1.Location = new Point(12, 112);
			this.bevelLine1.Size = new Size(374, 2);
			this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOk.Font = font;
			this.btnOk.Location = new Point(311, 122);
			this.btnOk.Size = new Size(75, 24);
			this.btnOk.Text = "&OK";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnOk;
			this.ClientSize = new Size(398, 156);
			this.Controls.AddRange(new Control[] { pbIcon, lbError, lbCategory, lbItem, bevelLine1, btnOk });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SecurityAccessWarningDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Security Access";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
