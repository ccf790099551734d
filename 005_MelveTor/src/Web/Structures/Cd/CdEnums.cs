using System.ComponentModel;

namespace MelveTor.Web.Structures.Cd
{
    /// <summary>
    /// Values are implicit from 0, so new name types go at the end to keep stored values.
    /// </summary>
    public enum ApplicationNameType
    {
        NameLink = 0,
        PzeProcessOwner,
        PzeProcessContractor,
        PzeProcessLicensee,
        PzeProcessOccupant,
        PzeProcessApplicant,
        PzeProcessPetitioner,
        PzeProcessDeveloper,
        PzeProcessArchitectualFirmContractor,
        PzeProcessArchitectualFirmLicensee,
        PzeProcessEngineeringFirmContractor,
        PzeProcessEngineeringFirmLicensee,
        PzeProcessAgent,
        PzeProcessAppellant,
        PzeProcessAttorney,
        PzeProcessOther,
        PzeProcessSurveyor,
        CertificateResponsibleParty,
        ContactInformation,
        CertificateAgent,
        CertificateOccupant
    }

    /// <summary>
    /// Hold is shown as "Additional Information Requested". Code that compares status text should
    /// use the description, not the member name.
    /// </summary>
    public enum CdApplicationStatus
    {
        Submitted = 0,
        Approved,
        Denied,
        [Description("Additional Information Requested")]
        Hold,
        Withdrawn
    }

    /// <summary>
    /// Review state of a plan drawing; CdEnumExtensions maps it onto DocumentReviewStatus.
    /// </summary>
    public enum EpcDrawingStatus
    {
        Approved = 0,
        NotStarted,
        Resubmit,
        WIP,
        Withdrawn,
        ApprovedWithConditions
    }

    /// <summary>
    /// Review state of a document in the plan-review grids.
    /// </summary>
    public enum DocumentReviewStatus
    {
        NotStarted = 0,
        InProgress,
        Passed,
        Failed,
        ApprovedWithConditions,
        NotRequired
    }

    /// <summary>
    /// Kind of record an inspection request is made against; the requests carry it as a raw Int32.
    /// </summary>
    public enum InspectionRequestParentType
    {
    }
}
