/*
 * Request for one property's details view, passing an AmountDueSecurityDto with the property Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPropertyForPropertyDetailsViewDto
	{
		public AmountDueSecurityDto AmountDueSecurityDto { get; set; }
		public Guid PropertyGuid { get; set; }
	}
}
