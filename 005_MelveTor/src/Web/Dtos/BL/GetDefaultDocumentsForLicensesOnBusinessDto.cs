/*
 * Request naming the business whose licenses' default documents are wanted; the id defaults to
 * zero.
 */
using System;


namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetDefaultDocumentsForLicensesOnBusinessDto
  {
    private long _businessId = 0;
    public long BusinessId 
    {
      get { return this._businessId; }
      set { this._businessId = value; }
    }
  }
}
