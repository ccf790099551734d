/*
 * Result giving the inspection request's GUID and any error messages.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronPostScheduleInspectionRequestResultDto
  {
    public Guid InspectionRequestGuid { get; set; }
    public string[] ErrorList { get; set; }
  }
}
