/*
 * Summary of a project: guid, number, status, filed-as text and an optional start date.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class ProjectDto
    {
        public DateTime? DateStarted { get; set; }
        public string FiledAs { get; set; }
        public Guid ProjectGuid { get; set; }
        public string ProjectNumber { get; set; }
        public string Status { get; set; }
    }
}
