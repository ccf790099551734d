/*
 * Maps each EpcDrawingStatus value to a DocumentReviewStatus, and throws for any value the switch
 * does not list.
 */
using System;

namespace MelveTor.Web.Structures.Cd
{
	public static class CdEnumExtensions
	{
		public static DocumentReviewStatus ConvertToDocumentReviewStatus(this EpcDrawingStatus epcDrawingStatus)
		{
			switch (epcDrawingStatus)
			{
				case EpcDrawingStatus.Approved:
					return DocumentReviewStatus.Passed;
				case EpcDrawingStatus.NotStarted:
					return DocumentReviewStatus.NotStarted;
				case EpcDrawingStatus.Resubmit:
					// Resubmit counts as a failed review, while Withdrawn below means no review is
					// needed.
					return DocumentReviewStatus.Failed;
				case EpcDrawingStatus.WIP:
					return DocumentReviewStatus.InProgress;
				case EpcDrawingStatus.Withdrawn:
					return DocumentReviewStatus.NotRequired;
				case EpcDrawingStatus.ApprovedWithConditions:
					return DocumentReviewStatus.ApprovedWithConditions;
				default:
					// Any unlisted value ends here, including an undefined integer cast to the
					// enum.
					throw new Exception("Unable to convert EpcDrawing status to DocumentReviewStatus");
			}
		}
	}
}
