/*
 * Grid row for a request for documents: title, parent number, type and address, the link-from
 * Guid, and nullable request and submission dates.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class RequestForDocumentsGridModelDto
	{
		public Guid Guid { get; set; }
		public string Title { get; set; }
		public string ParentNumber { get; set; }
		public string ParentType { get; set; }
		public string Address { get; set; }
		/// <summary>
		/// Both dates are nullable and independent, so a row can hold neither date, one of them, or
		/// both.
		/// </summary>
		public DateTime? DateDocumentsRequested { get; set; }
		public DateTime? DateDocumentsSubmitted { get; set; }
		public Guid LinkFromGuid { get; set; }
	}
}
