/*
 * Shapes a parcel payment request. Request-level fields hold test mode, dates, the payer, the
 * batch and the entering user. The list of per-parcel payments follows, and each payment names a
 * special code, parcel number and tax year, splits its amount across check, cash and credit card,
 * has its own payer fields, and has its own flags that allow negative payments, overpayment or
 * underpayment. Newtonsoft binds the concrete ParcelPayments list, and Payments exposes that same
 * list through the shared interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconSpasPaymentInputModel : IFalconPaymentInputModel
    {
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
        /// The list that Newtonsoft reads and writes. Payments shares this same list.
        /// </summary>
        public IEnumerable<FalconSpasPaymentInputInfoModel> ParcelPayments { get; set; }

        /// <summary>
        /// Ignored by Newtonsoft. The getter returns ParcelPayments unchanged. The setter wraps the
        /// value in Enumerable.Cast, so a null value throws ArgumentNullException at once, while an
        /// element that is not a FalconSpasPaymentInputInfoModel throws InvalidCastException only
        /// when ParcelPayments is later enumerated.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPaymentInputInfoModel> Payments
        {
            get { return ParcelPayments; }
            set { ParcelPayments = value.Cast<FalconSpasPaymentInputInfoModel>(); }
        }

        /// <summary>
        /// Its shape matches the other parcel payment item except for the added SpecialCode, but it
        /// is a separate nested type, so items from the other request cannot be assigned here.
        /// </summary>
        public class FalconSpasPaymentInputInfoModel : IFalconPaymentInputInfoModel
        {
            public long ReceiptItemId { get; set; }
            public string ReceiptNumber { get; set; }
            public bool AllowNegativePayment { get; set; }
            public bool AllowOverPayment { get; set; }
            public bool AllowUnderPayment { get; set; }
            public string SpecialCode { get; set; }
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
