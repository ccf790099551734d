/*
 * Shapes the JSON result of a license payment request. It holds a list of per-item results, and
 * each result carries the amount owed before and after payment, how much went to interest and
 * penalty versus principal, and its GL distributions. Each list is exposed twice: once under its
 * concrete type, which Newtonsoft reads and writes, and once as a read-only interface view that
 * shares the same sequence.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconAlPaymentOutputModel : IFalconPaymentOutputModel
    {
        public IEnumerable<FalconAlPaymentOutputInfoModel> LicensePaymentResults { get; set; }

        /// <summary>
        /// Ignored by Newtonsoft, so only LicensePaymentResults appears in JSON. This getter
        /// returns that same sequence through IEnumerable covariance, and it is null while
        /// LicensePaymentResults is unset.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPaymentOutputInfoModel> PaymentResults { get { return LicensePaymentResults; } }

        public class FalconAlPaymentOutputInfoModel : IFalconPaymentOutputInfoModel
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
            /// Works the same way for distributions: JSON uses PaymentDistributions, and this view
            /// is null whenever PaymentDistributions is.
            /// </summary>
            [JsonIgnore]
            public IEnumerable<IFalconPaymentDistributionsModel> Distributions { get { return PaymentDistributions; } }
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
