/*
 * An attachment's guid, file name and raw bytes, with a flag saying whether one exists.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AttachmentDto
    {
        public Guid AttachmentGuid { get; set; }
        public byte[] FileBytes { get; set; }
        public string FileName { get; set; }
        public bool HasAttachment { get; set; }
    }
}
