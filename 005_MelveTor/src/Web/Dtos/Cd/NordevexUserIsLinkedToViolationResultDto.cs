/*
 * Answer to whether the given user names are linked to the violation.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToViolationResultDto
    {
        public bool NordevexUserIsLinkedToViolation { get; set; }
    }
}
