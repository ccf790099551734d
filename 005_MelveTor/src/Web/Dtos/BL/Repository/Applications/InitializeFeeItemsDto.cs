/*
 * Request naming the license type whose fee items are to be initialized.
 */
using System;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  [Serializable]
  public class InitializeFeeItemsDto
  {
    public long IdLicenseType { get; set; }
  }
}
