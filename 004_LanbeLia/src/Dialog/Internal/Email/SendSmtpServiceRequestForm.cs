using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal.Email
{
	/// <summary>
	/// Asks support for an SMTP mail server to send the program's email through: the contact
	/// details and comments entered are emailed to the support address.
	/// </summary>
	public class SendSmtpServiceRequestForm : BRALANORForm
	{
		private TextBox tbContactName;
		private TextBox tbPhone;
		private TextBox tbEmail;
		private TextBox tbComments;
		private BButton btnSend;
		private BButton btnCancel;

		public SendSmtpServiceRequestForm()
		{
			InitializeComponent();
			// Before login there is no user, and the email box starts empty.
			if (ApplicationGlobal.User != null)
			{
				tbEmail.Text = ApplicationGlobal.User.Email;
			}
			btnSend.Click += new EventHandler(btnSend_Click);
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			// A contact name and a valid trimmed email are required; phone and comments may be
			// empty.
			if (tbContactName.Text.Trim().Length == 0 || !BRALANOREmailTools.IsValidEmail(tbEmail.Text.Trim()))
			{
				BMessageBox.ShowError("Please enter a contact name and a valid email address.");
				return;
			}
			StringBuilder body = new StringBuilder();
			body.AppendLine("SMTP service request");
			body.AppendLine("Program: " + ApplicationGlobal.ApplicationConstants.ApplicationName);
			body.AppendLine("Contact: " + tbContactName.Text.Trim());
			body.AppendLine("Phone: " + tbPhone.Text.Trim());
			body.AppendLine("Email: " + tbEmail.Text.Trim());
			body.AppendLine();
			// The comments go in untrimmed, after a blank line.
			body.AppendLine(tbComments.Text);
			// Sent to the support address using the application database's mail settings.
			ErrorCode result = BRALANOREmailTools.SendEmail("SMTP Service Request", body.ToString(), ApplicationGlobal.ApplicationConstants.SupportEmail,
				ApplicationGlobal.ApplicationDatabaseSettings, null, ApplicationGlobal.License);
			// On failure the form stays open with the entries kept, so the request can be sent
			// again.
			if (!result.Success)
			{
				MiscTools.DisplayError(result, false, "Error Sending Request");
				return;
			}
			BMessageBox.ShowInformation("Your SMTP service request was sent.");
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.tbContactName = new TextBox();
			this.tbPhone = new TextBox();
			this.tbEmail = new TextBox();
			this.tbComments = new TextBox();
			this.btnSend = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			string[] labels = { "Contact Name:", "Phone:", "Email:", "Comments:" };
			TextBox[] boxes = { tbContactName, tbPhone, tbEmail, tbComments };
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new Point(10, 13 + i * 27);
				label.Text = labels[i];
				boxes[i].Location = new Point(100, 10 + i * 27);
				boxes[i].Size = new Size(270, 20);
				this.Controls.Add(label);
				this.Controls.Add(boxes[i]);
			}
			this.tbComments.Multiline = true;
			this.tbComments.Size = new Size(270, 100);
			this.btnSend.Location = new Point(214, 196);
			this.btnSend.Size = new Size(75, 24);
			this.btnSend.Text = "&Send";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(295, 196);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(382, 230);
			this.Controls.AddRange(new Control[] { btnSend, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SendSmtpServiceRequestForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Request SMTP Service";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
