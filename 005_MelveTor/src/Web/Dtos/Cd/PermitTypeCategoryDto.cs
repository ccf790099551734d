/*
 * One permit type category: its name and its guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class PermitTypeCategoryDto
    {
        public string Category { get; set; }
        public Guid PermitTypeCategoryGuid { get; set; }
    }
}
