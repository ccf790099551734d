using System;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  /// <summary>
  /// Fee chosen by the user with the quantity entered for it.
  /// </summary>
  [Serializable]
  public class EstimateFeeItemDto
  {
    ///<summary>
    ///A unique identifier used to reference association between the quantity and the particular fee type.
    ///</summary>
    public long FeeId { get; set; }
    
    ///<summary>
    ///Quantity multiplier used in fee calculation
    ///</summary>
    public decimal Quantity { get; set; }
  }
}
