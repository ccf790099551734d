using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Web.FinancialData
{
	/// <summary>
	/// Asks which state and year of the financial form to copy from and which state and year the
	/// new form is created for.
	/// </summary>
	public class WebFinancialCopyFormOptions : BRALANORForm
	{
		private TextBox tbSourceState;
		private NumericUpDown numSourceYear;
		private TextBox tbDestinationState;
		private NumericUpDown numDestinationYear;
		private BButton btnOK;
		private BButton btnCancel;

		public WebFinancialCopyFormOptions()
		{
			InitializeComponent();
			// Defaults copy last year's form into this year's. Both values fall inside the 1900 to
			// 2999 range set in InitializeComponent, and a NumericUpDown throws when Value is set
			// outside it.
			numSourceYear.Value = DateTime.Today.Year - 1;
			numDestinationYear.Value = DateTime.Today.Year;
		}

		/// <summary>
		/// States are trimmed, so blank input gives an empty string.
		/// </summary>
		public string SourceState { get { return tbSourceState.Text.Trim(); } }
		public int SourceYear { get { return (int)numSourceYear.Value; } }
		public string DestinationState { get { return tbDestinationState.Text.Trim(); } }
		public int DestinationYear { get { return (int)numDestinationYear.Value; } }

		private void InitializeComponent()
		{
			this.tbSourceState = new TextBox();
			this.numSourceYear = new NumericUpDown();
			this.tbDestinationState = new TextBox();
			this.numDestinationYear = new NumericUpDown();
			this.btnOK = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			string[] labels = { "Copy from state:", "Copy from year:", "New form state:", "New form year:" };
			Control[] boxes = { tbSourceState, numSourceYear, tbDestinationState, numDestinationYear };
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new Point(10, 13 + i * 27);
				label.Text = labels[i];
				boxes[i].Location = new Point(120, 10 + i * 27);
				boxes[i].Size = new Size(100, 20);
				this.Controls.Add(label);
				this.Controls.Add(boxes[i]);
			}
			this.numSourceYear.Minimum = this.numDestinationYear.Minimum = 1900;
			this.numSourceYear.Maximum = this.numDestinationYear.Maximum = 2999;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 122);
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "&OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(145, 122);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(232, 156);
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WebFinancialCopyFormOptions";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Copy Financial Form";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
