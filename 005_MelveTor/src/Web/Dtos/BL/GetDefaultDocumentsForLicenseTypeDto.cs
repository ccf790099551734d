/*
 * Request naming the license type whose default documents are wanted; the id defaults to zero.
 */
using System;


namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetDefaultDocumentsForLicenseTypeDto
  {
    private long _licenseTypeId = 0;
    public long LicenseTypeId 
    {
      get { return this._licenseTypeId; }
      set { this._licenseTypeId = value; }
    }
  }
}
