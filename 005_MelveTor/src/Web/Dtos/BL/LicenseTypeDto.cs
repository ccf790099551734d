/*
 * Describes one license type by id, name and web-facing text.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class LicenseTypeDto
  {
    public long Id { get; set; }
    public string LicenseType { get; set; }
    public string WebFriendlyText { get; set; }
  }
}
