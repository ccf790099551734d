/*
 * Describes a parcel search: the search text, paging through NumResults and SearchOffset, tax year
 * and tax unit, and optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconDppTaxSearchParcelsInputModel : IFalconSearchInputModel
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
