/*
 * Describes one license renewal request for a business, linking the previous and next license by
 * id and number, the web user who made it, its status, renewal year, unit, and total against paid
 * amounts. The per-license details come from the WebRequestDetails list inherited from
 * WebDetailParentDto.
 */
using System;
using System.Collections.Generic;


namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class RenewalRequestDto : WebDetailParentDto
  {
    public Guid guid { get; set; }
    public long idBusiness { get; set; }
    public DateTime? requestDate { get; set; }
    public string webUserEmail { get; set; }
    public string webUserName { get; set; }
    public string webName { get; set; }
    public int webUserId { get; set; }
    public short requestStatus { get; set; }
    public Guid changeRequestGuid { get; set; }
    public long idPrevLicense { get; set; }
    public long idNextLicense { get; set; }
    public int renewalYear { get; set; }
    public int UnitId { get; set; }
    public decimal TotalAmount { get; set; }
    public decimal AmountPaid { get; set; }
    public string PrevLicenseNumber { get; set; }
    public string NextLicenseNumber { get; set; }
    public string BusinessName { get; set; }
    public string BusinessID { get; set; }
    /// <summary>
    /// Plain auto-property with no lazy creation, so it stays null until a caller assigns a list.
    /// </summary>
    public List<WebRequestCommentDto> WebRequestComments { get; set; }
  }
}
