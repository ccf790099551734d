using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlPaymentOutputModel object defines an object with the results of the call to AddPayment
	/// for business license invoices.
	/// </summary>
	public class FalconBlPaymentOutputModel: IFalconPaymentOutputModel
	{
		/// <summary>
		/// InvoicePaymentResults is the member that receives the JSON; PaymentResults exposes the
		/// same sequence through the shared interface without serializing it a second time.
		/// </summary>
		public IEnumerable<FalconBlPaymentOutputInfoModel> InvoicePaymentResults { get; set; }
		[JsonIgnore]
		public IEnumerable<IFalconPaymentOutputInfoModel> PaymentResults { get { return InvoicePaymentResults; } }
		
		/// <summary>
		/// One result per fee line paid. ReceiptItemId ties the result back to the line the user
		/// entered, and Details holds the reason when PaymentAccepted is false.
		/// </summary>
		public class FalconBlPaymentOutputInfoModel: IFalconPaymentOutputInfoModel
		{
			/// <summary>
			/// This parameter will contain the associated Receipt ID filled out accordingly.
			/// </summary>
			public long ExternalReceiptId { get; set; }

			/// <summary>
			/// This parameter will contain the associated Receipt Number filled out accordingly.
			/// </summary>
			public string ExternalReceiptNumber { get; set; }

			/// <summary>
			/// The UNIQUE ID assigned to the receipt item that this payment was 
			/// applied towards.
			/// These will be needed in order to associate the payment result to the line the user selected when
			/// entering the payment.
			/// </summary>
			public long ReceiptItemId { get; set; }

			/// <summary>
			/// Is TRUE when the payment was successfully applied, otherwise it is FALSE.
			/// </summary>
			public bool PaymentAccepted { get; set; }

			/// <summary>
			/// Pre-Payment balance due for the fee.
			/// </summary>
			public decimal AmountOwed { get; set; }

			/// <summary>
			/// Post-Payment balance due for the fee.
			/// </summary>
			public decimal AmountOwedAfterPayment { get; set; }

			/// <summary>
			/// The amount entered against the fee towards interest penalty.
			/// </summary>
			public decimal InterestPenaltyPaid { get; set; }

			/// <summary>
			/// The amount entered against the fee towards principal.
			/// </summary>
			public decimal PrincipalPaid { get; set; }

			/// <summary>
			/// Receipt ID of the receipt item.
			/// </summary>
			public long ReceiptId { get; set; }


			/// <summary>
			/// Error text returned by the API in the case that the payment was not accepted.
			/// </summary>
			public string Details { get; set; }

			/// <summary>
			/// Only PaymentDistributions is read from the JSON; Distributions is the interface view
			/// of the same objects.
			/// </summary>
			public IEnumerable<DistributionsModel> PaymentDistributions { get; set; }
			[JsonIgnore]
			public IEnumerable<IFalconPaymentDistributionsModel> Distributions { get { return PaymentDistributions; } }
			
		}

		/// <summary>
		/// One GL movement made by the payment. The sign of Amount shows the direction, as
		/// described on the account fields.
		/// </summary>
		public class DistributionsModel: IFalconPaymentDistributionsModel
		{
			/// <summary>
			/// GL account in which funds are being transferred into (funds are positive number) or 
			/// where funds are coming from (credits are negative numbers).
			/// </summary>
			public string CreditGlNumber { get; set; }

			/// <summary>
			/// GL account in which funds are being removed out of (debits are negative numbers).
			/// </summary>
			public string DebitGlNumber { get; set; }

			/// <summary>
			/// Monetary amount of the distribution.
			/// </summary>
			public decimal Amount { get; set; }

			/// <summary>
			/// Describes the distribution that took place.
			/// </summary>
			public string Description { get; set; }
		}
	}
}
