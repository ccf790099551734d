/*
 * Pairs a target document guid with a CreateAttachmentDto describing the file to attach.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AttachFileToDocumentDto
    {
        public CreateAttachmentDto CreateAttachmentDto { get; set; }
        public Guid DocumentGuid { get; set; }
    }
}
