/*
 * Identifies, by CoGuid, the Co record whose online printing setting is asked for.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AllowOnlineCoPrintingDto
    {
        public Guid CoGuid { get; set; }
    }
}
