/*
 * Reports a submitted certificate update: the certificate number and type, then for each of agent,
 * occupant and responsible party a name, address, city-state-zip string, email, and a flag for
 * whether that party was submitted.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitUpdateCertificateResponsiblePartyRequestResultDto
	{
		#region Properties

		public string AgentAddress { get; set; }

		public string AgentCityStateZip { get; set; }

		public string AgentEmail { get; set; }

		public string AgentName { get; set; }

		public bool AgentSubmitted { get; set; }

		public string CertificateNumber { get; set; }

		public string CertificateType { get; set; }

		public string OccupantAddress { get; set; }

		public string OccupantCityStateZip { get; set; }

		public string OccupantEmail { get; set; }

		public string OccupantName { get; set; }

		public bool OccupantSubmitted { get; set; }

		/// <summary>
		/// Separate from the three per-party submitted flags; this one covers the request as a
		/// whole.
		/// </summary>
		public bool RequestPreviouslySubmitted { get; set; }

		public string ResponsiblePartyAddress { get; set; }

		public string ResponsiblePartyCityStateZip { get; set; }

		public string ResponsiblePartyEmail { get; set; }

		public string ResponsiblePartyName { get; set; }

		public bool ResponsiblePartySubmitted { get; set; }

		#endregion
	}
}
