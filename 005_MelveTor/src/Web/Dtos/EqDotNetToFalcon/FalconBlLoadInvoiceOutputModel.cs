using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
	/// <summary>
	/// The FalconBlLoadInvoiceOutputModel object defines an object with invoice details matching the results of a LoadInvoice function.
	/// </summary>
	public class FalconBlLoadInvoiceOutputModel: IFalconLoadOutputModel
	{
		/// <summary>
		/// Same owner and address fields as a search result, plus ReferenceField and the GL
		/// distributions for the invoice.
		/// </summary>
		public long Id { get; set; }
		public string ReferenceField { get; set; }
		public string InvoiceNumber { get; set; }
		public string Name { get; set; }
		public string Name2 { get; set; }
		public string Address { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public string Status { get; set; }
		public IEnumerable<DistributionsModel> PaymentDistributions { get; set; }
		/// <summary>
		/// Hidden from JSON; the interface view of PaymentDistributions.
		/// </summary>
		[JsonIgnore]
		public IEnumerable<IFalconPaymentDistributionsModel> Distributions { get { return PaymentDistributions; } }

		/// <summary>
		/// Same fields as the payment result distribution type, but a separate nested class, so
		/// instances of one cannot be assigned to the other's property.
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
