/*
 * Fetches one stored update request for a certificate's responsible party by its Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetUpdateCertificateResponsiblePartyRequestDto
	{
		#region Properties

		public Guid UpdateCertificateResponsiblePartyRequestGuid { get; set; }

		#endregion
	}
}
