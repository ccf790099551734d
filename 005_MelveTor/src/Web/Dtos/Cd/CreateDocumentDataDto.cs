/*
 * Input for creating a document: title, comment, whether an attachment is required, optional
 * attachment data, and the original document's guid when it is an additional document.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class CreateDocumentDataDto
    {
        public bool AttachmentRequired { get; set; }
        public CreateAttachmentDataDto CreateAttachmentDataDto { get; set; }
        public string DocumentComment { get; set; }
        public string DocumentTitle { get; set; }
        public Guid OriginalDocumentGuid { get; set; }
        public bool IsAdditionalDocument { get; set; }
    }
}
