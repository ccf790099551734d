using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Shows a table view's record counts: all records, those in the block and the marked ones.
	/// An application may put its own form in its place (ApplicationConstants.RecordCountFormType).
	/// </summary>
	public class RecordCountForm : BRALANORForm
	{
		private BLabel lbTotal;
		private BLabel lbBlock;
		private BLabel lbMarked;
		private BButton btnOk;

		public RecordCountForm()
		{
			InitializeComponent();
			btnOk.Click += new EventHandler(btnOk_Click);
		}

		/// <summary>
		/// Fills the counts. The block line shows only where blocking is allowed (and says when
		/// no block is set); the marked line only where marking is allowed.
		/// </summary>
		public virtual void SetValues(bool allowBlocking, bool allowMarking, int totalRecords, bool blockIsSet, int recordsInBlock, int markedRecords)
		{
			lbTotal.Text = string.Format("Total Records: {0:N0}", totalRecords);
			lbBlock.Visible = allowBlocking;
			lbBlock.Text = blockIsSet ? string.Format("Records in Block: {0:N0}", recordsInBlock) : "Records in Block: no block is set";
			lbMarked.Visible = allowMarking;
			lbMarked.Text = string.Format("Marked Records: {0:N0}", markedRecords);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.lbTotal = new BLabel();
			this.lbBlock = new BLabel();
			this.lbMarked = new BLabel();
			this.btnOk = new BButton();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			BLabel[] labels = { lbTotal, lbBlock, lbMarked };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].AutoSize = true;
				labels[i].Font = font;
				labels[i].Location = new Point(15, 15 + i * 22);
			}
			this.btnOk.Font = font;
			this.btnOk.Location = new Point(150, 85);
			this.btnOk.Size = new Size(75, 24);
			this.btnOk.Text = "&OK";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnOk;
			this.ClientSize = new Size(240, 120);
			this.Controls.AddRange(new Control[] { lbTotal, lbBlock, lbMarked, btnOk });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RecordCountForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Record Count";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
