/*
 * One letter: its guid, title and creation time, and the string key and type of the record it is
 * linked from.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class LetterDto
    {
        public DateTime DateTimeCreated { get; set; }
        public Guid LetterGuid { get; set; }
        public string LinkFromKey { get; set; }
        public string LinkFromType { get; set; }
        public string Title { get; set; }
    }
}
