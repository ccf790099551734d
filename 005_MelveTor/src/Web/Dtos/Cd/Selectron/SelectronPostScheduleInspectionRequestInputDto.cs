/*
 * Request to schedule an inspection for a permit and code on a target date, with the time as a
 * string, a phone number, comments, a confirmation number and an additional-messages flag.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronPostScheduleInspectionRequestInputDto
  {
    public string PermitNumber { get; set; }
    public string InspectionCode { get; set; }
    public DateTime TargetInspectionDate { get; set; }
    public string TargetInspectionTime { get; set; }
    public bool AdditionalMessagesExistFlag { get; set; }
    public string PhoneNumber { get; set; }
    public string Comments { get; set; }
    public string ConfirmationNumber { get; set; }
  }
}
