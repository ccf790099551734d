/*
 * Bundles a Pze process application submission: invoice items, accepted disclaimers, applicant
 * names, attached documents and a data set as bytes. ApplicationInvoiceItems,
 * AcceptedDisclaimersDto and AttachedDocuments each create a new instance on first read, so
 * callers can add to them without a null check. ApplicationNames and DataSetByteArray do not, and
 * they stay null until set.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitPzeProcessApplicationDto
	{
		#region Private Fields

		private List<ApplicationInvoiceItemDto> _applicationInvoiceItems;
		private AcceptedDisclaimersDto _acceptedDisclaimersDto;
		private List<CreateDocumentDto> _attachedDocuments;

		#endregion

		#region Properties

		public List<ApplicationInvoiceItemDto> ApplicationInvoiceItems
		{
			get
			{
				if (_applicationInvoiceItems == null)
				{
					_applicationInvoiceItems = new List<ApplicationInvoiceItemDto>();
				}
				return _applicationInvoiceItems;
			}
			// Assigning null is allowed; the next read replaces it with a fresh empty list.
			set { _applicationInvoiceItems = value; }
		}

		public AcceptedDisclaimersDto AcceptedDisclaimersDto
		{
			get
			{
				if (_acceptedDisclaimersDto == null)
				{
					_acceptedDisclaimersDto = new AcceptedDisclaimersDto();
				}
				return _acceptedDisclaimersDto;
			}
			set { _acceptedDisclaimersDto = value; }
		}

		public List<CreateApplicationNameDto> ApplicationNames { get; set; }

		public List<CreateDocumentDto> AttachedDocuments
		{
			get
			{
				if (_attachedDocuments == null)
				{
					_attachedDocuments = new List<CreateDocumentDto>();
				}
				return _attachedDocuments;
			}
			set { _attachedDocuments = value; }
		}

		public byte[] DataSetByteArray { get; set; }

		#endregion

	}
}
