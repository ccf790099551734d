using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Data;
using LorreviaCommand = MelveTor.Data.SqlClient.LorreviaCommand;
using LorreviaConnection = MelveTor.Data.SqlClient.LorreviaConnection;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	/// <summary>Lists the users of the admin database who are enterprise administrators.</summary>
	public class EnterpriseAdminsForm : BRALANORForm
	{
		private ListBox lbAdmins;
		private BButton btnClose;

		public EnterpriseAdminsForm()
		{
			InitializeComponent();
			btnClose.Click += (sender, e) => Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DatabaseConnectionInformation adminInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
			using (LorreviaConnection connection = new LorreviaConnection(adminInfo))
			{
				connection.Open();
				using (LorreviaCommand command = new LorreviaCommand(adminInfo.DBType, "SELECT userName FROM Users WHERE enterpriseAdmin = @enterpriseAdmin ORDER BY userName", connection))
				{
					IDbDataParameter parameter = command.CreateParameter();
					parameter.ParameterName = "@enterpriseAdmin";
					parameter.Value = true;
					command.Parameters.Add(parameter);
					using (IDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							lbAdmins.Items.Add(Convert.ToString(reader[0]));
						}
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.lbAdmins = new ListBox();
			this.btnClose = new BButton();
			this.SuspendLayout();
			this.lbAdmins.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lbAdmins.Font = new Font("Tahoma", 8.25F);
			this.lbAdmins.IntegralHeight = false;
			this.lbAdmins.Location = new Point(10, 10);
			this.lbAdmins.Size = new Size(260, 220);
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Font = new Font("Tahoma", 8.25F);
			this.btnClose.Location = new Point(195, 238);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "&Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(280, 272);
			this.Controls.AddRange(new Control[] { lbAdmins, btnClose });
			this.Name = "EnterpriseAdminsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Enterprise Administrators";
			this.ResumeLayout(false);
		}
	}
}
