/*
 * Confirmation of a submitted inspection request: parent record details, the inspection type,
 * DateRequested already formatted as a string, the parent Guid and an integer link type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitInspectionRequestResultsDto
	{
		public string AddressDisplayString { get; set; }
		public string DateRequested { get; set; }
		public string InspectionType { get; set; }
		public string RecordNumber { get; set; }
		public string RecordType { get; set; }
		public Int32 InspectionParentLinkType { get; set; }
		public Guid InspectionParentGuid { get; set; }
	}
}
