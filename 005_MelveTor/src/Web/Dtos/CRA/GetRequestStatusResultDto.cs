/*
 * Status reply for one request: a success flag, message, status and details text, record number
 * and the name of the system that processed it.
 */
using System;

namespace MelveTor.Web.Dtos.CRA
{
    [Serializable]
    public class GetRequestStatusResultDto
    {
        public string Details { get; set; }
        public string Message { get; set; }
        public string RecordNumber { get; set; }
        public string Status { get; set; }
        public bool Success { get; set; }
        public string SystemProcessedBy { get; set; }
    }
}
