/*
 * Pairs a target document guid with the attachment data to add to it.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AttachFileToDocumentDataDto
    {
        public CreateAttachmentDataDto CreateAttachmentDataDto { get; set; }
        public Guid DocumentGuid { get; set; }
    }
}
