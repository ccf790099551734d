/*
 * Checks a parent record, given by Guid and integer link type, for inspection scheduling, together
 * with a list of Nordevex user names.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ValidateRecordForInspectionSchedulingDto
	{
		#region Properties

		public List<string> NordevexUserNames { get; set; }

		public int LinkFromType { get; set; }

		public Guid ParentGuid { get; set; }

		#endregion
	}
}
