using System;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  /// <summary>
  /// Business type id, used as input for the license category lookup.
  /// </summary>
  [Serializable]
  public class GetBusinessTypeIdResultDto
  {
    ///<summary>
    ///The id of the businessType
    ///</summary>
    public long IdBusinessType { get; set; }
  }
}
