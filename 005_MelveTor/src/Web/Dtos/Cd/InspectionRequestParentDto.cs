/*
 * Parent record that an inspection request attaches to: its Guid, record number and display
 * address, with its kind held as the InspectionRequestParentType enum rather than as an int.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class InspectionRequestParentDto
	{
		public string AddressDisplayString { get; set; }
		public Guid InspectionParentGuid { get; set; }
		public MelveTor.Web.Structures.Cd.InspectionRequestParentType InspectionRequestParentTypeEnum { get; set; }
		public string RecordNumber { get; set; }
	}
}
