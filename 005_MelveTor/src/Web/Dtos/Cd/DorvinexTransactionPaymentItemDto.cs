/*
 * One payment line of a transaction: amount, category, description, nullable payment date,
 * transaction number, item Guid, and a string link-from key and type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DorvinexTransactionPaymentItemDto
	{
		#region Properties

		public decimal Amount { get; set; }

		public string Category { get; set; }

		public string Description { get; set; }

		public DateTime? PaymentDate { get; set; }

		public string LinkFromKey { get; set; }

		public string LinkFromType { get; set; }

		public Guid TransactionItemGuid { get; set; }

		public string TransactionNumber { get; set; }

		#endregion
	}
}
