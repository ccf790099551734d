namespace MelveTor.WebDataService {

    // The event arguments that the Async forms of WebDataServiceClient raise: Results holds the
    // out values in order and the reply last, as the OnEnd methods of the client build it.
    public class WebDataServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Not read when the call failed or was cancelled, because GetResult throws before indexing
        /// it.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Exception and cancelled go to AsyncCompletedEventArgs, which exposes them as Error and
        /// Cancelled. userState is handed back unchanged as UserState.
        /// </summary>
        public WebDataServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        // Rethrows the call's error, or fails when it was cancelled, before the value is read.
        protected T GetResult<T>(int index) {
            // An error wins over cancellation. An error throws TargetInvocationException with the
            // call's exception as its inner exception, and a cancelled call throws
            // InvalidOperationException. This runs on every property read, not once.
            base.RaiseExceptionIfNecessary();
            // A plain cast, not a conversion. A reference type passes null through. A value type
            // must be boxed as exactly T: a boxed int read as long throws InvalidCastException,
            // and a null entry read as bool throws NullReferenceException.
            return ((T)(this.results[index]));
        }
    }

    public partial class AddPayrollSelfServiceSecurityToUserCompletedEventArgs : WebDataServiceCompletedEventArgs {
        /// <summary>
        /// Passes everything to the base class unchanged. Every class below does the same and only
        /// adds typed readers over the results array.
        /// </summary>
        public AddPayrollSelfServiceSecurityToUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Each read returns the same Stream object, so a second reader finds it at the position
        /// where the first one left it.
        /// </summary>
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class AddUnitLicenseKeyCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public AddUnitLicenseKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class AttemptInitialLoginCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public AttemptInitialLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// The three login variants all put their LoginWebResult at index 0, since none has out
        /// values.
        /// </summary>
        public LoginWebResult Result { get { return GetResult<LoginWebResult>(0); } }
    }

    public partial class AttemptInitialLoginWithApplicationAdminAuthenticationCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public AttemptInitialLoginWithApplicationAdminAuthenticationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public LoginWebResult Result { get { return GetResult<LoginWebResult>(0); } }
    }

    public partial class AttemptInitialLoginWithBasicAuthenticationCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public AttemptInitialLoginWithBasicAuthenticationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public LoginWebResult Result { get { return GetResult<LoginWebResult>(0); } }
    }

    public partial class BreakUserLinkedRecordCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public BreakUserLinkedRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class CheckUnitHasFeaturePackCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CheckUnitHasFeaturePackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxed as bool, so a missing reply throws rather than reading as false.
        /// </summary>
        public bool Result { get { return GetResult<bool>(0); } }
    }

    public partial class ClearCachesCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ClearCachesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// A string reply passes a null entry through as null.
        /// </summary>
        public string Result { get { return GetResult<string>(0); } }
    }

    public partial class CreateApiConsumerCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreateApiConsumerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// The reply object is returned as stored. Reading it twice gives the same instance, not a
        /// copy.
        /// </summary>
        public CreateApiConsumerResult Result { get { return GetResult<CreateApiConsumerResult>(0); } }
    }

    public partial class CreateApiPermissionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreateApiPermissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public CreateApiPermissionResult Result { get { return GetResult<CreateApiPermissionResult>(0); } }
    }

    public partial class CreateContractorAccountCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreateContractorAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public CreateContractorResult Result { get { return GetResult<CreateContractorResult>(0); } }
    }

    public partial class CreateContractorLinkCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreateContractorLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class CreateNewF65FormYearAndStateCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreateNewF65FormYearAndStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class CreatePaymentProviderIPFilterCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreatePaymentProviderIPFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public CreatePaymentProviderIPFilterResult Result { get { return GetResult<CreatePaymentProviderIPFilterResult>(0); } }
    }

    public partial class CreateUserAccountCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreateUserAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public CreateUserAccountResult Result { get { return GetResult<CreateUserAccountResult>(0); } }
    }

    public partial class CreateUserLinkedRecordCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public CreateUserLinkedRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class DeleteApiConsumerCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeleteApiConsumerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public DeleteApiConsumerResult Result { get { return GetResult<DeleteApiConsumerResult>(0); } }
    }

    public partial class DeleteApiPermissionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeleteApiPermissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public DeleteApiPermissionResult Result { get { return GetResult<DeleteApiPermissionResult>(0); } }
    }

    public partial class DeleteGroupCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeleteGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class DeleteHumanResourcesWebPositionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeleteHumanResourcesWebPositionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class DeletePaymentProviderIPFilterCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeletePaymentProviderIPFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public DeletePaymentProviderIPFilterResult Result { get { return GetResult<DeletePaymentProviderIPFilterResult>(0); } }
    }

    public partial class DeleteUnitCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeleteUnitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class DeleteUserCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeleteUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class DeleteUserEntityCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DeleteUserEntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class DenyHumanResourcesApplicationCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DenyHumanResourcesApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class DisablePayrollSelfServiceForUserCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public DisablePayrollSelfServiceForUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class ExecuteApplicationCommandCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ExecuteApplicationCommandCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GS_CreateNordevexUserOrUpdateExistingMatchesCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GS_CreateNordevexUserOrUpdateExistingMatchesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GS_LoadGetSatisfactionUserAccountCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GS_LoadGetSatisfactionUserAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GS_LoadMatchingAccountsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GS_LoadMatchingAccountsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GS_VerifyLoginCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GS_VerifyLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetActionGUIDCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetActionGUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// The out values come first in call order: guid at 0, errorMessage at 1, then the reply at
        /// 2. Guid is a value type, so a null entry throws rather than giving Guid.Empty.
        /// </summary>
        public System.Guid guid { get { return GetResult<System.Guid>(0); } }
        /// <summary>
        /// Read by position, not by name. A failed call throws here too, so the message is only
        /// reachable after a successful call.
        /// </summary>
        public string errorMessage { get { return GetResult<string>(1); } }
        /// <summary>
        /// The reply is last, after both out values.
        /// </summary>
        public bool Result { get { return GetResult<bool>(2); } }
    }

    public partial class GetActionGUIDWithUnitIdCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetActionGUIDWithUnitIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Same layout as GetActionGUID: guid 0, errorMessage 1, reply 2. The unit id does not add
        /// an entry to the results.
        /// </summary>
        public System.Guid guid { get { return GetResult<System.Guid>(0); } }
        public string errorMessage { get { return GetResult<string>(1); } }
        public bool Result { get { return GetResult<bool>(2); } }
    }

    public partial class GetAdministratorByApplicationDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetAdministratorByApplicationDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetAllWebPositionsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetAllWebPositionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetAnonymousAccountForUnitCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetAnonymousAccountForUnitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetApiConsumersCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetApiConsumersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GetApiConsumersResult Result { get { return GetResult<GetApiConsumersResult>(0); } }
    }

    public partial class GetApiPermissionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetApiPermissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GetApiPermissionResult Result { get { return GetResult<GetApiPermissionResult>(0); } }
    }

    public partial class GetApiPermissionsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetApiPermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GetApiPermissionsResult Result { get { return GetResult<GetApiPermissionsResult>(0); } }
    }

    public partial class GetAssessingPropertyClassesCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetAssessingPropertyClassesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetBotActivityCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetBotActivityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetContractorInfoCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetContractorInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetCurrentAssessingYearCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetCurrentAssessingYearCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Both current-year calls return a CurrentYearResult at index 0. The FromApplication
        /// variants return a Stream instead.
        /// </summary>
        public CurrentYearResult Result { get { return GetResult<CurrentYearResult>(0); } }
    }

    public partial class GetCurrentAssessmentYearFromAssessingApplicationCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetCurrentAssessmentYearFromAssessingApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetCurrentTaxYearCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetCurrentTaxYearCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public CurrentYearResult Result { get { return GetResult<CurrentYearResult>(0); } }
    }

    public partial class GetCurrentTaxYearFromTaxApplicationCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetCurrentTaxYearFromTaxApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetDataSetCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetDataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetDataSetWithAppTypeCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetDataSetWithAppTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetDataTableCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetDataTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// The only call here whose reply is a DataTableWebResult, still at index 0.
        /// </summary>
        public DataTableWebResult Result { get { return GetResult<DataTableWebResult>(0); } }
    }

    public partial class GetDepositsDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetDepositsDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetElmahErrorsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetElmahErrorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetEncryptedPasswordCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetEncryptedPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetFreeLookupTotalsReportDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetFreeLookupTotalsReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetFreeLookupsReportDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetFreeLookupsReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetInactivatedUsersReportDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetInactivatedUsersReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetIsZipCodesCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetIsZipCodesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetLicenseeInfoCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetLicenseeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetPPHDetailReportDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPPHDetailReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetPPHReportByApplicationDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPPHReportByApplicationDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetPPHReportDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPPHReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetPageOfApiConsumerRecordsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPageOfApiConsumerRecordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GetPageOfApiConsumerRecordsResult Result { get { return GetResult<GetPageOfApiConsumerRecordsResult>(0); } }
    }

    public partial class GetPageOfPaymentProviderIPFiltersCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPageOfPaymentProviderIPFiltersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GetPageOfPaymentProviderIPFiltersResult Result { get { return GetResult<GetPageOfPaymentProviderIPFiltersResult>(0); } }
    }

    public partial class GetPartialUnitIndexForPaymentProcessorCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPartialUnitIndexForPaymentProcessorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public PaymentProcessorUnitIndexResult Result { get { return GetResult<PaymentProcessorUnitIndexResult>(0); } }
    }

    public partial class GetPaymentProcessorInfoReportDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPaymentProcessorInfoReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetPayrollSelfServiceGroupsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetPayrollSelfServiceGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetRTDetailRecordCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetRTDetailRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetRTSearchResultsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetRTSearchResultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetReportStatusGUIDCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetReportStatusGUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Same layout as GetActionGUID: guid 0, errorMessage 1, reply 2.
        /// </summary>
        public System.Guid guid { get { return GetResult<System.Guid>(0); } }
        public string errorMessage { get { return GetResult<string>(1); } }
        public bool Result { get { return GetResult<bool>(2); } }
    }

    public partial class GetTelsavelInformationCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetTelsavelInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetTransitionDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetTransitionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetUnconfirmedUsersInUnitCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnconfirmedUsersInUnitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetUnitForPaymentProcessorCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnitForPaymentProcessorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public PaymentProcessorUnitResult Result { get { return GetResult<PaymentProcessorUnitResult>(0); } }
    }

    public partial class GetUnitHitsReportDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnitHitsReportDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetUnitIDCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnitIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Only a boxed long reads. A boxed int 5 would throw InvalidCastException rather than
        /// widen to 5L.
        /// </summary>
        public long Result { get { return GetResult<long>(0); } }
    }

    public partial class GetUnitIdFromLicenseCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnitIdFromLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetUnitIndexForPaymentProcessorCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnitIndexForPaymentProcessorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public PaymentProcessorUnitIndexResult Result { get { return GetResult<PaymentProcessorUnitIndexResult>(0); } }
    }

    public partial class GetUnitListForUserCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnitListForUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetUnusedBalanceDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUnusedBalanceDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class GetUserAccountBalanceCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUserAccountBalanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// A balance of 12.5 stored as a boxed double reads as 12.5. A boxed decimal or float would
        /// throw InvalidCastException.
        /// </summary>
        public double Result { get { return GetResult<double>(0); } }
    }

    public partial class GetUserAccountsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUserAccountsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GetUserAccountsResult Result { get { return GetResult<GetUserAccountsResult>(0); } }
    }

    public partial class GetUserAccountsByLinkedRecordCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUserAccountsByLinkedRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GetUserAccountsResult Result { get { return GetResult<GetUserAccountsResult>(0); } }
    }

    public partial class GetUserOrGroupSecurityCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public GetUserOrGroupSecurityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class IgnoreUnitInMonitoringServiceCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public IgnoreUnitInMonitoringServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class IsValidUserAccountCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public IsValidUserAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxed as bool, so a null entry throws rather than reading as invalid.
        /// </summary>
        public bool Result { get { return GetResult<bool>(0); } }
    }

    public partial class ManipulateNORDEVEXAcountsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ManipulateNORDEVEXAcountsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class MassCreateIsAccountsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public MassCreateIsAccountsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class MassCreateIsAccountsFromStreamCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public MassCreateIsAccountsFromStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class PreviewRegistrationEmailCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public PreviewRegistrationEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class ProcessLocalAdminRequestCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ProcessLocalAdminRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class ResendRegistrationEmailsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ResendRegistrationEmailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class ResendRegistrationEmailsForSomeUsersCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ResendRegistrationEmailsForSomeUsersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class ResetFailedLoginAttemptsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ResetFailedLoginAttemptsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class ResetFreeISLookupCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ResetFreeISLookupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class RestartTelsavelCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public RestartTelsavelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class RetrieveFinancialDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public RetrieveFinancialDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class RetryInsertPaymentCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public RetryInsertPaymentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SaveDataSetCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SaveDataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SaveDataSetWithAuditCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SaveDataSetWithAuditCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SaveDataSetWithSecurityCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SaveDataSetWithSecurityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SaveDataTableCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SaveDataTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SaveDataTableWithAuditCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SaveDataTableWithAuditCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SearchContractorUserAccountsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SearchContractorUserAccountsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SendEmailCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SendEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SendResetPasswordEmailCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SendResetPasswordEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class SubmitFinancialDataCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public SubmitFinancialDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class TestTelsavelApplicationConnectionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public TestTelsavelApplicationConnectionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class TestTelsavelConnectionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public TestTelsavelConnectionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class UpdateApiPermissionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public UpdateApiPermissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public UpdateApiPermissionResult Result { get { return GetResult<UpdateApiPermissionResult>(0); } }
    }

    public partial class UpdateBidderApplicationStatusCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public UpdateBidderApplicationStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// With no guid out value, errorMessage moves to index 0 and the reply to index 1.
        /// </summary>
        public string errorMessage { get { return GetResult<string>(0); } }
        /// <summary>
        /// The reply is last, at index 1.
        /// </summary>
        public bool Result { get { return GetResult<bool>(1); } }
    }

    public partial class UpdateHumanResourcesWebPositionCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public UpdateHumanResourcesWebPositionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class UpdatePaymentProviderIPFilterCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public UpdatePaymentProviderIPFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public UpdatePaymentProviderIPFilterResult Result { get { return GetResult<UpdatePaymentProviderIPFilterResult>(0); } }
    }

    public partial class UpdatePublishedPeriodsCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public UpdatePublishedPeriodsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }

    public partial class UpdateReportStatusGUIDCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public UpdateReportStatusGUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unlike GetReportStatusGUID, this call has no out values, so its string reply sits at
        /// index 0.
        /// </summary>
        public string Result { get { return GetResult<string>(0); } }
    }

    public partial class ValidateApiAuthenticationTokenCompletedEventArgs : WebDataServiceCompletedEventArgs {
        public ValidateApiAuthenticationTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.IO.Stream Result { get { return GetResult<System.IO.Stream>(0); } }
    }
}
