/*
 * Result holding one permit and any error messages.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetPermitResultDto
  {
    public SelectronPermitDto Permit { get; set; }
    public string[] ErrorList { get; set; }
  }
}
