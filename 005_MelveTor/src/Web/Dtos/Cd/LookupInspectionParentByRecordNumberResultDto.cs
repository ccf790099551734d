/*
 * Lookup result: a Success flag and the parent found; the parent is null unless the producer
 * assigns it.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class LookupInspectionParentByRecordNumberResultDto
	{
		public InspectionRequestParentDto InspectionRequestParentDto { get; set; }
		public bool Success { get; set; }
	}
}
