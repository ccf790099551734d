/*
 * Identifies a receipt to void by batch, receipt id, SpecialCode, parcel number, tax year and
 * amount paid, with optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconSpasVoidPaymentInputModel : IFalconVoidPaymentInputModel
    {

        public string Batch { get; set; }
        public long ReceiptId { get; set; }
        public string SpecialCode { get; set; }
        public string ParcelNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public int TaxYear { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }

        /// <summary>
        /// Payer details for the void: two name lines, address, city, state and zip.
        /// </summary>
        public string ReceivedOfName { get; set; }
        public string ReceivedOfName2 { get; set; }
        public string ReceivedOfAddress { get; set; }
        public string ReceivedOfCity { get; set; }
        public string ReceivedOfState { get; set; }
        public string ReceivedOfZip { get; set; }
    }
}
