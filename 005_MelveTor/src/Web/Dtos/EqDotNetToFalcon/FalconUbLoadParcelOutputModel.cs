/*
 * Shapes a loaded parcel: its id, reference field, account number, location, tax year, owner name
 * and address, status, and the GL distributions attached to it. In JSON the distributions travel
 * as PaymentDistributions, while Distributions offers the same sequence typed to the shared
 * interface.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconUbLoadParcelOutputModel : IFalconLoadOutputModel
    {
        public long Id { get; set; }
        public string ReferenceField { get; set; }
        public string AccountNumber { get; set; }
        public string Location { get; set; }
        public int TaxYear { get; set; }
        public string Name { get; set; }
        public string Name2 { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Status { get; set; }

        public IEnumerable<DistributionsModel> PaymentDistributions { get; set; }
        /// <summary>
        /// Ignored by Newtonsoft, so the distributions are never written twice. It returns null
        /// while PaymentDistributions is unset.
        /// </summary>
        [JsonIgnore] public IEnumerable<IFalconPaymentDistributionsModel> Distributions { get { return PaymentDistributions; } }

        public class DistributionsModel : IFalconPaymentDistributionsModel
        {
            public string CreditGlNumber { get; set; }
            public string DebitGlNumber { get; set; }
            public decimal Amount { get; set; }
            public string Description { get; set; }
        }
    }
}
