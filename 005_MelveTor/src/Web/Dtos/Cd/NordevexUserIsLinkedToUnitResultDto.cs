/*
 * Answer to whether the given user names are linked to a unit.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToUnitResultDto
    {
        public bool NordevexUserIsLinkedToUnit { get; set; }
    }
}
