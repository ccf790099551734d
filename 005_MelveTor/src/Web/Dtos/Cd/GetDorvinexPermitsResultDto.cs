/*
 * Permit query result with a success flag, a message and the permit list, which is null unless
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexPermitsResultDto
	{
		#region Properties

		public string Message { get; set; }

		public List<DorvinexPermitDto> Permits { get; set; }

		public bool Success { get; set; }

		#endregion
	}
}
