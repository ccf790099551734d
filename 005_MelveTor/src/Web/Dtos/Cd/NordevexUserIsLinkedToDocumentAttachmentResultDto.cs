/*
 * Answer to whether the given user names are linked to the attachment.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class NordevexUserIsLinkedToDocumentAttachmentResultDto
    {
        public bool NordevexUserIsLinkedToDocumentAttachment { get; set; }
    }
}
