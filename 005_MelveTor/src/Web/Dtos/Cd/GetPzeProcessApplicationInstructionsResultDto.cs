/*
 * Instruction text for each step of a Pze process application, covering the same steps as the
 * permit application settings, plus the UseScoutValidation flag. Any string left unset stays null.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPzeProcessApplicationInstructionsResultDto
	{
		public string PzeProcessApplicationApplicantInformationStepInstructions { get; set; }
		public string PzeProcessApplicationAttachDocumentsStepInstructions { get; set; }
		public string PzeProcessApplicationEstimateFeesStepInstructions { get; set; }
		public string PzeProcessApplicationInstructions { get; set; }
		public string PzeProcessApplicationProcessDetailsStepInstructions { get; set; }
		public string PzeProcessApplicationSelectPropertyStepInstructions { get; set; }
		public bool UseScoutValidation { get; set; }
	}
}
