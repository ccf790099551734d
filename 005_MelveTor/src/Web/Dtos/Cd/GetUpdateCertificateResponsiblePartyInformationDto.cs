/*
 * Requests the responsible party details for one certificate Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetUpdateCertificateResponsiblePartyInformationDto
	{
		#region Properties

		public Guid CertificateGuid { get; set; }

		#endregion
	}
}
