/*
 * Names, by numeric id, the Epr project assignment that was updated.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class EprProjectAssignmentUpdatedDto
    {
        public long ProjectAssignmentId { get; set; }
    }
}
