/*
 * Labels the pieces of a site search: the kind of search run, the sort order, the kinds of
 * address, name, record key and reference key a result can carry, and the summary figures it can
 * show. Every member takes its value from its position, counting from 0, so inserting or
 * reordering members renumbers every member after them.
 */
namespace MelveTor.Web.Data
{
    public enum SiteSearchAddressType
    {
        PropertyAddress = 0,
        BillingAddress,
        OwnerAddress,
        FormerAddress,
        SubAddress,
        PermitAddress
    }

    public enum SiteSearchNameType
    {
        PropertyOwner = 0,
        Customer,
        CM_PlotOwner,
        CM_OccupantName,
        BD_PermitOwner,
        BD_EnforcementOwner,
        BD_CertificateOwner,
        BD_ProjectOwner,
        AL_AnimalOwner,
        UB_Customer,
        BL_BusinessName,
        BD_PZEProcessOwner,
        BD_CertificateOfOccupancyOwner,
        BD_BondOwner
    }

    /// <summary>
    /// Numbered 0 to 28; LastItem is 27, and BL_InspectionGuid, declared after it, is 28.
    /// </summary>
    public enum SiteSearchRecordKeyType
    {
        ParcelNumber = 0,
        MR_CustomerId,
        Building_PropertyGuid,
        Building_PermitGuid,
        Building_ProjectGuid,
        Building_CertificateGuid,
        Building_EnforcementGuid,
        AL_OwnerID,
        UB_AccountId,
        CM_OwnerID,
        CM_OccupantID,
        Building_InspectionGuid,
        Building_ViolationGuid,
        Building_InvoiceGuid,
        BL_LicenseID,
        BL_BusinessID,
        Building_PlanReviewGuid,
        Building_ReviewGuid,
        Building_ReviewStepGuid,
        Building_ConcernGuid,
        Building_StructureGuid,
        Building_CoGuid,
        MR_InvoiceNumber,
        Building_NameGuid,
        LocationId,
        Building_BondGuid,
        Building_EscrowGuid,
        LastItem,
        BL_InspectionGuid
    }

    /// <summary>
    /// Several names repeat from SiteSearchRecordKeyType with different values, because each enum
    /// counts on its own: CM_OwnerID is 5 here but 9 there, and MR_InvoiceNumber is 9 here but 22
    /// there.
    /// </summary>
    public enum SiteSearchReferenceKeyType
    {
        ParcelNumber = 0,
        MR_CustomerCode,
        UB_AccountNumber,
        CD_PropertyGuid,
        AL_OwnerName,
        CM_OwnerID,
        CM_OccupantID,
        BL_BusinessID,
        BL_LicenseNumber,
        MR_InvoiceNumber,
        BD_InvoiceNumber,
        LastItem
    }

    public enum SiteSearchSortType
    {
        Name = 0,
        Address,
        ParcelNumber,
        RecordKey,
        /// <summary>
        /// LastItem is 4, one past RecordKey.
        /// </summary>
        LastItem
    }

    /// <summary>
    /// Assg_UnitName, declared after the BL_ items, is 38, and LastItem closes the list at 39.
    /// </summary>
    public enum SiteSearchSummaryItemType
    {
        Assg_TotalResb = 0,
        Assg_ResbYearBuilt,
        Assg_ResbBedrooms,
        Assg_Resb3Bath,
        Assg_Resb2Bath,
        Assg_ResbFloorArea,
        Assg_ResbAcres,
        Assg_TotalCib,
        Assg_CibYearBuilt,
        Assg_CibBuildings,
        Assg_CibFloorArea,
        Assg_Assessed,
        Assg_Taxable,
        Assg_SEV,
        Assg_AsrAssessed,
        Assg_AsrTaxable,
        Assg_AsrSEV,
        Assg_PrevAssessed,
        Assg_PrevTaxable,
        Assg_PrevSEV,
        Assg_LastSaleDate,
        Assg_LastSalePrice,
        Tax_HasTaxInformation,
        SA_SpecialCount,
        UB_TotalAccounts,
        MR_InvoiceCount,
        MR_InvoiceAmountDue,
        CD_ChildRecords,
        CD_Properties,
        AL_Licenses,
        AL_Animals,
        AL_Owners,
        CM_OwnerTotalPlots,
        CM_OccupantAge,
        CM_OccupantDeathDate,
        CM_OccupantBurialDate,
        BL_LicenseCount,
        BL_AmountDue,
        Assg_UnitName,
        LastItem
    }

    public enum SiteSearchType
    {
        Name = 0,
        Address,
        ParcelNumber,
        UtilityBillingAccountNumber,
        AnimalLicenseNumber,
        MiscReceivablesCustomerID,
        BuildingDepartment,
        BusinessLicenseNumber,
        MiscReceivablesInvoiceNumber,
        BuildingDepartmentInvoiceNumber,
        /// <summary>
        /// LastItem is 10; PartNumber, declared after it, is 11.
        /// </summary>
        LastItem,
        PartNumber
    }
}
