/*
 * Issue-date range for certificate queries; unset bounds default to DateTime.MinValue.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexCertificatesOfOccupancyDto
	{
		#region Properties

		public DateTime DateIssuedFrom { get; set; }

		public DateTime DateIssuedTo { get; set; }

		#endregion
	}
}
