/*
 * Exposes the IWebDataService operations to callers as a WCF client, offering most operations in
 * three forms: a blocking call, a Begin/End pair, and an event-based Async method. The blocking
 * and Begin/End forms go straight to the channel that ClientBase opens for the chosen endpoint.
 * The event-based form is a relay. The Async method packs its arguments into an object array and
 * hands cached delegates to ClientBase.InvokeAsync. OnBegin unpacks that array and calls Begin,
 * OnEnd calls End and wraps the return value in a one-element array, and OnCompleted turns the
 * base-class completion arguments into the operation's own event arguments and raises its
 * Completed event.
 */
namespace MelveTor.WebDataService {
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {
        
        /// <summary>
        /// Lets ClientBase pick the endpoint for the IWebDataService contract from the
        /// application's configuration file. With the standard ClientBase behaviour, this fails
        /// when the configuration holds no matching endpoint or holds more than one without a name.
        /// </summary>
        public WebDataServiceClient() {
        }
        
        /// <summary>
        /// Selects a named endpoint element from configuration. This is needed when several
        /// endpoints are configured for the same contract, because the parameterless constructor
        /// cannot choose between them.
        /// </summary>
        public WebDataServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Uses the binding and behaviours of the named configuration endpoint but replaces its
        /// address with the given string. The string must be a well-formed absolute URI for
        /// ClientBase to build an EndpointAddress from it.
        /// </summary>
        public WebDataServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, but takes an already built EndpointAddress, so identity or
        /// header settings carried by that address travel with it.
        /// </summary>
        public WebDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client entirely in code from a binding and an address, without reading any
        /// configuration. Every transport setting, such as message size limits and timeouts,
        /// therefore comes from the binding object passed in.
        /// </summary>
        public WebDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Each event below belongs to one service operation and is raised by that operation's
        /// OnCompleted method when an Async call finishes. ClientBase posts the completion through
        /// the synchronization context that was current when the Async method was called, so in a
        /// UI application the handlers run on the UI thread. The event arguments carry the result,
        /// any Error and the caller's userState, and the result should be read only when Error is
        /// null.
        /// </summary>
        public event System.EventHandler<CreateContractorLinkCompletedEventArgs> CreateContractorLinkCompleted;
        
        public event System.EventHandler<GetContractorInfoCompletedEventArgs> GetContractorInfoCompleted;
        
        public event System.EventHandler<GetLicenseeInfoCompletedEventArgs> GetLicenseeInfoCompleted;
        
        public event System.EventHandler<CreateContractorAccountCompletedEventArgs> CreateContractorAccountCompleted;

        public event System.EventHandler<CreateUserAccountCompletedEventArgs> CreateUserAccountCompleted;

        public event System.EventHandler<GetUserAccountsCompletedEventArgs> GetUserAccountsCompleted;

        public event System.EventHandler<GetUserAccountsByLinkedRecordCompletedEventArgs> GetUserAccountsByLinkedRecordCompleted;

        public event System.EventHandler<BreakUserLinkedRecordCompletedEventArgs> BreakUserLinkedRecordCompleted;

        public event System.EventHandler<CreateApiConsumerCompletedEventArgs> CreateApiConsumerCompleted;

        public event System.EventHandler<DeleteApiConsumerCompletedEventArgs> DeleteApiConsumerCompleted;

        public event System.EventHandler<GetApiConsumersCompletedEventArgs> GetApiConsumersCompleted;

        public event System.EventHandler<GetPageOfApiConsumerRecordsCompletedEventArgs> GetPageOfApiConsumerRecordsCompleted;

        public event System.EventHandler<CreateApiPermissionCompletedEventArgs> CreateApiPermissionCompleted;

        public event System.EventHandler<DeleteApiPermissionCompletedEventArgs> DeleteApiPermissionCompleted;

        public event System.EventHandler<GetApiPermissionCompletedEventArgs> GetApiPermissionCompleted;

        public event System.EventHandler<GetApiPermissionsCompletedEventArgs> GetApiPermissionsCompleted;

        public event System.EventHandler<UpdateApiPermissionCompletedEventArgs> UpdateApiPermissionCompleted;

        public event System.EventHandler<GetRTSearchResultsCompletedEventArgs> GetRTSearchResultsCompleted;
        
        public event System.EventHandler<GetRTDetailRecordCompletedEventArgs> GetRTDetailRecordCompleted;

        public event System.EventHandler<GetUserAccountBalanceCompletedEventArgs> GetUserAccountBalanceCompleted;

        public event System.EventHandler<CreatePaymentProviderIPFilterCompletedEventArgs> CreatePaymentProviderIPFilterCompleted;

        public event System.EventHandler<DeletePaymentProviderIPFilterCompletedEventArgs> DeletePaymentProviderIPFilterCompleted;

        public event System.EventHandler<UpdatePaymentProviderIPFilterCompletedEventArgs> UpdatePaymentProviderIPFilterCompleted;

        public event System.EventHandler<GetPageOfPaymentProviderIPFiltersCompletedEventArgs> GetPageOfPaymentProviderIPFiltersCompleted;

        public event System.EventHandler<GetUnitIndexForPaymentProcessorCompletedEventArgs> GetUnitIndexForPaymentProcessorCompleted;
        
        public event System.EventHandler<GetPartialUnitIndexForPaymentProcessorCompletedEventArgs> GetPartialUnitIndexForPaymentProcessorCompleted;

        public event System.EventHandler<GetUnitForPaymentProcessorCompletedEventArgs> GetUnitForPaymentProcessorCompleted;

        public event System.EventHandler<GetCurrentAssessingYearCompletedEventArgs> GetCurrentAssessingYearCompleted;
        
        public event System.EventHandler<GetCurrentTaxYearCompletedEventArgs> GetCurrentTaxYearCompleted;

        public event System.EventHandler<GetActionGUIDCompletedEventArgs> GetActionGUIDCompleted;
        
        public event System.EventHandler<GetActionGUIDWithUnitIdCompletedEventArgs> GetActionGUIDWithUnitIdCompleted;

        public event System.EventHandler<GetUnitIDCompletedEventArgs> GetUnitIDCompleted;

        public event System.EventHandler<CheckUnitHasFeaturePackCompletedEventArgs> CheckUnitHasFeaturePackCompleted;
        
        public event System.EventHandler<GetUnitIdFromLicenseCompletedEventArgs> GetUnitIdFromLicenseCompleted;
        
        public event System.EventHandler<AddUnitLicenseKeyCompletedEventArgs> AddUnitLicenseKeyCompleted;
        
        public event System.EventHandler<ExecuteApplicationCommandCompletedEventArgs> ExecuteApplicationCommandCompleted;

        public event System.EventHandler<GetReportStatusGUIDCompletedEventArgs> GetReportStatusGUIDCompleted;

        public event System.EventHandler<UpdateReportStatusGUIDCompletedEventArgs> UpdateReportStatusGUIDCompleted;

        public event System.EventHandler<UpdateBidderApplicationStatusCompletedEventArgs> UpdateBidderApplicationStatusCompleted;

        public event System.EventHandler<GetAnonymousAccountForUnitCompletedEventArgs> GetAnonymousAccountForUnitCompleted;

        public event System.EventHandler<GetUserOrGroupSecurityCompletedEventArgs> GetUserOrGroupSecurityCompleted;

        public event System.EventHandler<SaveDataSetWithSecurityCompletedEventArgs> SaveDataSetWithSecurityCompleted;
        
        public event System.EventHandler<GetTelsavelInformationCompletedEventArgs> GetTelsavelInformationCompleted;

        public event System.EventHandler<TestTelsavelConnectionCompletedEventArgs> TestTelsavelConnectionCompleted;

        public event System.EventHandler<TestTelsavelApplicationConnectionCompletedEventArgs> TestTelsavelApplicationConnectionCompleted;

        public event System.EventHandler<RestartTelsavelCompletedEventArgs> RestartTelsavelCompleted;

        /// <summary>
        /// These three events belong to three separate login operations. Subscribing to one of them
        /// receives nothing from calls made through the other two.
        /// </summary>
        public event System.EventHandler<AttemptInitialLoginWithBasicAuthenticationCompletedEventArgs> AttemptInitialLoginWithBasicAuthenticationCompleted;

        public event System.EventHandler<AttemptInitialLoginWithApplicationAdminAuthenticationCompletedEventArgs> AttemptInitialLoginWithApplicationAdminAuthenticationCompleted;

        public event System.EventHandler<AttemptInitialLoginCompletedEventArgs> AttemptInitialLoginCompleted;

        public event System.EventHandler<IsValidUserAccountCompletedEventArgs> IsValidUserAccountCompleted;
        
        public event System.EventHandler<GetDataTableCompletedEventArgs> GetDataTableCompleted;

        public event System.EventHandler<GetDataSetWithAppTypeCompletedEventArgs> GetDataSetWithAppTypeCompleted;

        public event System.EventHandler<GetDataSetCompletedEventArgs> GetDataSetCompleted;
        
        public event System.EventHandler<GetUnitListForUserCompletedEventArgs> GetUnitListForUserCompleted;
        
        public event System.EventHandler<DeleteUnitCompletedEventArgs> DeleteUnitCompleted;

        public event System.EventHandler<SaveDataSetCompletedEventArgs> SaveDataSetCompleted;
        
        public event System.EventHandler<SaveDataSetWithAuditCompletedEventArgs> SaveDataSetWithAuditCompleted;
        
        public event System.EventHandler<SaveDataTableCompletedEventArgs> SaveDataTableCompleted;

        public event System.EventHandler<SaveDataTableWithAuditCompletedEventArgs> SaveDataTableWithAuditCompleted;
        
        public event System.EventHandler<ProcessLocalAdminRequestCompletedEventArgs> ProcessLocalAdminRequestCompleted;
        
        public event System.EventHandler<DeleteUserCompletedEventArgs> DeleteUserCompleted;

        public event System.EventHandler<DeleteUserEntityCompletedEventArgs> DeleteUserEntityCompleted;
        
        public event System.EventHandler<DeleteGroupCompletedEventArgs> DeleteGroupCompleted;

        public event System.EventHandler<GetEncryptedPasswordCompletedEventArgs> GetEncryptedPasswordCompleted;
        
        public event System.EventHandler<RetryInsertPaymentCompletedEventArgs> RetryInsertPaymentCompleted;

        public event System.EventHandler<ResetFreeISLookupCompletedEventArgs> ResetFreeISLookupCompleted;
        
        public event System.EventHandler<GetPPHReportDataCompletedEventArgs> GetPPHReportDataCompleted;

        public event System.EventHandler<GetPPHDetailReportDataCompletedEventArgs> GetPPHDetailReportDataCompleted;

        public event System.EventHandler<GetPPHReportByApplicationDataCompletedEventArgs> GetPPHReportByApplicationDataCompleted;

        public event System.EventHandler<GetUnusedBalanceDataCompletedEventArgs> GetUnusedBalanceDataCompleted;

        public event System.EventHandler<GetDepositsDataCompletedEventArgs> GetDepositsDataCompleted;

        public event System.EventHandler<GetTransitionDataCompletedEventArgs> GetTransitionDataCompleted;

        public event System.EventHandler<GetAdministratorByApplicationDataCompletedEventArgs> GetAdministratorByApplicationDataCompleted;

        public event System.EventHandler<GetElmahErrorsCompletedEventArgs> GetElmahErrorsCompleted;

        public event System.EventHandler<GetBotActivityCompletedEventArgs> GetBotActivityCompleted;

        public event System.EventHandler<GetFreeLookupsReportDataCompletedEventArgs> GetFreeLookupsReportDataCompleted;

        public event System.EventHandler<GetFreeLookupTotalsReportDataCompletedEventArgs> GetFreeLookupTotalsReportDataCompleted;

        public event System.EventHandler<ResetFailedLoginAttemptsCompletedEventArgs> ResetFailedLoginAttemptsCompleted;

        public event System.EventHandler<GetUnitHitsReportDataCompletedEventArgs> GetUnitHitsReportDataCompleted;

        public event System.EventHandler<IgnoreUnitInMonitoringServiceCompletedEventArgs> IgnoreUnitInMonitoringServiceCompleted;

        public event System.EventHandler<SendResetPasswordEmailCompletedEventArgs> SendResetPasswordEmailCompleted;

        public event System.EventHandler<ValidateApiAuthenticationTokenCompletedEventArgs> ValidateApiAuthenticationTokenCompleted;

        public event System.EventHandler<ClearCachesCompletedEventArgs> ClearCachesCompleted;

        public event System.EventHandler<SendEmailCompletedEventArgs> SendEmailCompleted;

        public event System.EventHandler<GetPaymentProcessorInfoReportDataCompletedEventArgs> GetPaymentProcessorInfoReportDataCompleted;
        
        public event System.EventHandler<GetInactivatedUsersReportDataCompletedEventArgs> GetInactivatedUsersReportDataCompleted;
        
        public event System.EventHandler<SubmitFinancialDataCompletedEventArgs> SubmitFinancialDataCompleted;

        public event System.EventHandler<RetrieveFinancialDataCompletedEventArgs> RetrieveFinancialDataCompleted;

        public event System.EventHandler<UpdatePublishedPeriodsCompletedEventArgs> UpdatePublishedPeriodsCompleted;

        public event System.EventHandler<CreateNewF65FormYearAndStateCompletedEventArgs> CreateNewF65FormYearAndStateCompleted;

        public event System.EventHandler<GetAssessingPropertyClassesCompletedEventArgs> GetAssessingPropertyClassesCompleted;

        public event System.EventHandler<GetCurrentAssessmentYearFromAssessingApplicationCompletedEventArgs> GetCurrentAssessmentYearFromAssessingApplicationCompleted;

        public event System.EventHandler<GetCurrentTaxYearFromTaxApplicationCompletedEventArgs> GetCurrentTaxYearFromTaxApplicationCompleted;
        
        public event System.EventHandler<MassCreateIsAccountsCompletedEventArgs> MassCreateIsAccountsCompleted;
        
        public event System.EventHandler<PreviewRegistrationEmailCompletedEventArgs> PreviewRegistrationEmailCompleted;
        
        public event System.EventHandler<MassCreateIsAccountsFromStreamCompletedEventArgs> MassCreateIsAccountsFromStreamCompleted;

        public event System.EventHandler<ManipulateNORDEVEXAcountsCompletedEventArgs> ManipulateNORDEVEXAcountsCompleted;

        public event System.EventHandler<ResendRegistrationEmailsCompletedEventArgs> ResendRegistrationEmailsCompleted;

        public event System.EventHandler<ResendRegistrationEmailsForSomeUsersCompletedEventArgs> ResendRegistrationEmailsForSomeUsersCompleted;

        public event System.EventHandler<GetUnconfirmedUsersInUnitCompletedEventArgs> GetUnconfirmedUsersInUnitCompleted;
        
        public event System.EventHandler<CreateUserLinkedRecordCompletedEventArgs> CreateUserLinkedRecordCompleted;
        
        public event System.EventHandler<GS_VerifyLoginCompletedEventArgs> GS_VerifyLoginCompleted;
        
        public event System.EventHandler<GS_LoadGetSatisfactionUserAccountCompletedEventArgs> GS_LoadGetSatisfactionUserAccountCompleted;
        
        public event System.EventHandler<GS_LoadMatchingAccountsCompletedEventArgs> GS_LoadMatchingAccountsCompleted;

        public event System.EventHandler<GS_CreateNordevexUserOrUpdateExistingMatchesCompletedEventArgs> GS_CreateNordevexUserOrUpdateExistingMatchesCompleted;
        
        public event System.EventHandler<UpdateHumanResourcesWebPositionCompletedEventArgs> UpdateHumanResourcesWebPositionCompleted;
        
        public event System.EventHandler<DenyHumanResourcesApplicationCompletedEventArgs> DenyHumanResourcesApplicationCompleted;
        
        public event System.EventHandler<GetIsZipCodesCompletedEventArgs> GetIsZipCodesCompleted;
        
        public event System.EventHandler<GetAllWebPositionsCompletedEventArgs> GetAllWebPositionsCompleted;
        
        public event System.EventHandler<DeleteHumanResourcesWebPositionCompletedEventArgs> DeleteHumanResourcesWebPositionCompleted;

        public event System.EventHandler<DisablePayrollSelfServiceForUserCompletedEventArgs> DisablePayrollSelfServiceForUserCompleted;

        public event System.EventHandler<AddPayrollSelfServiceSecurityToUserCompletedEventArgs> AddPayrollSelfServiceSecurityToUserCompleted;

        public event System.EventHandler<GetPayrollSelfServiceGroupsCompletedEventArgs> GetPayrollSelfServiceGroupsCompleted;

        public event System.EventHandler<SearchContractorUserAccountsCompletedEventArgs> SearchContractorUserAccountsCompleted;

        /// <summary>
        /// Blocking form: the calling thread waits for the service reply. The first use of
        /// base.Channel makes ClientBase create and open the channel, so configuration or
        /// connection problems surface here instead of in the constructor. The returned Stream
        /// belongs to the caller, who must read it and then close it.
        /// </summary>
        public System.IO.Stream CreateContractorLink(System.Guid contractorGuid, int unitId) {
            return base.Channel.CreateContractorLink(contractorGuid, unitId);
        }

        /// <summary>
        /// The attribute only hides this member from default IntelliSense listings and does not
        /// change its behaviour. Every Begin call must be paired with EndCreateContractorLink using
        /// the IAsyncResult returned here, otherwise the result and any error are never collected.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateContractorLink(System.Guid contractorGuid, int unitId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateContractorLink(contractorGuid, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call started by BeginCreateContractorLink. If the call failed, the fault
        /// or communication exception is thrown here, not from Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndCreateContractorLink(System.IAsyncResult result) {
            return base.Channel.EndCreateContractorLink(result);
        }
        
        /// <summary>
        /// ClientBase.InvokeAsync calls this with the array built in CreateContractorLinkAsync, so
        /// the positions must match that array exactly. For example, CreateContractorLinkAsync(g,
        /// 42) builds { g, 42 }: inValues[0] unboxes to the Guid g and inValues[1] unboxes to the
        /// int 42. Unboxing needs the exact type, so a boxed long at position 1 would throw
        /// InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginCreateContractorLink(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid contractorGuid = ((System.Guid)(inValues[0]));
            int unitId = ((int)(inValues[1]));
            return this.BeginCreateContractorLink(contractorGuid, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Called by ClientBase once the Begin call has completed. The single returned value
        /// becomes element 0 of the array that reaches the completion event arguments as Results,
        /// which is why it is wrapped in a one-element array.
        /// </summary>
        private object[] OnEndCreateContractorLink(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndCreateContractorLink(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the posted synchronization context with an InvokeAsyncCompletedEventArgs as
        /// state. When no handler is subscribed, nothing is raised, so a failed call with no
        /// subscriber passes unnoticed. The Results, Error, Cancelled and UserState values are
        /// copied into the operation-specific arguments unchanged.
        /// </summary>
        private void OnCreateContractorLinkCompleted(object state) {
            if ((this.CreateContractorLinkCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateContractorLinkCompleted(this, new CreateContractorLinkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so handlers receive null in UserState
        /// and cannot tell overlapping calls apart by that value.
        /// </summary>
        public void CreateContractorLinkAsync(System.Guid contractorGuid, int unitId) {
            this.CreateContractorLinkAsync(contractorGuid, unitId, null);
        }
        
        /// <summary>
        /// The three delegates are created on the first call and stored in fields, so later calls
        /// reuse the same instances instead of allocating new ones. userState is passed through
        /// untouched to the Completed handler, which lets a caller match each completion to the
        /// request that started it.
        /// </summary>
        public void CreateContractorLinkAsync(System.Guid contractorGuid, int unitId, object userState) {
            if ((this.onBeginCreateContractorLinkDelegate == null)) {
                this.onBeginCreateContractorLinkDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginCreateContractorLink);
            }
            if ((this.onEndCreateContractorLinkDelegate == null)) {
                this.onEndCreateContractorLinkDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndCreateContractorLink);
            }
            if ((this.onCreateContractorLinkCompletedDelegate == null)) {
                this.onCreateContractorLinkCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateContractorLinkCompleted);
            }
            // InvokeAsync runs the begin delegate, then the end delegate when the operation
            // completes, then posts the completed delegate. The argument array built here is the
            // same object that OnBeginCreateContractorLink indexes, so the order of its entries is
            // part of the contract between the two methods.
            base.InvokeAsync(this.onBeginCreateContractorLinkDelegate, new object[] {
                        contractorGuid,
                        unitId}, this.onEndCreateContractorLinkDelegate, this.onCreateContractorLinkCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that returns the reply as a Stream. As with the other stream-returning
        /// operations, the caller owns the stream and must close it after reading.
        /// </summary>
        public System.IO.Stream GetContractorInfo(System.Guid contractorGuid) {
            return base.Channel.GetContractorInfo(contractorGuid);
        }
        
        /// <summary>
        /// Starts the call without blocking. The callback receives the same IAsyncResult that has
        /// to be handed to EndGetContractorInfo, and asyncState becomes that result's AsyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetContractorInfo(System.Guid contractorGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetContractorInfo(contractorGuid, callback, asyncState);
        }
        
        /// <summary>
        /// Throws whatever error the service call produced, so callers that use the Begin/End pair
        /// must catch exceptions here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetContractorInfo(System.IAsyncResult result) {
            return base.Channel.EndGetContractorInfo(result);
        }
        
        /// <summary>
        /// A one-argument operation: the array from GetContractorInfoAsync holds only the Guid at
        /// index 0, so no other index is read.
        /// </summary>
        private System.IAsyncResult OnBeginGetContractorInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid contractorGuid = ((System.Guid)(inValues[0]));
            return this.BeginGetContractorInfo(contractorGuid, callback, asyncState);
        }
        
        /// <summary>
        /// Whatever End returns, including null, is stored as element 0 of a one-element array.
        /// </summary>
        private object[] OnEndGetContractorInfo(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetContractorInfo(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The handler receives GetContractorInfoCompletedEventArgs built from the base arguments.
        /// When Error is set, the result in Results should not be relied on.
        /// </summary>
        private void OnGetContractorInfoCompleted(object state) {
            if ((this.GetContractorInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetContractorInfoCompleted(this, new GetContractorInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState to the full overload.
        /// </summary>
        public void GetContractorInfoAsync(System.Guid contractorGuid) {
            this.GetContractorInfoAsync(contractorGuid, null);
        }
        
        /// <summary>
        /// Each of the three delegate fields belongs to this operation alone, so starting
        /// GetContractorInfo does not touch the delegates of any other operation.
        /// </summary>
        public void GetContractorInfoAsync(System.Guid contractorGuid, object userState) {
            if ((this.onBeginGetContractorInfoDelegate == null)) {
                this.onBeginGetContractorInfoDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetContractorInfo);
            }
            if ((this.onEndGetContractorInfoDelegate == null)) {
                this.onEndGetContractorInfoDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetContractorInfo);
            }
            if ((this.onGetContractorInfoCompletedDelegate == null)) {
                this.onGetContractorInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetContractorInfoCompleted);
            }
            // Wraps the single Guid in an array, because InvokeAsync takes the inputs of every
            // operation as an object array.
            base.InvokeAsync(this.onBeginGetContractorInfoDelegate, new object[] {
                        contractorGuid}, this.onEndGetContractorInfoDelegate, this.onGetContractorInfoCompletedDelegate, userState);
        }

        /// <summary>
        /// Same pattern as GetContractorInfo with a licensee Guid: it blocks until the reply
        /// arrives and returns a Stream that the caller must close.
        /// </summary>
        public System.IO.Stream GetLicenseeInfo(System.Guid licenseeGuid) {
            return base.Channel.GetLicenseeInfo(licenseeGuid);
        }
        
        /// <summary>
        /// Begin half of the licensee lookup. The IAsyncResult it returns is the only handle for
        /// collecting the result through EndGetLicenseeInfo.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLicenseeInfo(System.Guid licenseeGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLicenseeInfo(licenseeGuid, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any service or transport failure of the lookup started by BeginGetLicenseeInfo.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetLicenseeInfo(System.IAsyncResult result) {
            return base.Channel.EndGetLicenseeInfo(result);
        }
        
        /// <summary>
        /// Reads the Guid placed at index 0 by GetLicenseeInfoAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetLicenseeInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid licenseeGuid = ((System.Guid)(inValues[0]));
            return this.BeginGetLicenseeInfo(licenseeGuid, callback, asyncState);
        }
        
        /// <summary>
        /// The Stream from End becomes the only element of the result array.
        /// </summary>
        private object[] OnEndGetLicenseeInfo(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetLicenseeInfo(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetLicenseeInfoCompleted only when at least one handler is attached, and converts
        /// the base arguments into GetLicenseeInfoCompletedEventArgs.
        /// </summary>
        private void OnGetLicenseeInfoCompleted(object state) {
            if ((this.GetLicenseeInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLicenseeInfoCompleted(this, new GetLicenseeInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState. Its handlers see null in UserState.
        /// </summary>
        public void GetLicenseeInfoAsync(System.Guid licenseeGuid) {
            this.GetLicenseeInfoAsync(licenseeGuid, null);
        }
        
        /// <summary>
        /// Creates the begin, end and completion delegates of this operation on the first call and
        /// reuses them afterwards.
        /// </summary>
        public void GetLicenseeInfoAsync(System.Guid licenseeGuid, object userState) {
            if ((this.onBeginGetLicenseeInfoDelegate == null)) {
                this.onBeginGetLicenseeInfoDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetLicenseeInfo);
            }
            if ((this.onEndGetLicenseeInfoDelegate == null)) {
                this.onEndGetLicenseeInfoDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetLicenseeInfo);
            }
            if ((this.onGetLicenseeInfoCompletedDelegate == null)) {
                this.onGetLicenseeInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLicenseeInfoCompleted);
            }
            // The licensee Guid is the only entry of the argument array.
            base.InvokeAsync(this.onBeginGetLicenseeInfoDelegate, new object[] {
                        licenseeGuid}, this.onEndGetLicenseeInfoDelegate, this.onGetLicenseeInfoCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call with five inputs that returns a CreateContractorResult object.
        /// licenseeDtos is an array of DTOs sent alongside the single contractor DTO, and
        /// defaultUnitId is a plain int.
        /// </summary>
        public CreateContractorResult CreateContractorAccount(string userName, string emailAddress, CdContractorDto contractorDto, CdLicenseeDto[] licenseeDtos, int defaultUnitId) {
            return base.Channel.CreateContractorAccount(userName, emailAddress, contractorDto, licenseeDtos, defaultUnitId);
        }

        /// <summary>
        /// The Begin form takes the same five inputs in the same order, followed by the callback
        /// and the state object.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateContractorAccount(string userName, string emailAddress, CdContractorDto contractorDto, CdLicenseeDto[] licenseeDtos, int defaultUnitId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateContractorAccount(userName, emailAddress, contractorDto, licenseeDtos, defaultUnitId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the CreateContractorResult, or throws the error raised by the call that
        /// BeginCreateContractorAccount started.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateContractorResult EndCreateContractorAccount(System.IAsyncResult result) {
            return base.Channel.EndCreateContractorAccount(result);
        }
        
        /// <summary>
        /// Unpacks five positions in the order CreateContractorAccountAsync packs them: name,
        /// email, contractor DTO, licensee array, unit id. The reference-type casts accept null, so
        /// a null contractorDto or licenseeDtos passes through to the service unchanged. The cast
        /// at index 4 unboxes and needs a boxed int there, which the Async method always supplies
        /// from its int parameter.
        /// </summary>
        private System.IAsyncResult OnBeginCreateContractorAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userName = ((string)(inValues[0]));
            string emailAddress = ((string)(inValues[1]));
            CdContractorDto contractorDto = ((CdContractorDto)(inValues[2]));
            CdLicenseeDto[] licenseeDtos = ((CdLicenseeDto[])(inValues[3]));
            int defaultUnitId = ((int)(inValues[4]));
            return this.BeginCreateContractorAccount(userName, emailAddress, contractorDto, licenseeDtos, defaultUnitId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the CreateContractorResult as element 0 of the results array.
        /// </summary>
        private object[] OnEndCreateContractorAccount(System.IAsyncResult result) {
            CreateContractorResult retVal = this.EndCreateContractorAccount(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the result, error, cancellation flag and userState on in
        /// CreateContractorAccountCompletedEventArgs.
        /// </summary>
        private void OnCreateContractorAccountCompleted(object state) {
            if ((this.CreateContractorAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateContractorAccountCompleted(this, new CreateContractorAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards all five inputs with a null userState.
        /// </summary>
        public void CreateContractorAccountAsync(string userName, string emailAddress, CdContractorDto contractorDto, CdLicenseeDto[] licenseeDtos, int defaultUnitId) {
            this.CreateContractorAccountAsync(userName, emailAddress, contractorDto, licenseeDtos, defaultUnitId, null);
        }
        
        /// <summary>
        /// Lazily creates and caches this operation's three delegates before queuing the call.
        /// </summary>
        public void CreateContractorAccountAsync(string userName, string emailAddress, CdContractorDto contractorDto, CdLicenseeDto[] licenseeDtos, int defaultUnitId, object userState) {
            if ((this.onBeginCreateContractorAccountDelegate == null)) {
                this.onBeginCreateContractorAccountDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginCreateContractorAccount);
            }
            if ((this.onEndCreateContractorAccountDelegate == null)) {
                this.onEndCreateContractorAccountDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndCreateContractorAccount);
            }
            if ((this.onCreateContractorAccountCompletedDelegate == null)) {
                this.onCreateContractorAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateContractorAccountCompleted);
            }
            // The five-element array must keep this order, because OnBeginCreateContractorAccount
            // reads it by index. Adding or reordering a parameter means changing both places
            // together.
            base.InvokeAsync(this.onBeginCreateContractorAccountDelegate, new object[] {
                        userName,
                        emailAddress,
                        contractorDto,
                        licenseeDtos,
                        defaultUnitId}, this.onEndCreateContractorAccountDelegate, this.onCreateContractorAccountCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call whose first input is a WebDataServiceTokenDto, followed by the account
        /// details and a default unit id. It returns a CreateUserAccountResult object.
        /// </summary>
        public CreateUserAccountResult CreateUserAccount(WebDataServiceTokenDto webDataServiceTokenDto, string fullName, string username, string email, int defaultUnitId) {
            return base.Channel.CreateUserAccount(webDataServiceTokenDto, fullName, username, email, defaultUnitId);
        }

        /// <summary>
        /// Begin form with the token DTO first, matching the order of the blocking call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateUserAccount(WebDataServiceTokenDto webDataServiceTokenDto, string fullName, string username, string email, int defaultUnitId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateUserAccount(webDataServiceTokenDto, fullName, username, email, defaultUnitId, callback, asyncState);
        }

        /// <summary>
        /// Returns the CreateUserAccountResult or rethrows the failure of the matching Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateUserAccountResult EndCreateUserAccount(System.IAsyncResult result) {
            return base.Channel.EndCreateUserAccount(result);
        }

        /// <summary>
        /// Index 0 holds the token DTO and indexes 1 to 3 the three strings, in the order fullName,
        /// username, email. All four are cast from the same object array, so swapping two of the
        /// strings in CreateUserAccountAsync would compile and run but send the values in the wrong
        /// fields.
        /// </summary>
        private System.IAsyncResult OnBeginCreateUserAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            WebDataServiceTokenDto webDataServiceTokenDto = ((WebDataServiceTokenDto)(inValues[0]));
            string fullName = ((string)(inValues[1]));
            string username = ((string)(inValues[2]));
            string email = ((string)(inValues[3]));
            int defaultUnitId = ((int)(inValues[4]));
            return this.BeginCreateUserAccount(webDataServiceTokenDto, fullName, username, email, defaultUnitId, callback, asyncState);
        }

        /// <summary>
        /// The CreateUserAccountResult becomes the single element of the results array.
        /// </summary>
        private object[] OnEndCreateUserAccount(System.IAsyncResult result) {
            CreateUserAccountResult retVal = this.EndCreateUserAccount(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises CreateUserAccountCompleted on the captured synchronization context. Without a
        /// subscriber, the outcome and any error are dropped.
        /// </summary>
        private void OnCreateUserAccountCompleted(object state) {
            if ((this.CreateUserAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateUserAccountCompleted(this, new CreateUserAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards to the full overload with a null userState.
        /// </summary>
        public void CreateUserAccountAsync(WebDataServiceTokenDto webDataServiceTokenDto, string fullName, string username, string email, int defaultUnitId) {
            this.CreateUserAccountAsync(webDataServiceTokenDto, fullName, username, email, defaultUnitId, null);
        }

        /// <summary>
        /// Same lazy creation of the three per-operation delegates as in the other Async methods.
        /// </summary>
        public void CreateUserAccountAsync(WebDataServiceTokenDto webDataServiceTokenDto, string fullName, string username, string email, int defaultUnitId, object userState) {
            if ((this.onBeginCreateUserAccountDelegate == null)) {
                this.onBeginCreateUserAccountDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginCreateUserAccount);
            }
            if ((this.onEndCreateUserAccountDelegate == null)) {
                this.onEndCreateUserAccountDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndCreateUserAccount);
            }
            if ((this.onCreateUserAccountCompletedDelegate == null)) {
                this.onCreateUserAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateUserAccountCompleted);
            }
            // Packs the token DTO and the four account values in the order that
            // OnBeginCreateUserAccount reads them.
            base.InvokeAsync(this.onBeginCreateUserAccountDelegate, new object[] {
                        webDataServiceTokenDto,
                        fullName,
                        username,
                        email,
                        defaultUnitId}, this.onEndCreateUserAccountDelegate, this.onCreateUserAccountCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking lookup taking the token DTO plus a username and an email address, and returning
        /// a GetUserAccountsResult object.
        /// </summary>
        public GetUserAccountsResult GetUserAccounts(WebDataServiceTokenDto webDataServiceTokenDto, string username, string emailAddress) {
            return base.Channel.GetUserAccounts(webDataServiceTokenDto, username, emailAddress);
        }

        /// <summary>
        /// Begin form of the account lookup with the same three inputs in the same order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserAccounts(WebDataServiceTokenDto webDataServiceTokenDto, string username, string emailAddress, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserAccounts(webDataServiceTokenDto, username, emailAddress, callback, asyncState);
        }

        /// <summary>
        /// Completes the lookup and throws any error raised by the service call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetUserAccountsResult EndGetUserAccounts(System.IAsyncResult result) {
            return base.Channel.EndGetUserAccounts(result);
        }

        /// <summary>
        /// Reads the token DTO at index 0, then username at 1 and emailAddress at 2. Both strings
        /// are cast from the array without checks, so null values pass straight through to
        /// BeginGetUserAccounts.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserAccounts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            WebDataServiceTokenDto webDataServiceTokenDto = ((WebDataServiceTokenDto)(inValues[0]));
            string username = ((string)(inValues[1]));
            string emailAddress = ((string)(inValues[2]));
            return this.BeginGetUserAccounts(webDataServiceTokenDto, username, emailAddress, callback, asyncState);
        }

        /// <summary>
        /// Wraps the GetUserAccountsResult in a one-element array, so that it reaches the
        /// completion arguments as Results[0].
        /// </summary>
        private object[] OnEndGetUserAccounts(System.IAsyncResult result) {
            GetUserAccountsResult retVal = this.EndGetUserAccounts(result);
            return new object[] {
                    retVal};
        }
    }
}
