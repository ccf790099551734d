/*
 * Payment results per parcel, each with its GL distributions, shaped for Newtonsoft.Json. The
 * concrete collections are what get serialized, while the interface-typed views are JsonIgnore
 * pass-throughs, so each list appears once in JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconTaxPaymentOutputModel : IFalconPaymentOutputModel
    {
        public IEnumerable<FalconTaxPaymentOutputInfoModel> ParcelPaymentResults { get; set; }

        /// <summary>
        /// Returns ParcelPaymentResults itself, so it is null whenever that is null; IEnumerable
        /// covariance lets the concrete sequence be returned as the interface type.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPaymentOutputInfoModel> PaymentResults { get {return ParcelPaymentResults;} }

        public class FalconTaxPaymentOutputInfoModel : IFalconPaymentOutputInfoModel
        {
            public long ExternalReceiptId { get; set; }
            public string ExternalReceiptNumber { get; set; }
            public long ReceiptItemId { get; set; }
            public bool PaymentAccepted { get; set; }
            public decimal AmountOwed { get; set; }
            public decimal AmountOwedAfterPayment { get; set; }
            public decimal InterestPenaltyPaid { get; set; }
            public decimal PrincipalPaid { get; set; }
            public long ReceiptId { get; set; }
            public string Details { get; set; }
            public IEnumerable<DistributionsModel> PaymentDistributions { get; set; }

            /// <summary>
            /// The same pass-through for PaymentDistributions, hidden from JSON so it is not
            /// written twice.
            /// </summary>
            [JsonIgnore]
            public IEnumerable<IFalconPaymentDistributionsModel> Distributions
            {
                get { return PaymentDistributions; }
            }
        }

        public class DistributionsModel : IFalconPaymentDistributionsModel
        {
            public string CreditGlNumber { get; set; }
            public string DebitGlNumber { get; set; }
            public decimal Amount { get; set; }
            public string Description { get; set; }
        }
    }
}
