/*
 * Request naming the web user whose contractor information is wanted.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Repository
{
  [Serializable]
  public class GetMyRequestActivityContractorInformationDto
  {
    public string WebUsername { get; set; }
  }
}
