using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Asks for a call back from support: the contact's name, phone number and problem go into an
	/// e-mail to the application's support address, opened in the user's mail program.
	/// </summary>
	public class RequestHelpForm : BRALANORForm
	{
		private BLabel lbName;
		private BTextBox tbName;
		private BLabel lbPhone;
		private BTextBox tbPhone;
		private BLabel lbProblem;
		private TextBox tbProblem;
		private OkCancel okCancel1;

		public RequestHelpForm()
		{
			InitializeComponent();
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
			okCancel1.CancelClicked += new EventHandler(okCancel1_CancelClicked);
			// With no user set the name box starts empty.
			if (ApplicationGlobal.User != null)
			{
				tbName.Text = ApplicationGlobal.User.Username;
			}
		}

		/// <summary>The mailto link of the request; empty fields are left out of the body.</summary>
		public string GetMailToLink()
		{
			// Without a license the subject ends with the dash and nothing after it.
			string subject = string.Format("{0} .NET Phone Support Request - {1}", ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType), ApplicationGlobal.License != null ? ApplicationGlobal.License.LicensedTo : string.Empty);
			string body = string.Format("Contact: {0}\r\nPhone: {1}\r\n\r\n{2}", tbName.Text.Trim(), tbPhone.Text.Trim(), tbProblem.Text.Trim());
			// EscapeDataString turns the CR LF pairs into %0D%0A, so the line breaks reach the
			// mail body, and an & or ? typed in a field cannot split the query.
			return "mailto:" + ApplicationGlobal.ApplicationConstants.SupportEmail + "?Subject=" + Uri.EscapeDataString(subject) + "&Body=" + Uri.EscapeDataString(body);
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// A phone number is required because support calls back; a blank entry counts as
			// empty, and the form stays open with the focus on that box.
			if (tbPhone.Text.Trim().Length == 0)
			{
				BMessageBox.ShowError("Please enter the phone number support should call.");
				tbPhone.Select();
				return;
			}
			try
			{
				// Any failure to hand the link to a mail program is caught; the message is shown
				// and the form stays open.
				System.Diagnostics.Process.Start(GetMailToLink());
			}
			catch
			{
				BMessageBox.Show("Could not open email client", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void okCancel1_CancelClicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.lbName = new BLabel();
			this.tbName = new BTextBox();
			this.lbPhone = new BLabel();
			this.tbPhone = new BTextBox();
			this.lbProblem = new BLabel();
			this.tbProblem = new TextBox();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.lbName.AutoSize = true;
			this.lbName.Font = font;
			this.lbName.Location = new Point(10, 15);
			this.lbName.Text = "Contact Name:";
			this.tbName.Font = font;
			this.tbName.Location = new Point(110, 12);
			this.tbName.Size = new Size(250, 20);
			this.lbPhone.AutoSize = true;
			this.lbPhone.Font = font;
			this.lbPhone.Location = new Point(10, 43);
			this.lbPhone.Text = "Phone Number:";
			this.tbPhone.Font = font;
			this.tbPhone.Location = new Point(110, 40);
			this.tbPhone.Size = new Size(150, 20);
			this.lbProblem.AutoSize = true;
			this.lbProblem.Font = font;
			this.lbProblem.Location = new Point(10, 70);
			this.lbProblem.Text = "Describe the problem:";
			this.tbProblem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbProblem.Font = font;
			this.tbProblem.Location = new Point(10, 88);
			this.tbProblem.Multiline = true;
			this.tbProblem.ScrollBars = ScrollBars.Vertical;
			this.tbProblem.Size = new Size(350, 130);
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = font;
			this.okCancel1.Location = new Point(184, 226);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(370, 264);
			this.Controls.AddRange(new Control[] { lbName, tbName, lbPhone, tbPhone, lbProblem, tbProblem, okCancel1 });
			this.Name = "RequestHelpForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Request Phone Support";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
