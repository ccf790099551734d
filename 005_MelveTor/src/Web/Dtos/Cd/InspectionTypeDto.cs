/*
 * One inspection type with its Guid, name, request instructions, and a reason it cannot be
 * scheduled.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class InspectionTypeDto
	{
		public Guid Guid { get; set; }
		public string InspectionType { get; set; }
		public string CannotBeScheduledReason { get; set; }
		public string InspectionRequestInstructions { get; set; }
	}
}
