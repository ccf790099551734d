/*
 * Request naming a permit type and a property by Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
	public class GetProjectsUserCanApplyForPermitsForDto
	{
		public Guid PermitTypeGuid { get; set; }
		public Guid PropertyGuid { get; set; }
	}
}
