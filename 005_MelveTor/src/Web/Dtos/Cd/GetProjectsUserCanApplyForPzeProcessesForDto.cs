/*
 * Request naming a Pze process type and a property by Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
	public class GetProjectsUserCanApplyForPzeProcessesForDto
	{
		public Guid PzeProcessTypeGuid { get; set; }
		public Guid PropertyGuid { get; set; }
	}
}
