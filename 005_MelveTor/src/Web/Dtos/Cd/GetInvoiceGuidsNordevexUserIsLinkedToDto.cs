 /*
  * Asks which of the given invoice Guids the listed Nordevex user names link to, with a flag
  * limiting payment to the bill-to name.
  */
 using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetInvoiceGuidsNordevexUserIsLinkedToDto
	{
		#region Properties

		public List<string> NordevexUserNames { get; set; }

		public List<Guid> InvoiceGuids { get; set; }

		public bool OnlyAllowBillToNameToPayInvoice { get; set; }

		#endregion
	}
}
