/*
 * Wraps document creation data with the guid and numeric type of the record it links from.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class CreateDocumentLinkDataDto
    {
        public CreateDocumentDataDto CreateDocumentDataDto { get; set; }
        public Guid LinkFromGuid { get; set; }
        public int LinkFromType { get; set; }
    }
}
