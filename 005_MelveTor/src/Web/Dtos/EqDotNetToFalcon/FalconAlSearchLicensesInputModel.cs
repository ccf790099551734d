/*
 * Describes a license search by search text, a result count and an offset for paging, plus
 * optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconAlSearchLicensesInputModel : IFalconSearchInputModel
    {
        public string SearchData { get; set; }
        public int NumResults { get; set; }
        public int SearchOffset { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
