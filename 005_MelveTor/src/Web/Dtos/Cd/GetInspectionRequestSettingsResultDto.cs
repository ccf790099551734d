/*
 * Instruction texts for the inspection request steps: choosing the type and date, contact info,
 * attachments and notes, plus a flag to show extra parent fields.
 */
namespace MelveTor.Web.Dtos.Cd
{
    [System.Serializable]
    public class GetInspectionRequestSettingsResultDto
    {
        public string InspectionRequestSelectInspectionTypeAndDateInstructions { get; set; }
        public string InspectionRequestContactInfoInstructions { get; set; }
        public string InspectionRequestAddAttachmentsInstructions { get; set; }
        public string InspectionRequestNotesDescription { get; set; }
        public bool ShowAdditionalInspectionRequestParentFields { get; set; }
    }
}
