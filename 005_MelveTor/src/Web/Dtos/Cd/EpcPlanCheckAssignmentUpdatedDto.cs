/*
 * Identifies a plan-check assignment change by department code, permit number and plan document
 * link row Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class EpcPlanCheckAssignmentUpdatedDto
	{

		#region Properties

		public int EpcDepartmentCode { get; set; }

		public string EpcPermitNumber { get; set; }

		public Guid PlanDocumentLinkRowGuid { get; set; }

		#endregion

	}
}
