/*
 * Request carrying the Guid of the inspection type whose setup is wanted.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetInspectionRequestSetupDto
	{
		public Guid InspectionTypeGuid { get; set; }
	}
}
