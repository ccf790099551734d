using System;

namespace MelveTor.Web.Dtos.Cd
{
    /// <summary>
    /// Adds the kind of the linking record to the record check inherited from
    /// NordevexUserIsLinkedToRecordDto.
    /// </summary>
    [Serializable]
    public class NordevexUserIsLinkedToLinkFromRecordDto : NordevexUserIsLinkedToRecordDto
    {
        public int LinkFromType { get; set; }
    }
}
