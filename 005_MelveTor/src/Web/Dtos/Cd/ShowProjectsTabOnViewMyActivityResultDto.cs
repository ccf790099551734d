/*
 * One flag that says whether to show the projects tab.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ShowProjectsTabOnViewMyActivityResultDto
	{
		public bool ShowProjectsTabOnViewMyActivity { get; set; }
	}
}
