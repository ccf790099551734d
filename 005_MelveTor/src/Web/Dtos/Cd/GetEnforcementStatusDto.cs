/*
 * Asks for an enforcement's status by its external string id.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetEnforcementStatusDto
    {
        public string ExternalId { get; set; }
    }
}
