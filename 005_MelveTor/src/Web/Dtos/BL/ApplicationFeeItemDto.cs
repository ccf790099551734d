/*
 * Holds one fee line for a license application: the fee's id, description, question text,
 * quantity, whether it is a flat fee, and its total.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class ApplicationFeeItemDto
  {
    ///<summary>
    ///Description
    ///</summary>
    public string Description { get; set; }
    
    public long FeeId { get; set; }
    
    public bool IsFlatFee { get; set; }
    
    public decimal Quantity { get; set; }
    
    public string Question { get; set; }
    
    public decimal TotalFee { get; set; }
  }
}
