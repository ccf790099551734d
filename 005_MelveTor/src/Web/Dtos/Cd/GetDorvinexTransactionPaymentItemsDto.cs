/*
 * Payment-date range for payment item queries; unset bounds default to DateTime.MinValue.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexTransactionPaymentItemsDto
	{
		#region Properties

		public DateTime PaymentDateFrom { get; set; }

		public DateTime PaymentDateTo { get; set; }

		#endregion
	}
}
