using System;
using MelveTor.Web.Repository.Paging;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  /// <summary>
  /// Business type whose license categories are listed.
  /// </summary>
  [Serializable]
  public class GetLicenseCategoriesDto
  {
    public long IdBusinessType { get; set; }
  }
}
