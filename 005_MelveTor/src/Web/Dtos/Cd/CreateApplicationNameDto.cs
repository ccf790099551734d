/*
 * Name and contact record used when creating an application name: postal address, phone numbers,
 * email, licensing and insurance identifiers, and an ApplicationNameType that classifies the
 * entry. No field is required at this level. SubmitAccountLinkageRequestDto and
 * SubmitPermitApplicationDto reuse it for person information and for name lists.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class CreateApplicationNameDto
	{
		public string Address { get; set; }
		public string Address2 { get; set; }
		public MelveTor.Web.Structures.Cd.ApplicationNameType ApplicationNameType { get; set; }
		public string City { get; set; }
		/// <summary>
		/// Both insurance dates are nullable, so an absent date stays null.
		/// </summary>
		public DateTime? DateInsuranceExpires { get; set; }
		public DateTime? DateInsured { get; set; }
		public string Email { get; set; }
		public string Fax { get; set; }
		public string FederalId { get; set; }
		public string InsuranceCarrier { get; set; }
		public string InsurancePolicyNumber { get; set; }
		public string Mobile { get; set; }
		public string Name { get; set; }
		public string OtherNumber { get; set; }
		public string Phone { get; set; }
		public string PhoneExtension { get; set; }
		public string State { get; set; }
		public string StateLicenseNumber { get; set; }
		public string TitleText { get; set; }
		public string WorkersCompensationNumber { get; set; }
		public string Zip { get; set; }
	}
}
