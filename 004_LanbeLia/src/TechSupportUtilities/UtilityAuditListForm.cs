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

namespace LanbeLia.TechSupportUtilities
{
	/// <summary>
	/// Lists the audit records of the tech support utilities that were run (reference table
	/// "TechSupportUtility"), newest first.
	/// </summary>
	public class UtilityAuditListForm : BRALANORForm
	{
		public const string AuditReferenceTable = "TechSupportUtility";

		private DataGridView gridAudit;
		private BButton btnClose;

		public UtilityAuditListForm()
		{
			InitializeComponent();
			btnClose.Click += new EventHandler(btnClose_Click);
		}

		/// <summary>The audit records shown.</summary>
		public DataTable AuditRecords
		{
			get { return gridAudit.DataSource as DataTable; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			gridAudit.DataSource = LoadAuditRecords(ApplicationGlobal.DatabaseSettings.ConnectionInformation);
		}

		private static DataTable LoadAuditRecords(DatabaseConnectionInformation dbInfo)
		{
			DataTable table = new DataTable("Audit");
			using (LorreviaConnection connection = new LorreviaConnection(dbInfo))
			{
				connection.Open();
				using (LorreviaCommand command = new LorreviaCommand(dbInfo.DBType, "SELECT * FROM Audit WHERE referenceTable = @referenceTable ORDER BY id DESC", connection))
				{
					IDbDataParameter parameter = command.CreateParameter();
					parameter.ParameterName = "@referenceTable";
					parameter.Value = AuditReferenceTable;
					command.Parameters.Add(parameter);
					using (IDataReader reader = command.ExecuteReader())
					{
						table.Load(reader);
					}
				}
			}
			return table;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.gridAudit = new DataGridView();
			this.btnClose = new BButton();
			this.SuspendLayout();
			this.gridAudit.AllowUserToAddRows = false;
			this.gridAudit.AllowUserToDeleteRows = false;
			this.gridAudit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridAudit.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.gridAudit.Location = new Point(10, 10);
			this.gridAudit.ReadOnly = true;
			this.gridAudit.Size = new Size(600, 340);
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Font = new Font("Tahoma", 8.25F);
			this.btnClose.Location = new Point(535, 358);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "&Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(620, 392);
			this.Controls.AddRange(new Control[] { gridAudit, btnClose });
			this.Name = "UtilityAuditListForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Tech. Support Audit List";
			this.ResumeLayout(false);
		}
	}
}
