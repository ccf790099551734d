using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Shows the attachments of one record in an AttachmentControl. With ShareType.IndividualDatabase
	/// they are those of the current application database, kept in attachmentDir.
	/// </summary>
	public class AttachmentDialog : BRALANORForm
	{
		private readonly AttachmentControl attachmentControl;

		public AttachmentDialog(long recordID, int attachmentType, DatabaseConnectionInformation adminConnectionInformation, AttachmentControl.ShareType shareType, string attachmentDir)
		{
			// The admin connection is passed both as an object and as its connection string. Files
			// are kept under attachmentDir, sorted by year added per the application database
			// setting.
			AttachmentManager manager = new AttachmentManager(adminConnectionInformation, attachmentDir, adminConnectionInformation.ConnectionString,
				ApplicationGlobal.DatabaseSettings.FullDatabaseName, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.ApplicationDatabaseSettings.SortAttachmentsByYearAdded);
			attachmentControl = new AttachmentControl(manager, recordID, attachmentType);
			attachmentControl.Dock = DockStyle.Fill;
			Controls.Add(attachmentControl);
			ClientSize = new Size(560, 320);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Attachments";
			// Loaded when the form loads, after the caller has set the properties below.
			Load += delegate { attachmentControl.LoadAttachments(); };
		}

		/// <summary>
		/// These properties pass through to the control; nothing is kept here.
		/// </summary>
		public bool ShowPrintImageCheckbox
		{
			get { return attachmentControl.ShowPrintImageCheckbox; }
			set { attachmentControl.ShowPrintImageCheckbox = value; }
		}

		public bool AllowUserToAddAttachments
		{
			get { return attachmentControl.AllowUserToAddAttachments; }
			set { attachmentControl.AllowUserToAddAttachments = value; }
		}

		public bool AllowUserToDeleteAttachments
		{
			get { return attachmentControl.AllowUserToDeleteAttachments; }
			set { attachmentControl.AllowUserToDeleteAttachments = value; }
		}
	}
}
