/*
 * One grid row offering a permit application that can be added to an existing project: project
 * number, type and description, the permit type's guid and requirement text, and a link to start
 * the application.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AddPermitApplicationToExistingProjectGridModelsDto
    {
        public Guid Guid { get; set; }
        public string ProjectType { get; set; }
        public string ProjectDescription { get; set; }
        public string PermitTypeRequirement { get; set; }
        public string LinkToStartApplication { get; set; }
        public string ProjectNumber { get; set; }
        public Guid PermitTypeGuid { get; set; }
    }
}
