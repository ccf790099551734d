using System;
using System.Windows.Forms;
using LanbeLia.Dialog;
using LanbeLia.Settings;
using MelveTor.GetSatisfaction;
using MelveTor.Security.User;

namespace LanbeLia.GetSatisfaction.Dialogs
{
	/// <summary>
	/// Verifies the online community's API: asks it for the user's community profile and shows
	/// whether the call answered.
	/// </summary>
	public class GetSatisfactionApiTestForm : BMessageBoxForm
	{
		public GetSatisfactionApiTestForm(User user)
		{
			Text = "Verify GS API Call";
			MessageBoxButtons = MessageBoxButtons.OK;
			// The message and icon are decided here, before the form is shown.
			try
			{
				// The community details are loaded first; an exception here or from the API call
				// is shown as an error.
				user.LoadGetSatisfactionUser(ApplicationGlobal.AdministrationSettings.DbInfo);
				if (string.IsNullOrEmpty(user.EmailGetSatisfaction))
				{
					Message = "The user has no online community e-mail address.";
				}
				else
				{
					// A null profile still counts as an answer, so both outcomes show the
					// information icon.
					Message = GetSatisfactionHelper.GetPersonInfo(user.EmailGetSatisfaction) != null
						? "The API call succeeded for " + user.EmailGetSatisfaction + "."
						: "The API call returned no profile for " + user.EmailGetSatisfaction + ".";
				}
				MessageBoxIcon = MessageBoxIcon.Information;
			}
			catch (Exception ex)
			{
				Message = "The API call failed: " + ex.Message;
				MessageBoxIcon = MessageBoxIcon.Error;
			}
		}
	}
}
