/*
 * Request carrying the Guid of one permit application.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPermitApplicationDto
	{
		public Guid PermitApplicationGuid { get; set; }
	}
}
