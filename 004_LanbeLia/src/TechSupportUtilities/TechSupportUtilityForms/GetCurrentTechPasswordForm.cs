using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Security.User;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	/// <summary>Shows the current internal password of the tech support utilities.</summary>
	public class GetCurrentTechPasswordForm : BRALANORForm
	{
		private TextBox tbPassword;
		private BButton btnClose;

		public GetCurrentTechPasswordForm()
		{
			InitializeComponent();
			btnClose.Click += (sender, e) => Close();
			tbPassword.Text = Passwords.GetCurrentInternalPassword(ApplicationGlobal.AdministrationSettings.DbInfo);
		}

		private void InitializeComponent()
		{
			this.tbPassword = new TextBox();
			this.btnClose = new BButton();
			this.SuspendLayout();
			this.tbPassword.Font = new Font("Tahoma", 8.25F);
			this.tbPassword.Location = new Point(10, 10);
			this.tbPassword.ReadOnly = true;
			this.tbPassword.Size = new Size(260, 21);
			this.btnClose.Font = new Font("Tahoma", 8.25F);
			this.btnClose.Location = new Point(195, 40);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "&Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(280, 74);
			this.Controls.AddRange(new Control[] { tbPassword, btnClose });
			this.Name = "GetCurrentTechPasswordForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Current Tech Code";
			this.ResumeLayout(false);
		}
	}
}
