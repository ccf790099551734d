/*
 * Numeric codes for built-in commands and for service status changes. All BaseFunctionType values
 * are negative and fall in three bands: -1 to -26, -1000 to -1003, and -5000 to -5005.
 * ResultAggregatorFactory switches on three codes from the -1000 band to choose an aggregator. The
 * site search aggregators send GetSiteSearchRecordSummary (-8) to each application to fetch
 * summary data. StatusChangeType lists five change kinds, numbered 0 to 4.
 */
namespace Telsavel.Objects
{
    public enum BaseFunctionType : int
    {
        ExecuteQuery = -1,
        ExecuteScalar = -2,
        ExecuteNonQuery = -3,
        GetUserSecurity = -4,
        HandleGenericActionGUID = -5,
        ExecuteAdminQuery = -6,
        ExecuteScalarGeneric = -7,
        GetSiteSearchRecordSummary = -8,
        GetPageOfData = -9,
        GenerateReport = -10,
        GenerateReportAsync = -11,
        GetReportOptionsXML = -12,
        GetReportDrillDownData = -13,
        SendAttachment = -14,
        GetAttachment = -15,
        GetAttachmentFileList = -16,
        DeleteAttachment = -17,
        GetApplicationDatabaseSettingsValues = -18,
        GetApplicationDatabaseSettingsXML = -19,
        GetAdministrationSettingsValues = -20,
        GetAdministrationXML = -21,
        GetCachedReportPDF = -22,
        GetRecordDetails = -23,
        VerifySchemaVersion = -24,
        GetSchemaVersion = -25,
        PerformSchemaUpdate = -26,
        AggregateSiteSearch = -1000,
        AggregateGetVersionInformation = -1001,
        AggregateSiteSearchDetailSummaryData = -1002,
        AggregateSiteSearchDetailSummarySuggestions = -1003,
        GetServiceInformation = -5000,
        ResetTelsavel = -5001,
        TELSAVELUnitEnable = -5002,
        TELSAVELUnitDisable = -5003,
        TestTelsavel = -5004,
        GetDllVersions = -5005
    }

    public enum StatusChangeType : int
    {
        Start = 0,
        Stop = 1,
        Restart = 2,
        Kill = 3,
        InProgress = 4,
    }
}
