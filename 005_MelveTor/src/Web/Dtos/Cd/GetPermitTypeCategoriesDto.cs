/*
 * Asks for the categories of the permit type given by PermitTypeGuid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetPermitTypeCategoriesDto
    {
        public Guid PermitTypeGuid { get; set; }
    }
}
