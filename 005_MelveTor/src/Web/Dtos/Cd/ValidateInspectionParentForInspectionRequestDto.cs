/*
 * Validation request for an inspection parent, given by Guid and integer type, against a list of
 * Nordevex user names.
 */
using System.Collections.Generic;
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ValidateInspectionParentForInspectionRequestDto
	{
		/// <summary>
		/// An auto-property, so it stays null unless assigned; it is not created lazily.
		/// </summary>
		public List<string> NordevexUserNames { get; set; }
		public Guid InspectionParentGuid { get; set; }
		public Int32 InspectionParentType { get; set; }
	}
}
