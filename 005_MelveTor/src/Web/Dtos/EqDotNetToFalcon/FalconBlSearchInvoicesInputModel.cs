using System;
using System.Linq;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlSearchInvoicesInputModel object defines the parameters that need to be passed to Falcon in order to cause the API's call to
	/// to search a license's invoices.
	/// This object provides the search criteria to find licenses by the different search fields or to return all licenses by searching on no search
	/// text.
	/// </summary>
	public class FalconBlSearchInvoicesInputModel: IFalconSearchInputModel
	{
		/// <summary>
		/// String of the search text to be used when looking up invoices. 
		/// To find all invoices for the current search type - set this field to an empty string. 
		/// 1 – 50 Characters Maximum
		/// Search condition used to filter possible invoices.
		/// </summary>
		public string SearchData { get; set; }

		/// <summary>
		/// The maximum number of invoices to return from the SearchParcels call.
		/// This is designed to limit the amount of objects returned from the API. 
		/// </summary>
		public int NumResults { get; set; }

		/// <summary>
		/// Index of first item in the result set to be returned.
		/// This feature allows the user to page through the result set.
		/// For example: A NumResults value of 20 and a SearchOffset value of 40 would return results 40 through 59.
		/// </summary>
		public int SearchOffset { get; set; }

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
