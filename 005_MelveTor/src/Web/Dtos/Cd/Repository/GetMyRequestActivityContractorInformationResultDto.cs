/*
 * Result wrapping the contractor found for a web user.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Repository
{
  [Serializable]
  public class GetMyRequestActivityContractorInformationResultDto
  {
    public ContractorDto Contractor { get; set; }
  }
}
