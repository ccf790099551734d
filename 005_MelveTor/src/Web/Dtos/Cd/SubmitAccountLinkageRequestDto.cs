/*
 * Submission of an account linkage request: web user, contractor flag and person information.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitAccountLinkageRequestDto
	{
		public CreateApplicationNameDto PersonInformation { get; set; }
		public string WebUsername { get; set; }
		public bool UserIsContractor { get; set; }
	}
}
