/*
 * Completion-date range for inspection queries; unset bounds default to DateTime.MinValue.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexInspectionsDto
	{
		#region Properties

		public DateTime DateCompletedFrom { get; set; }

		public DateTime DateCompletedTo { get; set; }

		#endregion
	}
}
