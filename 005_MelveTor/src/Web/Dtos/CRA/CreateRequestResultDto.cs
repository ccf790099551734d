/*
 * Reply to a create call: the new request's numeric id, a message and a success flag.
 */
using System;

namespace MelveTor.Web.Dtos.CRA
{
    [Serializable]
    public class CreateRequestResultDto
    {
        public long RequestId { get; set; }
        public string Message { get; set; }
        public bool Success { get; set; }
    }
}
