/*
 * Request for schedulable days for a permit's inspection code, starting at a date and running a
 * number of days out.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetScheduleDayListInputDto
  {
    public string PermitNumber { get; set; }
    public string InspectionCode { get; set; }
    public int NumberOfDaysOut { get; set; }
    public DateTime StartDate { get; set; }
  }
}
