/*
 * Result carrying the single amount produced for a fee estimate.
 */
using System;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  [Serializable]
  public class EstimateFeeItemsResultDto
  {
    ///<summary>
    ///Amount
    ///</summary>
    public decimal Amount { get; set; }
  }
}
