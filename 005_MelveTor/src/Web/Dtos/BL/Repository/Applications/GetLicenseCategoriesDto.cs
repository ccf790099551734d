/*
 * Request naming the business type whose license categories are wanted.
 */
using System;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  [Serializable]
  public class GetLicenseCategoriesDto
  {
    public long IdBusinessType { get; set; }
  }
}
