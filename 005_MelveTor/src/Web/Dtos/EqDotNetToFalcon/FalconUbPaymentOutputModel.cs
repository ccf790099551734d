/*
 * Shapes the JSON result of a parcel payment request. It holds a list of per-item results, and
 * each result carries the amount owed before and after payment, how much went to interest and
 * penalty versus principal, details, and its GL distributions. Newtonsoft binds the concrete
 * lists, and the interface-typed views share those same sequences without copying them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconUbPaymentOutputModel : IFalconPaymentOutputModel
    {
        public IEnumerable<FalconUbPaymentOutputInfoModel> ParcelPaymentResults { get; set; }

        /// <summary>
        /// Ignored by Newtonsoft and read-only. It returns ParcelPaymentResults through covariance
        /// and is null until that list is set.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPaymentOutputInfoModel> PaymentResults { get { return ParcelPaymentResults; } }

        public class FalconUbPaymentOutputInfoModel : IFalconPaymentOutputInfoModel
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
            /// The same pattern applies one level down: JSON uses PaymentDistributions, and this
            /// view is null whenever PaymentDistributions is.
            /// </summary>
            [JsonIgnore] public IEnumerable<IFalconPaymentDistributionsModel> Distributions { get { return PaymentDistributions; } }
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
