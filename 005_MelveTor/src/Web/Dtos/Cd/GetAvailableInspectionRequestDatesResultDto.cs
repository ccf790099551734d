/*
 * Result of a date query: Success and Message report the outcome, and InspectionDateResults holds
 * the per-date entries.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetAvailableInspectionRequestDatesResultDto
	{
		public List<InspectionDateResultDto> InspectionDateResults { get; set; }
		public string Message { get; set; }
		public bool Success { get; set; }
	}
}
