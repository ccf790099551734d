/*
 * Adds a ShowAllApplications switch to the base page-by-web-user request.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfPermitApplicationRecordsByWebUserDto : GetPageOfRecordsByWebUserDto
	{
		public bool ShowAllApplications { get; set; }
	}
}
