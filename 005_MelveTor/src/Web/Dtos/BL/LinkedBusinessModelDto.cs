/*
 * Summarizes a linked business: id, name, address, whether it allows applications, whether it has
 * unread comments, and how many licenses are to be renewed.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class LinkedBusinessModelDto
  {
    public bool AllowApplications { get; set; }
		
    public string BusinessAddress { get; set; }
		
    public long BusinessId { get; set; }
		
    public string BusinessName { get; set; }
		
    public bool HasUnreadWebRequestComments { get; set; }
		
    public int LicensesToRenewCount { get; set; }
  }
}
