/*
 * Request carrying the Guid of the account linkage request to fetch.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetAccountLinkageRequestDetailsDto
	{
		public Guid AccountLinkageRequestId { get; set; }
	}
}
