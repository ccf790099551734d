/*
 * Grid row for a project activity: number, status, how it was filed, and nullable start and finish
 * dates.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ProjectActivityModelDto
	{
		public DateTime? DateFinished { get; set; }
		public DateTime? DateStarted { get; set; }
		public string FiledAs { get; set; }
		public Guid Guid { get; set; }
		public string ProjectNumber { get; set; }
		public string Status { get; set; }
	}
}
