/*
 * Carries what is needed to journalize one receipt: the receipt id, a parcel number, the amount
 * paid, tax season and tax year, and optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconUbJournalizeReceiptInputModel : IFalconJournalizeReceiptInputModel
    {
        public long ReceiptId { get; set; }
        public string ParcelNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public int TaxSeason { get; set; }
        public int TaxYear { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
