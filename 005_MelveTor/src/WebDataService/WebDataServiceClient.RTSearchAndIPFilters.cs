/*
 * Wraps remote service operations for API permissions, real-time search and detail records,
 * account balance, payment-provider IP filters and the payment-processor unit index, and each call
 * goes to the service channel the client base holds. Each operation can be called in three ways: a
 * blocking call, a Begin/End pair returning an IAsyncResult, and an event-based Async method. The
 * event-based path runs through the same Begin/End pair: the Async method packs its arguments into
 * an object array and hands ClientBase.InvokeAsync three cached delegates. ClientBase then calls
 * the OnBegin and OnEnd adapters and finally the On…Completed handler, which raises the matching
 * Completed event. The argument order in each packed array must match the indexes its OnBegin
 * adapter reads back.
 */
namespace MelveTor.WebDataService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>, MelveTor.WebDataService.IWebDataService {
        
        /// <summary>
        /// Runs last on the GetApiPermissions event path: ClientBase.InvokeAsync posts it through
        /// the SynchronizationContext captured when the call started, so on a UI thread the event
        /// is raised back on that thread. With no subscriber the outcome, including any Error, is
        /// dropped without notice.
        /// </summary>
        private void OnGetApiPermissionsCompleted(object state) {
            if ((this.GetApiPermissionsCompleted != null)) {
                // ClientBase always passes its InvokeAsyncCompletedEventArgs as the state object,
                // so this cast does not fail on that path; Results holds the array the matching
                // OnEnd adapter built, and it is passed on whole.
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetApiPermissionsCompleted(this, new GetApiPermissionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetApiPermissionsAsync(UserCredentials userCredentials, int unitId) {
            // A null userState means the caller gets no token back in the event args to tell
            // overlapping calls apart.
            this.GetApiPermissionsAsync(userCredentials, unitId, null);
        }
        
        /// <remarks/>
        public void GetApiPermissionsAsync(UserCredentials userCredentials, int unitId, object userState) {
            // The three delegates are built on the first call and stored in fields, so later calls
            // on this client reuse them instead of allocating new ones.
            if ((this.onBeginGetApiPermissionsDelegate == null)) {
                this.onBeginGetApiPermissionsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGetApiPermissions);
            }
            if ((this.onEndGetApiPermissionsDelegate == null)) {
                this.onEndGetApiPermissionsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGetApiPermissions);
            }
            if ((this.onGetApiPermissionsCompletedDelegate == null)) {
                this.onGetApiPermissionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetApiPermissionsCompleted);
            }
            // InvokeAsync later hands this array to OnBeginGetApiPermissions, so the credentials
            // must stay at index 0 and unitId at index 1 for the casts there to line up.
            base.InvokeAsync(this.onBeginGetApiPermissionsDelegate, new object[] {
                        userCredentials,
                        unitId}, this.onEndGetApiPermissionsDelegate, this.onGetApiPermissionsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public UpdateApiPermissionResult UpdateApiPermission(UserCredentials userCredentials, int apiPermissionId, System.Guid apiToken, int apiConsumerId, int apiFeatureEnum, bool disabled) {
            // Blocks the calling thread until the service replies; channel and service faults
            // surface here as exceptions.
            return base.Channel.UpdateApiPermission(userCredentials, apiPermissionId, apiToken, apiConsumerId, apiFeatureEnum, disabled);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateApiPermission(UserCredentials userCredentials, int apiPermissionId, System.Guid apiToken, int apiConsumerId, int apiFeatureEnum, bool disabled, System.AsyncCallback callback, object asyncState) {
            // The AsyncCallback fires when the reply arrives, and EndUpdateApiPermission must then
            // be called with the returned IAsyncResult to get the result or rethrow the failure.
            return base.Channel.BeginUpdateApiPermission(userCredentials, apiPermissionId, apiToken, apiConsumerId, apiFeatureEnum, disabled, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UpdateApiPermissionResult EndUpdateApiPermission(System.IAsyncResult result) {
            // Pass only the IAsyncResult that BeginUpdateApiPermission returned on this same
            // client, since the channel pairs the End with that call.
            return base.Channel.EndUpdateApiPermission(result);
        }

        /// <summary>
        /// Reverses the packing done in UpdateApiPermissionAsync: index 0 credentials, 1 permission
        /// id, 2 token, 3 consumer id, 4 feature value, 5 disabled flag. A wrong type at an index
        /// throws InvalidCastException when unboxing, for example a Guid read as int.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateApiPermission(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskUserCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // Indexes 1, 3 and 4 all hold boxed ints, so swapping apiPermissionId and
            // apiConsumerId in the packing array would not fail here; the service would simply
            // receive the two ids the wrong way round.
            int taskApiPermissionId = ((int)(inValues[1]));
            System.Guid taskApiToken = ((System.Guid)(inValues[2]));
            int taskApiConsumerId = ((int)(inValues[3]));
            int taskApiFeatureEnum = ((int)(inValues[4]));
            bool taskDisabled = ((bool)(inValues[5]));
            return this.BeginUpdateApiPermission(taskUserCredentials, taskApiPermissionId, taskApiToken, taskApiConsumerId, taskApiFeatureEnum, taskDisabled, callback, asyncState);
        }
        
        /// <summary>
        /// ClientBase expects the End adapter to return the outputs as an object array; the single
        /// result sits at index 0, and that array becomes InvokeAsyncCompletedEventArgs.Results. If
        /// the service call failed, EndUpdateApiPermission throws and ClientBase reports it through
        /// Error instead.
        /// </summary>
        private object[] OnEndUpdateApiPermission(System.IAsyncResult result) {
            MelveTor.WebDataService.UpdateApiPermissionResult retVal = this.EndUpdateApiPermission(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdateApiPermissionCompleted with the typed args; Results, Error, Cancelled and
        /// UserState are copied straight from the base args, so a failed call still raises the
        /// event, with Error set.
        /// </summary>
        private void OnUpdateApiPermissionCompleted(object state) {
            if ((this.UpdateApiPermissionCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateApiPermissionCompleted(this, new UpdateApiPermissionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateApiPermissionAsync(UserCredentials userCredentials, int apiPermissionId, System.Guid apiToken, int apiConsumerId, int apiFeatureEnum, bool disabled) {
            // Convenience overload that forwards a null userState.
            this.UpdateApiPermissionAsync(userCredentials, apiPermissionId, apiToken, apiConsumerId, apiFeatureEnum, disabled, null);
        }
        
        /// <remarks/>
        public void UpdateApiPermissionAsync(UserCredentials userCredentials, int apiPermissionId, System.Guid apiToken, int apiConsumerId, int apiFeatureEnum, bool disabled, object userState) {
            // Same lazy caching as for the other operations: each operation keeps its own three
            // delegate fields, so changing one operation never affects another's event path.
            if ((this.onBeginUpdateApiPermissionDelegate == null)) {
                this.onBeginUpdateApiPermissionDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginUpdateApiPermission);
            }
            if ((this.onEndUpdateApiPermissionDelegate == null)) {
                this.onEndUpdateApiPermissionDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndUpdateApiPermission);
            }
            if ((this.onUpdateApiPermissionCompletedDelegate == null)) {
                this.onUpdateApiPermissionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateApiPermissionCompleted);
            }
            // The six values go in the exact order OnBeginUpdateApiPermission reads them back; the
            // Guid token is boxed here and unboxed there.
            base.InvokeAsync(this.onBeginUpdateApiPermissionDelegate, new object[] {
                        userCredentials,
                        apiPermissionId,
                        apiToken,
                        apiConsumerId,
                        apiFeatureEnum,
                        disabled}, this.onEndUpdateApiPermissionDelegate, this.onUpdateApiPermissionCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream GetRTSearchResults(UserCredentials credentials, DesktopSearchDto searchDto) {
            // The Stream is handed back as it is; reading and disposing it is left to the caller,
            // and nothing here buffers or closes it.
            return base.Channel.GetRTSearchResults(credentials, searchDto);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRTSearchResults(UserCredentials credentials, DesktopSearchDto searchDto, System.AsyncCallback callback, object asyncState) {
            // Starts the search without blocking; pair with EndGetRTSearchResults to obtain the
            // Stream.
            return base.Channel.BeginGetRTSearchResults(credentials, searchDto, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetRTSearchResults(System.IAsyncResult result) {
            // Returns the response Stream or rethrows any failure of the call started by
            // BeginGetRTSearchResults.
            return base.Channel.EndGetRTSearchResults(result);
        }

        /// <summary>
        /// Index 0 holds the credentials and index 1 the search DTO, matching the array built in
        /// GetRTSearchResultsAsync; a null DTO passes through the reference cast unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginGetRTSearchResults(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            MelveTor.WebDataService.DesktopSearchDto taskSearchDto = ((MelveTor.WebDataService.DesktopSearchDto)(inValues[1]));
            return this.BeginGetRTSearchResults(taskCredentials, taskSearchDto, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream as Results[0]; on this event path the subscriber of
        /// GetRTSearchResultsCompleted receives the Stream and must read and dispose it.
        /// </summary>
        private object[] OnEndGetRTSearchResults(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetRTSearchResults(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised through the captured SynchronizationContext; if nobody subscribes, the Stream
        /// inside Results is never read or disposed here.
        /// </summary>
        private void OnGetRTSearchResultsCompleted(object state) {
            if ((this.GetRTSearchResultsCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRTSearchResultsCompleted(this, new GetRTSearchResultsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRTSearchResultsAsync(UserCredentials credentials, DesktopSearchDto searchDto) {
            // Forwards with a null userState.
            this.GetRTSearchResultsAsync(credentials, searchDto, null);
        }
        
        /// <remarks/>
        public void GetRTSearchResultsAsync(UserCredentials credentials, DesktopSearchDto searchDto, object userState) {
            // Builds and caches the search delegates the first time this client runs an async
            // search.
            if ((this.onBeginGetRTSearchResultsDelegate == null)) {
                this.onBeginGetRTSearchResultsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGetRTSearchResults);
            }
            if ((this.onEndGetRTSearchResultsDelegate == null)) {
                this.onEndGetRTSearchResultsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGetRTSearchResults);
            }
            if ((this.onGetRTSearchResultsCompletedDelegate == null)) {
                this.onGetRTSearchResultsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRTSearchResultsCompleted);
            }
            // Credentials first, then the search DTO, matching the two casts in
            // OnBeginGetRTSearchResults.
            base.InvokeAsync(this.onBeginGetRTSearchResultsDelegate, new object[] {
                        credentials,
                        searchDto}, this.onEndGetRTSearchResultsDelegate, this.onGetRTSearchResultsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream GetRTDetailRecord(UserCredentials credentials, string detailRecordKey) {
            // Fetches one detail record by its string key; the result is a raw Stream, so its
            // format is decided by the service, not by this client.
            return base.Channel.GetRTDetailRecord(credentials, detailRecordKey);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRTDetailRecord(UserCredentials credentials, string detailRecordKey, System.AsyncCallback callback, object asyncState) {
            // Begin half of the detail-record pair; the AsyncCallback gets the IAsyncResult to
            // pass to EndGetRTDetailRecord.
            return base.Channel.BeginGetRTDetailRecord(credentials, detailRecordKey, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetRTDetailRecord(System.IAsyncResult result) {
            // Completes the call; service faults are rethrown here rather than at Begin.
            return base.Channel.EndGetRTDetailRecord(result);
        }

        private System.IAsyncResult OnBeginGetRTDetailRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // A string cast of a boxed reference passes null through, so a null detailRecordKey
            // reaches the service unchanged rather than failing here.
            string taskDetailRecordKey = ((string)(inValues[1]));
            return this.BeginGetRTDetailRecord(taskCredentials, taskDetailRecordKey, callback, asyncState);
        }
        
        /// <summary>
        /// The detail Stream becomes the only element of Results.
        /// </summary>
        private object[] OnEndGetRTDetailRecord(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetRTDetailRecord(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetRTDetailRecordCompleted only when a handler is attached; otherwise the Stream
        /// in Results is left as it is.
        /// </summary>
        private void OnGetRTDetailRecordCompleted(object state) {
            if ((this.GetRTDetailRecordCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRTDetailRecordCompleted(this, new GetRTDetailRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRTDetailRecordAsync(UserCredentials credentials, string detailRecordKey) {
            // Forwards with a null userState.
            this.GetRTDetailRecordAsync(credentials, detailRecordKey, null);
        }
        
        /// <remarks/>
        public void GetRTDetailRecordAsync(UserCredentials credentials, string detailRecordKey, object userState) {
            // First use on this client creates the three detail-record delegates; later calls
            // reuse them.
            if ((this.onBeginGetRTDetailRecordDelegate == null)) {
                this.onBeginGetRTDetailRecordDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGetRTDetailRecord);
            }
            if ((this.onEndGetRTDetailRecordDelegate == null)) {
                this.onEndGetRTDetailRecordDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGetRTDetailRecord);
            }
            if ((this.onGetRTDetailRecordCompletedDelegate == null)) {
                this.onGetRTDetailRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRTDetailRecordCompleted);
            }
            // Packs credentials and key in the order OnBeginGetRTDetailRecord unpacks them.
            base.InvokeAsync(this.onBeginGetRTDetailRecordDelegate, new object[] {
                        credentials,
                        detailRecordKey}, this.onEndGetRTDetailRecordDelegate, this.onGetRTDetailRecordCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public double GetUserAccountBalance(UserCredentials credentials) {
            // Returns the balance as a double exactly as the channel delivers it; no rounding or
            // currency handling happens here.
            return base.Channel.GetUserAccountBalance(credentials);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserAccountBalance(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            // Begin half of the balance query; only credentials travel to the service.
            return base.Channel.BeginGetUserAccountBalance(credentials, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public double EndGetUserAccountBalance(System.IAsyncResult result) {
            // Returns the double or rethrows the failure of the call started by
            // BeginGetUserAccountBalance.
            return base.Channel.EndGetUserAccountBalance(result);
        }

        /// <summary>
        /// Only index 0 is read, because GetUserAccountBalanceAsync packs a one-element array.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserAccountBalance(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            return this.BeginGetUserAccountBalance(taskCredentials, callback, asyncState);
        }
        
        /// <summary>
        /// The double is boxed into Results[0], so reading it from the raw base args requires
        /// unboxing as double; for example a balance of 12.5 comes back as an object holding 12.5.
        /// </summary>
        private object[] OnEndGetUserAccountBalance(System.IAsyncResult result) {
            double retVal = this.EndGetUserAccountBalance(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUserAccountBalanceCompleted with the typed args when a handler is attached.
        /// </summary>
        private void OnGetUserAccountBalanceCompleted(object state) {
            if ((this.GetUserAccountBalanceCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserAccountBalanceCompleted(this, new GetUserAccountBalanceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserAccountBalanceAsync(UserCredentials credentials) {
            // Forwards with a null userState.
            this.GetUserAccountBalanceAsync(credentials, null);
        }
        
        /// <remarks/>
        public void GetUserAccountBalanceAsync(UserCredentials credentials, object userState) {
            // Lazily creates the balance delegates on the first async balance request.
            if ((this.onBeginGetUserAccountBalanceDelegate == null)) {
                this.onBeginGetUserAccountBalanceDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGetUserAccountBalance);
            }
            if ((this.onEndGetUserAccountBalanceDelegate == null)) {
                this.onEndGetUserAccountBalanceDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGetUserAccountBalance);
            }
            if ((this.onGetUserAccountBalanceCompletedDelegate == null)) {
                this.onGetUserAccountBalanceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserAccountBalanceCompleted);
            }
            // Single-element argument array holding the credentials.
            base.InvokeAsync(this.onBeginGetUserAccountBalanceDelegate, new object[] {
                        credentials}, this.onEndGetUserAccountBalanceDelegate, this.onGetUserAccountBalanceCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public CreatePaymentProviderIPFilterResult CreatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProvider, string ipAddress, string note) {
            // Sends a new IP filter entry for a payment provider; the provider is passed as a
            // plain int and the address and note as strings, with no checks on this side.
            return base.Channel.CreatePaymentProviderIPFilter(userCredentials, paymentProvider, ipAddress, note);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProvider, string ipAddress, string note, System.AsyncCallback callback, object asyncState) {
            // Begin half of the create call; the callback and asyncState are passed through to the
            // channel untouched.
            return base.Channel.BeginCreatePaymentProviderIPFilter(userCredentials, paymentProvider, ipAddress, note, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreatePaymentProviderIPFilterResult EndCreatePaymentProviderIPFilter(System.IAsyncResult result) {
            // Returns the create result or rethrows the failure.
            return base.Channel.EndCreatePaymentProviderIPFilter(result);
        }

        /// <summary>
        /// Unpacks four values: index 0 credentials, 1 provider int, 2 address string, 3 note
        /// string. Indexes 2 and 3 are both strings, so swapping them in the packing array would
        /// not fail here.
        /// </summary>
        private System.IAsyncResult OnBeginCreatePaymentProviderIPFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskUserCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            int taskPaymentProvider = ((int)(inValues[1]));
            string taskIpAddress = ((string)(inValues[2]));
            string taskNote = ((string)(inValues[3]));
            return this.BeginCreatePaymentProviderIPFilter(taskUserCredentials, taskPaymentProvider, taskIpAddress, taskNote, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the create result as Results[0] for the completed event.
        /// </summary>
        private object[] OnEndCreatePaymentProviderIPFilter(System.IAsyncResult result) {
            MelveTor.WebDataService.CreatePaymentProviderIPFilterResult retVal = this.EndCreatePaymentProviderIPFilter(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CreatePaymentProviderIPFilterCompleted, carrying Error when the create failed.
        /// </summary>
        private void OnCreatePaymentProviderIPFilterCompleted(object state) {
            if ((this.CreatePaymentProviderIPFilterCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreatePaymentProviderIPFilterCompleted(this, new CreatePaymentProviderIPFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreatePaymentProviderIPFilterAsync(UserCredentials userCredentials, int paymentProvider, string ipAddress, string note) {
            // Forwards with a null userState.
            this.CreatePaymentProviderIPFilterAsync(userCredentials, paymentProvider, ipAddress, note, null);
        }
        
        /// <remarks/>
        public void CreatePaymentProviderIPFilterAsync(UserCredentials userCredentials, int paymentProvider, string ipAddress, string note, object userState) {
            // Caches the create-filter delegates on first use.
            if ((this.onBeginCreatePaymentProviderIPFilterDelegate == null)) {
                this.onBeginCreatePaymentProviderIPFilterDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginCreatePaymentProviderIPFilter);
            }
            if ((this.onEndCreatePaymentProviderIPFilterDelegate == null)) {
                this.onEndCreatePaymentProviderIPFilterDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndCreatePaymentProviderIPFilter);
            }
            if ((this.onCreatePaymentProviderIPFilterCompletedDelegate == null)) {
                this.onCreatePaymentProviderIPFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreatePaymentProviderIPFilterCompleted);
            }
            // The order credentials, provider, address, note must match the indexes read in
            // OnBeginCreatePaymentProviderIPFilter.
            base.InvokeAsync(this.onBeginCreatePaymentProviderIPFilterDelegate, new object[] {
                        userCredentials,
                        paymentProvider,
                        ipAddress,
                        note}, this.onEndCreatePaymentProviderIPFilterDelegate, this.onCreatePaymentProviderIPFilterCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public DeletePaymentProviderIPFilterResult DeletePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId) {
            // Deletes a filter by the int passed as paymentProviderId; no existence check happens
            // before the call.
            return base.Channel.DeletePaymentProviderIPFilter(userCredentials, paymentProviderId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeletePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId, System.AsyncCallback callback, object asyncState) {
            // Begin half of the delete call.
            return base.Channel.BeginDeletePaymentProviderIPFilter(userCredentials, paymentProviderId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeletePaymentProviderIPFilterResult EndDeletePaymentProviderIPFilter(System.IAsyncResult result) {
            // Returns the delete result or rethrows the failure of the matching Begin call.
            return base.Channel.EndDeletePaymentProviderIPFilter(result);
        }

        /// <summary>
        /// Index 0 credentials, index 1 the id being deleted, as packed by
        /// DeletePaymentProviderIPFilterAsync.
        /// </summary>
        private System.IAsyncResult OnBeginDeletePaymentProviderIPFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskUserCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            int taskPaymentProviderId = ((int)(inValues[1]));
            return this.BeginDeletePaymentProviderIPFilter(taskUserCredentials, taskPaymentProviderId, callback, asyncState);
        }
        
        /// <summary>
        /// The delete result becomes Results[0].
        /// </summary>
        private object[] OnEndDeletePaymentProviderIPFilter(System.IAsyncResult result) {
            MelveTor.WebDataService.DeletePaymentProviderIPFilterResult retVal = this.EndDeletePaymentProviderIPFilter(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeletePaymentProviderIPFilterCompleted when a handler is attached; otherwise the
        /// outcome is dropped.
        /// </summary>
        private void OnDeletePaymentProviderIPFilterCompleted(object state) {
            if ((this.DeletePaymentProviderIPFilterCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeletePaymentProviderIPFilterCompleted(this, new DeletePaymentProviderIPFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeletePaymentProviderIPFilterAsync(UserCredentials userCredentials, int paymentProviderId) {
            // Forwards with a null userState.
            this.DeletePaymentProviderIPFilterAsync(userCredentials, paymentProviderId, null);
        }
        
        /// <remarks/>
        public void DeletePaymentProviderIPFilterAsync(UserCredentials userCredentials, int paymentProviderId, object userState) {
            // Lazily creates the delete-filter delegates.
            if ((this.onBeginDeletePaymentProviderIPFilterDelegate == null)) {
                this.onBeginDeletePaymentProviderIPFilterDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginDeletePaymentProviderIPFilter);
            }
            if ((this.onEndDeletePaymentProviderIPFilterDelegate == null)) {
                this.onEndDeletePaymentProviderIPFilterDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndDeletePaymentProviderIPFilter);
            }
            if ((this.onDeletePaymentProviderIPFilterCompletedDelegate == null)) {
                this.onDeletePaymentProviderIPFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeletePaymentProviderIPFilterCompleted);
            }
            // Credentials then id, matching OnBeginDeletePaymentProviderIPFilter.
            base.InvokeAsync(this.onBeginDeletePaymentProviderIPFilterDelegate, new object[] {
                        userCredentials,
                        paymentProviderId}, this.onEndDeletePaymentProviderIPFilterDelegate, this.onDeletePaymentProviderIPFilterCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public UpdatePaymentProviderIPFilterResult UpdatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId, int paymentProvider, string ipAddress, string note) {
            // Updates an existing filter: paymentProviderId selects the entry and paymentProvider
            // is the new provider value, so the two ints must not be confused.
            return base.Channel.UpdatePaymentProviderIPFilter(userCredentials, paymentProviderId, paymentProvider, ipAddress, note);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdatePaymentProviderIPFilter(UserCredentials userCredentials, int paymentProviderId, int paymentProvider, string ipAddress, string note, System.AsyncCallback callback, object asyncState) {
            // Begin half of the update call.
            return base.Channel.BeginUpdatePaymentProviderIPFilter(userCredentials, paymentProviderId, paymentProvider, ipAddress, note, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UpdatePaymentProviderIPFilterResult EndUpdatePaymentProviderIPFilter(System.IAsyncResult result) {
            // Returns the update result or rethrows.
            return base.Channel.EndUpdatePaymentProviderIPFilter(result);
        }

        /// <summary>
        /// Reads five values: 0 credentials, 1 entry id, 2 provider, 3 address, 4 note. Indexes 1
        /// and 2 are both ints, so reversing them in the packing array would update the wrong entry
        /// without any cast failing.
        /// </summary>
        private System.IAsyncResult OnBeginUpdatePaymentProviderIPFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskUserCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            int taskPaymentProviderId = ((int)(inValues[1]));
            int taskPaymentProvider = ((int)(inValues[2]));
            string taskIpAddress = ((string)(inValues[3]));
            string taskNote = ((string)(inValues[4]));
            return this.BeginUpdatePaymentProviderIPFilter(taskUserCredentials, taskPaymentProviderId, taskPaymentProvider, taskIpAddress, taskNote, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the update result as Results[0].
        /// </summary>
        private object[] OnEndUpdatePaymentProviderIPFilter(System.IAsyncResult result) {
            MelveTor.WebDataService.UpdatePaymentProviderIPFilterResult retVal = this.EndUpdatePaymentProviderIPFilter(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdatePaymentProviderIPFilterCompleted with the copied base fields.
        /// </summary>
        private void OnUpdatePaymentProviderIPFilterCompleted(object state) {
            if ((this.UpdatePaymentProviderIPFilterCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePaymentProviderIPFilterCompleted(this, new UpdatePaymentProviderIPFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdatePaymentProviderIPFilterAsync(UserCredentials userCredentials, int paymentProviderId, int paymentProvider, string ipAddress, string note) {
            // Forwards with a null userState.
            this.UpdatePaymentProviderIPFilterAsync(userCredentials, paymentProviderId, paymentProvider, ipAddress, note, null);
        }
        
        /// <remarks/>
        public void UpdatePaymentProviderIPFilterAsync(UserCredentials userCredentials, int paymentProviderId, int paymentProvider, string ipAddress, string note, object userState) {
            // Caches the update-filter delegates on first use.
            if ((this.onBeginUpdatePaymentProviderIPFilterDelegate == null)) {
                this.onBeginUpdatePaymentProviderIPFilterDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginUpdatePaymentProviderIPFilter);
            }
            if ((this.onEndUpdatePaymentProviderIPFilterDelegate == null)) {
                this.onEndUpdatePaymentProviderIPFilterDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndUpdatePaymentProviderIPFilter);
            }
            if ((this.onUpdatePaymentProviderIPFilterCompletedDelegate == null)) {
                this.onUpdatePaymentProviderIPFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePaymentProviderIPFilterCompleted);
            }
            // Packing order must match the five indexes in OnBeginUpdatePaymentProviderIPFilter.
            base.InvokeAsync(this.onBeginUpdatePaymentProviderIPFilterDelegate, new object[] {
                        userCredentials,
                        paymentProviderId,
                        paymentProvider,
                        ipAddress,
                        note}, this.onEndUpdatePaymentProviderIPFilterDelegate, this.onUpdatePaymentProviderIPFilterCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetPageOfPaymentProviderIPFiltersResult GetPageOfPaymentProviderIPFilters(UserCredentials userCredentials, int pageSize, int currentPage, System.Nullable<int> paymentProvider) {
            // Requests one page of filters; a null paymentProvider is sent to the service as null,
            // and how it is treated there is up to the service. Page size and page number are
            // passed as given, unchecked.
            return base.Channel.GetPageOfPaymentProviderIPFilters(userCredentials, pageSize, currentPage, paymentProvider);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPageOfPaymentProviderIPFilters(UserCredentials userCredentials, int pageSize, int currentPage, System.Nullable<int> paymentProvider, System.AsyncCallback callback, object asyncState) {
            // Begin half of the paging call.
            return base.Channel.BeginGetPageOfPaymentProviderIPFilters(userCredentials, pageSize, currentPage, paymentProvider, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetPageOfPaymentProviderIPFiltersResult EndGetPageOfPaymentProviderIPFilters(System.IAsyncResult result) {
            // Returns the page result or rethrows.
            return base.Channel.EndGetPageOfPaymentProviderIPFilters(result);
        }

        /// <summary>
        /// Index 0 credentials, 1 page size, 2 current page, 3 optional provider.
        /// </summary>
        private System.IAsyncResult OnBeginGetPageOfPaymentProviderIPFilters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials taskUserCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            int taskPageSize = ((int)(inValues[1]));
            int taskCurrentPage = ((int)(inValues[2]));
            // Unboxing works both ways: a boxed int? holding 3 arrives as a boxed int and casts
            // back to 3, while a null int? boxes to null and casts back to null, so the optional
            // filter survives the round trip through the object array.
            System.Nullable<int> taskPaymentProvider = ((System.Nullable<int>)(inValues[3]));
            return this.BeginGetPageOfPaymentProviderIPFilters(taskUserCredentials, taskPageSize, taskCurrentPage, taskPaymentProvider, callback, asyncState);
        }
        
        /// <summary>
        /// The page result becomes Results[0].
        /// </summary>
        private object[] OnEndGetPageOfPaymentProviderIPFilters(System.IAsyncResult result) {
            MelveTor.WebDataService.GetPageOfPaymentProviderIPFiltersResult retVal = this.EndGetPageOfPaymentProviderIPFilters(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetPageOfPaymentProviderIPFiltersCompleted when a handler is attached.
        /// </summary>
        private void OnGetPageOfPaymentProviderIPFiltersCompleted(object state) {
            if ((this.GetPageOfPaymentProviderIPFiltersCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageOfPaymentProviderIPFiltersCompleted(this, new GetPageOfPaymentProviderIPFiltersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPageOfPaymentProviderIPFiltersAsync(UserCredentials userCredentials, int pageSize, int currentPage, System.Nullable<int> paymentProvider) {
            // Forwards with a null userState.
            this.GetPageOfPaymentProviderIPFiltersAsync(userCredentials, pageSize, currentPage, paymentProvider, null);
        }
        
        /// <remarks/>
        public void GetPageOfPaymentProviderIPFiltersAsync(UserCredentials userCredentials, int pageSize, int currentPage, System.Nullable<int> paymentProvider, object userState) {
            // Lazily creates the paging delegates.
            if ((this.onBeginGetPageOfPaymentProviderIPFiltersDelegate == null)) {
                this.onBeginGetPageOfPaymentProviderIPFiltersDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGetPageOfPaymentProviderIPFilters);
            }
            if ((this.onEndGetPageOfPaymentProviderIPFiltersDelegate == null)) {
                this.onEndGetPageOfPaymentProviderIPFiltersDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGetPageOfPaymentProviderIPFilters);
            }
            if ((this.onGetPageOfPaymentProviderIPFiltersCompletedDelegate == null)) {
                this.onGetPageOfPaymentProviderIPFiltersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageOfPaymentProviderIPFiltersCompleted);
            }
            // Order credentials, page size, current page, provider must match
            // OnBeginGetPageOfPaymentProviderIPFilters; pageSize and currentPage are both ints and
            // would not be caught if swapped.
            base.InvokeAsync(this.onBeginGetPageOfPaymentProviderIPFiltersDelegate, new object[] {
                        userCredentials,
                        pageSize,
                        currentPage,
                        paymentProvider}, this.onEndGetPageOfPaymentProviderIPFiltersDelegate, this.onGetPageOfPaymentProviderIPFiltersCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public PaymentProcessorUnitIndexResult GetUnitIndexForPaymentProcessor() {
            // Takes no credentials or arguments, unlike the other operations here.
            return base.Channel.GetUnitIndexForPaymentProcessor();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnitIndexForPaymentProcessor(System.AsyncCallback callback, object asyncState) {
            // Begin half of the unit-index call, with only the callback and state.
            return base.Channel.BeginGetUnitIndexForPaymentProcessor(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PaymentProcessorUnitIndexResult EndGetUnitIndexForPaymentProcessor(System.IAsyncResult result) {
            // Returns the unit-index result or rethrows.
            return base.Channel.EndGetUnitIndexForPaymentProcessor(result);
        }

        /// <summary>
        /// The operation has no service parameters, so only the callback and state are passed on to
        /// the Begin call.
        /// </summary>
        private System.IAsyncResult OnBeginGetUnitIndexForPaymentProcessor(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetUnitIndexForPaymentProcessor(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the unit-index result as Results[0].
        /// </summary>
        private object[] OnEndGetUnitIndexForPaymentProcessor(System.IAsyncResult result) {
            MelveTor.WebDataService.PaymentProcessorUnitIndexResult retVal = this.EndGetUnitIndexForPaymentProcessor(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUnitIndexForPaymentProcessorCompleted with the typed args when a handler is
        /// attached.
        /// </summary>
        private void OnGetUnitIndexForPaymentProcessorCompleted(object state) {
            if ((this.GetUnitIndexForPaymentProcessorCompleted != null)) {
                System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUnitIndexForPaymentProcessorCompleted(this, new GetUnitIndexForPaymentProcessorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUnitIndexForPaymentProcessorAsync() {
            // Starts the unit-index request with a null userState through the overload that takes
            // one.
            this.GetUnitIndexForPaymentProcessorAsync(null);
        }
    }
}
