/*
 * Request carrying the Guid of one inspection request.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetInspectionRequestDto
	{
		public Guid InspectionRequestGuid { get; set; }
	}
}
