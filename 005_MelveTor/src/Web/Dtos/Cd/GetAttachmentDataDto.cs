/*
 * Asks for data on one attachment, identified by AttachmentGuid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetAttachmentDataDto
    {
        public Guid AttachmentGuid { get; set; }
    }
}
