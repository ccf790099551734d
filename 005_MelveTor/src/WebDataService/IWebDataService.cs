namespace MelveTor.WebDataService {

    // The service contract of the central web data service, as the client pieces (WebDataServiceClient*.cs)
    // and WebDataServiceTools call it: each operation in a blocking form and a Begin/End pair.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebDataService.IWebDataService")]
    public interface IWebDataService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/AddPayrollSelfServiceSecurityToUser", ReplyAction="http://tempuri.org/IWebDataService/AddPayrollSelfServiceSecurityToUserResponse")]
        System.IO.Stream AddPayrollSelfServiceSecurityToUser(UserCredentials credentials, int userId, System.Nullable<int> groupId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/AddPayrollSelfServiceSecurityToUser", ReplyAction="http://tempuri.org/IWebDataService/AddPayrollSelfServiceSecurityToUserResponse")]
        System.IAsyncResult BeginAddPayrollSelfServiceSecurityToUser(UserCredentials credentials, int userId, System.Nullable<int> groupId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndAddPayrollSelfServiceSecurityToUser(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/AddUnitLicenseKey", ReplyAction="http://tempuri.org/IWebDataService/AddUnitLicenseKeyResponse")]
        System.IO.Stream AddUnitLicenseKey(int unitId, string unitName, string county, string state, int unitType);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/AddUnitLicenseKey", ReplyAction="http://tempuri.org/IWebDataService/AddUnitLicenseKeyResponse")]
        System.IAsyncResult BeginAddUnitLicenseKey(int unitId, string unitName, string county, string state, int unitType, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndAddUnitLicenseKey(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/AttemptInitialLogin", ReplyAction="http://tempuri.org/IWebDataService/AttemptInitialLoginResponse")]
        LoginWebResult AttemptInitialLogin(string username, string password);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/AttemptInitialLogin", ReplyAction="http://tempuri.org/IWebDataService/AttemptInitialLoginResponse")]
        System.IAsyncResult BeginAttemptInitialLogin(string username, string password, System.AsyncCallback callback, object asyncState);

        LoginWebResult EndAttemptInitialLogin(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/AttemptInitialLoginWithApplicationAdminAuthentication", ReplyAction="http://tempuri.org/IWebDataService/AttemptInitialLoginWithApplicationAdminAuthenticationResponse")]
        LoginWebResult AttemptInitialLoginWithApplicationAdminAuthentication(string username, string password, int applicationType, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/AttemptInitialLoginWithApplicationAdminAuthentication", ReplyAction="http://tempuri.org/IWebDataService/AttemptInitialLoginWithApplicationAdminAuthenticationResponse")]
        System.IAsyncResult BeginAttemptInitialLoginWithApplicationAdminAuthentication(string username, string password, int applicationType, int unitId, System.AsyncCallback callback, object asyncState);

        LoginWebResult EndAttemptInitialLoginWithApplicationAdminAuthentication(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/AttemptInitialLoginWithBasicAuthentication", ReplyAction="http://tempuri.org/IWebDataService/AttemptInitialLoginWithBasicAuthenticationResponse")]
        LoginWebResult AttemptInitialLoginWithBasicAuthentication(string username, string password);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/AttemptInitialLoginWithBasicAuthentication", ReplyAction="http://tempuri.org/IWebDataService/AttemptInitialLoginWithBasicAuthenticationResponse")]
        System.IAsyncResult BeginAttemptInitialLoginWithBasicAuthentication(string username, string password, System.AsyncCallback callback, object asyncState);

        LoginWebResult EndAttemptInitialLoginWithBasicAuthentication(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/BreakUserLinkedRecord", ReplyAction="http://tempuri.org/IWebDataService/BreakUserLinkedRecordResponse")]
        System.IO.Stream BreakUserLinkedRecord(UserLinkedRecordDto linkedRecordDto);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/BreakUserLinkedRecord", ReplyAction="http://tempuri.org/IWebDataService/BreakUserLinkedRecordResponse")]
        System.IAsyncResult BeginBreakUserLinkedRecord(UserLinkedRecordDto linkedRecordDto, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndBreakUserLinkedRecord(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CheckUnitHasFeaturePack", ReplyAction="http://tempuri.org/IWebDataService/CheckUnitHasFeaturePackResponse")]
        bool CheckUnitHasFeaturePack(int unitId, int featurePackType);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CheckUnitHasFeaturePack", ReplyAction="http://tempuri.org/IWebDataService/CheckUnitHasFeaturePackResponse")]
        System.IAsyncResult BeginCheckUnitHasFeaturePack(int unitId, int featurePackType, System.AsyncCallback callback, object asyncState);

        bool EndCheckUnitHasFeaturePack(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ClearCaches", ReplyAction="http://tempuri.org/IWebDataService/ClearCachesResponse")]
        string ClearCaches(UserCredentials credentials, ulong cacheTypes, System.Nullable<int> unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ClearCaches", ReplyAction="http://tempuri.org/IWebDataService/ClearCachesResponse")]
        System.IAsyncResult BeginClearCaches(UserCredentials credentials, ulong cacheTypes, System.Nullable<int> unitId, System.AsyncCallback callback, object asyncState);

        string EndClearCaches(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreateApiConsumer", ReplyAction="http://tempuri.org/IWebDataService/CreateApiConsumerResponse")]
        CreateApiConsumerResult CreateApiConsumer(UserCredentials userCredentials, string name);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreateApiConsumer", ReplyAction="http://tempuri.org/IWebDataService/CreateApiConsumerResponse")]
        System.IAsyncResult BeginCreateApiConsumer(UserCredentials userCredentials, string name, System.AsyncCallback callback, object asyncState);

        CreateApiConsumerResult EndCreateApiConsumer(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreateApiPermission", ReplyAction="http://tempuri.org/IWebDataService/CreateApiPermissionResponse")]
        CreateApiPermissionResult CreateApiPermission(UserCredentials userCredentials, int unitId, int apiConsumerId, int apiFeatureEnum);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreateApiPermission", ReplyAction="http://tempuri.org/IWebDataService/CreateApiPermissionResponse")]
        System.IAsyncResult BeginCreateApiPermission(UserCredentials userCredentials, int unitId, int apiConsumerId, int apiFeatureEnum, System.AsyncCallback callback, object asyncState);

        CreateApiPermissionResult EndCreateApiPermission(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreateContractorAccount", ReplyAction="http://tempuri.org/IWebDataService/CreateContractorAccountResponse")]
        CreateContractorResult CreateContractorAccount(string userName, string emailAddress, CdContractorDto contractorDto, CdLicenseeDto[] licenseeDtos, int defaultUnitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreateContractorAccount", ReplyAction="http://tempuri.org/IWebDataService/CreateContractorAccountResponse")]
        System.IAsyncResult BeginCreateContractorAccount(string userName, string emailAddress, CdContractorDto contractorDto, CdLicenseeDto[] licenseeDtos, int defaultUnitId, System.AsyncCallback callback, object asyncState);

        CreateContractorResult EndCreateContractorAccount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreateContractorLink", ReplyAction="http://tempuri.org/IWebDataService/CreateContractorLinkResponse")]
        System.IO.Stream CreateContractorLink(System.Guid contractorGuid, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreateContractorLink", ReplyAction="http://tempuri.org/IWebDataService/CreateContractorLinkResponse")]
        System.IAsyncResult BeginCreateContractorLink(System.Guid contractorGuid, int unitId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndCreateContractorLink(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreateNewF65FormYearAndState", ReplyAction="http://tempuri.org/IWebDataService/CreateNewF65FormYearAndStateResponse")]
        System.IO.Stream CreateNewF65FormYearAndState(System.IO.Stream inputStream);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreateNewF65FormYearAndState", ReplyAction="http://tempuri.org/IWebDataService/CreateNewF65FormYearAndStateResponse")]
        System.IAsyncResult BeginCreateNewF65FormYearAndState(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndCreateNewF65FormYearAndState(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreatePaymentProviderIPFilter", ReplyAction="http://tempuri.org/IWebDataService/CreatePaymentProviderIPFilterResponse")]
        CreatePaymentProviderIPFilterResult CreatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProvider, string ipAddress, string note);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreatePaymentProviderIPFilter", ReplyAction="http://tempuri.org/IWebDataService/CreatePaymentProviderIPFilterResponse")]
        System.IAsyncResult BeginCreatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProvider, string ipAddress, string note, System.AsyncCallback callback, object asyncState);

        CreatePaymentProviderIPFilterResult EndCreatePaymentProviderIPFilter(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreateUserAccount", ReplyAction="http://tempuri.org/IWebDataService/CreateUserAccountResponse")]
        CreateUserAccountResult CreateUserAccount(WebDataServiceTokenDto webDataServiceTokenDto, string fullName, string username, string email, int defaultUnitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreateUserAccount", ReplyAction="http://tempuri.org/IWebDataService/CreateUserAccountResponse")]
        System.IAsyncResult BeginCreateUserAccount(WebDataServiceTokenDto webDataServiceTokenDto, string fullName, string username, string email, int defaultUnitId, System.AsyncCallback callback, object asyncState);

        CreateUserAccountResult EndCreateUserAccount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/CreateUserLinkedRecord", ReplyAction="http://tempuri.org/IWebDataService/CreateUserLinkedRecordResponse")]
        System.IO.Stream CreateUserLinkedRecord(UserLinkedRecordDto linkedRecordDto, bool clearRecords);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/CreateUserLinkedRecord", ReplyAction="http://tempuri.org/IWebDataService/CreateUserLinkedRecordResponse")]
        System.IAsyncResult BeginCreateUserLinkedRecord(UserLinkedRecordDto linkedRecordDto, bool clearRecords, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndCreateUserLinkedRecord(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeleteApiConsumer", ReplyAction="http://tempuri.org/IWebDataService/DeleteApiConsumerResponse")]
        DeleteApiConsumerResult DeleteApiConsumer(UserCredentials userCredentials, int apiConsumerId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeleteApiConsumer", ReplyAction="http://tempuri.org/IWebDataService/DeleteApiConsumerResponse")]
        System.IAsyncResult BeginDeleteApiConsumer(UserCredentials userCredentials, int apiConsumerId, System.AsyncCallback callback, object asyncState);

        DeleteApiConsumerResult EndDeleteApiConsumer(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeleteApiPermission", ReplyAction="http://tempuri.org/IWebDataService/DeleteApiPermissionResponse")]
        DeleteApiPermissionResult DeleteApiPermission(UserCredentials userCredentials, int apiPermissionId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeleteApiPermission", ReplyAction="http://tempuri.org/IWebDataService/DeleteApiPermissionResponse")]
        System.IAsyncResult BeginDeleteApiPermission(UserCredentials userCredentials, int apiPermissionId, System.AsyncCallback callback, object asyncState);

        DeleteApiPermissionResult EndDeleteApiPermission(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeleteGroup", ReplyAction="http://tempuri.org/IWebDataService/DeleteGroupResponse")]
        System.IO.Stream DeleteGroup(UserCredentials credentials, int groupId, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeleteGroup", ReplyAction="http://tempuri.org/IWebDataService/DeleteGroupResponse")]
        System.IAsyncResult BeginDeleteGroup(UserCredentials credentials, int groupId, int unitId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndDeleteGroup(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeleteHumanResourcesWebPosition", ReplyAction="http://tempuri.org/IWebDataService/DeleteHumanResourcesWebPositionResponse")]
        System.IO.Stream DeleteHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeleteHumanResourcesWebPosition", ReplyAction="http://tempuri.org/IWebDataService/DeleteHumanResourcesWebPositionResponse")]
        System.IAsyncResult BeginDeleteHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndDeleteHumanResourcesWebPosition(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeletePaymentProviderIPFilter", ReplyAction="http://tempuri.org/IWebDataService/DeletePaymentProviderIPFilterResponse")]
        DeletePaymentProviderIPFilterResult DeletePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeletePaymentProviderIPFilter", ReplyAction="http://tempuri.org/IWebDataService/DeletePaymentProviderIPFilterResponse")]
        System.IAsyncResult BeginDeletePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId, System.AsyncCallback callback, object asyncState);

        DeletePaymentProviderIPFilterResult EndDeletePaymentProviderIPFilter(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeleteUnit", ReplyAction="http://tempuri.org/IWebDataService/DeleteUnitResponse")]
        System.IO.Stream DeleteUnit(UserCredentials credentials, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeleteUnit", ReplyAction="http://tempuri.org/IWebDataService/DeleteUnitResponse")]
        System.IAsyncResult BeginDeleteUnit(UserCredentials credentials, int unitId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndDeleteUnit(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeleteUser", ReplyAction="http://tempuri.org/IWebDataService/DeleteUserResponse")]
        System.IO.Stream DeleteUser(UserCredentials credentials, int userId, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeleteUser", ReplyAction="http://tempuri.org/IWebDataService/DeleteUserResponse")]
        System.IAsyncResult BeginDeleteUser(UserCredentials credentials, int userId, int unitId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndDeleteUser(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DeleteUserEntity", ReplyAction="http://tempuri.org/IWebDataService/DeleteUserEntityResponse")]
        System.IO.Stream DeleteUserEntity(UserCredentials credentials, int userId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DeleteUserEntity", ReplyAction="http://tempuri.org/IWebDataService/DeleteUserEntityResponse")]
        System.IAsyncResult BeginDeleteUserEntity(UserCredentials credentials, int userId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndDeleteUserEntity(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DenyHumanResourcesApplication", ReplyAction="http://tempuri.org/IWebDataService/DenyHumanResourcesApplicationResponse")]
        System.IO.Stream DenyHumanResourcesApplication(UserCredentials credentials, HrmsApplicationDto[] applications);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DenyHumanResourcesApplication", ReplyAction="http://tempuri.org/IWebDataService/DenyHumanResourcesApplicationResponse")]
        System.IAsyncResult BeginDenyHumanResourcesApplication(UserCredentials credentials, HrmsApplicationDto[] applications, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndDenyHumanResourcesApplication(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/DisablePayrollSelfServiceForUser", ReplyAction="http://tempuri.org/IWebDataService/DisablePayrollSelfServiceForUserResponse")]
        System.IO.Stream DisablePayrollSelfServiceForUser(UserCredentials credentials, string userName);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/DisablePayrollSelfServiceForUser", ReplyAction="http://tempuri.org/IWebDataService/DisablePayrollSelfServiceForUserResponse")]
        System.IAsyncResult BeginDisablePayrollSelfServiceForUser(UserCredentials credentials, string userName, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndDisablePayrollSelfServiceForUser(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ExecuteApplicationCommand", ReplyAction="http://tempuri.org/IWebDataService/ExecuteApplicationCommandResponse")]
        System.IO.Stream ExecuteApplicationCommand(UserCredentials credentials, int applicationType, int functionId, byte[] inputData);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ExecuteApplicationCommand", ReplyAction="http://tempuri.org/IWebDataService/ExecuteApplicationCommandResponse")]
        System.IAsyncResult BeginExecuteApplicationCommand(UserCredentials credentials, int applicationType, int functionId, byte[] inputData, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndExecuteApplicationCommand(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GS_CreateNordevexUserOrUpdateExistingMatches", ReplyAction="http://tempuri.org/IWebDataService/GS_CreateNordevexUserOrUpdateExistingMatchesResponse")]
        System.IO.Stream GS_CreateNordevexUserOrUpdateExistingMatches(string whereClause, string gsFullName, string gsEmail, string gsUniqueId, string gsPass);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GS_CreateNordevexUserOrUpdateExistingMatches", ReplyAction="http://tempuri.org/IWebDataService/GS_CreateNordevexUserOrUpdateExistingMatchesResponse")]
        System.IAsyncResult BeginGS_CreateNordevexUserOrUpdateExistingMatches(string whereClause, string gsFullName, string gsEmail, string gsUniqueId, string gsPass, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGS_CreateNordevexUserOrUpdateExistingMatches(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GS_LoadGetSatisfactionUserAccount", ReplyAction="http://tempuri.org/IWebDataService/GS_LoadGetSatisfactionUserAccountResponse")]
        System.IO.Stream GS_LoadGetSatisfactionUserAccount(string uniqueId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GS_LoadGetSatisfactionUserAccount", ReplyAction="http://tempuri.org/IWebDataService/GS_LoadGetSatisfactionUserAccountResponse")]
        System.IAsyncResult BeginGS_LoadGetSatisfactionUserAccount(string uniqueId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGS_LoadGetSatisfactionUserAccount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GS_LoadMatchingAccounts", ReplyAction="http://tempuri.org/IWebDataService/GS_LoadMatchingAccountsResponse")]
        System.IO.Stream GS_LoadMatchingAccounts(string whereClause);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GS_LoadMatchingAccounts", ReplyAction="http://tempuri.org/IWebDataService/GS_LoadMatchingAccountsResponse")]
        System.IAsyncResult BeginGS_LoadMatchingAccounts(string whereClause, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGS_LoadMatchingAccounts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GS_VerifyLogin", ReplyAction="http://tempuri.org/IWebDataService/GS_VerifyLoginResponse")]
        System.IO.Stream GS_VerifyLogin(string gsEmail, string gsPass);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GS_VerifyLogin", ReplyAction="http://tempuri.org/IWebDataService/GS_VerifyLoginResponse")]
        System.IAsyncResult BeginGS_VerifyLogin(string gsEmail, string gsPass, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGS_VerifyLogin(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetActionGUID", ReplyAction="http://tempuri.org/IWebDataService/GetActionGUIDResponse")]
        bool GetActionGUID(out System.Guid guid, out string errorMessage, string state, string countyName, string unitName, int applicationTypeId, string ISUserName, string databaseName);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetActionGUID", ReplyAction="http://tempuri.org/IWebDataService/GetActionGUIDResponse")]
        System.IAsyncResult BeginGetActionGUID(string state, string countyName, string unitName, int applicationTypeId, string ISUserName, string databaseName, System.AsyncCallback callback, object asyncState);

        bool EndGetActionGUID(out System.Guid guid, out string errorMessage, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetActionGUIDWithUnitId", ReplyAction="http://tempuri.org/IWebDataService/GetActionGUIDWithUnitIdResponse")]
        bool GetActionGUIDWithUnitId(out System.Guid guid, out string errorMessage, string isUserName, string databaseName, string unitName, int applicationTypeId, long unitID);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetActionGUIDWithUnitId", ReplyAction="http://tempuri.org/IWebDataService/GetActionGUIDWithUnitIdResponse")]
        System.IAsyncResult BeginGetActionGUIDWithUnitId(string isUserName, string databaseName, string unitName, int applicationTypeId, long unitID, System.AsyncCallback callback, object asyncState);

        bool EndGetActionGUIDWithUnitId(out System.Guid guid, out string errorMessage, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetAdministratorByApplicationData", ReplyAction="http://tempuri.org/IWebDataService/GetAdministratorByApplicationDataResponse")]
        System.IO.Stream GetAdministratorByApplicationData(UserCredentials credentials, int unitId, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetAdministratorByApplicationData", ReplyAction="http://tempuri.org/IWebDataService/GetAdministratorByApplicationDataResponse")]
        System.IAsyncResult BeginGetAdministratorByApplicationData(UserCredentials credentials, int unitId, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetAdministratorByApplicationData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetAllWebPositions", ReplyAction="http://tempuri.org/IWebDataService/GetAllWebPositionsResponse")]
        System.IO.Stream GetAllWebPositions(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetAllWebPositions", ReplyAction="http://tempuri.org/IWebDataService/GetAllWebPositionsResponse")]
        System.IAsyncResult BeginGetAllWebPositions(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetAllWebPositions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetAnonymousAccountForUnit", ReplyAction="http://tempuri.org/IWebDataService/GetAnonymousAccountForUnitResponse")]
        System.IO.Stream GetAnonymousAccountForUnit(UserCredentials credentials, long unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetAnonymousAccountForUnit", ReplyAction="http://tempuri.org/IWebDataService/GetAnonymousAccountForUnitResponse")]
        System.IAsyncResult BeginGetAnonymousAccountForUnit(UserCredentials credentials, long unitId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetAnonymousAccountForUnit(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetApiConsumers", ReplyAction="http://tempuri.org/IWebDataService/GetApiConsumersResponse")]
        GetApiConsumersResult GetApiConsumers(UserCredentials userCredentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetApiConsumers", ReplyAction="http://tempuri.org/IWebDataService/GetApiConsumersResponse")]
        System.IAsyncResult BeginGetApiConsumers(UserCredentials userCredentials, System.AsyncCallback callback, object asyncState);

        GetApiConsumersResult EndGetApiConsumers(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetApiPermission", ReplyAction="http://tempuri.org/IWebDataService/GetApiPermissionResponse")]
        GetApiPermissionResult GetApiPermission(WebDataServiceTokenDto webDataServiceTokenDto, System.Guid apiToken);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetApiPermission", ReplyAction="http://tempuri.org/IWebDataService/GetApiPermissionResponse")]
        System.IAsyncResult BeginGetApiPermission(WebDataServiceTokenDto webDataServiceTokenDto, System.Guid apiToken, System.AsyncCallback callback, object asyncState);

        GetApiPermissionResult EndGetApiPermission(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetApiPermissions", ReplyAction="http://tempuri.org/IWebDataService/GetApiPermissionsResponse")]
        GetApiPermissionsResult GetApiPermissions(UserCredentials userCredentials, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetApiPermissions", ReplyAction="http://tempuri.org/IWebDataService/GetApiPermissionsResponse")]
        System.IAsyncResult BeginGetApiPermissions(UserCredentials userCredentials, int unitId, System.AsyncCallback callback, object asyncState);

        GetApiPermissionsResult EndGetApiPermissions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetAssessingPropertyClasses", ReplyAction="http://tempuri.org/IWebDataService/GetAssessingPropertyClassesResponse")]
        System.IO.Stream GetAssessingPropertyClasses(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetAssessingPropertyClasses", ReplyAction="http://tempuri.org/IWebDataService/GetAssessingPropertyClassesResponse")]
        System.IAsyncResult BeginGetAssessingPropertyClasses(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetAssessingPropertyClasses(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetBotActivity", ReplyAction="http://tempuri.org/IWebDataService/GetBotActivityResponse")]
        System.IO.Stream GetBotActivity(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, bool credibleUserReport);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetBotActivity", ReplyAction="http://tempuri.org/IWebDataService/GetBotActivityResponse")]
        System.IAsyncResult BeginGetBotActivity(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, bool credibleUserReport, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetBotActivity(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetContractorInfo", ReplyAction="http://tempuri.org/IWebDataService/GetContractorInfoResponse")]
        System.IO.Stream GetContractorInfo(System.Guid contractorGuid);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetContractorInfo", ReplyAction="http://tempuri.org/IWebDataService/GetContractorInfoResponse")]
        System.IAsyncResult BeginGetContractorInfo(System.Guid contractorGuid, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetContractorInfo(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetCurrentAssessingYear", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentAssessingYearResponse")]
        CurrentYearResult GetCurrentAssessingYear(int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetCurrentAssessingYear", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentAssessingYearResponse")]
        System.IAsyncResult BeginGetCurrentAssessingYear(int unitId, System.AsyncCallback callback, object asyncState);

        CurrentYearResult EndGetCurrentAssessingYear(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetCurrentAssessmentYearFromAssessingApplication", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentAssessmentYearFromAssessingApplicationResponse")]
        System.IO.Stream GetCurrentAssessmentYearFromAssessingApplication(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetCurrentAssessmentYearFromAssessingApplication", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentAssessmentYearFromAssessingApplicationResponse")]
        System.IAsyncResult BeginGetCurrentAssessmentYearFromAssessingApplication(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetCurrentAssessmentYearFromAssessingApplication(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetCurrentTaxYear", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentTaxYearResponse")]
        CurrentYearResult GetCurrentTaxYear(int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetCurrentTaxYear", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentTaxYearResponse")]
        System.IAsyncResult BeginGetCurrentTaxYear(int unitId, System.AsyncCallback callback, object asyncState);

        CurrentYearResult EndGetCurrentTaxYear(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetCurrentTaxYearFromTaxApplication", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentTaxYearFromTaxApplicationResponse")]
        System.IO.Stream GetCurrentTaxYearFromTaxApplication(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetCurrentTaxYearFromTaxApplication", ReplyAction="http://tempuri.org/IWebDataService/GetCurrentTaxYearFromTaxApplicationResponse")]
        System.IAsyncResult BeginGetCurrentTaxYearFromTaxApplication(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetCurrentTaxYearFromTaxApplication(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetDataSet", ReplyAction="http://tempuri.org/IWebDataService/GetDataSetResponse")]
        System.IO.Stream GetDataSet(UserCredentials credentials, string selectCommand);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetDataSet", ReplyAction="http://tempuri.org/IWebDataService/GetDataSetResponse")]
        System.IAsyncResult BeginGetDataSet(UserCredentials credentials, string selectCommand, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetDataSet(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetDataSetWithAppType", ReplyAction="http://tempuri.org/IWebDataService/GetDataSetWithAppTypeResponse")]
        System.IO.Stream GetDataSetWithAppType(UserCredentials credentials, System.Nullable<int> applicationType, string selectCommand);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetDataSetWithAppType", ReplyAction="http://tempuri.org/IWebDataService/GetDataSetWithAppTypeResponse")]
        System.IAsyncResult BeginGetDataSetWithAppType(UserCredentials credentials, System.Nullable<int> applicationType, string selectCommand, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetDataSetWithAppType(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetDataTable", ReplyAction="http://tempuri.org/IWebDataService/GetDataTableResponse")]
        DataTableWebResult GetDataTable(UserCredentials credentials, string selectCommand);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetDataTable", ReplyAction="http://tempuri.org/IWebDataService/GetDataTableResponse")]
        System.IAsyncResult BeginGetDataTable(UserCredentials credentials, string selectCommand, System.AsyncCallback callback, object asyncState);

        DataTableWebResult EndGetDataTable(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetDepositsData", ReplyAction="http://tempuri.org/IWebDataService/GetDepositsDataResponse")]
        System.IO.Stream GetDepositsData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, bool businessAccountsOnly, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetDepositsData", ReplyAction="http://tempuri.org/IWebDataService/GetDepositsDataResponse")]
        System.IAsyncResult BeginGetDepositsData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, bool businessAccountsOnly, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetDepositsData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetElmahErrors", ReplyAction="http://tempuri.org/IWebDataService/GetElmahErrorsResponse")]
        System.IO.Stream GetElmahErrors(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetElmahErrors", ReplyAction="http://tempuri.org/IWebDataService/GetElmahErrorsResponse")]
        System.IAsyncResult BeginGetElmahErrors(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetElmahErrors(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetEncryptedPassword", ReplyAction="http://tempuri.org/IWebDataService/GetEncryptedPasswordResponse")]
        System.IO.Stream GetEncryptedPassword(UserCredentials credentials, string password);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetEncryptedPassword", ReplyAction="http://tempuri.org/IWebDataService/GetEncryptedPasswordResponse")]
        System.IAsyncResult BeginGetEncryptedPassword(UserCredentials credentials, string password, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetEncryptedPassword(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetFreeLookupTotalsReportData", ReplyAction="http://tempuri.org/IWebDataService/GetFreeLookupTotalsReportDataResponse")]
        System.IO.Stream GetFreeLookupTotalsReportData(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetFreeLookupTotalsReportData", ReplyAction="http://tempuri.org/IWebDataService/GetFreeLookupTotalsReportDataResponse")]
        System.IAsyncResult BeginGetFreeLookupTotalsReportData(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetFreeLookupTotalsReportData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetFreeLookupsReportData", ReplyAction="http://tempuri.org/IWebDataService/GetFreeLookupsReportDataResponse")]
        System.IO.Stream GetFreeLookupsReportData(UserCredentials credentials, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetFreeLookupsReportData", ReplyAction="http://tempuri.org/IWebDataService/GetFreeLookupsReportDataResponse")]
        System.IAsyncResult BeginGetFreeLookupsReportData(UserCredentials credentials, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetFreeLookupsReportData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetInactivatedUsersReportData", ReplyAction="http://tempuri.org/IWebDataService/GetInactivatedUsersReportDataResponse")]
        System.IO.Stream GetInactivatedUsersReportData(UserCredentials credentials, int? commandTimeout, System.DateTime? dateFrom, System.DateTime? dateTo);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetInactivatedUsersReportData", ReplyAction="http://tempuri.org/IWebDataService/GetInactivatedUsersReportDataResponse")]
        System.IAsyncResult BeginGetInactivatedUsersReportData(UserCredentials credentials, int? commandTimeout, System.DateTime? dateFrom, System.DateTime? dateTo, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetInactivatedUsersReportData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetIsZipCodes", ReplyAction="http://tempuri.org/IWebDataService/GetIsZipCodesResponse")]
        System.IO.Stream GetIsZipCodes();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetIsZipCodes", ReplyAction="http://tempuri.org/IWebDataService/GetIsZipCodesResponse")]
        System.IAsyncResult BeginGetIsZipCodes(System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetIsZipCodes(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetLicenseeInfo", ReplyAction="http://tempuri.org/IWebDataService/GetLicenseeInfoResponse")]
        System.IO.Stream GetLicenseeInfo(System.Guid licenseeGuid);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetLicenseeInfo", ReplyAction="http://tempuri.org/IWebDataService/GetLicenseeInfoResponse")]
        System.IAsyncResult BeginGetLicenseeInfo(System.Guid licenseeGuid, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetLicenseeInfo(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPPHDetailReportData", ReplyAction="http://tempuri.org/IWebDataService/GetPPHDetailReportDataResponse")]
        System.IO.Stream GetPPHDetailReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPPHDetailReportData", ReplyAction="http://tempuri.org/IWebDataService/GetPPHDetailReportDataResponse")]
        System.IAsyncResult BeginGetPPHDetailReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetPPHDetailReportData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPPHReportByApplicationData", ReplyAction="http://tempuri.org/IWebDataService/GetPPHReportByApplicationDataResponse")]
        System.IO.Stream GetPPHReportByApplicationData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, string sortBy, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPPHReportByApplicationData", ReplyAction="http://tempuri.org/IWebDataService/GetPPHReportByApplicationDataResponse")]
        System.IAsyncResult BeginGetPPHReportByApplicationData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, string sortBy, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetPPHReportByApplicationData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPPHReportData", ReplyAction="http://tempuri.org/IWebDataService/GetPPHReportDataResponse")]
        System.IO.Stream GetPPHReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPPHReportData", ReplyAction="http://tempuri.org/IWebDataService/GetPPHReportDataResponse")]
        System.IAsyncResult BeginGetPPHReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetPPHReportData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPageOfApiConsumerRecords", ReplyAction="http://tempuri.org/IWebDataService/GetPageOfApiConsumerRecordsResponse")]
        GetPageOfApiConsumerRecordsResult GetPageOfApiConsumerRecords(UserCredentials userCredentials, int pageSize, int currentPage);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPageOfApiConsumerRecords", ReplyAction="http://tempuri.org/IWebDataService/GetPageOfApiConsumerRecordsResponse")]
        System.IAsyncResult BeginGetPageOfApiConsumerRecords(UserCredentials userCredentials, int pageSize, int currentPage, System.AsyncCallback callback, object asyncState);

        GetPageOfApiConsumerRecordsResult EndGetPageOfApiConsumerRecords(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPageOfPaymentProviderIPFilters", ReplyAction="http://tempuri.org/IWebDataService/GetPageOfPaymentProviderIPFiltersResponse")]
        GetPageOfPaymentProviderIPFiltersResult GetPageOfPaymentProviderIPFilters(UserCredentials userCredentials, int pageSize, int currentPage, System.Nullable<int> paymentProvider);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPageOfPaymentProviderIPFilters", ReplyAction="http://tempuri.org/IWebDataService/GetPageOfPaymentProviderIPFiltersResponse")]
        System.IAsyncResult BeginGetPageOfPaymentProviderIPFilters(UserCredentials userCredentials, int pageSize, int currentPage, System.Nullable<int> paymentProvider, System.AsyncCallback callback, object asyncState);

        GetPageOfPaymentProviderIPFiltersResult EndGetPageOfPaymentProviderIPFilters(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPartialUnitIndexForPaymentProcessor", ReplyAction="http://tempuri.org/IWebDataService/GetPartialUnitIndexForPaymentProcessorResponse")]
        PaymentProcessorUnitIndexResult GetPartialUnitIndexForPaymentProcessor(int count);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPartialUnitIndexForPaymentProcessor", ReplyAction="http://tempuri.org/IWebDataService/GetPartialUnitIndexForPaymentProcessorResponse")]
        System.IAsyncResult BeginGetPartialUnitIndexForPaymentProcessor(int count, System.AsyncCallback callback, object asyncState);

        PaymentProcessorUnitIndexResult EndGetPartialUnitIndexForPaymentProcessor(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPaymentProcessorInfoReportData", ReplyAction="http://tempuri.org/IWebDataService/GetPaymentProcessorInfoReportDataResponse")]
        System.IO.Stream GetPaymentProcessorInfoReportData(UserCredentials credentials, int[] paymentProcessors, bool byApplication, int? commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPaymentProcessorInfoReportData", ReplyAction="http://tempuri.org/IWebDataService/GetPaymentProcessorInfoReportDataResponse")]
        System.IAsyncResult BeginGetPaymentProcessorInfoReportData(UserCredentials credentials, int[] paymentProcessors, bool byApplication, int? commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetPaymentProcessorInfoReportData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetPayrollSelfServiceGroups", ReplyAction="http://tempuri.org/IWebDataService/GetPayrollSelfServiceGroupsResponse")]
        System.IO.Stream GetPayrollSelfServiceGroups(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetPayrollSelfServiceGroups", ReplyAction="http://tempuri.org/IWebDataService/GetPayrollSelfServiceGroupsResponse")]
        System.IAsyncResult BeginGetPayrollSelfServiceGroups(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetPayrollSelfServiceGroups(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetRTDetailRecord", ReplyAction="http://tempuri.org/IWebDataService/GetRTDetailRecordResponse")]
        System.IO.Stream GetRTDetailRecord(UserCredentials credentials, string detailRecordKey);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetRTDetailRecord", ReplyAction="http://tempuri.org/IWebDataService/GetRTDetailRecordResponse")]
        System.IAsyncResult BeginGetRTDetailRecord(UserCredentials credentials, string detailRecordKey, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetRTDetailRecord(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetRTSearchResults", ReplyAction="http://tempuri.org/IWebDataService/GetRTSearchResultsResponse")]
        System.IO.Stream GetRTSearchResults(UserCredentials credentials, DesktopSearchDto searchDto);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetRTSearchResults", ReplyAction="http://tempuri.org/IWebDataService/GetRTSearchResultsResponse")]
        System.IAsyncResult BeginGetRTSearchResults(UserCredentials credentials, DesktopSearchDto searchDto, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetRTSearchResults(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetReportStatusGUID", ReplyAction="http://tempuri.org/IWebDataService/GetReportStatusGUIDResponse")]
        bool GetReportStatusGUID(out System.Guid guid, out string errorMessage);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetReportStatusGUID", ReplyAction="http://tempuri.org/IWebDataService/GetReportStatusGUIDResponse")]
        System.IAsyncResult BeginGetReportStatusGUID(System.AsyncCallback callback, object asyncState);

        bool EndGetReportStatusGUID(out System.Guid guid, out string errorMessage, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetTelsavelInformation", ReplyAction="http://tempuri.org/IWebDataService/GetTelsavelInformationResponse")]
        System.IO.Stream GetTelsavelInformation(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetTelsavelInformation", ReplyAction="http://tempuri.org/IWebDataService/GetTelsavelInformationResponse")]
        System.IAsyncResult BeginGetTelsavelInformation(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetTelsavelInformation(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetTransitionData", ReplyAction="http://tempuri.org/IWebDataService/GetTransitionDataResponse")]
        System.IO.Stream GetTransitionData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetTransitionData", ReplyAction="http://tempuri.org/IWebDataService/GetTransitionDataResponse")]
        System.IAsyncResult BeginGetTransitionData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetTransitionData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnconfirmedUsersInUnit", ReplyAction="http://tempuri.org/IWebDataService/GetUnconfirmedUsersInUnitResponse")]
        System.IO.Stream GetUnconfirmedUsersInUnit(UserCredentials credentials, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnconfirmedUsersInUnit", ReplyAction="http://tempuri.org/IWebDataService/GetUnconfirmedUsersInUnitResponse")]
        System.IAsyncResult BeginGetUnconfirmedUsersInUnit(UserCredentials credentials, int unitId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetUnconfirmedUsersInUnit(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnitForPaymentProcessor", ReplyAction="http://tempuri.org/IWebDataService/GetUnitForPaymentProcessorResponse")]
        PaymentProcessorUnitResult GetUnitForPaymentProcessor(int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnitForPaymentProcessor", ReplyAction="http://tempuri.org/IWebDataService/GetUnitForPaymentProcessorResponse")]
        System.IAsyncResult BeginGetUnitForPaymentProcessor(int unitId, System.AsyncCallback callback, object asyncState);

        PaymentProcessorUnitResult EndGetUnitForPaymentProcessor(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnitHitsReportData", ReplyAction="http://tempuri.org/IWebDataService/GetUnitHitsReportDataResponse")]
        System.IO.Stream GetUnitHitsReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnitHitsReportData", ReplyAction="http://tempuri.org/IWebDataService/GetUnitHitsReportDataResponse")]
        System.IAsyncResult BeginGetUnitHitsReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetUnitHitsReportData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnitID", ReplyAction="http://tempuri.org/IWebDataService/GetUnitIDResponse")]
        long GetUnitID(string state, string countyName, string unitName);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnitID", ReplyAction="http://tempuri.org/IWebDataService/GetUnitIDResponse")]
        System.IAsyncResult BeginGetUnitID(string state, string countyName, string unitName, System.AsyncCallback callback, object asyncState);

        long EndGetUnitID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnitIdFromLicense", ReplyAction="http://tempuri.org/IWebDataService/GetUnitIdFromLicenseResponse")]
        System.IO.Stream GetUnitIdFromLicense(string unit, string county, string state, int unitType);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnitIdFromLicense", ReplyAction="http://tempuri.org/IWebDataService/GetUnitIdFromLicenseResponse")]
        System.IAsyncResult BeginGetUnitIdFromLicense(string unit, string county, string state, int unitType, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetUnitIdFromLicense(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnitIndexForPaymentProcessor", ReplyAction="http://tempuri.org/IWebDataService/GetUnitIndexForPaymentProcessorResponse")]
        PaymentProcessorUnitIndexResult GetUnitIndexForPaymentProcessor();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnitIndexForPaymentProcessor", ReplyAction="http://tempuri.org/IWebDataService/GetUnitIndexForPaymentProcessorResponse")]
        System.IAsyncResult BeginGetUnitIndexForPaymentProcessor(System.AsyncCallback callback, object asyncState);

        PaymentProcessorUnitIndexResult EndGetUnitIndexForPaymentProcessor(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnitListForUser", ReplyAction="http://tempuri.org/IWebDataService/GetUnitListForUserResponse")]
        System.IO.Stream GetUnitListForUser(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnitListForUser", ReplyAction="http://tempuri.org/IWebDataService/GetUnitListForUserResponse")]
        System.IAsyncResult BeginGetUnitListForUser(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetUnitListForUser(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUnusedBalanceData", ReplyAction="http://tempuri.org/IWebDataService/GetUnusedBalanceDataResponse")]
        System.IO.Stream GetUnusedBalanceData(UserCredentials credentials, System.DateTime dateTo, System.Nullable<int> commandTimeout);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUnusedBalanceData", ReplyAction="http://tempuri.org/IWebDataService/GetUnusedBalanceDataResponse")]
        System.IAsyncResult BeginGetUnusedBalanceData(UserCredentials credentials, System.DateTime dateTo, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetUnusedBalanceData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUserAccountBalance", ReplyAction="http://tempuri.org/IWebDataService/GetUserAccountBalanceResponse")]
        double GetUserAccountBalance(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUserAccountBalance", ReplyAction="http://tempuri.org/IWebDataService/GetUserAccountBalanceResponse")]
        System.IAsyncResult BeginGetUserAccountBalance(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        double EndGetUserAccountBalance(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUserAccounts", ReplyAction="http://tempuri.org/IWebDataService/GetUserAccountsResponse")]
        GetUserAccountsResult GetUserAccounts(WebDataServiceTokenDto webDataServiceTokenDto, string username, string emailAddress);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUserAccounts", ReplyAction="http://tempuri.org/IWebDataService/GetUserAccountsResponse")]
        System.IAsyncResult BeginGetUserAccounts(WebDataServiceTokenDto webDataServiceTokenDto, string username, string emailAddress, System.AsyncCallback callback, object asyncState);

        GetUserAccountsResult EndGetUserAccounts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUserAccountsByLinkedRecord", ReplyAction="http://tempuri.org/IWebDataService/GetUserAccountsByLinkedRecordResponse")]
        GetUserAccountsResult GetUserAccountsByLinkedRecord(WebDataServiceTokenDto webDataServiceTokenDto, UserLinkedRecordDto linkedRecordDto);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUserAccountsByLinkedRecord", ReplyAction="http://tempuri.org/IWebDataService/GetUserAccountsByLinkedRecordResponse")]
        System.IAsyncResult BeginGetUserAccountsByLinkedRecord(WebDataServiceTokenDto webDataServiceTokenDto, UserLinkedRecordDto linkedRecordDto, System.AsyncCallback callback, object asyncState);

        GetUserAccountsResult EndGetUserAccountsByLinkedRecord(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/GetUserOrGroupSecurity", ReplyAction="http://tempuri.org/IWebDataService/GetUserOrGroupSecurityResponse")]
        System.IO.Stream GetUserOrGroupSecurity(UserCredentials credentials, bool isUser, int userOrGroupId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/GetUserOrGroupSecurity", ReplyAction="http://tempuri.org/IWebDataService/GetUserOrGroupSecurityResponse")]
        System.IAsyncResult BeginGetUserOrGroupSecurity(UserCredentials credentials, bool isUser, int userOrGroupId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndGetUserOrGroupSecurity(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/IgnoreUnitInMonitoringService", ReplyAction="http://tempuri.org/IWebDataService/IgnoreUnitInMonitoringServiceResponse")]
        System.IO.Stream IgnoreUnitInMonitoringService(UserCredentials userCredentials, int unitId, System.DateTime reenableDate);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/IgnoreUnitInMonitoringService", ReplyAction="http://tempuri.org/IWebDataService/IgnoreUnitInMonitoringServiceResponse")]
        System.IAsyncResult BeginIgnoreUnitInMonitoringService(UserCredentials userCredentials, int unitId, System.DateTime reenableDate, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndIgnoreUnitInMonitoringService(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/IsValidUserAccount", ReplyAction="http://tempuri.org/IWebDataService/IsValidUserAccountResponse")]
        bool IsValidUserAccount(string username);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/IsValidUserAccount", ReplyAction="http://tempuri.org/IWebDataService/IsValidUserAccountResponse")]
        System.IAsyncResult BeginIsValidUserAccount(string username, System.AsyncCallback callback, object asyncState);

        bool EndIsValidUserAccount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ManipulateNORDEVEXAcounts", ReplyAction="http://tempuri.org/IWebDataService/ManipulateNORDEVEXAcountsResponse")]
        System.IO.Stream ManipulateNORDEVEXAcounts(System.IO.Stream inputStream);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ManipulateNORDEVEXAcounts", ReplyAction="http://tempuri.org/IWebDataService/ManipulateNORDEVEXAcountsResponse")]
        System.IAsyncResult BeginManipulateNORDEVEXAcounts(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndManipulateNORDEVEXAcounts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/MassCreateIsAccounts", ReplyAction="http://tempuri.org/IWebDataService/MassCreateIsAccountsResponse")]
        System.IO.Stream MassCreateIsAccounts(UserCredentials credentials, System.Data.DataSet isAccountRequestDataSet);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/MassCreateIsAccounts", ReplyAction="http://tempuri.org/IWebDataService/MassCreateIsAccountsResponse")]
        System.IAsyncResult BeginMassCreateIsAccounts(UserCredentials credentials, System.Data.DataSet isAccountRequestDataSet, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndMassCreateIsAccounts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/MassCreateIsAccountsFromStream", ReplyAction="http://tempuri.org/IWebDataService/MassCreateIsAccountsFromStreamResponse")]
        System.IO.Stream MassCreateIsAccountsFromStream(System.IO.Stream inputStream);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/MassCreateIsAccountsFromStream", ReplyAction="http://tempuri.org/IWebDataService/MassCreateIsAccountsFromStreamResponse")]
        System.IAsyncResult BeginMassCreateIsAccountsFromStream(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndMassCreateIsAccountsFromStream(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/PreviewRegistrationEmail", ReplyAction="http://tempuri.org/IWebDataService/PreviewRegistrationEmailResponse")]
        System.IO.Stream PreviewRegistrationEmail(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/PreviewRegistrationEmail", ReplyAction="http://tempuri.org/IWebDataService/PreviewRegistrationEmailResponse")]
        System.IAsyncResult BeginPreviewRegistrationEmail(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndPreviewRegistrationEmail(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ProcessLocalAdminRequest", ReplyAction="http://tempuri.org/IWebDataService/ProcessLocalAdminRequestResponse")]
        System.IO.Stream ProcessLocalAdminRequest(UserCredentials credentials, int[] municipalityRequestIds, int action);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ProcessLocalAdminRequest", ReplyAction="http://tempuri.org/IWebDataService/ProcessLocalAdminRequestResponse")]
        System.IAsyncResult BeginProcessLocalAdminRequest(UserCredentials credentials, int[] municipalityRequestIds, int action, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndProcessLocalAdminRequest(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ResendRegistrationEmails", ReplyAction="http://tempuri.org/IWebDataService/ResendRegistrationEmailsResponse")]
        System.IO.Stream ResendRegistrationEmails(UserCredentials credentials, int unitId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ResendRegistrationEmails", ReplyAction="http://tempuri.org/IWebDataService/ResendRegistrationEmailsResponse")]
        System.IAsyncResult BeginResendRegistrationEmails(UserCredentials credentials, int unitId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndResendRegistrationEmails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ResendRegistrationEmailsForSomeUsers", ReplyAction="http://tempuri.org/IWebDataService/ResendRegistrationEmailsForSomeUsersResponse")]
        System.IO.Stream ResendRegistrationEmailsForSomeUsers(UserCredentials credentials, int unitId, string commaSeparatedUserNames);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ResendRegistrationEmailsForSomeUsers", ReplyAction="http://tempuri.org/IWebDataService/ResendRegistrationEmailsForSomeUsersResponse")]
        System.IAsyncResult BeginResendRegistrationEmailsForSomeUsers(UserCredentials credentials, int unitId, string commaSeparatedUserNames, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndResendRegistrationEmailsForSomeUsers(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ResetFailedLoginAttempts", ReplyAction="http://tempuri.org/IWebDataService/ResetFailedLoginAttemptsResponse")]
        System.IO.Stream ResetFailedLoginAttempts(UserCredentials credentials, string userName);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ResetFailedLoginAttempts", ReplyAction="http://tempuri.org/IWebDataService/ResetFailedLoginAttemptsResponse")]
        System.IAsyncResult BeginResetFailedLoginAttempts(UserCredentials credentials, string userName, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndResetFailedLoginAttempts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ResetFreeISLookup", ReplyAction="http://tempuri.org/IWebDataService/ResetFreeISLookupResponse")]
        System.IO.Stream ResetFreeISLookup(UserCredentials credentials, int userId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ResetFreeISLookup", ReplyAction="http://tempuri.org/IWebDataService/ResetFreeISLookupResponse")]
        System.IAsyncResult BeginResetFreeISLookup(UserCredentials credentials, int userId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndResetFreeISLookup(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/RestartTelsavel", ReplyAction="http://tempuri.org/IWebDataService/RestartTelsavelResponse")]
        System.IO.Stream RestartTelsavel(UserCredentials credentials);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/RestartTelsavel", ReplyAction="http://tempuri.org/IWebDataService/RestartTelsavelResponse")]
        System.IAsyncResult BeginRestartTelsavel(UserCredentials credentials, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndRestartTelsavel(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/RetrieveFinancialData", ReplyAction="http://tempuri.org/IWebDataService/RetrieveFinancialDataResponse")]
        System.IO.Stream RetrieveFinancialData(System.IO.Stream inputStream);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/RetrieveFinancialData", ReplyAction="http://tempuri.org/IWebDataService/RetrieveFinancialDataResponse")]
        System.IAsyncResult BeginRetrieveFinancialData(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndRetrieveFinancialData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/RetryInsertPayment", ReplyAction="http://tempuri.org/IWebDataService/RetryInsertPaymentResponse")]
        System.IO.Stream RetryInsertPayment(UserCredentials credentials, int applicationType, long uniqueID);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/RetryInsertPayment", ReplyAction="http://tempuri.org/IWebDataService/RetryInsertPaymentResponse")]
        System.IAsyncResult BeginRetryInsertPayment(UserCredentials credentials, int applicationType, long uniqueID, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndRetryInsertPayment(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SaveDataSet", ReplyAction="http://tempuri.org/IWebDataService/SaveDataSetResponse")]
        System.IO.Stream SaveDataSet(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SaveDataSet", ReplyAction="http://tempuri.org/IWebDataService/SaveDataSetResponse")]
        System.IAsyncResult BeginSaveDataSet(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSaveDataSet(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SaveDataSetWithAudit", ReplyAction="http://tempuri.org/IWebDataService/SaveDataSetWithAuditResponse")]
        System.IO.Stream SaveDataSetWithAudit(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.Data.DataSet auditRecord);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SaveDataSetWithAudit", ReplyAction="http://tempuri.org/IWebDataService/SaveDataSetWithAuditResponse")]
        System.IAsyncResult BeginSaveDataSetWithAudit(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.Data.DataSet auditRecord, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSaveDataSetWithAudit(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SaveDataSetWithSecurity", ReplyAction="http://tempuri.org/IWebDataService/SaveDataSetWithSecurityResponse")]
        System.IO.Stream SaveDataSetWithSecurity(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, bool isUser, int userOrGroupId, System.Data.DataSet securityDataSet, System.Data.DataSet auditRecord);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SaveDataSetWithSecurity", ReplyAction="http://tempuri.org/IWebDataService/SaveDataSetWithSecurityResponse")]
        System.IAsyncResult BeginSaveDataSetWithSecurity(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, bool isUser, int userOrGroupId, System.Data.DataSet securityDataSet, System.Data.DataSet auditRecord, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSaveDataSetWithSecurity(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SaveDataTable", ReplyAction="http://tempuri.org/IWebDataService/SaveDataTableResponse")]
        System.IO.Stream SaveDataTable(UserCredentials credentials, System.Data.DataTable table);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SaveDataTable", ReplyAction="http://tempuri.org/IWebDataService/SaveDataTableResponse")]
        System.IAsyncResult BeginSaveDataTable(UserCredentials credentials, System.Data.DataTable table, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSaveDataTable(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SaveDataTableWithAudit", ReplyAction="http://tempuri.org/IWebDataService/SaveDataTableWithAuditResponse")]
        System.IO.Stream SaveDataTableWithAudit(UserCredentials credentials, System.Data.DataTable table, System.Data.DataSet auditRecord);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SaveDataTableWithAudit", ReplyAction="http://tempuri.org/IWebDataService/SaveDataTableWithAuditResponse")]
        System.IAsyncResult BeginSaveDataTableWithAudit(UserCredentials credentials, System.Data.DataTable table, System.Data.DataSet auditRecord, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSaveDataTableWithAudit(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SearchContractorUserAccounts", ReplyAction="http://tempuri.org/IWebDataService/SearchContractorUserAccountsResponse")]
        System.IO.Stream SearchContractorUserAccounts(UserCredentials credentials, string username, string emailAddress, string federalId);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SearchContractorUserAccounts", ReplyAction="http://tempuri.org/IWebDataService/SearchContractorUserAccountsResponse")]
        System.IAsyncResult BeginSearchContractorUserAccounts(UserCredentials credentials, string username, string emailAddress, string federalId, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSearchContractorUserAccounts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SendEmail", ReplyAction="http://tempuri.org/IWebDataService/SendEmailResponse")]
        System.IO.Stream SendEmail(UserCredentials credentials, MailMessageDto mailMessage);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SendEmail", ReplyAction="http://tempuri.org/IWebDataService/SendEmailResponse")]
        System.IAsyncResult BeginSendEmail(UserCredentials credentials, MailMessageDto mailMessage, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSendEmail(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SendResetPasswordEmail", ReplyAction="http://tempuri.org/IWebDataService/SendResetPasswordEmailResponse")]
        System.IO.Stream SendResetPasswordEmail(UserCredentials credentials, string emailAddress, bool ccRequester);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SendResetPasswordEmail", ReplyAction="http://tempuri.org/IWebDataService/SendResetPasswordEmailResponse")]
        System.IAsyncResult BeginSendResetPasswordEmail(UserCredentials credentials, string emailAddress, bool ccRequester, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSendResetPasswordEmail(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/SubmitFinancialData", ReplyAction="http://tempuri.org/IWebDataService/SubmitFinancialDataResponse")]
        System.IO.Stream SubmitFinancialData(System.IO.Stream inputStream);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/SubmitFinancialData", ReplyAction="http://tempuri.org/IWebDataService/SubmitFinancialDataResponse")]
        System.IAsyncResult BeginSubmitFinancialData(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndSubmitFinancialData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/TestTelsavelApplicationConnection", ReplyAction="http://tempuri.org/IWebDataService/TestTelsavelApplicationConnectionResponse")]
        System.IO.Stream TestTelsavelApplicationConnection(UserCredentials credentials, string port, string ipAddress, int applicationType);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/TestTelsavelApplicationConnection", ReplyAction="http://tempuri.org/IWebDataService/TestTelsavelApplicationConnectionResponse")]
        System.IAsyncResult BeginTestTelsavelApplicationConnection(UserCredentials credentials, string port, string ipAddress, int applicationType, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndTestTelsavelApplicationConnection(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/TestTelsavelConnection", ReplyAction="http://tempuri.org/IWebDataService/TestTelsavelConnectionResponse")]
        System.IO.Stream TestTelsavelConnection(UserCredentials credentials, string port, string ipAddress);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/TestTelsavelConnection", ReplyAction="http://tempuri.org/IWebDataService/TestTelsavelConnectionResponse")]
        System.IAsyncResult BeginTestTelsavelConnection(UserCredentials credentials, string port, string ipAddress, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndTestTelsavelConnection(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/UpdateApiPermission", ReplyAction="http://tempuri.org/IWebDataService/UpdateApiPermissionResponse")]
        UpdateApiPermissionResult UpdateApiPermission(UserCredentials userCredentials, int apiPermissionId, System.Guid apiToken, int apiConsumerId, int apiFeatureEnum, bool disabled);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/UpdateApiPermission", ReplyAction="http://tempuri.org/IWebDataService/UpdateApiPermissionResponse")]
        System.IAsyncResult BeginUpdateApiPermission(UserCredentials userCredentials, int apiPermissionId, System.Guid apiToken, int apiConsumerId, int apiFeatureEnum, bool disabled, System.AsyncCallback callback, object asyncState);

        UpdateApiPermissionResult EndUpdateApiPermission(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/UpdateBidderApplicationStatus", ReplyAction="http://tempuri.org/IWebDataService/UpdateBidderApplicationStatusResponse")]
        bool UpdateBidderApplicationStatus(out string errorMessage, UserCredentials credentials, string state, string countyName, string unitName, string isLogin, int status, string statusReason);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/UpdateBidderApplicationStatus", ReplyAction="http://tempuri.org/IWebDataService/UpdateBidderApplicationStatusResponse")]
        System.IAsyncResult BeginUpdateBidderApplicationStatus(UserCredentials credentials, string state, string countyName, string unitName, string isLogin, int status, string statusReason, System.AsyncCallback callback, object asyncState);

        bool EndUpdateBidderApplicationStatus(out string errorMessage, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/UpdateHumanResourcesWebPosition", ReplyAction="http://tempuri.org/IWebDataService/UpdateHumanResourcesWebPositionResponse")]
        System.IO.Stream UpdateHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/UpdateHumanResourcesWebPosition", ReplyAction="http://tempuri.org/IWebDataService/UpdateHumanResourcesWebPositionResponse")]
        System.IAsyncResult BeginUpdateHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndUpdateHumanResourcesWebPosition(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/UpdatePaymentProviderIPFilter", ReplyAction="http://tempuri.org/IWebDataService/UpdatePaymentProviderIPFilterResponse")]
        UpdatePaymentProviderIPFilterResult UpdatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId, int paymentProvider, string ipAddress, string note);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/UpdatePaymentProviderIPFilter", ReplyAction="http://tempuri.org/IWebDataService/UpdatePaymentProviderIPFilterResponse")]
        System.IAsyncResult BeginUpdatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId, int paymentProvider, string ipAddress, string note, System.AsyncCallback callback, object asyncState);

        UpdatePaymentProviderIPFilterResult EndUpdatePaymentProviderIPFilter(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/UpdatePublishedPeriods", ReplyAction="http://tempuri.org/IWebDataService/UpdatePublishedPeriodsResponse")]
        System.IO.Stream UpdatePublishedPeriods(System.IO.Stream inputStream);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/UpdatePublishedPeriods", ReplyAction="http://tempuri.org/IWebDataService/UpdatePublishedPeriodsResponse")]
        System.IAsyncResult BeginUpdatePublishedPeriods(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndUpdatePublishedPeriods(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/UpdateReportStatusGUID", ReplyAction="http://tempuri.org/IWebDataService/UpdateReportStatusGUIDResponse")]
        string UpdateReportStatusGUID(System.IO.Stream reportData);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/UpdateReportStatusGUID", ReplyAction="http://tempuri.org/IWebDataService/UpdateReportStatusGUIDResponse")]
        System.IAsyncResult BeginUpdateReportStatusGUID(System.IO.Stream reportData, System.AsyncCallback callback, object asyncState);

        string EndUpdateReportStatusGUID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWebDataService/ValidateApiAuthenticationToken", ReplyAction="http://tempuri.org/IWebDataService/ValidateApiAuthenticationTokenResponse")]
        System.IO.Stream ValidateApiAuthenticationToken(UserCredentials credentials, string token, string url);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IWebDataService/ValidateApiAuthenticationToken", ReplyAction="http://tempuri.org/IWebDataService/ValidateApiAuthenticationTokenResponse")]
        System.IAsyncResult BeginValidateApiAuthenticationToken(UserCredentials credentials, string token, string url, System.AsyncCallback callback, object asyncState);

        System.IO.Stream EndValidateApiAuthenticationToken(System.IAsyncResult result);
    }
}
