using System.Windows.Forms;
using LanbeLia.Dialog;
using LanbeLia.Settings;
using MelveTor.Security.User;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	/// <summary>Shows the current internal password of the tech support utilities.</summary>
	public class GetCurrentTechPasswordForm : BMessageBoxForm
	{
		public GetCurrentTechPasswordForm()
		{
			Text = "Current Tech Code";
			Message = Passwords.GetCurrentInternalPassword(ApplicationGlobal.AdministrationSettings.DbInfo);
			MessageBoxButtons = MessageBoxButtons.OK;
			MessageBoxIcon = MessageBoxIcon.Information;
		}
	}
}
