/*
 * Carries what is needed to journalize one receipt: receipt id, parcel number, tax year and amount
 * paid, plus optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconDppTaxJournalizeReceiptInputModel : IFalconJournalizeReceiptInputModel
    {

        public long ReceiptId { get; set; }
        public string ParcelNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public int TaxYear { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
