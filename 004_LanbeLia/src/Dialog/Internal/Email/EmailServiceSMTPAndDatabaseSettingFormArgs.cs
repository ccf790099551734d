/*
 * Groups settings as freely settable properties with no checks or defaults, so callers must
 * validate each value themselves.
 */
namespace LanbeLia.Dialog.Internal.Email
{
	public class EmailServiceSMTPAndDatabaseSettingFormArgs
	{
		public MelveTor.ApplicationType ApplicationType { get; set; }
		public string DatabaseName { get; set; }
		public string DatabaseServer { get; set; }
		public MelveTor.Tools.Email.EmailDatabaseSettings EmailDatabaseSettingsToCopy { get; set; }
	}
}
