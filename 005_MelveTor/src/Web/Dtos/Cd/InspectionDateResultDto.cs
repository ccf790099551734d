/*
 * One candidate date, with whether it is open and a Reason string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class InspectionDateResultDto
	{
		public bool IsOpen { get; set; }
		public DateTime DateTime { get; set; }
		public string Reason { get; set; }
	}
}
