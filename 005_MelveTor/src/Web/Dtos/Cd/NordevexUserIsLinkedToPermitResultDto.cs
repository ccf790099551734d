/*
 * Answer to whether the given user names are linked to the permit.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToPermitResultDto
    {
        public bool NordevexUserIsLinkedToPermit { get; set; }
    }
}
