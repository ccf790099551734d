/*
 * Asks for the status of one request, identified by its numeric RequestId.
 */
using System;

namespace MelveTor.Web.Dtos.CRA
{
    [Serializable]
    public class GetRequestStatusDto
    {
        public long RequestId { get; set; }
    }
}
