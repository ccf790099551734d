/*
 * Holds the result of a payment call: the amounts, order details, a status string, and an
 * ErrorCode that starts at its default value.
 */
using System;
namespace MelveTor.Tools.CreditCard
{
	public class OfficialPaymentsResponse
	{
		public decimal Payment;
		public decimal Void;
		public decimal Fee;
		public decimal Total;
		public DateTime? Created;
		public long OrderNumber = -1;
		public string PaymentID = "";
		public string Errors = string.Empty;
		public string Status = string.Empty;
		public ErrorCode ErrorCode = new ErrorCode();
	}
}
