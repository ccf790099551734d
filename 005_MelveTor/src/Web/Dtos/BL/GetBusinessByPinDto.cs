/*
 * Request holding the PIN used to look up a business.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetBusinessByPinDto
  {
    public string Pin { get; set; }
  }
}
