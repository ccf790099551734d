/*
 * Note text to add to the inspection given by InspectionGuid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AddInspectionNoteDto
    {
        public Guid InspectionGuid { get; set; }
        public string NoteText { get; set; }
    }
}
