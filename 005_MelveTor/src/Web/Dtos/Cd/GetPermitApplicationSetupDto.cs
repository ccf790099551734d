/*
 * Request carrying the Guid of one permit application setup.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPermitApplicationSetupDto
	{
		public Guid PermitApplicationSetupGuid { get; set; }
	}
}
