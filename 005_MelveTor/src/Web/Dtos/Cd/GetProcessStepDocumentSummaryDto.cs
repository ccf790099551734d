/*
 * Requests the document summary of one process step by its Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetProcessStepDocumentSummaryDto
	{
		#region Properties

		public Guid ProcessStepGuid { get; set; }

		#endregion
	}
}
