using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using MelveTor;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Asks which records of a table view an operation applies to: all records, the marked
	/// records, the block or the current record.
	/// </summary>
	public class GetPopulation : BRALANORForm
	{
		/// <summary>
		/// Order matters: rbChoices[i] stands for Choices[i], and the first is checked at setup.
		/// </summary>
		private static readonly Population[] Choices = { Population.AllRecords, Population.MarkedRecords, Population.Block, Population.CurrentRecord };
		private RadioButton[] rbChoices;
		private BButton btnOK;
		private BButton btnCancel;

		public GetPopulation()
		{
			InitializeComponent();
		}

		/// <summary>The chosen population; All Records until another is checked.</summary>
		public Population Population
		{
			get
			{
				for (int i = 0; i < Choices.Length; i++)
				{
					if (rbChoices[i].Checked)
					{
						return Choices[i];
					}
				}
				// Matches the button checked at setup.
				return Population.AllRecords;
			}
		}

		private void InitializeComponent()
		{
			this.btnOK = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			this.rbChoices = new RadioButton[Choices.Length];
			for (int i = 0; i < Choices.Length; i++)
			{
				rbChoices[i] = new RadioButton();
				rbChoices[i].AutoSize = true;
				rbChoices[i].Location = new Point(15, 12 + i * 24);
				rbChoices[i].Text = PopulationStrings.GetString(Choices[i]);
				this.Controls.Add(rbChoices[i]);
			}
			rbChoices[0].Checked = true;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 112);
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "&OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(145, 112);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(230, 146);
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetPopulation";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select Records";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
