using System;
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlLoadInvoiceInputModel object defines the parameters that need to be passed to Falcon in order to cause the API's call to
	/// to load a license by InvoiceNumber, which thus returns all receipt items and payments against the invoice.
	/// This object provides the search criteria to find a specific invoice from any flavor of Selectron.
	/// </summary>
	public class FalconBlLoadInvoiceInputModel: IFalconLoadInputModel
	{
		/// <summary>
		/// The ID of the license (BlKey on the BUSLIC table) to load.
		/// </summary>
		public long Id { get; set; }
		
		/// <summary>
		/// Invoice number to load a specific set of receipt items.
		/// 1 – 13 Characters Maximum
		/// </summary>
		public string InvoiceNumber { get; set; }

		

		/// <summary>
		/// DateTime of the payment being made.
		/// Required if the Falcon configuration enforces historical views where date can impact balance cancle.
		/// </summary>
		public DateTime? PostDate { get; set; }

		/// <summary>
		/// DateTime for the interest due.  
		/// Required if the Falcon configuration enforces historical views where date can impact balance or status.
		/// </summary>
		public DateTime? InterestDate { get; set; }
	}
}
