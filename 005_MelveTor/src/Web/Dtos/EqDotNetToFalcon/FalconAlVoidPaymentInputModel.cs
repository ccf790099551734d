/*
 * Describes voiding the payment on one receipt against a license: the batch, the amount paid,
 * optional post and interest dates, and the name and address the money was received of. Each field
 * is a plain settable property with no checks, so any string left unset is null and any date left
 * unset has no value.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconAlVoidPaymentInputModel : IFalconVoidPaymentInputModel
    {
        public string Batch { get; set; }
        public long ReceiptId { get; set; }
        public string LicenseNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
        public string ReceivedOfName { get; set; }
        public string ReceivedOfName2 { get; set; }
        public string ReceivedOfAddress { get; set; }
        public string ReceivedOfCity { get; set; }
        public string ReceivedOfState { get; set; }
        public string ReceivedOfZip { get; set; }
    }
}
