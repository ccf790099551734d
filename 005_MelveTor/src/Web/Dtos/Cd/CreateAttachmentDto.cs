/*
 * Uploaded file contents as raw bytes, together with the file name.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class CreateAttachmentDto
	{
		public byte[] FileBytes { get; set; }
		public string FileName { get; set; }
	}
}
