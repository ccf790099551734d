/*
 * Result listing license categories, each carrying its own license types.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class GetLicenseCategoriesResultDto 
  {
    public List<LicenseCategoryDto> LicenseCategoryDtos 
    {
      get 
      {
        // Lazy creation keeps the getter from returning null, even after null has been assigned.
        if (_licenseCategoryDtos == null)
        {
          _licenseCategoryDtos = new List<LicenseCategoryDto>();
        }
        return _licenseCategoryDtos; 
      }
        
	    set { _licenseCategoryDtos = value; }
    }
    private List<LicenseCategoryDto> _licenseCategoryDtos;
  }
}
