/*
 * One grid row of a document request: its Guid and title, the parent's number, type and address,
 * the review step Guid, and nullable requested and submitted dates.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class RequestForDocumentsGridModelsDto
	{

		#region Properties

		public Guid Guid { get; set; }

		public string Title { get; set; }

		public string ParentNumber { get; set; }

		public string ParentType { get; set; }

		public string Address { get; set; }

		public DateTime? DateDocumentsRequested { get; set; }

		public DateTime? DateDocumentsSubmitted { get; set; }

		public Guid ReviewStepGuid { get; set; }

		#endregion

	}
}
