/*
 * Returns, as a list, the invoice Guids found linked to the Nordevex user.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetInvoiceGuidsNordevexUserIsLinkedToResultDto
	{
		#region Properties

		public List<Guid> InvoiceGuidsNordevexUserIsLinkedTo { get; set; }

		#endregion
	}
}
