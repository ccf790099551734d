/*
 * Three Guids, for contractor, licensee and permit type, to be checked together for a permit
 * application.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ValidateContractorAndLicenseeForPermitApplicationDto
	{
		#region Properties

		public Guid ContractorGuid { get; set; }

		public Guid LicenseeGuid { get; set; }

		public Guid PermitTypeGuid { get; set; }

		#endregion
	}
}
