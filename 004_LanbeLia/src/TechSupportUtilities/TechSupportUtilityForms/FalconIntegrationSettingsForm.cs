using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Tools;
using MelveTor.Settings;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	/// <summary>
	/// Edits the Falcon financials connection of the application database settings (address,
	/// port, database id and key) and saves them on OK.
	/// </summary>
	public class FalconIntegrationSettingsForm : BRALANORForm
	{
		private readonly ApplicationDatabaseSettings _Settings;
		private CheckBox ckUseFalconFinancials;
		private TextBox tbAddress;
		private TextBox tbPort;
		private NumericUpDown numDatabaseId;
		private TextBox tbDatabaseKey;
		private BButton btnClear;
		private BButton btnOK;
		private BButton btnCancel;

		public FalconIntegrationSettingsForm(ApplicationDatabaseSettings settings)
		{
			_Settings = settings;
			InitializeComponent();
			btnOK.Click += new EventHandler(btnOK_Click);
			btnClear.Click += new EventHandler(btnClear_Click);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ShowSettings();
		}

		private void ShowSettings()
		{
			ckUseFalconFinancials.Checked = _Settings.UseFalconFinancials;
			tbAddress.Text = _Settings.FalconAddress;
			tbPort.Text = _Settings.FalconPort;
			numDatabaseId.Value = Math.Max(numDatabaseId.Minimum, Math.Min(numDatabaseId.Maximum, _Settings.FalconDatabaseId));
			tbDatabaseKey.Text = _Settings.FalconDatabaseKey;
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			_Settings.ClearFalconSettings();
			ShowSettings();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			_Settings.UseFalconFinancials = ckUseFalconFinancials.Checked;
			_Settings.FalconAddress = tbAddress.Text.Trim();
			_Settings.FalconPort = tbPort.Text.Trim();
			_Settings.FalconDatabaseId = (int)numDatabaseId.Value;
			_Settings.FalconDatabaseKey = tbDatabaseKey.Text.Trim();
			MelveTor.ErrorCode result = BaseSettingsManager.Save(_Settings);
			if (result != null && !result.Success)
			{
				MiscTools.DisplayError(result, true, false);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.ckUseFalconFinancials = new CheckBox();
			this.tbAddress = new TextBox();
			this.tbPort = new TextBox();
			this.numDatabaseId = new NumericUpDown();
			this.tbDatabaseKey = new TextBox();
			this.btnClear = new BButton();
			this.btnOK = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.Font = font;
			this.ckUseFalconFinancials.AutoSize = true;
			this.ckUseFalconFinancials.Location = new Point(12, 12);
			this.ckUseFalconFinancials.Text = "Use Falcon financials";
			string[] labels = { "Address:", "Port:", "Database Id:", "Database Key:" };
			Control[] boxes = { tbAddress, tbPort, numDatabaseId, tbDatabaseKey };
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new Point(12, 43 + i * 28);
				label.Text = labels[i];
				boxes[i].Location = new Point(100, 40 + i * 28);
				boxes[i].Size = new Size(240, 20);
				this.Controls.Add(label);
				this.Controls.Add(boxes[i]);
			}
			this.numDatabaseId.Maximum = int.MaxValue;
			this.tbDatabaseKey.UseSystemPasswordChar = true;
			this.btnClear.Location = new Point(12, 160);
			this.btnClear.Size = new Size(75, 24);
			this.btnClear.Text = "C&lear";
			this.btnOK.Location = new Point(184, 160);
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "&OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(265, 160);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 196);
			this.Controls.AddRange(new Control[] { ckUseFalconFinancials, btnClear, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FalconIntegrationSettingsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Falcon Integration Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
