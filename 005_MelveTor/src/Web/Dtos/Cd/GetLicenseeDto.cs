/*
 * Request carrying the Guid of one licensee.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetLicenseeDto
	{
		public Guid LicenseeGuid { get; set; }
	}
}
