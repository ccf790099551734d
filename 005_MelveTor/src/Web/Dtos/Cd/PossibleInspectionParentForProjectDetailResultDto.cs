/*
 * One candidate inspection parent for a project detail: its Guid, record number, setup Guid and
 * integer type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class PossibleInspectionParentForProjectDetailResultDto
	{
		public Guid Guid { get; set; }
		public string RecordNumber { get; set; }
		public Guid SetupGuid { get; set; }
		public Int32 InspectionParentType { get; set; }
	}
}
