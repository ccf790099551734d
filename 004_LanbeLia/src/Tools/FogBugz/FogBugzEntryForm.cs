using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

namespace LanbeLia.Tools.FogBugz
{
	/// <summary>
	/// Opens a new case for the vendor (Ctrl+Alt+F or the title bar menu of a BRALANORForm): a title
	/// and a description, with the report options of the window as data when it has them. No
	/// bug-tracker client exists in the code (MelveTor.FogBugz.IFBApi has no implementation), so
	/// the case goes out through the program's own channel to the vendor, SendErrorTools.SendToBRALANOR.
	/// </summary>
	public class FogBugzEntryForm : BRALANORForm
	{
		private readonly string _TextData;
		private readonly string _DataFileName;
		private readonly BLabel lbTitle = new BLabel();
		private readonly BTextBox tbTitle = new BTextBox();
		private readonly BLabel lbDescription = new BLabel();
		private readonly TextBox tbDescription = new TextBox();
		private readonly BLabel lbData = new BLabel();
		private readonly OkCancel okCancel = new OkCancel();

		public FogBugzEntryForm(string textData, string dataFileName)
		{
			_TextData = textData ?? string.Empty;
			_DataFileName = dataFileName ?? string.Empty;

			lbTitle.AutoSize = true;
			lbTitle.Location = new Point(12, 15);
			lbTitle.Text = "Title:";
			tbTitle.Location = new Point(90, 12);
			tbTitle.Size = new Size(380, 20);
			lbDescription.AutoSize = true;
			lbDescription.Location = new Point(12, 43);
			lbDescription.Text = "Description:";
			tbDescription.Location = new Point(90, 40);
			tbDescription.Size = new Size(380, 160);
			tbDescription.Multiline = true;
			tbDescription.ScrollBars = ScrollBars.Vertical;
			lbData.AutoSize = true;
			lbData.Location = new Point(90, 208);
			lbData.Text = _DataFileName.Length == 0 ? "No report options are attached." : "Attached: " + _DataFileName;
			okCancel.Dock = DockStyle.Bottom;
			okCancel.OkClicked += new EventHandler(okCancel_OkClicked);
			okCancel.CancelClicked += delegate { DialogResult = DialogResult.Cancel; Close(); };

			Controls.AddRange(new Control[] { lbTitle, tbTitle, lbDescription, tbDescription, lbData, okCancel });
			ClientSize = new Size(484, 270);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Create A New Case";
		}

		private void okCancel_OkClicked(object sender, EventArgs e)
		{
			if (tbTitle.Text.Trim().Length == 0)
			{
				BMessageBox.Show("Enter a title for the case.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string message = "Case: " + tbTitle.Text.Trim() + Environment.NewLine + Environment.NewLine + tbDescription.Text;
			if (_DataFileName.Length > 0)
			{
				message += Environment.NewLine + Environment.NewLine + "Data file: " + _DataFileName;
			}
			SendErrorTools.SendToBRALANOR(null, null, message, (Image)null, _TextData, _TextData.Length == 0 ? null : Encoding.UTF8.GetBytes(_TextData));
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
