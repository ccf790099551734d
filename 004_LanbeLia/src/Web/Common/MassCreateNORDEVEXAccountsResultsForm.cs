using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using MelveTor.Web.Tools;
using ManipulateNORDEVEXAcountsAction = MelveTor.Web.Tools.AccountCreationTools.ManipulateNORDEVEXAcountsAction;

namespace LanbeLia.Web.Common
{
	/// <summary>
	/// Shows the preview of a mass online account operation (one row per user with whether it is
	/// ready and the service's result); OK goes ahead with the operation, Cancel drops it.
	/// </summary>
	public class MassCreateNORDEVEXAccountsResultsForm : BRALANORForm
	{
		private Label lbDescription;
		private DataGridView gridResults;
		private BButton btnProceed;
		private BButton btnCancel;

		public MassCreateNORDEVEXAccountsResultsForm(string workerTypeName, AccountCreationTools accountCreationTools, ManipulateNORDEVEXAcountsAction action)
		{
			InitializeComponent();
			// The wording follows the action. Any action other than the two named here gets "given
			// new online accounts".
			string operation = action == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly ? "added to the security group"
				: action == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers ? "linked to their existing online accounts"
				: "given new online accounts";
			lbDescription.Text = "Review the " + workerTypeName + " records below. Those marked ready will be " + operation + " when you click Proceed.";
			// The grid is bound to the IsAccountRequest table of the tools' data set, so it shows
			// the rows that data set holds.
			gridResults.DataSource = accountCreationTools.AccountRequestDataSet.IsAccountRequest;
			// Only these six columns are shown. Any other column the table has stays hidden.
			foreach (DataGridViewColumn column in gridResults.Columns)
			{
				column.Visible = column.Name == "userName" || column.Name == "fullName" || column.Name == "emailAddress"
					|| column.Name == "existingNORDEVEXUserName" || column.Name == "readyForCreation" || column.Name == "result";
			}
		}

		private void InitializeComponent()
		{
			this.lbDescription = new Label();
			this.gridResults = new DataGridView();
			this.btnProceed = new BButton();
			this.btnCancel = new BButton();
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
			this.SuspendLayout();
			this.Font = new Font("Tahoma", 8.25F);
			this.lbDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lbDescription.Location = new Point(10, 10);
			this.lbDescription.Size = new Size(620, 30);
			this.gridResults.AllowUserToAddRows = false;
			this.gridResults.AllowUserToDeleteRows = false;
			this.gridResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.gridResults.Location = new Point(10, 44);
			this.gridResults.ReadOnly = true;
			this.gridResults.RowHeadersVisible = false;
			this.gridResults.Size = new Size(620, 330);
			this.btnProceed.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnProceed.DialogResult = DialogResult.OK;
			this.btnProceed.Location = new Point(474, 382);
			this.btnProceed.Size = new Size(75, 24);
			this.btnProceed.Text = "&Proceed";
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(555, 382);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnProceed;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(640, 416);
			this.Controls.AddRange(new Control[] { lbDescription, gridResults, btnProceed, btnCancel });
			this.Name = "MassCreateNORDEVEXAccountsResultsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Online Account Preview";
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
