/*
 * Joins a document to its source record through LinkFromGuid and an integer LinkFromType, with a
 * completion date, review status text and the reviewed attachment.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DocumentLinkDto
	{

		#region Properties

		public DateTime? DateCompleted { get; set; }

		public DocumentDto DocumentDto { get; set; }

		public Guid LinkFromGuid { get; set; }

		public int LinkFromType { get; set; }

		public AttachmentDto ReviewedDocument { get; set; }

		public string ReviewStatusString { get; set; }

		#endregion

	}
}
