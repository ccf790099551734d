/*
 * Input to load one parcel by number for a tax season, year and tax unit, with a numeric id and
 * optional post and interest dates.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconTaxLoadParcelInputModel : IFalconLoadInputModel
    {
        public long Id { get; set; }
        public string ParcelNumber { get; set; }
        public int TaxSeason { get; set; }
        public int TaxYear { get; set; }
        public string TaxUnitId { get; set; }
        public System.DateTime? PostDate { get; set; }
        public System.DateTime? InterestDate { get; set; }
    }
}
