/*
 * Request for inspection results by permit number and inspection code.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetInspectionResultsInputDto
  {
    public string PermitNumber { get; set; }
    public string InspectionCode { get; set; }
  }
}
