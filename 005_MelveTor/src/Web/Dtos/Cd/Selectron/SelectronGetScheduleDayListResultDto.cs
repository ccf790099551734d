/*
 * Result holding available dates and any error messages.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetScheduleDayListResultDto
  {
    public DateTime[] Dates { get; set; }
    public string[] ErrorList { get; set; }
  }
}
