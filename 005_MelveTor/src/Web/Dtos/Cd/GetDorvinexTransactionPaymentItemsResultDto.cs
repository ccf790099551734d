/*
 * Payment item query result: a success flag, a message, and the payment item list, which is null
 * unless assigned.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetDorvinexTransactionPaymentItemsResultDto
	{
		#region Properties

		public string Message { get; set; }

		public List<DorvinexTransactionPaymentItemDto> TransactionPaymentItems { get; set; }

		public bool Success { get; set; }

		#endregion
	}
}
