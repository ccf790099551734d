/*
 * Inspection query result: a success flag, a message, and the inspection list, which is null
 * unless assigned.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexInspectionsResultDto
	{
		#region Properties

		public string Message { get; set; }

		public List<DorvinexInspectionDto> Inspections { get; set; }

		public bool Success { get; set; }

		#endregion
	}
}
