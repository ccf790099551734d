/*
 * Request for permits at a street address given as number, name and directional, narrowed by a
 * permit status.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetPermitByAddressInputDto
  {
    public int StreetNumber { get; set; }
    public string StreetName { get; set; }
    public string StreetDirectional { get; set; }
    public string PermitStatus { get; set; }
  }
}
