/*
 * Query for inspection request dates between StartDate and EndDate, for one inspection type on a
 * parent record whose kind is the integer InspectionParentType.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetAvailableInspectionRequestDatesDto
	{
		public DateTime EndDate { get; set; }
		public Guid InspectionParentGuid { get; set; }
		public Int32 InspectionParentType { get; set; }
		public Guid InspectionTypeGuid { get; set; }
		public DateTime StartDate { get; set; }
	}
}
