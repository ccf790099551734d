/*
 * Carries a batch of parcel payments together with batch-level data: a test-mode flag, optional
 * post and interest dates, payer name and address, batch and entering user. Each ParcelPayments
 * entry is one receipt item with its check, cash and card amounts, check number, amount paid and
 * its own payer details. Payments is an interface-typed view over that same list and is kept out
 * of JSON, so the payload carries ParcelPayments alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconDppTaxPaymentInputModel : IFalconPaymentInputModel
    {

        public IEnumerable<FalconDppTaxPaymentInputInfoModel> ParcelPayments { get; set; }

        /// <summary>
        /// The setter wraps value in Enumerable.Cast. A null value throws ArgumentNullException at
        /// once, and a sequence already typed as the concrete class is kept as it is. An element of
        /// another IFalconPaymentInputInfoModel type only throws InvalidCastException later, when
        /// ParcelPayments is enumerated.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPaymentInputInfoModel> Payments { get { return ParcelPayments; } set { ParcelPayments = value.Cast<FalconDppTaxPaymentInputInfoModel>(); } }

        public bool TestMode { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
        public string ReceivedOfName { get; set; }
        public string ReceivedOfName2 { get; set; }
        public string ReceivedOfAddress { get; set; }
        public string ReceivedOfCity { get; set; }
        public string ReceivedOfState { get; set; }
        public string ReceivedOfZip { get; set; }
        public string Batch { get; set; }
        public string EnteredByUser { get; set; }

        /// <summary>
        /// One payment line; the three Allow flags travel with each item rather than with the
        /// batch.
        /// </summary>
        public class FalconDppTaxPaymentInputInfoModel : IFalconPaymentInputInfoModel
        {
            public long ReceiptItemId { get; set; }
            public string ReceiptNumber { get; set; }
            public bool AllowNegativePayment { get; set; }
            public bool AllowOverPayment { get; set; }
            public bool AllowUnderPayment { get; set; }
            public string ParcelNumber { get; set; }
            public int TaxYear { get; set; }
            public decimal CheckAmount { get; set; }
            public decimal CashAmount { get; set; }
            public decimal CreditCardAmount { get; set; }
            public string CheckNumber { get; set; }
            public decimal AmountPaid { get; set; }
            public string ReceivedOfName { get; set; }
            public string ReceivedOfName2 { get; set; }
            public string ReceivedOfAddress { get; set; }
            public string ReceivedOfCity { get; set; }
            public string ReceivedOfState { get; set; }
            public string ReceivedOfZip { get; set; }
        }
    }
}
