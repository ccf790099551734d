/*
 * Request for the disclaimer setup models linked from the record with this Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	public class GetDisclaimerSetupModelsDto
	{
		public Guid LinkFromGuid { get; set; }
	}
}
