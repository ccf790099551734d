/*
 * Validation outcome: an IsValid flag and a message string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ValidateContractorAndLicenseeForPermitApplicationResultDto
	{
		#region Properties

		public bool IsValid { get; set; }

		public string Message { get; set; }

		#endregion
	}
}
