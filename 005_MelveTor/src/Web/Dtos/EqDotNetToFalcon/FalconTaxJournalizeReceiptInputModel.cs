/*
 * Input to journalize one tax receipt: receipt id, parcel number, amount paid, tax season and
 * year, and optional post and interest dates.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconTaxJournalizeReceiptInputModel : IFalconJournalizeReceiptInputModel
    {
        public long ReceiptId { get; set; }
        public string ParcelNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public int TaxSeason { get; set; }
        public int TaxYear { get; set; }
        public System.DateTime? PostDate { get; set; }
        public System.DateTime? InterestDate { get; set; }
    }
}
