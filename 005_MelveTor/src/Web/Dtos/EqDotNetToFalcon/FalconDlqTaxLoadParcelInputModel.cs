/*
 * Identifies one parcel to load by Id, parcel number, tax year and tax unit, with optional post
 * and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconDlqTaxLoadParcelInputModel : IFalconLoadInputModel
    {

        public long Id { get; set; }
        public string ParcelNumber { get; set; }
        public int TaxYear { get; set; }
        public string TaxUnitId { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
