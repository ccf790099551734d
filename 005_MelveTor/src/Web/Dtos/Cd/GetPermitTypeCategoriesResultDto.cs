/*
 * Lists the categories of a permit type through a getter that never returns null.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetPermitTypeCategoriesResultDto
    {
        private List<PermitTypeCategoryDto> _permitTypeCategories;
        public List<PermitTypeCategoryDto> PermitTypeCategories 
        { 
            get
            {
                // A null backing list, whether never set or set to null, is replaced by a new
                // empty list on read, so callers can iterate or add at once.
                if (_permitTypeCategories == null)
                {
                    _permitTypeCategories = new List<PermitTypeCategoryDto>();
                }
                return _permitTypeCategories;
            }
            set { _permitTypeCategories = value; }
        }
    }
}
