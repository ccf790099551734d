/*
 * Request for the inspection types on a parent record, given by Guid and integer type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetInspectionTypesForInspectionRequestDto
	{
		public Guid InspectionParentGuid { get; set; }
		public Int32 InspectionParentType { get; set; }
	}
}
