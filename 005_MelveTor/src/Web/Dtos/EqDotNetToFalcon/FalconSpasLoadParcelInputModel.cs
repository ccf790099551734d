/*
 * Identifies one parcel to load by ParcelId, SpecialCode, parcel number, tax year and tax unit,
 * with optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconSpasLoadParcelInputModel : IFalconLoadInputModel
    {

        public long ParcelId { get; set; }
        public string SpecialCode { get; set; }
        public string ParcelNumber { get; set; }
        public int TaxYear { get; set; }
        public string TaxUnitId { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
