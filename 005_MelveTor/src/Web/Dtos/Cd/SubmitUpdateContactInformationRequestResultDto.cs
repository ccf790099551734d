/*
 * Submitted contact details, returned as a name, an email, a street address and one combined
 * city-state-zip string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitUpdateContactInformationRequestResultDto
	{
		#region Properties

		public string Address { get; set; }

		public string CityStateZip { get; set; }

		public string Email { get; set; }

		public string Name { get; set; }

		#endregion
	}
}
