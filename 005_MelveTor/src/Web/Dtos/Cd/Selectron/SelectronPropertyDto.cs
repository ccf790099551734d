/*
 * One property: its full address text, parcel number, and the same address broken into parts. The
 * house number is a double, while the unit number and zip are strings.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronPropertyDto
  {
    public string FullAddress { get; set; }
    public string ParcelNumber { get; set; }
    public double AddressHouseNumber { get; set; }
    public string AddressUnitNumber { get; set; }
    public string AddressDirectional { get; set; }
    public string AddressStreetName { get; set; }
    public string AddressStreetSuffix { get; set; }
    public string AddressCity { get; set; }
    public string AddressState { get; set; }
    public string AddressZip { get; set; }
  }
}
