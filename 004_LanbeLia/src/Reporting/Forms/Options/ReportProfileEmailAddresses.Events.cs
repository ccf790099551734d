/*
 * Handlers for the email-address dialog. OK writes the edited table back into the report options.
 * The link looks up a user and appends that user's stored email address to the table.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls.Common;

namespace LanbeLia.Reporting.Forms.Options
{
	public partial class ReportProfileEmailAddresses : ReportOptionsBaseForm
	{
		#region Events

		#region Public Override
		
		public override bool OnOkClicked()
		{
			// The list is cleared and rebuilt only when the whole chain exists; otherwise nothing
			// is saved, though OK still returns true.
			if (ReportView != null && ReportView.ReportOptions != null && ReportView.ReportOptions.EmailReportProfileAfterRunAddresses != null)
			{
				ReportView.ReportOptions.EmailReportProfileAfterRunAddresses.Clear();
				foreach (DataRow row in tableEmailAddreses.Rows)
				{
					string emailAddress = MelveTor.Tools.DataTools.ToType<string>(row["EmailAddress"]);
					// Rows that are empty or contain no '@' are dropped, so "abc" is not saved.
					if (!string.IsNullOrEmpty(emailAddress) && emailAddress.Contains("@"))
					{
						ReportView.ReportOptions.EmailReportProfileAfterRunAddresses.Add(emailAddress);
					}
				}
			}

			return true;
		}
		#endregion

		#region Private

		void llAddEmailFromUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string userName = string.Empty;
			BLookupTextBox lookupTextbox = new BLookupTextBox();
			lookupTextbox.TableName ="Users";
			lookupTextbox.ResultField ="userName";
			using (LanbeLia.Dialog.Common.GetValue getValueDialog = new Dialog.Common.GetValue("Select Username", lookupTextbox, typeof(string)))
			{
				// A cancelled or closed lookup leaves the table unchanged.
				DialogResult result = getValueDialog.ShowDialog();
				if (result != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}
				userName = getValueDialog.Value.ToType<string>();
			}

			if(userName.IsNullOrEmpty())
			{
				return;
			}
			

			MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(Settings.ApplicationGlobal.AdministrationSettings.DbInfo.DBType);

			// Reads the emailAddress column of the Users row whose userName equals the chosen
			// name.
			string emailAddress = MelveTor.Tools.DataTools.ToType<string>(MelveTor.Tools.DataTools.GetDataField(Settings.ApplicationGlobal.AdministrationSettings.DbInfo, "Users", "emailAddress", provider.DelimitEqual("userName", userName)));
			if (emailAddress.IsNullOrEmpty())
			{
				UserInterface.BalloonTip.Show(llAddEmailFromUser, "Error", "The user '" + userName + "' has no email address set.");
				return;
			}

			foreach (DataRow row in tableEmailAddreses.Rows)
			{
				if (row["emailAddress"].ToType<string>().ToLower() == emailAddress.ToLower())
				{
					UserInterface.BalloonTip.Show(llAddEmailFromUser, "Error", "The email address '" + emailAddress + "' is already in the list of email addresses to use");
					return;
				}
			}
			tableEmailAddreses.Rows.Add(emailAddress);

		}

		void tableEmailAddreses_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			bool editMode = this.EditMode;
			// Ends the row edit after every cell change so the value is committed to the table.
			// EditMode is saved and put back so this commit leaves the form's mode as it was.
			e.Row.EndEdit();
			this.EditMode = editMode;
			
		}
		#endregion
		#endregion
	}
}
