/*
 * One flag that says whether to show the document review summary tab.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ShowDocumentReviewSummaryTabOnViewMyActivityResultDto
	{
		public bool ShowDocumentReviewSummaryTabOnViewMyActivity { get; set; }
	}
}
