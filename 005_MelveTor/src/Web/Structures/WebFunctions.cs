/*
 * Function codes for three employee web modules, each counted from 0 in declaration order and
 * closed by MaxOperation, whose value equals the number of real functions before it.
 * ViewEmployeeAttachment appears in all three with different values, so a code means something
 * only together with its enum.
 */
namespace MelveTor.Web.Structures
{
    /// <summary>
    /// Eight functions, 0 to 7, with ViewEmployeeAttachment at 7 and MaxOperation at 8.
    /// </summary>
    public enum HrWebFunctions
    {
        GetWebPositionDescription = 0,
        GetWebPositionLegalInfo,
        GetWebPositionQuestionnaire,
        SubmitWebApplication,
        SubmitWebAttachment,
        WithdrawWebApplication,
        RetrieveAllowedAttachmentList,
        ViewEmployeeAttachment,
        MaxOperation
    }

    /// <summary>
    /// Thirty-three functions, 0 to 32; ViewEmployeeAttachment is 24 and MaxOperation is 33.
    /// </summary>
    public enum PayrollWebFunctions
    {
        GetEmployeePersonalInfo = 0,
        GetEmergencyContacts,
        InsertSelfServiceRequest,
        GetDependents,
        GetSelfServiceRequests,
        WithdrawSelfServiceRequest,
        GetEmployeeCheckHistory,
        GetCheckImage,
        GetDirectDepositImage,
        GetEmployeeDirectDepositElections,
        GetEmployeeTaxEligibility,
        GetEmployeeW2Information,
        GetEmployeeYTDInformation,
        GetYtdBreakdown,
        GetYtdAvailableYears,
        GetEmployeeBenefitInfo,
        UpdateSelfServiceDependentRequest,
        UpdateSelfServiceEmergencyContactRequest,
        GetAvailableBenefitPlans,
        GetEmployeeBenefitSelfServiceRequests,
        GetEmployeeBenefitChanges,
        GetBenefitRateTables,
        GetEmployeeBenefitSummary,
        GetEmployeeAttachments,
        ViewEmployeeAttachment,
        GetApplicationDBSettings,
        GetDatabaseVersionInformation,
        GetEmployeeW4TaxInfo,
        UpdateSelfServiceW4TaxRequest,
        GetRequestedChangeEmpDedExpRecords,
        GetAllowancesColumnAttributes,
        GetDeductionExpense,
        GetEmployeeBenefitChangeRecords,
        MaxOperation
    }

    /// <summary>
    /// Fifteen functions, 0 to 14; ViewEmployeeAttachment is 14 and MaxOperation is 15.
    /// </summary>
    public enum TimesheetsWebFunctions
    {
        GetEmployeePersonalInfoById = 0,
        GetEmployeePersonalInfoByUserName,
        GetEmployeeGrid,
        GetMainDataSetById,
        GetMainDataSetByUserName,
        AddTimesheetRow,
        DeleteTimesheetRow,
        SaveMainDataSet,
        GetLookupDataSet,
        ValidateHours,
        GetWorkOrders,
        ToggleCompletionStatus,
        GetMainDataSetByTimesheetId,
        ResetToDefault,
        ViewEmployeeAttachment,
        MaxOperation
    }
}
