/*
 * Names an attachment by guid and file name, without its contents.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AttachmentDataDto
    {
        public Guid AttachmentGuid { get; set; }
        public string FileName { get; set; }
    }
}
