/*
 * A file's raw bytes paired with its file name.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class FileDto
    {
        public byte[] FileBytes { get; set; }
        public string FileName { get; set; }
    }
}
