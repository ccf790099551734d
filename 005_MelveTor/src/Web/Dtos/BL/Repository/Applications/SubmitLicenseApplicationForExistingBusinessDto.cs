using System;
using System.Collections.Generic;

using MelveTor.Web.Dtos.BL;


namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  /// <summary>
  /// Everything needed to submit a license application for a business that already exists.
  /// </summary>
  [Serializable]
  public class SubmitLicenseApplicationForExistingBusinessDto
  {
    ///<summary>
    ///Id of the business.
    ///HINT - You can call MelveTor.BusinessObjects.Cd.Web.BusinessObjects.BusinessObject.GetBusinessById
    ///to determine if there is an existing record.  If null the business has not been previously processed.
    ///</summary>
    public long IdBusiness { get; set; }

    ///<summary>
    ///Id of the license category associated with the application.
    ///HINT - Call MelveTor.Web.Repository.BL.BLRepository.GetLicenseCategoriesForWeb(BSABLlib.Public.Classes.BusinessType.idBusinessType)
    ///to determine the appropriate category id.
    ///</summary>
    public long IdLicenseCategory { get; set;  }

    ///<summary>
    ///Id of the license type associated with the application.
    ///HINT - Call MelveTor.BusinessObjects.Cd.Web.BusinessObjects.LicenseCategory.GetLicenseTypesByLicenseCategoryId
    ///to determine the appropriate license type.
    ///</summary>
    public long IdLicenseType { get; set; }

    ///<summary>
    ///The Unit for which the application is being processed under.
    ///</summary>
    public int UnitId { get; set; }

    ///<summary>
    ///The name of the web form we are submitting.  
    ///</summary>
    public string WebName { get; set; }

    ///<summary>
    ///The email of the user submitting this record.
    ///INFO - This should always be provided so a message can be sent when we've processed
    ///this application.
    ///</summary>
    public string WebUserEmail { get; set; }

    ///<summary>
    ///The id of the user submitting this record.
    ///INFO - This should always be provided so we can link the user to the underlying records
    ///generated in the BL system.
    ///</summary>
    public int WebUserId { get; set; }

    ///<summary>
    ///The username of the user submitting this record.
    ///INFO - This should always be provided so we can link the user to the underlying records
    ///generated in the BL system.
    ///</summary>
    public string WebUserName { get; set; }

    ///<summary>
    ///The attachments to be attached to the request record
    ///</summary>
    public List<CreateAttachmentDto> CreateAttachmentDtos
    {
      // Created on first read so attachments can be added directly; an assigned null yields a new
      // empty list on the next read.
      get { return _createAttachmentDtos ?? (_createAttachmentDtos = new List<CreateAttachmentDto>()); }
      set { _createAttachmentDtos = value; }
    }
    /// <summary>
    /// Backing field stays null until first read or assignment.
    /// </summary>
    private List<CreateAttachmentDto> _createAttachmentDtos;

    ///<summary>
    ///The fee items we've accepted for processing
    ///</summary>
    public List<EstimateFeeItemDto> EstimateFeeItemDtos
    {
      // Same lazy creation as the attachments; an empty list submits no fee items.
      get { return _estimateFeeItemDtos ?? (_estimateFeeItemDtos = new List<EstimateFeeItemDto>()); }
      set { _estimateFeeItemDtos = value; }
    }
    private List<EstimateFeeItemDto> _estimateFeeItemDtos;
  }
}
