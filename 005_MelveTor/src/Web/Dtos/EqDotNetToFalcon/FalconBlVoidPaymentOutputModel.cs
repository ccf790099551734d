namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlVoidPaymentOutputModel object defines an object with the results of the call to void a payment
	/// for business license invoices.
	/// </summary>
	public class FalconBlVoidPaymentOutputModel: IFalconVoidPaymentOutputModel
	{
		/// <summary>
		/// This parameter will contain the associated Receipt ID filled out accordingly.
		/// </summary>
		public long ExternalReceiptId { get; set; }

		/// <summary>
		/// Is TRUE when the payment was successfully voided, otherwise it is FALSE.
		/// </summary>
		public bool PaymentAccepted { get; set; }
	}
}
