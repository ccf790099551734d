using System.Collections.Generic;
using System.Drawing;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Program Setup, Reset Report Options...: deletes the user's saved report options of this
	/// program (the ReportOptions rows of the admin database outside any report profile), so every
	/// report opens with its default options again.
	/// </summary>
	public class ResetReportOptionsForm : ProgramSetupDialog
	{
		public ResetReportOptionsForm()
			: base("ResetReportOptionsForm", "Reset Report Options", new Size(370, 45), "&Reset")
		{
			this.Controls.Add(CreateMessageLabel("Reset all of your report options in this program to their default values?", new Size(370, 45)));
		}

		protected override ErrorCode Apply()
		{
			using (LorreviaConnection connection = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
			{
				connection.Open();
				connection.DeleteRecord(null, "ReportOptions", new Dictionary<string, object>
				{
					{ "userId", ApplicationGlobal.User.Id },
					{ "application", (int)ApplicationGlobal.ApplicationConstants.ApplicationType },
					{ "reportProfileDetailId", -1 },
				});
			}
			return new ErrorCode(true);
		}
	}
}
