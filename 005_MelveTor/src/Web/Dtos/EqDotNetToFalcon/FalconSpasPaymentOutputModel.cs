/*
 * Returns one result per parcel payment in ParcelPaymentResults, each with a ReceiptItemId, an
 * acceptance flag, the amount owed before and after payment, the interest-penalty and principal
 * split, receipt ids, details text and distribution lines. PaymentResults, and Distributions on
 * each result, are JsonIgnore interface views returning the same concrete sequences, so only the
 * concrete lists travel in JSON and the views are null whenever those lists are null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconSpasPaymentOutputModel : IFalconPaymentOutputModel
    {

        public IEnumerable<FalconSpasPaymentOutputInfoModel> ParcelPaymentResults { get; set; }

        [JsonIgnore]
        public IEnumerable<IFalconPaymentOutputInfoModel> PaymentResults { get { return ParcelPaymentResults; } }

        public class FalconSpasPaymentOutputInfoModel : IFalconPaymentOutputInfoModel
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

            [JsonIgnore]
            public IEnumerable<IFalconPaymentDistributionsModel> Distributions { get { return PaymentDistributions; } }
        }

        /// <summary>
        /// This DistributionsModel is a separate type from the one nested in the load-parcel
        /// output, though both implement IFalconPaymentDistributionsModel with the same four
        /// fields.
        /// </summary>
        public class DistributionsModel : IFalconPaymentDistributionsModel
        {

            public string CreditGlNumber { get; set; }
            public string DebitGlNumber { get; set; }
            public decimal Amount { get; set; }
            public string Description { get; set; }
        }
    }
}
