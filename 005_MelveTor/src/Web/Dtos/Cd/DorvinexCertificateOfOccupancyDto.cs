/*
 * A certificate of occupancy with its number and type, nullable issue and expiry dates, and a
 * string link-from key and type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DorvinexCertificateOfOccupancyDto
	{
		#region Properties

		public string CertificateOfOccupancyNumber { get; set; }

		public string CertificateOfOccupancyType { get; set; }

		public DateTime? DateExpires { get; set; }

		public DateTime? DateIssued { get; set; }

		public string LinkFromKey { get; set; }

		public string LinkFromType { get; set; }

		#endregion
	}
}
