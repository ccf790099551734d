/*
 * Gathers the state for submitting documents: the record Guid and link-from identity, revision
 * number, current and previous document lists, header and display items, and the flags
 * CanSubmitDocuments, EPlanCheckEnabled and UseScoutValidation.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitDocumentsDto
	{
		#region Properties

		public bool CanSubmitDocuments { get; set; }

		public Guid CurrentRecordGuid { get; set; }

		public List<DocumentDto> CurrentDocumentDtos { get; set; }

		public DetailsHeaderDto DetailsHeaderDto { get; set; }

		public List<DisplayItemDto> DisplayItemDtos { get; set; }

		public bool EPlanCheckEnabled { get; set; }

		public Guid LinkFromGuid { get; set; }

		public int LinkFromType { get; set; }

		public List<DocumentDto> PreviousDocumentDtos { get; set; }

		public int RevisionNumber { get; set; }

		public string UnableToSubmitDocumentText { get; set; }

		public bool UseScoutValidation { get; set; }

		#endregion
	}
}
