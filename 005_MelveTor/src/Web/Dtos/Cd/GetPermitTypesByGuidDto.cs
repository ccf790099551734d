/*
 * Lists permit type guids to fetch; the class has no Serializable attribute and no lazy list
 * default.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    public class GetPermitTypesByGuidDto
    {
        public List<Guid> PermitTypeGuids { get; set; }
    }
}
