/*
 * Answer to whether the given user names are linked to the process step.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToProcessStepResultDto
    {
        public bool NordevexUserIsLinkedToProcessStep { get; set; }
    }
}
