/*
 * Permit application submission: invoice items, accepted disclaimers, application names, attached
 * documents, and raw bytes in DataSetByteArray.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitPermitApplicationDto
	{
		private List<ApplicationInvoiceItemDto> _applicationInvoiceItems;
		/// <summary>
		/// The invoice item, disclaimer and document getters each create their value when the field
		/// is null, so none of them returns null.
		/// </summary>
		public List<ApplicationInvoiceItemDto> ApplicationInvoiceItems { get {
			if (_applicationInvoiceItems == null) { _applicationInvoiceItems = new List<ApplicationInvoiceItemDto>(); }
			return _applicationInvoiceItems; }
			set
			{ _applicationInvoiceItems = value; } }
		private AcceptedDisclaimersDto _acceptedDisclaimersDto;
		public AcceptedDisclaimersDto AcceptedDisclaimersDto { get {
			if (_acceptedDisclaimersDto == null) { _acceptedDisclaimersDto = new AcceptedDisclaimersDto(); }
			return _acceptedDisclaimersDto; }
			set
			{ _acceptedDisclaimersDto = value; } }
		/// <summary>
		/// Unlike the other collections, this list is auto-implemented, so it stays null until a
		/// caller assigns it.
		/// </summary>
		public List<CreateApplicationNameDto> ApplicationNames { get; set; }
		private List<CreateDocumentDto> _attachedDocuments;
		public List<CreateDocumentDto> AttachedDocuments { get {
			if (_attachedDocuments == null) { _attachedDocuments = new List<CreateDocumentDto>(); }
			return _attachedDocuments; }
			set
			{ _attachedDocuments = value; } }
		public byte[] DataSetByteArray { get; set; }
	}
}
