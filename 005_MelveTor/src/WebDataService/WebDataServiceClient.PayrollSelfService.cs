/*
 * Exposes the payroll self-service group and contractor account search operations in three calling
 * styles. The synchronous methods and the Begin/End pairs hand their calls straight to the WCF
 * channel. Each event-based Async method creates its begin, end and completion delegates once,
 * keeps them in instance fields, and passes its arguments to ClientBase.InvokeAsync as an object
 * array. The OnBegin adapter unpacks that array by position into the Begin call, and the OnEnd
 * adapter wraps the End result in a one-element array. The completion callback raises the matching
 * Completed event.
 */
namespace MelveTor.WebDataService {
    using System;
    
    
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>, MelveTor.WebDataService.IWebDataService {
        
        /// <summary>
        /// Packs credentials, userId and groupId into the argument array in that order. A null
        /// groupId travels as a null element. userState comes back unchanged in the completion
        /// event, so callers can use it to tell overlapping calls apart.
        /// </summary>
        public void AddPayrollSelfServiceSecurityToUserAsync(MelveTor.WebDataService.UserCredentials credentials, int userId, System.Nullable<int> groupId, object userState) {
            // Each delegate is created only on the first call and reused on later calls, so
            // repeated invocations do not allocate new delegates.
            if ((this.onBeginAddPayrollSelfServiceSecurityToUserDelegate == null)) {
                this.onBeginAddPayrollSelfServiceSecurityToUserDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginAddPayrollSelfServiceSecurityToUser);
            }
            if ((this.onEndAddPayrollSelfServiceSecurityToUserDelegate == null)) {
                this.onEndAddPayrollSelfServiceSecurityToUserDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndAddPayrollSelfServiceSecurityToUser);
            }
            if ((this.onAddPayrollSelfServiceSecurityToUserCompletedDelegate == null)) {
                this.onAddPayrollSelfServiceSecurityToUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddPayrollSelfServiceSecurityToUserCompleted);
            }
            // InvokeAsync returns at once. The outcome is delivered later through the completion
            // delegate, which ClientBase posts to the synchronization context of the calling
            // thread.
            this.InvokeAsync(this.onBeginAddPayrollSelfServiceSecurityToUserDelegate, new object[] {
                        credentials,
                        userId,
                        groupId}, this.onEndAddPayrollSelfServiceSecurityToUserDelegate, this.onAddPayrollSelfServiceSecurityToUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies. The returned stream is neither read nor closed here,
        /// so both are left to the caller.
        /// </summary>
        public System.IO.Stream GetPayrollSelfServiceGroups(MelveTor.WebDataService.UserCredentials credentials) {
            return base.Channel.GetPayrollSelfServiceGroups(credentials);
        }
        
        /// <summary>
        /// callback and asyncState go to the channel untouched. The returned IAsyncResult must
        /// later be passed to EndGetPayrollSelfServiceGroups to get the stream.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPayrollSelfServiceGroups(MelveTor.WebDataService.UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPayrollSelfServiceGroups(credentials, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetPayrollSelfServiceGroups(System.IAsyncResult result) {
            return base.Channel.EndGetPayrollSelfServiceGroups(result);
        }
        
        /// <summary>
        /// Index 0 must match the position of credentials in the array built by
        /// GetPayrollSelfServiceGroupsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetPayrollSelfServiceGroups(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            return this.BeginGetPayrollSelfServiceGroups(credentials, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the stream at Results[0], which is the slot the Completed event args read from.
        /// </summary>
        private object[] OnEndGetPayrollSelfServiceGroups(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetPayrollSelfServiceGroups(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// state is the InvokeAsyncCompletedEventArgs that ClientBase builds from the end
        /// delegate's results. Error and Cancelled are passed through, so a failed call reaches
        /// handlers as event data, not as a thrown exception. With no subscribers, nothing is
        /// raised.
        /// </summary>
        private void OnGetPayrollSelfServiceGroupsCompleted(object state) {
            if ((this.GetPayrollSelfServiceGroupsCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPayrollSelfServiceGroupsCompleted(this, new GetPayrollSelfServiceGroupsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so completions of overlapping calls made through this overload
        /// carry no state to tell them apart.
        /// </summary>
        public void GetPayrollSelfServiceGroupsAsync(MelveTor.WebDataService.UserCredentials credentials) {
            this.GetPayrollSelfServiceGroupsAsync(credentials, null);
        }
        
        /// <summary>
        /// Follows the same lazy delegate setup and InvokeAsync hand-off as the other Async
        /// methods, with a single argument.
        /// </summary>
        public void GetPayrollSelfServiceGroupsAsync(MelveTor.WebDataService.UserCredentials credentials, object userState) {
            if ((this.onBeginGetPayrollSelfServiceGroupsDelegate == null)) {
                this.onBeginGetPayrollSelfServiceGroupsDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetPayrollSelfServiceGroups);
            }
            if ((this.onEndGetPayrollSelfServiceGroupsDelegate == null)) {
                this.onEndGetPayrollSelfServiceGroupsDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetPayrollSelfServiceGroups);
            }
            if ((this.onGetPayrollSelfServiceGroupsCompletedDelegate == null)) {
                this.onGetPayrollSelfServiceGroupsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPayrollSelfServiceGroupsCompleted);
            }
            this.InvokeAsync(this.onBeginGetPayrollSelfServiceGroupsDelegate, new object[] {
                        credentials}, this.onEndGetPayrollSelfServiceGroupsDelegate, this.onGetPayrollSelfServiceGroupsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The username, emailAddress and federalId filters are forwarded exactly as given. No null
        /// or empty checks happen on this side.
        /// </summary>
        public System.IO.Stream SearchContractorUserAccounts(MelveTor.WebDataService.UserCredentials credentials, string username, string emailAddress, string federalId) {
            return base.Channel.SearchContractorUserAccounts(credentials, username, emailAddress, federalId);
        }
        
        /// <summary>
        /// Forwards all four search values plus callback and asyncState. Pair it with
        /// EndSearchContractorUserAccounts using the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSearchContractorUserAccounts(MelveTor.WebDataService.UserCredentials credentials, string username, string emailAddress, string federalId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchContractorUserAccounts(credentials, username, emailAddress, federalId, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the search completes and surfaces any call exception here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSearchContractorUserAccounts(System.IAsyncResult result) {
            return base.Channel.EndSearchContractorUserAccounts(result);
        }
        
        /// <summary>
        /// Positions 0 to 3 must follow the order of the array in
        /// SearchContractorUserAccountsAsync. All three filters are strings, so swapping two
        /// entries would compile and silently send, say, the email address as the username.
        /// </summary>
        private System.IAsyncResult OnBeginSearchContractorUserAccounts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            string username = ((string)(inValues[1]));
            string emailAddress = ((string)(inValues[2]));
            string federalId = ((string)(inValues[3]));
            return this.BeginSearchContractorUserAccounts(credentials, username, emailAddress, federalId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the search stream as the single result that the Completed event args expect at
        /// index 0.
        /// </summary>
        private object[] OnEndSearchContractorUserAccounts(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSearchContractorUserAccounts(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Casts the posted state back to the ClientBase completion args and copies Results, Error,
        /// Cancelled and UserState into SearchContractorUserAccountsCompletedEventArgs.
        /// </summary>
        private void OnSearchContractorUserAccountsCompleted(object state) {
            if ((this.SearchContractorUserAccountsCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SearchContractorUserAccountsCompleted(this, new SearchContractorUserAccountsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that supplies null as userState.
        /// </summary>
        public void SearchContractorUserAccountsAsync(MelveTor.WebDataService.UserCredentials credentials, string username, string emailAddress, string federalId) {
            this.SearchContractorUserAccountsAsync(credentials, username, emailAddress, federalId, null);
        }
        
        /// <summary>
        /// The delegates are cached per client instance and shared by every search started through
        /// it.
        /// </summary>
        public void SearchContractorUserAccountsAsync(MelveTor.WebDataService.UserCredentials credentials, string username, string emailAddress, string federalId, object userState) {
            if ((this.onBeginSearchContractorUserAccountsDelegate == null)) {
                this.onBeginSearchContractorUserAccountsDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginSearchContractorUserAccounts);
            }
            if ((this.onEndSearchContractorUserAccountsDelegate == null)) {
                this.onEndSearchContractorUserAccountsDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndSearchContractorUserAccounts);
            }
            if ((this.onSearchContractorUserAccountsCompletedDelegate == null)) {
                this.onSearchContractorUserAccountsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchContractorUserAccountsCompleted);
            }
            // The element order here is the contract read by OnBeginSearchContractorUserAccounts:
            // credentials, username, emailAddress, federalId.
            this.InvokeAsync(this.onBeginSearchContractorUserAccountsDelegate, new object[] {
                        credentials,
                        username,
                        emailAddress,
                        federalId}, this.onEndSearchContractorUserAccountsDelegate, this.onSearchContractorUserAccountsCompletedDelegate, userState);
        }
    }
}
