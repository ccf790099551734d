/*
 * Date range for permit queries; unset bounds default to DateTime.MinValue.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexPermitsDto
	{
		#region Properties

		public DateTime DateFrom { get; set; }

		public DateTime DateTo { get; set; }

		#endregion
	}
}
