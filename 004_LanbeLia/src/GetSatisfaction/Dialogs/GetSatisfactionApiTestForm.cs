using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.GetSatisfaction;
using MelveTor.Security.User;

namespace LanbeLia.GetSatisfaction.Dialogs
{
	/// <summary>
	/// Verifies the online community's API: asks it for the user's community profile and shows
	/// whether the call answered.
	/// </summary>
	public class GetSatisfactionApiTestForm : BRALANORForm
	{
		private readonly User _user;
		private TextBox tbResult;
		private BButton btnClose;

		public GetSatisfactionApiTestForm(User user)
		{
			_user = user;
			InitializeComponent();
			btnClose.Click += (sender, e) => Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				_user.LoadGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);
				if (string.IsNullOrEmpty(_user.EmailGetSatisfaction))
				{
					tbResult.Text = "The user has no online community e-mail address.";
					return;
				}

				var person = GetSatisfactionHelper.GetPersonInfo(_user.EmailGetSatisfaction);
				tbResult.Text = person != null
					? "The API call succeeded for " + _user.EmailGetSatisfaction + "."
					: "The API call returned no profile for " + _user.EmailGetSatisfaction + ".";
			}
			catch (Exception ex)
			{
				tbResult.Text = "The API call failed: " + ex.Message;
			}
		}

		private void InitializeComponent()
		{
			this.tbResult = new TextBox();
			this.btnClose = new BButton();
			this.SuspendLayout();
			this.tbResult.Font = new Font("Tahoma", 8.25F);
			this.tbResult.Location = new Point(10, 10);
			this.tbResult.Multiline = true;
			this.tbResult.ReadOnly = true;
			this.tbResult.Size = new Size(360, 80);
			this.btnClose.Font = new Font("Tahoma", 8.25F);
			this.btnClose.Location = new Point(295, 98);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "&Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(380, 132);
			this.Controls.AddRange(new Control[] { tbResult, btnClose });
			this.Name = "GetSatisfactionApiTestForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Verify GS API Call";
			this.ResumeLayout(false);
		}
	}
}
