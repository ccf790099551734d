using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Program Setup, Rep Profile Security...: whether report profile options are restricted, and
	/// the users who may still change them (RestrictReportProfileOptionsAccess and
	/// ListUsersWhoCanChangeReportProfileOptions of the program database's settings).
	/// </summary>
	public class SetupReportProfileOptionsUsers : ProgramSetupDialog
	{
		private readonly BCheckBox ckRestrict = new BCheckBox();
		private readonly BCheckedListBox clbUsers = new BCheckedListBox();

		public SetupReportProfileOptionsUsers()
			: base("SetupReportProfileOptionsUsers", "Report Profile Options Security", new Size(370, 286), null)
		{
			ckRestrict.Font = DialogFont;
			ckRestrict.Location = new Point(10, 10);
			ckRestrict.Size = new Size(370, 20);
			ckRestrict.Text = "Only the users checked below may change report profile options";
			clbUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			clbUsers.CheckOnClick = true;
			clbUsers.Font = DialogFont;
			clbUsers.IntegralHeight = false;
			clbUsers.Location = new Point(10, 36);
			clbUsers.Size = new Size(370, 260);
			this.Controls.AddRange(new Control[] { ckRestrict, clbUsers });

			ApplicationDatabaseSettings settings = ApplicationGlobal.ApplicationDatabaseSettings;
			ckRestrict.Checked = settings.RestrictReportProfileOptionsAccess;
			// Users come from the Users table, sorted by name; each is checked if the settings
			// already list it.
			DataTable users = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.GetDataTable("SELECT userName FROM Users ORDER BY userName");
			foreach (DataRow row in users.Rows)
			{
				string userName = row["userName"].ToType<string>();
				clbUsers.Items.Add(userName, settings.ListUsersWhoCanChangeReportProfileOptions.Contains(userName));
			}
			// The list is enabled only while the restriction is on, but its checks stay and Apply
			// saves them either way.
			clbUsers.Enabled = ckRestrict.Checked;
			ckRestrict.CheckedChanged += (sender, e) => clbUsers.Enabled = ckRestrict.Checked;
		}

		protected override ErrorCode Apply()
		{
			ApplicationDatabaseSettings settings = ApplicationGlobal.ApplicationDatabaseSettings;
			settings.RestrictReportProfileOptionsAccess = ckRestrict.Checked;
			// The list is rebuilt from the checked items only, so saved names that are not in
			// Users any more are dropped here.
			settings.ListUsersWhoCanChangeReportProfileOptions.Clear();
			foreach (object userName in clbUsers.CheckedItems)
			{
				settings.ListUsersWhoCanChangeReportProfileOptions.Add((string)userName);
			}
			return BaseSettingsManager.Save(settings);
		}
	}
}
