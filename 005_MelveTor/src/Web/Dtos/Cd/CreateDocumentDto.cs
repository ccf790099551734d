/*
 * Document to create: title, comment, an optional attachment, and the Guid of an original
 * document.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class CreateDocumentDto
	{
		/// <summary>
		/// Only a flag; nothing in this class requires CreateAttachmentDto to be set when it is
		/// true.
		/// </summary>
		public bool AttachmentRequired { get; set; }
		public CreateAttachmentDto CreateAttachmentDto { get; set; }
		public string DocumentComment { get; set; }
		public string DocumentTitle { get; set; }
		public Guid OriginalDocumentGuid { get; set; }
		public bool IsAdditionalDocument { get; set; }
	}
}
