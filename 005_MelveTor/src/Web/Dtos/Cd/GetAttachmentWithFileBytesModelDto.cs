/*
 * Requests one attachment, together with its file bytes, by attachment Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetAttachmentWithFileBytesModelDto
	{
		#region Properties

		public Guid AttachmentGuid { get; set; }

		#endregion
	}
}
