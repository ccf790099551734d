/*
 * Request to check whether an inspection for a permit and code on an optional scheduled date can
 * be canceled.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronValidateCancelInspectionRequestInputDto
  {
    public string PermitNumber { get; set; }
    public string InspectionCode { get; set; }
    public DateTime? ScheduledDate { get; set; }
  }
}
