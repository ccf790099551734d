using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlVoidPaymentInputModel object defines the parameters that need to be passed to Falcon in order to cause the API's call to void
	/// a payment against an invoice.
	/// This is the container object that issues instructions to void a set of business license payments.
	/// </summary>
	public class FalconBlVoidPaymentInputModel: IFalconVoidPaymentInputModel
	{

		/// <summary>
		/// The specific batch that the receipt item to void exists on.
		/// 1 – 13 Characters Maximum.
		/// Batch name to load.
		/// </summary>
		public string Batch { get; set; }

		/// <summary>
		/// The unique ID of the receipt item that the payment was applied towards.
		/// </summary>
		public long ReceiptId { get; set; }	

		/// <summary>
		/// An optional parameter which can be used as an alternative to the ReceiptItemId value.
		/// This is a case insensitive parameter.
		/// The API will return an error if both ReceiptItemID and ReceiptNumber are left empty.
		/// The API will look at this source information to determine if it should accept or
		/// ignore receipt expectations. 
		/// </summary>
		public string InvoiceNumber { get; set; }

		/// <summary>
		/// Payment amount for this fee line
		/// </summary>
		public decimal AmountPaid { get; set; }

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
	}
}
