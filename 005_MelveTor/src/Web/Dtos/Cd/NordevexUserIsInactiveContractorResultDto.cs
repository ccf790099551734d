/*
 * Answer to the inactive contractor check for the given user names.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsInactiveContractorResultDto
    {
        public bool NordevexUserIsInactiveContractor { get; set; }
    }
}
