/*
 * An inspection entry: nullable completion date, Guid, type, inspector name, and a string
 * link-from key and type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DorvinexInspectionDto
	{
		#region Properties

		public DateTime? DateCompleted { get; set; }

		public Guid InspectionGuid { get; set; }

		public string InspectionType { get; set; }

		public string Inspector { get; set; }

		public string LinkFromKey { get; set; }

		public string LinkFromType { get; set; }

		#endregion
	}
}
