/*
 * Result telling whether scheduling is valid, the next available date if any, and error messages.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronValidateScheduleInspectionRequestResultDto
  {
    public bool IsValid { get; set; }
    public DateTime? NextAvailableDate { get; set; }
    public string[] ErrorList { get; set; }
  }
}
