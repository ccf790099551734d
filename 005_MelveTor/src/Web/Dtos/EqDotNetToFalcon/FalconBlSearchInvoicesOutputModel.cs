using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlSearchInvoicesOutputModel object defines an object with the list of invoices matching the Search criteria from the
	/// SearchInvoices function.
	/// </summary>
	public class FalconBlSearchInvoicesOutputModel: IFalconSearchsOutputModel
	{
		/// <summary>
		/// Total number of matches before paging; it can be larger than the count of InvoiceResults
		/// returned for one page.
		/// </summary>
		public int TotalNumberMatchingResults { get; set; }
		public IEnumerable<FalconBlSearchInvoicesInfoModel> InvoiceResults { get; set; }
		/// <summary>
		/// Hidden from JSON; the interface view of InvoiceResults.
		/// </summary>
		[JsonIgnore]
		public IEnumerable<IFalconSearchInfoModel> Results { get { return InvoiceResults; } }

		/// <summary>
		/// One invoice found by the search. Id is the value to pass when loading the full invoice.
		/// </summary>
		public class FalconBlSearchInvoicesInfoModel : IFalconSearchInfoModel
		{
			/// <summary>
			/// Search result ID field - used to load a summary  
			/// </summary>
			public long Id { get; set; }

			/// <summary>
			/// Invoice Number
			/// </summary>
			public string InvoiceNumber { get; set; }

			/// <summary>
			/// First line of owner's name on the Business License
			/// </summary>
			public string Name { get; set; }

			/// <summary>
			/// Second line of owner's name on the Business License
			/// </summary>
			public string Name2 { get; set; }

			/// <summary>
			/// Owner's address on the Business License
			/// </summary>
			public string Address { get; set; }
			
			/// <summary>
			/// Owner's City on the Business License
			/// </summary>
			public string City { get; set; }

			/// <summary>
			/// Owner's State on the Business License
			/// </summary>
			public string State { get; set; }

			/// <summary>
			/// Owner's Zip on the Business License
			/// </summary>
			public string Zip { get; set; }

			/// <summary>
			/// Status value of the current invoice; AS of the time of the search, this could be any of ["Entered","Printed"]
			///Enumerated string value
			/// </summary>
			public string Status { get; set; }
			
		}
	}
}
