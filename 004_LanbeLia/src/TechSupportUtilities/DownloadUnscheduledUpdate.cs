/*
 * Starts a program update download through the main form given to the constructor, but only when
 * the current user has the right to download the latest version.
 */
using LanbeLia.Interfaces;
using LanbeLia.Security;
using MelveTor.Security;

namespace LanbeLia.TechSupportUtilities
{
	public class DownloadUnscheduledUpdate : Utility
	{
		public override string Name
		{
			get { return "Download Unscheduled Program Update"; }
		}

		private IMainForm mainForm;
		public DownloadUnscheduledUpdate(IMainForm mainForm)
		{
			this.mainForm = mainForm;
		}

		public override void Run()
		{
			if(!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion, true))
			{
				return;
			}
			mainForm.DownloadUnscheduledUpdate();
		}
	}

}
