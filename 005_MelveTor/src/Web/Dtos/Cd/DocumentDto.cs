/*
 * Describes one document: title, comment, received date, an optional attachment, and revision and
 * version numbers, plus the Guid of the original document.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DocumentDto
	{
		#region Properties

		public AttachmentDto AttachmentDto { get; set; }

		public bool AttachmentRequired { get; set; }

		public DateTime? DateReceived { get; set; }

		public string DocumentComment { get; set; }

		public Guid DocumentGuid { get; set; }

		public string DocumentTitle { get; set; }

		public Guid OriginalDocumentGuid { get; set; }

		public int RevisionNumber { get; set; }

		public int VersionNumber { get; set; }

		#endregion
	}
}
