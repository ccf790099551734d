/*
 * One flag that says whether to show linked names.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ShowLinkedNamesResultDto
	{
		public bool ShowLinkedNames { get; set; }
	}
}
