/*
 * Result holding matched addresses, their permits and any error messages, all as arrays.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetPermitByAddressResultDto
  {
    public SelectronPropertyDto[] Addresses { get; set; }
    public SelectronPermitDto[] Permits { get; set; }
    public string[] ErrorList { get; set; }
  }
}
