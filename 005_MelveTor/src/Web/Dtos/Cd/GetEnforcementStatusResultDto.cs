/*
 * Status reply for one enforcement: a success flag, message, status, details, record number and a
 * URL for the enforcement.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetEnforcementStatusResultDto
    {
        public string Details { get; set; }
        public string Message { get; set; }
        public string RecordNumber { get; set; }
        public string Status { get; set; }
        public bool Success { get; set; }
        public string EnforcementUrl { get; set; }
    }
}
