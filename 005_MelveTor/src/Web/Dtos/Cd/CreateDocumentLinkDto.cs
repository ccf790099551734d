/*
 * Wraps a CreateDocumentDto with the Guid and integer type of the record it links from.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class CreateDocumentLinkDto
	{
		public CreateDocumentDto CreateDocumentDto { get; set; }
		public Guid LinkFromGuid { get; set; }
		public int LinkFromType { get; set; }
	}
}
