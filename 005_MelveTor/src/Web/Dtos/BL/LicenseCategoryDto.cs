/*
 * Describes one license category by id, description and web text, with the license types it
 * contains.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class LicenseCategoryDto
  {
    public string Description { get; set; }
    public long Id { get; set; }
    public List<LicenseTypeDto> LicenseTypeDtos 
    {
      get
      {
        // The null-coalescing assignment creates the list on first read, so LicenseTypeDtos never
        // returns null.
        return _licenseTypeDtos ?? (_licenseTypeDtos = new List<LicenseTypeDto>());
      }

      set
      {
        _licenseTypeDtos = value;
      }
    }
    private List<LicenseTypeDto> _licenseTypeDtos;
    public string WebText { get; set; }
  }
}
