/*
 * Carries what is needed to journalize one receipt: the receipt id, a license number, the amount
 * paid and optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconAlJournalizeReceiptInputModel : IFalconJournalizeReceiptInputModel
    {
        public long ReceiptId { get; set; }
        public string LicenseNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
