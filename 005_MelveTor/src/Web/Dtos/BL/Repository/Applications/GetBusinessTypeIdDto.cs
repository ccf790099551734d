using System;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  /// <summary>
  /// Input to find a business's type id.
  /// </summary>
  [Serializable]
  public class GetBusinessTypeIdDto
  {
    ///<summary>
    ///Id of the business
    ///</summary>
    public long IdBusiness { get; set; }
  }
}
