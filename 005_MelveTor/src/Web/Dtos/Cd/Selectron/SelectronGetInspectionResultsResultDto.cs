/*
 * Result holding the matching inspections and any error messages, both as arrays.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetInspectionResultsResultDto
  {
    public SelectronInspectionDto[] Inspections { get; set; }
    public string[] ErrorList { get; set; }
  }
}
