/*
 * A permit entry: number, type, category, description, status, and nullable issue and finaled
 * dates; a null date means no value was set.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DorvinexPermitDto
	{
		#region Properties

		public string Category { get; set; }

		public DateTime? DateFinaled { get; set; }

		public DateTime? DateIssued { get; set; }

		public string Description { get; set; }

		public string PermitNumber { get; set; }

		public string PermitType { get; set; }

		public string Status { get; set; }

		#endregion
	}
}
