/*
 * One inspection on a permit: code, type, inspector, activity description, applied result code,
 * confirmation number, nullable scheduled and completed dates, and any violations found.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronInspectionDto
  {
    public string InspectionCode { get; set; }
    public string InspectionType { get; set; }
    public string InspectorName { get; set; }
    public string DescriptionOfActivity { get; set; }
    public string ResultCodeApplied { get; set; }
    public string ConfirmationNumber { get; set; }
    public DateTime? DateCompleted { get; set; }
    public DateTime? DateScheduled { get; set; }
    public SelectronViolationDto[] Violations { get; set; }
  }
}
