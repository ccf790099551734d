namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlJournalizeReceiptOutputModel object defines an object with the results of the call to journalize a receipt
	/// for business license invoices.
	/// </summary>
	public class FalconBlJournalizeReceiptOutputModel: IFalconJournalizeReceiptOutputModel
	{
		/// <summary>
		/// True only when the finance system reports the receipt as journalized.
		/// </summary>
		public bool JournalizeSuccessful { get; set; }
	}
}
