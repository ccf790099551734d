/*
 * Result of a possible-parent lookup for a project detail: Success and Message give the outcome,
 * PossibleParents lists the candidates, and InspectionParentLinkType is an integer link kind.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPossibleParentsForProjectDetailResultDto
	{
		public List<PossibleInspectionParentForProjectDetailResultDto> PossibleParents { get; set; }
		public Int32 InspectionParentLinkType { get; set; }
		public Boolean Success { get; set; }
		public String Message { get; set; }
	}
}
