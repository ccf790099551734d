/*
 * Returns a certificate's number and type and, for each of agent, occupant and responsible party,
 * a name, a street address and one combined city-state-zip string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetUpdateCertificateResponsiblePartyInformationResultDto
	{
		#region Properties

		public string AgentAddress { get; set; }

		public string AgentCityStateZip { get; set; }

		public string AgentName { get; set; }

		public string CertificateNumber { get; set; }

		public string CertificateType { get; set; }

		public string OccupantAddress { get; set; }

		public string OccupantCityStateZip { get; set; }

		public string OccupantName { get; set; }

		public string ResponsiblePartyAddress { get; set; }

		public string ResponsiblePartyCityStateZip { get; set; }

		public string ResponsiblePartyName { get; set; }

		#endregion
	}
}
