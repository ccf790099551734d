/*
 * One violation found in an inspection: type, title, comment, dates found and corrected, and
 * whether it was corrected.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronViolationDto
  {
    public string ViolationType { get; set; }
    public string Title { get; set; }
    public string Comment { get; set; }
    public DateTime? DateFound { get; set; }
    public bool Corrected { get; set; }
    public DateTime? DateCorrected { get; set; }
  }
}
