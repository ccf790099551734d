/*
 * Groups document links into current and previous lists, plus a flag for submitting more
 * documents; unset lists stay null.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DocumentSummaryDto
	{

		#region Properties 

		public bool CanSubmitAdditionalDocuments { get; set; }

		public List<DocumentLinkDto> CurrentDocumentLinkDtos { get; set; }

		public List<DocumentLinkDto> PreviousDocumentLinkDtos { get; set; }

		#endregion

	}
}
