/*
 * Holds business and contact details as display strings, with city, state and zip combined into
 * one field each; the business id is a string here, not a number.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetVerifyBusinessInformationResultDto
  {
    public string BusinessAddress { get; set; }
    public string BusinessCategory { get; set; }
    public string BusinessCityStateZip { get; set; }
    public string BusinessId { get; set; }
    public string BusinessName { get; set; }
    public string BusinessType { get; set; }
    public string ContactAddress { get; set; }
    public string ContactCityStateZip { get; set; }
    public string ContactName { get; set; }
  }
}
