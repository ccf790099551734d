/*
 * Request to check whether an inspection can be scheduled for a permit and code at an optional
 * target date and a time string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronValidateScheduleInspectionRequestInputDto
  {
    public string PermitNumber { get; set; }
    public string InspectionCode { get; set; }
    public DateTime? TargetInspectionDate { get; set; }
    public string TargetInspectionTime { get; set; }
  }
}
