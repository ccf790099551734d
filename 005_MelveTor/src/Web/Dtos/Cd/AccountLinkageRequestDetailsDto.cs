/*
 * Details of an account linkage request: the web user, a contractor flag, the person's name
 * information, contact fields, and application date and status.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class AccountLinkageRequestDetailsDto
	{
		public string WebUsername { get; set; }
		public Boolean UserIsContractor { get; set; }
		public CreateApplicationNameDto PersonInformation { get; set; }
		public Guid RequestId { get; set; }
		public string ContactPhoneNumber { get; set; }
		public string ContactEmail { get; set; }
		public string ContactName { get; set; }
		/// <summary>
		/// Nullable, so a request with no applied date carries null rather than DateTime.MinValue.
		/// </summary>
		public DateTime? AppliedDate { get; set; }
		public string ApplicationStatus { get; set; }
	}
}
