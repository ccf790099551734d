/*
 * Request carrying the Guid of the review whose document summary is wanted.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetReviewDocumentSummaryDto
	{
		public Guid ReviewGuid { get; set; }
	}
}
