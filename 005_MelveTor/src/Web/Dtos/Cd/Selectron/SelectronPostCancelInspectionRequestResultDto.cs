/*
 * Result giving how many inspections were canceled and any error messages.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronPostCancelInspectionRequestResultDto
  {
    public int InspectionsCanceled { get; set; }
    public string[] ErrorList { get; set; }
  }
}
