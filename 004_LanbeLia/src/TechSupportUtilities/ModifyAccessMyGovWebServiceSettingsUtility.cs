using LanbeLia.Dialog.Internal;
namespace LanbeLia.TechSupportUtilities
{
	/// <summary>
	/// Opens the online web service settings form; all editing and saving happen inside that form.
	/// </summary>
	public class ModifyAccessMyGovWebServiceSettingsUtility : Utility
	{
		public override string Name
		{
			get { return "Modify JALTARO Online Web Service Settings"; }
		}

		public ModifyAccessMyGovWebServiceSettingsUtility()
		{
		}

		public override void Run()
		{
			using(AccessMyGovWebServiceSettingsForm dlg =
				new AccessMyGovWebServiceSettingsForm())
			{
				dlg.ShowDialog();
			}
		}
	}
}
