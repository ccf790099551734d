/*
 * Input to void a tax payment: batch, receipt id, parcel number, amount paid, tax season and year,
 * optional post and interest dates, and the received-of name, address, city, state and zip.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconTaxVoidPaymentInputModel : IFalconVoidPaymentInputModel
    {
        public string Batch { get; set; }
        public long ReceiptId { get; set; }
        public string ParcelNumber { get; set; }
        public decimal AmountPaid { get; set; }
        public int TaxSeason { get; set; }
        public int TaxYear { get; set; }
        public System.DateTime? PostDate { get; set; }
        public System.DateTime? InterestDate { get; set; }
        public string ReceivedOfName { get; set; }
        /// <summary>
        /// A second name line alongside ReceivedOfName.
        /// </summary>
        public string ReceivedOfName2 { get; set; }
        public string ReceivedOfAddress { get; set; }
        public string ReceivedOfCity { get; set; }
        public string ReceivedOfState { get; set; }
        public string ReceivedOfZip { get; set; }
    }
}
