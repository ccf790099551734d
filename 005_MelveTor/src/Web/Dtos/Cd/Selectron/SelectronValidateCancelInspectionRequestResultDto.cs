/*
 * Result telling whether the cancellation is valid, listing scheduled dates and any error
 * messages.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronValidateCancelInspectionRequestResultDto
  {
    public bool IsValid { get; set; }
    public DateTime[] ScheduledDates { get; set; }
    public string[] ErrorList { get; set; }
  }
}
