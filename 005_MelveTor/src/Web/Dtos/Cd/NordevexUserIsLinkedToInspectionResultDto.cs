/*
 * Answer to whether the given user names are linked to the inspection.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToInspectionResultDto
    {
        public bool NordevexUserIsLinkedToInspection { get; set; }
    }
}
