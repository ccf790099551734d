/*
 * Describes one license line within a web request: the license, its type and category by id and
 * text, the invoice with an optional post date, and amount against amount paid. LinkFromGuid
 * refers to another record by GUID, and WebRequestFees holds this line's fee calculations.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class WebRequestDetailDto
  {
    public Guid Guid { get; set; }
    public Guid LinkFromGuid { get; set; }
    public long idLicense { get; set; }
    public string LicenseNumber { get; set; }
    public string LicenseType { get; set; }
    public long idLicenseType { get; set; }
    public string InvoiceNumber { get; set; }
    public long idInvoice { get; set; }
    public DateTime? InvoicePostDate { get; set; }
    public decimal Amount { get; set; }
    public string LicenseCategory { get; set; }
    public long idLicenseCategory { get; set; }
    public decimal AmountPaid { get; set; }
    /// <summary>
    /// The auto-insert and auto-issue flags are short values rather than bool.
    /// </summary>
    public short autoInsert { get; set; }
    public short autoIssue { get; set; }
    public string LicenseTypeDescription { get; set; }
    public string LicenseCategoryDescription { get; set; }
    public bool AllowPrinting { get; set; }
    public List<FeeCalcDto> WebRequestFees { get; set; }
  }
}
