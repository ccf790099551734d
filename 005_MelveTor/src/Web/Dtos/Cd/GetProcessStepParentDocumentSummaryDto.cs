/*
 * Identifies a process step parent by Guid and by its type as an integer enum value.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetProcessStepParentDocumentSummaryDto
	{
		public Guid ProcessStepParentGuid { get; set; }
		public Int32 ProcessStepParentTypeEnumValue { get; set; }
	}
}
