/*
 * Settings for online permit applications: an on/off switch, linking and applicant rules,
 * instruction text for each step, and show or require flags for homeowner contact details.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPermitApplicationSettingsResultDto
	{
		public bool EnableOnlinePermitApplications { get; set; }
		public bool LinkedContractorRequired { get; set; }
		public bool LinkedHomeOwnerRequired { get; set; }
		public string PermitApplicationApplicantInformationStepInstructions { get; set; }
		public string PermitApplicationAttachDocumentsStepInstructions { get; set; }
		public string PermitApplicationEstimateFeesStepInstructions { get; set; }
		public string PermitApplicationInstructions { get; set; }
		public string PermitApplicationPaymentInstructions { get; set; }
		public string PermitApplicationProcessDetailsStepInstructions { get; set; }
		public string PermitApplicationSelectPropertyStepInstructions { get; set; }
		public bool OnlyContractorsCanApply { get; set; }
		public bool HideAdditionalNames { get; set; }
		/// <summary>
		/// The Require and Show flags for homeowner email and phone are separate fields; nothing in
		/// this class ties a Require flag to its Show flag.
		/// </summary>
		public bool RequireHomeownerEmail { get; set; }
		public bool RequireHomeownerPhoneNumber { get; set; }
		public bool ShowHomeownerEmail { get; set; }
		public bool ShowHomeownerPhoneNumber { get; set; }
		/// <summary>
		/// UseScoutValidation also appears in GetPzeProcessApplicationInstructionsResultDto
		/// alongside that class's own step instructions.
		/// </summary>
		public bool UseScoutValidation { get; set; }
		public bool EnableSelectionOfOpenPermitProjectRequirement { get; set; }
	}
}
