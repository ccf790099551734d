/*
 * Shapes an invoice payment request. Request-level fields hold test mode, dates, the payer, the
 * batch and the entering user. The list of per-invoice payments follows, and each payment splits
 * its amount across check, cash and credit card, has its own payer fields, and has its own flags
 * that allow negative payments, overpayment or underpayment. Newtonsoft binds the concrete
 * InvoicePayments list, and code that only knows the shared interfaces goes through Payments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconCdPaymentInputModel : IFalconPaymentInputModel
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
        public IEnumerable<FalconCdPaymentInputInfoModel> InvoicePayments { get; set; }

        /// <summary>
        /// Ignored by Newtonsoft. The getter returns InvoicePayments unchanged. The setter wraps
        /// the value in Enumerable.Cast, so a null value throws ArgumentNullException at once, but
        /// an element that is not a FalconCdPaymentInputInfoModel throws InvalidCastException only
        /// later, when InvoicePayments is enumerated.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IFalconPaymentInputInfoModel> Payments
        {
            get { return InvoicePayments; }
            set { InvoicePayments = value.Cast<FalconCdPaymentInputInfoModel>(); }
        }

        public class FalconCdPaymentInputInfoModel : IFalconPaymentInputInfoModel
        {
            public long ReceiptItemId { get; set; }
            public string ReceiptNumber { get; set; }
            public bool AllowNegativePayment { get; set; }
            public bool AllowOverPayment { get; set; }
            public bool AllowUnderPayment { get; set; }
            public string InvoiceNumber { get; set; }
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
