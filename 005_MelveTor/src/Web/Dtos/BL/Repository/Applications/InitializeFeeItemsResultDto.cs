/*
 * Result holding the starting fee items for a license type; the list is not created automatically
 * and may be null.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  [Serializable]
  public class InitializeFeeItemsResultDto
  {
    ///<summary>
    ///Fee Items
    ///</summary>
    public List<ApplicationFeeItemDto> ApplicationFeeItemDtos { get; set; }
  }
}
