/*
 * Lookup result for a PIN; BusinessWithPinExists flags whether a business with the PIN was found,
 * alongside its id, name and address.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetBusinessByPinResultDto
  {
    public string BusinessAddress { get; set; }
    public long BusinessId { get; set; }
    public string BusinessName { get; set; }
    public bool BusinessWithPinExists { get; set; }
  }
}
