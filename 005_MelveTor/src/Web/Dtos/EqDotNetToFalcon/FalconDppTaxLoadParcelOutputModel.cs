/*
 * Describes a loaded parcel: reference field, owner name and address, status, and the distribution
 * lines a payment on it would post.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconDppTaxLoadParcelOutputModel : IFalconLoadOutputModel
    {

        public IEnumerable<DistributionsModel> PaymentDistributions { get; set; }

        /// <summary>
        /// Newtonsoft skips this interface view, so JSON holds only PaymentDistributions; the
        /// getter returns that same sequence through IEnumerable covariance, without copying, and
        /// is null whenever PaymentDistributions is null.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPaymentDistributionsModel> Distributions { get { return PaymentDistributions; } }

        public long Id { get; set; }
        public string ReferenceField { get; set; }
        public string ParcelNumber { get; set; }
        public int TaxYear { get; set; }
        public string Name { get; set; }
        public string Name2 { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Status { get; set; }


        public class DistributionsModel : IFalconPaymentDistributionsModel
        {

            public string CreditGlNumber { get; set; }
            public string DebitGlNumber { get; set; }
            public decimal Amount { get; set; }
            public string Description { get; set; }
        }
    }
}
