/*
 * Parcel search input: search text, result count and offset, tax season, year and unit, and
 * optional post and interest dates.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconTaxSearchParcelsInputModel : IFalconSearchInputModel
    {
        public string SearchData { get; set; }
        public int NumResults { get; set; }
        public int SearchOffset { get; set; }
        public System.DateTime? PostDate { get; set; }
        public System.DateTime? InterestDate { get; set; }
        public int TaxSeason { get; set; }
        public int TaxYear { get; set; }
        public string TaxUnitId { get; set; }
    }
}
