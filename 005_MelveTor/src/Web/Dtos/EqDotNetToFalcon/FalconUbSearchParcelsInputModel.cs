/*
 * Describes a parcel search by search text, a result count and an offset for paging, and optional
 * post and interest dates. It also carries a tax year and a tax unit id.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconUbSearchParcelsInputModel : IFalconSearchInputModel
    {
        public string SearchData { get; set; }
        public int NumResults { get; set; }
        public int SearchOffset { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
        public int TaxYear { get; set; }
        public string TaxUnitId { get; set; }
    }
}
