using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlJournalizeReceiptInputModel object defines the parameters that need to be passed to Falcon in order to cause the API's call to journalize
	/// a receipt against an invoice.
	/// This is the container object that issues instructions to journalize a business license receipt.
	/// </summary>
	public class FalconBlJournalizeReceiptInputModel: IFalconJournalizeReceiptInputModel
	{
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
	}
}
