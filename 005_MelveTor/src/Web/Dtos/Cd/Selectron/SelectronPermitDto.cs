/*
 * One permit with status, type and subtype, the property it covers, receive, issue and expire
 * dates, descriptions, holds and fees. Each date is nullable and the arrays are never created
 * here, so readers should check for null.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronPermitDto
  {
    public string PermitNumber { get; set; }
    public string Status { get; set; }
    public string PermitType { get; set; }
    public string PermitSubType { get; set; }
    public SelectronPropertyDto Property { get; set; }
    public DateTime? ExpireDate { get; set; }
    public DateTime? IssueDate { get; set; }
    public DateTime? ReceiveDate { get; set; }
    public string ProjectDescription { get; set; }
    public string PermitDescription { get; set; }
    public string[] HoldList { get; set; }
    public SelectronFeeDto[] FeeList { get; set; }
  }
}
