/*
 * Validation outcome: Success and Message, the resolved parent, whether fees are due, and a
 * PaymentUrl string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ValidateInspectionParentForInspectionRequestResultDto
	{
		public InspectionRequestParentDto InspectionRequestParentDto { get; set; }
		public string Message { get; set; }
		public bool Success { get; set; }
		public bool HasFeesDue { get; set; }
		public string PaymentUrl { get; set; }
	}
}
