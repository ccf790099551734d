/*
 * Carries what is needed to journalize one receipt: the receipt id, an invoice number, the amount
 * paid and optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconCdJournalizeReceiptInputModel : IFalconJournalizeReceiptInputModel
    {
        public long ReceiptId { get; set; }
        public string InvoiceNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
