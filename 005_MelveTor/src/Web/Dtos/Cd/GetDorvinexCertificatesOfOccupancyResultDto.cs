/*
 * Certificate query result: a success flag, a message, and the certificates found, in a list that
 * stays null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexCertificatesOfOccupancyResultDto
	{
		#region Properties

		public string Message { get; set; }

		public List<DorvinexCertificateOfOccupancyDto> CertificatesOfOccupancy { get; set; }

		public bool Success { get; set; }

		#endregion
	}
}
