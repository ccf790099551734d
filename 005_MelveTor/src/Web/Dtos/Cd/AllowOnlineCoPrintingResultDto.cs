/*
 * Answers whether online printing is allowed for the requested Co record.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AllowOnlineCoPrintingResultDto
    {
        public bool AllowOnlineCoPrinting { get; set; }
    }
}
