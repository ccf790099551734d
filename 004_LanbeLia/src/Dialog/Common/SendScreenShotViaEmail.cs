using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Sends a saved window screenshot by email, attached under its screenshot file name, to the
	/// support address or another address the user enters, with the user's description as body.
	/// </summary>
	public class SendScreenShotViaEmail : BRALANORForm
	{
		private readonly string _ImageFileName;
		private readonly string _AttachmentName;
		private TextBox tbTo;
		private TextBox tbDescription;
		private BButton btnSend;
		private BButton btnCancel;

		/// <param name="imageFileName">The file holding the screenshot image.</param>
		/// <param name="attachmentName">The name the attachment is sent under.</param>
		public SendScreenShotViaEmail(string imageFileName, string attachmentName)
		{
			_ImageFileName = imageFileName;
			_AttachmentName = attachmentName;
			InitializeComponent();
			// Prefilled with the support address; the user may change it.
			tbTo.Text = ApplicationGlobal.ApplicationConstants.SupportEmail;
			btnSend.Click += new EventHandler(btnSend_Click);
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			string toAddress = tbTo.Text.Trim();
			if (!BRALANOREmailTools.IsValidEmail(toAddress))
			{
				BMessageBox.ShowError("Please enter a valid email address.");
				return;
			}
			// GetFileName drops any folder, so "shots\win.png" is copied to the temp folder as
			// win.png.
			string attachment = Path.Combine(Path.GetTempPath(), Path.GetFileName(_AttachmentName));
			try
			{
				// Overwrites an earlier temp copy of the same name.
				File.Copy(_ImageFileName, attachment, true);
				ErrorCode result = BRALANOREmailTools.SendEmail("Screenshot: " + _AttachmentName, tbDescription.Text, toAddress,
					ApplicationGlobal.ApplicationDatabaseSettings, attachment, ApplicationGlobal.License);
				// A failed send is reported and the dialog stays open.
				if (!result.Success)
				{
					MiscTools.DisplayError(result, false, "Error Sending Email");
					return;
				}
			}
			catch (Exception ex)
			{
				BMessageBoxWithDetails.ShowError("An error occurred sending the screenshot.", ex);
				return;
			}
			finally
			{
				// The temp copy is removed on every path; the original image file is left in
				// place.
				FileTools.DeleteFileAndRemoveReadOnly(attachment);
			}
			BMessageBox.ShowInformation("The window screenshot was successfully sent.");
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			Label lbTo = new Label();
			Label lbDescription = new Label();
			this.tbTo = new TextBox();
			this.tbDescription = new TextBox();
			this.btnSend = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			lbTo.AutoSize = true;
			lbTo.Location = new Point(10, 13);
			lbTo.Text = "To:";
			this.tbTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbTo.Location = new Point(90, 10);
			this.tbTo.Size = new Size(290, 20);
			lbDescription.AutoSize = true;
			lbDescription.Location = new Point(10, 40);
			lbDescription.Text = "Description:";
			this.tbDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbDescription.Location = new Point(10, 58);
			this.tbDescription.Multiline = true;
			this.tbDescription.ScrollBars = ScrollBars.Vertical;
			this.tbDescription.Size = new Size(370, 150);
			this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnSend.Location = new Point(224, 216);
			this.btnSend.Size = new Size(75, 24);
			this.btnSend.Text = "&Send";
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(305, 216);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(390, 250);
			this.Controls.AddRange(new Control[] { lbTo, tbTo, lbDescription, tbDescription, btnSend, btnCancel });
			this.Name = "SendScreenShotViaEmail";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Send Screenshot via Email";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
