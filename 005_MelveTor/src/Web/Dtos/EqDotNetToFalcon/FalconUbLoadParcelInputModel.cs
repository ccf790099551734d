/*
 * Identifies one parcel to load by numeric id, parcel number, tax year and tax unit id, with
 * optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconUbLoadParcelInputModel : IFalconLoadInputModel
    {
        public long Id { get; set; }
        public string ParcelNumber { get; set; }
        public int TaxYear { get; set; }
        public string TaxUnitId { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
