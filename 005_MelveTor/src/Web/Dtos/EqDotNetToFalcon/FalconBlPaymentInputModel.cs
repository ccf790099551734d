using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlPayementInputModel object defines the parameters that need to be passed to Falcon in order to cause the API's call to add
	/// payments to one or more invoices.
	/// This is the container object that issues instructions to make a set of business license payments.
	/// </summary>
	public class FalconBlPaymentInputModel: IFalconPaymentInputModel
	{

		/// <summary>
		/// Value for the current API TestMode setting.
		/// </summary>
		public bool TestMode { get; set; }

		/// <summary>
		/// Date recorded as the date the payment is effective financially.
		/// </summary>
		public DateTime? PostDate { get; set; }

		/// <summary>
		/// Date recorded as the date the payment was physically received by the City.
		/// </summary>
		public DateTime? InterestDate { get; set; }

		/// <summary>
		/// BL Owner Name
		/// </summary>
		public string ReceivedOfName { get; set; }

		/// <summary>
		/// BL Alternate Owner Name
		/// </summary>
		public string ReceivedOfName2 { get; set; }

		/// <summary>
		/// Billing Address information
		/// </summary>
		public string ReceivedOfAddress { get; set; }

		/// <summary>
		/// Billing Address information
		/// </summary>
		public string ReceivedOfCity { get; set; }

		/// <summary>
		/// Billing Address information
		/// </summary>
		public string ReceivedOfState { get; set; }

		/// <summary>
		/// Billing Address information
		/// </summary>
		public string ReceivedOfZip { get; set; }

		/// <summary>
		/// The batch set of payments to add a specific payment to.
		/// Payments in the same batch will be organized for accountability and balancing.
		/// </summary>
		public string Batch { get; set; }

		/// <summary>
		/// Name of the user who entered the payment.
		/// A registered user of Falcon who is logged in and accountable for the payment entered.
		/// </summary>
		public string EnteredByUser { get; set; }

		/// <summary>
		/// A collection of fees to add payment for within the Invoice. 
		/// </summary>
		public IEnumerable<FalconBlPaymentInputInfoModel> InvoicePayments { get; set; }
		/// <summary>
		/// Hidden from JSON so only InvoicePayments is sent. Setting this casts every item, so an
		/// item that is not a FalconBlPaymentInputInfoModel throws when the sequence is enumerated,
		/// not when it is assigned. A null value throws at once.
		/// </summary>
		[JsonIgnore]
		public IEnumerable<IFalconPaymentInputInfoModel> Payments
		{
			get { return InvoicePayments; }
			// The cast is lazy; the source sequence is read again each time InvoicePayments is
			// enumerated.
			set { InvoicePayments = value.Cast<FalconBlPaymentInputInfoModel>(); }
		}

		/// <summary>
		/// One fee line to pay. The split between check, cash and credit card is sent as given;
		/// nothing here checks that it adds up to AmountPaid.
		/// </summary>
		public class FalconBlPaymentInputInfoModel: IFalconPaymentInputInfoModel
		{

			/// <summary>
			/// A unique ID assigned to each fee in the invoice requested for payment.
			/// Using ReceiptItemID is required to tie the payment to a fee.
			/// Using ReceiptItemID does NOT support the entry of overpayments, this situation
			/// is not mentioned in the API specifications but should also be considered.
			/// </summary>
			public long ReceiptItemId { get; set; }

			/// <summary>
			/// An optional parameter which can be used as an alternative to the ReceiptItemId value.
			/// This is a case insensitive parameter.
			/// The API will return an error if both ReceiptItemID and ReceiptNumber are left empty.
			/// The API will look at this source information to determine if it should accept or
			/// ignore receipt expectations. 
			/// </summary>
			public string ReceiptNumber { get; set; }

			/// <summary>
			/// A boolean indicating if the API should accept a negative payment for this Fee.
			/// </summary>
			public bool AllowNegativePayment { get; set; }

			/// <summary>
			/// A boolean indicating if the API should accept an overpayment for this Fee.
			/// </summary>
			public bool AllowOverPayment { get; set; }

			/// <summary>
			/// A boolean indicating if the API should accept an underpayment for this Fee.
			/// </summary>
			public bool AllowUnderPayment { get; set; }

			/// <summary>
			/// Invoice Number - if the receipt item is already linked to an invoice, this field is not needed
			/// </summary>
			public string InvoiceNumber { get; set; }

			/// <summary>
			/// Payment amount made by check
			/// </summary>
			public decimal CheckAmount { get; set; }

			/// <summary>
			/// Payment amount made by cash
			/// </summary>
			public decimal CashAmount { get; set; }

			/// <summary>
			/// Payment amount made by credit card
			/// </summary>
			public decimal CreditCardAmount { get; set; }

			/// <summary>
			/// Check number
			/// </summary>
			public string CheckNumber { get; set; }

			/// <summary>
			/// Payment amount for this fee line
			/// </summary>
			public decimal AmountPaid { get; set; }

			/// <summary>
			/// Name of the person making the payment
			/// </summary>
			public string ReceivedOfName { get; set; }

			/// <summary>
			/// Alternate name of the person making the payment
			/// </summary>
			public string ReceivedOfName2 { get; set; }

			/// <summary>
			/// Address of the person making the payment
			/// </summary>
			public string ReceivedOfAddress { get; set; }

			/// <summary>
			/// City of the person making the payment
			/// </summary>
			public string ReceivedOfCity { get; set; }

			/// <summary>
			/// State of the person making the payment
			/// </summary>
			public string ReceivedOfState { get; set; }

			/// <summary>
			/// Zip of the person making the payment
			/// </summary>
			public string ReceivedOfZip { get; set; }
		}
	}
}
