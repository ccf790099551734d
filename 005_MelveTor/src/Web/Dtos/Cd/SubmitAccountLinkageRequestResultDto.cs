/*
 * Confirmation of a linkage request, returning name, email, address, and city, state and zip
 * combined in one string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitAccountLinkageRequestResultDto
	{
		public string Address { get; set; }
		public string CityStateZip { get; set; }
		public string Email { get; set; }
		public string Name { get; set; }
	}
}
