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
}
