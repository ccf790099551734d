/*
 * Carries only the file name of an attachment to be created.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class CreateAttachmentDataDto
    {
        public string FileName { get; set; }
    }
}
