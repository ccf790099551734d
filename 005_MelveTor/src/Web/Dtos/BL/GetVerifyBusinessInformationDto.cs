/*
 * Request naming, by id, the business whose details are to be verified.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetVerifyBusinessInformationDto
  {
    public long IdBusiness { get; set; }
  }
}
