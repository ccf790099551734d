/*
 * Carries the application invoice items for an estimate; the list stays null until it is set.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class EstimateInvoiceItemsDto
	{

		#region Properties

		public List<ApplicationInvoiceItemDto> ApplicationInvoiceItemDtos { get; set; }

		#endregion

	}
}
