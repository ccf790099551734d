namespace MelveTor.WebDataService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {

        private object[] OnEndGS_LoadGetSatisfactionUserAccount(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGS_LoadGetSatisfactionUserAccount(result);
            return new object[] {
                    retVal};
        }

        private void OnGS_LoadGetSatisfactionUserAccountCompleted(object state) {
            if ((this.GS_LoadGetSatisfactionUserAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GS_LoadGetSatisfactionUserAccountCompleted(this, new GS_LoadGetSatisfactionUserAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GS_LoadGetSatisfactionUserAccountAsync(string uniqueId) {
            this.GS_LoadGetSatisfactionUserAccountAsync(uniqueId, null);
        }

        /// <remarks/>
        public void GS_LoadGetSatisfactionUserAccountAsync(string uniqueId, object userState) {
            if ((this.onBeginGS_LoadGetSatisfactionUserAccountDelegate == null)) {
                this.onBeginGS_LoadGetSatisfactionUserAccountDelegate = new BeginOperationDelegate(this.OnBeginGS_LoadGetSatisfactionUserAccount);
            }
            if ((this.onEndGS_LoadGetSatisfactionUserAccountDelegate == null)) {
                this.onEndGS_LoadGetSatisfactionUserAccountDelegate = new EndOperationDelegate(this.OnEndGS_LoadGetSatisfactionUserAccount);
            }
            if ((this.onGS_LoadGetSatisfactionUserAccountCompletedDelegate == null)) {
                this.onGS_LoadGetSatisfactionUserAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGS_LoadGetSatisfactionUserAccountCompleted);
            }
            base.InvokeAsync(this.onBeginGS_LoadGetSatisfactionUserAccountDelegate, new object[] {
                        uniqueId}, this.onEndGS_LoadGetSatisfactionUserAccountDelegate, this.onGS_LoadGetSatisfactionUserAccountCompletedDelegate, userState);
        }

        public System.IO.Stream GS_LoadMatchingAccounts(string whereClause) {
            return base.Channel.GS_LoadMatchingAccounts(whereClause);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGS_LoadMatchingAccounts(string whereClause, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGS_LoadMatchingAccounts(whereClause, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGS_LoadMatchingAccounts(System.IAsyncResult result) {
            return base.Channel.EndGS_LoadMatchingAccounts(result);
        }

        private System.IAsyncResult OnBeginGS_LoadMatchingAccounts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string whereClause = ((string)(inValues[0]));
            return this.BeginGS_LoadMatchingAccounts(whereClause, callback, asyncState);
        }

        private object[] OnEndGS_LoadMatchingAccounts(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGS_LoadMatchingAccounts(result);
            return new object[] {
                        retVal};
        }

        private void OnGS_LoadMatchingAccountsCompleted(object state) {
            if ((this.GS_LoadMatchingAccountsCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GS_LoadMatchingAccountsCompleted(this, new GS_LoadMatchingAccountsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GS_LoadMatchingAccountsAsync(string whereClause) {
            this.GS_LoadMatchingAccountsAsync(whereClause, null);
        }

        /// <remarks/>
        public void GS_LoadMatchingAccountsAsync(string whereClause, object userState) {
            if ((this.onBeginGS_LoadMatchingAccountsDelegate == null)) {
                this.onBeginGS_LoadMatchingAccountsDelegate = new BeginOperationDelegate(this.OnBeginGS_LoadMatchingAccounts);
            }
            if ((this.onEndGS_LoadMatchingAccountsDelegate == null)) {
                this.onEndGS_LoadMatchingAccountsDelegate = new EndOperationDelegate(this.OnEndGS_LoadMatchingAccounts);
            }
            if ((this.onGS_LoadMatchingAccountsCompletedDelegate == null)) {
                this.onGS_LoadMatchingAccountsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGS_LoadMatchingAccountsCompleted);
            }
            base.InvokeAsync(this.onBeginGS_LoadMatchingAccountsDelegate, new object[] {
                        whereClause}, this.onEndGS_LoadMatchingAccountsDelegate, this.onGS_LoadMatchingAccountsCompletedDelegate, userState);
        }

        public System.IO.Stream GS_CreateNordevexUserOrUpdateExistingMatches(string whereClause, string gsFullName, string gsEmail, string gsUniqueId, string gsPass) {
            return base.Channel.GS_CreateNordevexUserOrUpdateExistingMatches(whereClause, gsFullName, gsEmail, gsUniqueId, gsPass);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGS_CreateNordevexUserOrUpdateExistingMatches(string whereClause, string gsFullName, string gsEmail, string gsUniqueId, string gsPass, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGS_CreateNordevexUserOrUpdateExistingMatches(whereClause, gsFullName, gsEmail, gsUniqueId, gsPass, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGS_CreateNordevexUserOrUpdateExistingMatches(System.IAsyncResult result) {
            return base.Channel.EndGS_CreateNordevexUserOrUpdateExistingMatches(result);
        }

        private System.IAsyncResult OnBeginGS_CreateNordevexUserOrUpdateExistingMatches(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string whereClause = ((string)(inValues[0]));
            string gsFullName = ((string)(inValues[1]));
            string gsEmail = ((string)(inValues[2]));
            string gsUniqueId = ((string)(inValues[3]));
            string gsPass = ((string)(inValues[4]));
            return this.BeginGS_CreateNordevexUserOrUpdateExistingMatches(whereClause, gsFullName, gsEmail, gsUniqueId, gsPass, callback, asyncState);
        }

        private object[] OnEndGS_CreateNordevexUserOrUpdateExistingMatches(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGS_CreateNordevexUserOrUpdateExistingMatches(result);
            return new object[] {
                        retVal};
        }

        private void OnGS_CreateNordevexUserOrUpdateExistingMatchesCompleted(object state) {
            if ((this.GS_CreateNordevexUserOrUpdateExistingMatchesCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GS_CreateNordevexUserOrUpdateExistingMatchesCompleted(this, new GS_CreateNordevexUserOrUpdateExistingMatchesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GS_CreateNordevexUserOrUpdateExistingMatchesAsync(string whereClause, string gsFullName, string gsEmail, string gsUniqueId, string gsPass) {
            this.GS_CreateNordevexUserOrUpdateExistingMatchesAsync(whereClause, gsFullName, gsEmail, gsUniqueId, gsPass, null);
        }

        /// <remarks/>
        public void GS_CreateNordevexUserOrUpdateExistingMatchesAsync(string whereClause, string gsFullName, string gsEmail, string gsUniqueId, string gsPass, object userState) {
            if ((this.onBeginGS_CreateNordevexUserOrUpdateExistingMatchesDelegate == null)) {
                this.onBeginGS_CreateNordevexUserOrUpdateExistingMatchesDelegate = new BeginOperationDelegate(this.OnBeginGS_CreateNordevexUserOrUpdateExistingMatches);
            }
            if ((this.onEndGS_CreateNordevexUserOrUpdateExistingMatchesDelegate == null)) {
                this.onEndGS_CreateNordevexUserOrUpdateExistingMatchesDelegate = new EndOperationDelegate(this.OnEndGS_CreateNordevexUserOrUpdateExistingMatches);
            }
            if ((this.onGS_CreateNordevexUserOrUpdateExistingMatchesCompletedDelegate == null)) {
                this.onGS_CreateNordevexUserOrUpdateExistingMatchesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGS_CreateNordevexUserOrUpdateExistingMatchesCompleted);
            }
            base.InvokeAsync(this.onBeginGS_CreateNordevexUserOrUpdateExistingMatchesDelegate, new object[] {
                        whereClause,
                        gsFullName,
                        gsEmail,
                        gsUniqueId,
                        gsPass}, this.onEndGS_CreateNordevexUserOrUpdateExistingMatchesDelegate, this.onGS_CreateNordevexUserOrUpdateExistingMatchesCompletedDelegate, userState);
        }

        public System.IO.Stream UpdateHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto) {
            return base.Channel.UpdateHumanResourcesWebPosition(credentials, dto);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateHumanResourcesWebPosition(credentials, dto, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndUpdateHumanResourcesWebPosition(System.IAsyncResult result) {
            return base.Channel.EndUpdateHumanResourcesWebPosition(result);
        }

        private System.IAsyncResult OnBeginUpdateHumanResourcesWebPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            HrmsWebPositionDto dto = ((HrmsWebPositionDto)(inValues[1]));
            return this.BeginUpdateHumanResourcesWebPosition(credentials, dto, callback, asyncState);
        }

        private object[] OnEndUpdateHumanResourcesWebPosition(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndUpdateHumanResourcesWebPosition(result);
            return new object[] {
                        retVal};
        }

        private void OnUpdateHumanResourcesWebPositionCompleted(object state) {
            if ((this.UpdateHumanResourcesWebPositionCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateHumanResourcesWebPositionCompleted(this, new UpdateHumanResourcesWebPositionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void UpdateHumanResourcesWebPositionAsync(UserCredentials credentials, HrmsWebPositionDto dto) {
            this.UpdateHumanResourcesWebPositionAsync(credentials, dto, null);
        }

        /// <remarks/>
        public void UpdateHumanResourcesWebPositionAsync(UserCredentials credentials, HrmsWebPositionDto dto, object userState) {
            if ((this.onBeginUpdateHumanResourcesWebPositionDelegate == null)) {
                this.onBeginUpdateHumanResourcesWebPositionDelegate = new BeginOperationDelegate(this.OnBeginUpdateHumanResourcesWebPosition);
            }
            if ((this.onEndUpdateHumanResourcesWebPositionDelegate == null)) {
                this.onEndUpdateHumanResourcesWebPositionDelegate = new EndOperationDelegate(this.OnEndUpdateHumanResourcesWebPosition);
            }
            if ((this.onUpdateHumanResourcesWebPositionCompletedDelegate == null)) {
                this.onUpdateHumanResourcesWebPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateHumanResourcesWebPositionCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateHumanResourcesWebPositionDelegate, new object[] {
                        credentials,
                        dto}, this.onEndUpdateHumanResourcesWebPositionDelegate, this.onUpdateHumanResourcesWebPositionCompletedDelegate, userState);
        }

        public System.IO.Stream DenyHumanResourcesApplication(UserCredentials credentials, HrmsApplicationDto[] applications) {
            return base.Channel.DenyHumanResourcesApplication(credentials, applications);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDenyHumanResourcesApplication(UserCredentials credentials, HrmsApplicationDto[] applications, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDenyHumanResourcesApplication(credentials, applications, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndDenyHumanResourcesApplication(System.IAsyncResult result) {
            return base.Channel.EndDenyHumanResourcesApplication(result);
        }

        private System.IAsyncResult OnBeginDenyHumanResourcesApplication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            HrmsApplicationDto[] applications = ((HrmsApplicationDto[])(inValues[1]));
            return this.BeginDenyHumanResourcesApplication(credentials, applications, callback, asyncState);
        }

        private object[] OnEndDenyHumanResourcesApplication(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndDenyHumanResourcesApplication(result);
            return new object[] {
                        retVal};
        }

        private void OnDenyHumanResourcesApplicationCompleted(object state) {
            if ((this.DenyHumanResourcesApplicationCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DenyHumanResourcesApplicationCompleted(this, new DenyHumanResourcesApplicationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void DenyHumanResourcesApplicationAsync(UserCredentials credentials, HrmsApplicationDto[] applications) {
            this.DenyHumanResourcesApplicationAsync(credentials, applications, null);
        }

        /// <remarks/>
        public void DenyHumanResourcesApplicationAsync(UserCredentials credentials, HrmsApplicationDto[] applications, object userState) {
            if ((this.onBeginDenyHumanResourcesApplicationDelegate == null)) {
                this.onBeginDenyHumanResourcesApplicationDelegate = new BeginOperationDelegate(this.OnBeginDenyHumanResourcesApplication);
            }
            if ((this.onEndDenyHumanResourcesApplicationDelegate == null)) {
                this.onEndDenyHumanResourcesApplicationDelegate = new EndOperationDelegate(this.OnEndDenyHumanResourcesApplication);
            }
            if ((this.onDenyHumanResourcesApplicationCompletedDelegate == null)) {
                this.onDenyHumanResourcesApplicationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDenyHumanResourcesApplicationCompleted);
            }
            base.InvokeAsync(this.onBeginDenyHumanResourcesApplicationDelegate, new object[] {
                        credentials,
                        applications}, this.onEndDenyHumanResourcesApplicationDelegate, this.onDenyHumanResourcesApplicationCompletedDelegate, userState);
        }

        public System.IO.Stream GetIsZipCodes() {
            return base.Channel.GetIsZipCodes();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetIsZipCodes(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetIsZipCodes(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetIsZipCodes(System.IAsyncResult result) {
            return base.Channel.EndGetIsZipCodes(result);
        }

        private System.IAsyncResult OnBeginGetIsZipCodes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetIsZipCodes(callback, asyncState);
        }

        private object[] OnEndGetIsZipCodes(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetIsZipCodes(result);
            return new object[] {
                        retVal};
        }

        private void OnGetIsZipCodesCompleted(object state) {
            if ((this.GetIsZipCodesCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetIsZipCodesCompleted(this, new GetIsZipCodesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetIsZipCodesAsync() {
            this.GetIsZipCodesAsync(null);
        }

        /// <remarks/>
        public void GetIsZipCodesAsync(object userState) {
            if ((this.onBeginGetIsZipCodesDelegate == null)) {
                this.onBeginGetIsZipCodesDelegate = new BeginOperationDelegate(this.OnBeginGetIsZipCodes);
            }
            if ((this.onEndGetIsZipCodesDelegate == null)) {
                this.onEndGetIsZipCodesDelegate = new EndOperationDelegate(this.OnEndGetIsZipCodes);
            }
            if ((this.onGetIsZipCodesCompletedDelegate == null)) {
                this.onGetIsZipCodesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIsZipCodesCompleted);
            }
            base.InvokeAsync(this.onBeginGetIsZipCodesDelegate, null, this.onEndGetIsZipCodesDelegate, this.onGetIsZipCodesCompletedDelegate, userState);
        }

        public System.IO.Stream GetAllWebPositions(UserCredentials credentials) {
            return base.Channel.GetAllWebPositions(credentials);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllWebPositions(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllWebPositions(credentials, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetAllWebPositions(System.IAsyncResult result) {
            return base.Channel.EndGetAllWebPositions(result);
        }

        private System.IAsyncResult OnBeginGetAllWebPositions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            return this.BeginGetAllWebPositions(credentials, callback, asyncState);
        }

        private object[] OnEndGetAllWebPositions(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetAllWebPositions(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllWebPositionsCompleted(object state) {
            if ((this.GetAllWebPositionsCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllWebPositionsCompleted(this, new GetAllWebPositionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetAllWebPositionsAsync(UserCredentials credentials) {
            this.GetAllWebPositionsAsync(credentials, null);
        }

        /// <remarks/>
        public void GetAllWebPositionsAsync(UserCredentials credentials, object userState) {
            if ((this.onBeginGetAllWebPositionsDelegate == null)) {
                this.onBeginGetAllWebPositionsDelegate = new BeginOperationDelegate(this.OnBeginGetAllWebPositions);
            }
            if ((this.onEndGetAllWebPositionsDelegate == null)) {
                this.onEndGetAllWebPositionsDelegate = new EndOperationDelegate(this.OnEndGetAllWebPositions);
            }
            if ((this.onGetAllWebPositionsCompletedDelegate == null)) {
                this.onGetAllWebPositionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllWebPositionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllWebPositionsDelegate, new object[] {
                        credentials}, this.onEndGetAllWebPositionsDelegate, this.onGetAllWebPositionsCompletedDelegate, userState);
        }

        public System.IO.Stream DeleteHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto) {
            return base.Channel.DeleteHumanResourcesWebPosition(credentials, dto);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteHumanResourcesWebPosition(UserCredentials credentials, HrmsWebPositionDto dto, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteHumanResourcesWebPosition(credentials, dto, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndDeleteHumanResourcesWebPosition(System.IAsyncResult result) {
            return base.Channel.EndDeleteHumanResourcesWebPosition(result);
        }

        private System.IAsyncResult OnBeginDeleteHumanResourcesWebPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            HrmsWebPositionDto dto = ((HrmsWebPositionDto)(inValues[1]));
            return this.BeginDeleteHumanResourcesWebPosition(credentials, dto, callback, asyncState);
        }

        private object[] OnEndDeleteHumanResourcesWebPosition(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndDeleteHumanResourcesWebPosition(result);
            return new object[] {
                        retVal};
        }

        private void OnDeleteHumanResourcesWebPositionCompleted(object state) {
            if ((this.DeleteHumanResourcesWebPositionCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteHumanResourcesWebPositionCompleted(this, new DeleteHumanResourcesWebPositionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void DeleteHumanResourcesWebPositionAsync(UserCredentials credentials, HrmsWebPositionDto dto) {
            this.DeleteHumanResourcesWebPositionAsync(credentials, dto, null);
        }

        /// <remarks/>
        public void DeleteHumanResourcesWebPositionAsync(UserCredentials credentials, HrmsWebPositionDto dto, object userState) {
            if ((this.onBeginDeleteHumanResourcesWebPositionDelegate == null)) {
                this.onBeginDeleteHumanResourcesWebPositionDelegate = new BeginOperationDelegate(this.OnBeginDeleteHumanResourcesWebPosition);
            }
            if ((this.onEndDeleteHumanResourcesWebPositionDelegate == null)) {
                this.onEndDeleteHumanResourcesWebPositionDelegate = new EndOperationDelegate(this.OnEndDeleteHumanResourcesWebPosition);
            }
            if ((this.onDeleteHumanResourcesWebPositionCompletedDelegate == null)) {
                this.onDeleteHumanResourcesWebPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteHumanResourcesWebPositionCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteHumanResourcesWebPositionDelegate, new object[] {
                        credentials,
                        dto}, this.onEndDeleteHumanResourcesWebPositionDelegate, this.onDeleteHumanResourcesWebPositionCompletedDelegate, userState);
        }

        public System.IO.Stream DisablePayrollSelfServiceForUser(UserCredentials credentials, string userName) {
            return base.Channel.DisablePayrollSelfServiceForUser(credentials, userName);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDisablePayrollSelfServiceForUser(UserCredentials credentials, string userName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDisablePayrollSelfServiceForUser(credentials, userName, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndDisablePayrollSelfServiceForUser(System.IAsyncResult result) {
            return base.Channel.EndDisablePayrollSelfServiceForUser(result);
        }

        private System.IAsyncResult OnBeginDisablePayrollSelfServiceForUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            string userName = ((string)(inValues[1]));
            return this.BeginDisablePayrollSelfServiceForUser(credentials, userName, callback, asyncState);
        }

        private object[] OnEndDisablePayrollSelfServiceForUser(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndDisablePayrollSelfServiceForUser(result);
            return new object[] {
                        retVal};
        }

        private void OnDisablePayrollSelfServiceForUserCompleted(object state) {
            if ((this.DisablePayrollSelfServiceForUserCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DisablePayrollSelfServiceForUserCompleted(this, new DisablePayrollSelfServiceForUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void DisablePayrollSelfServiceForUserAsync(UserCredentials credentials, string userName) {
            this.DisablePayrollSelfServiceForUserAsync(credentials, userName, null);
        }

        /// <remarks/>
        public void DisablePayrollSelfServiceForUserAsync(UserCredentials credentials, string userName, object userState) {
            if ((this.onBeginDisablePayrollSelfServiceForUserDelegate == null)) {
                this.onBeginDisablePayrollSelfServiceForUserDelegate = new BeginOperationDelegate(this.OnBeginDisablePayrollSelfServiceForUser);
            }
            if ((this.onEndDisablePayrollSelfServiceForUserDelegate == null)) {
                this.onEndDisablePayrollSelfServiceForUserDelegate = new EndOperationDelegate(this.OnEndDisablePayrollSelfServiceForUser);
            }
            if ((this.onDisablePayrollSelfServiceForUserCompletedDelegate == null)) {
                this.onDisablePayrollSelfServiceForUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDisablePayrollSelfServiceForUserCompleted);
            }
            base.InvokeAsync(this.onBeginDisablePayrollSelfServiceForUserDelegate, new object[] {
                        credentials,
                        userName}, this.onEndDisablePayrollSelfServiceForUserDelegate, this.onDisablePayrollSelfServiceForUserCompletedDelegate, userState);
        }

        public System.IO.Stream AddPayrollSelfServiceSecurityToUser(UserCredentials credentials, int userId, System.Nullable<int> groupId) {
            return base.Channel.AddPayrollSelfServiceSecurityToUser(credentials, userId, groupId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddPayrollSelfServiceSecurityToUser(UserCredentials credentials, int userId, System.Nullable<int> groupId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPayrollSelfServiceSecurityToUser(credentials, userId, groupId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndAddPayrollSelfServiceSecurityToUser(System.IAsyncResult result) {
            return base.Channel.EndAddPayrollSelfServiceSecurityToUser(result);
        }

        private System.IAsyncResult OnBeginAddPayrollSelfServiceSecurityToUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int userId = ((int)(inValues[1]));
            System.Nullable<int> groupId = ((System.Nullable<int>)(inValues[2]));
            return this.BeginAddPayrollSelfServiceSecurityToUser(credentials, userId, groupId, callback, asyncState);
        }

        private object[] OnEndAddPayrollSelfServiceSecurityToUser(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndAddPayrollSelfServiceSecurityToUser(result);
            return new object[] {
                        retVal};
        }

        private void OnAddPayrollSelfServiceSecurityToUserCompleted(object state) {
            if ((this.AddPayrollSelfServiceSecurityToUserCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddPayrollSelfServiceSecurityToUserCompleted(this, new AddPayrollSelfServiceSecurityToUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void AddPayrollSelfServiceSecurityToUserAsync(UserCredentials credentials, int userId, System.Nullable<int> groupId) {
            this.AddPayrollSelfServiceSecurityToUserAsync(credentials, userId, groupId, null);
        }
    }
}
