/*
 * Submits new name details for a certificate's agent, occupant and responsible party, each as a
 * CreateApplicationNameDto, keyed by CertificateGuid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitUpdateCertificateResponsiblePartyRequestDto
	{
		#region Properties

		public CreateApplicationNameDto AgentApplicationNameDto { get; set; }

		public Guid CertificateGuid { get; set; }

		public CreateApplicationNameDto OccupantApplicationNameDto { get; set; }

		public CreateApplicationNameDto ResponsiblePartyApplicationNameDto { get; set; }

		#endregion
	}
}
