/*
 * Identifies one license to load by numeric id and license number, with optional post and interest
 * dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconAlLoadLicenseInputModel : IFalconLoadInputModel
    {
        public long Id { get; set; }
        public string LicenseNumber { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
