/*
 * Result listing the default documents for one license type.
 */
using System;
using System.Collections.Generic;


namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetDefaultDocumentsForLicenseTypeResultDto
  {
    private List<DefaultDocumentDto> _defaultDocumentDtos;
    public List<DefaultDocumentDto> DefaultDocumentDtos
    {
      get
      {
        // Creating the list on first read lets callers add to it directly, and assigning null just
        // makes the next read return a new empty list.
        if (this._defaultDocumentDtos == null)
        {
          this._defaultDocumentDtos = new List<DefaultDocumentDto>();
        }
        return this._defaultDocumentDtos;
      }
      set
      {
        this._defaultDocumentDtos = value;
      }
    }
  }
}
