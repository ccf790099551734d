/*
 * Request to cancel an inspection, identified by permit, inspection code, optional scheduled date
 * and confirmation number, with free-text comments.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronPostCancelInspectionRequestInputDto
  {
    public string PermitNumber { get; set; }
    public string InspectionCode { get; set; }
    public DateTime? ScheduledDate { get; set; }
    public string Comments { get; set; }
    public string ConfirmationNumber { get; set; }
  }
}
