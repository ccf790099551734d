/*
 * Wraps each remote operation of IWebDataService in three calling styles on one client object. The
 * blocking method forwards straight to base.Channel, and the Begin/End pair forwards the same call
 * in the IAsyncResult pattern. The event-based Async method packs its arguments into an object[]
 * and hands it to InvokeAsync with three delegates. InvokeAsync calls OnBeginX, which unpacks the
 * array by position and calls BeginX; later it calls OnEndX, which calls EndX and packs the
 * results into a new array; finally it posts OnXCompleted, which raises XCompleted. The only state
 * these methods share is the cached delegate fields, one set of three per operation.
 */
namespace MelveTor.WebDataService {
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {
        
        /// <remarks/>
        public void AddUnitLicenseKeyAsync(int unitId, string unitName, string county, string state, int unitType, object userState) {
            // Each of the three delegate fields is created only when it is still null and is then
            // kept on this client instance, so later AddUnitLicenseKeyAsync calls reuse the same
            // delegate objects. The three checks are independent, so a field that is already set
            // is left as it is.
            if ((this.onBeginAddUnitLicenseKeyDelegate == null)) {
                this.onBeginAddUnitLicenseKeyDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginAddUnitLicenseKey);
            }
            if ((this.onEndAddUnitLicenseKeyDelegate == null)) {
                this.onEndAddUnitLicenseKeyDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndAddUnitLicenseKey);
            }
            if ((this.onAddUnitLicenseKeyCompletedDelegate == null)) {
                this.onAddUnitLicenseKeyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUnitLicenseKeyCompleted);
            }
            // InvokeAsync passes this array unchanged to the begin delegate as its inValues, so
            // each value's position is what the receiver reads it by: unitId at 0, unitName at 1,
            // county at 2, state at 3 and unitType at 4. userState is not in the array;
            // InvokeAsync carries it separately to the completed event's UserState.
            this.InvokeAsync(this.onBeginAddUnitLicenseKeyDelegate, new object[] {
                        unitId,
                        unitName,
                        county,
                        state,
                        unitType}, this.onEndAddUnitLicenseKeyDelegate, this.onAddUnitLicenseKeyCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream ExecuteApplicationCommand(MelveTor.WebDataService.UserCredentials credentials, int applicationType, int functionId, byte[] inputData) {
            // Blocks the calling thread until the service replies or the channel throws. The
            // Stream comes straight from the channel, and nothing here reads, buffers or closes
            // it, so that is left to the caller.
            return base.Channel.ExecuteApplicationCommand(credentials, applicationType, functionId, inputData);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExecuteApplicationCommand(MelveTor.WebDataService.UserCredentials credentials, int applicationType, int functionId, byte[] inputData, System.AsyncCallback callback, object asyncState) {
            // Returns at once; the channel invokes callback when the call finishes, and asyncState
            // can be read back from the returned IAsyncResult's AsyncState. The same four inputs
            // as the blocking overload are sent.
            return base.Channel.BeginExecuteApplicationCommand(credentials, applicationType, functionId, inputData, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndExecuteApplicationCommand(System.IAsyncResult result) {
            // Takes the IAsyncResult from BeginExecuteApplicationCommand. If the call has not
            // finished it blocks, and if the call failed the fault or communication error is
            // thrown here rather than returned.
            return base.Channel.EndExecuteApplicationCommand(result);
        }
        
        /// <summary>
        /// Bridges InvokeAsync to BeginExecuteApplicationCommand by turning the untyped array built
        /// in ExecuteApplicationCommandAsync back into typed arguments.
        /// </summary>
        private System.IAsyncResult OnBeginExecuteApplicationCommand(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The casts follow the array order credentials, applicationType, functionId,
            // inputData. A value of the wrong type throws InvalidCastException, and a null at
            // index 1 or 2 throws NullReferenceException when it is unboxed to int. A null
            // credentials or inputData passes through as null.
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            int applicationType = ((int)(inValues[1]));
            int functionId = ((int)(inValues[2]));
            byte[] inputData = ((byte[])(inValues[3]));
            return this.BeginExecuteApplicationCommand(credentials, applicationType, functionId, inputData, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single return value in a one-element array so that InvokeAsync can store it as
        /// e.Results, with the Stream at index 0. If EndExecuteApplicationCommand throws,
        /// InvokeAsync reports the exception through e.Error instead of as results.
        /// </summary>
        private object[] OnEndExecuteApplicationCommand(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndExecuteApplicationCommand(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when the
        /// operation started. Under a UI context, handlers of ExecuteApplicationCommandCompleted
        /// therefore run on that UI thread.
        /// </summary>
        private void OnExecuteApplicationCommandCompleted(object state) {
            // With no subscriber the completion is dropped silently, including any error carried
            // in the state.
            if ((this.ExecuteApplicationCommandCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs built by InvokeAsync. Its Results,
                // Error, Cancelled and UserState are copied as they are into the
                // operation-specific args type.
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.ExecuteApplicationCommandCompleted(this, new ExecuteApplicationCommandCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ExecuteApplicationCommandAsync(MelveTor.WebDataService.UserCredentials credentials, int applicationType, int functionId, byte[] inputData) {
            // Forwards with a null userState. Callers that run several ExecuteApplicationCommand
            // calls at once need the userState overload to tell their completions apart.
            this.ExecuteApplicationCommandAsync(credentials, applicationType, functionId, inputData, null);
        }
        
        /// <remarks/>
        public void ExecuteApplicationCommandAsync(MelveTor.WebDataService.UserCredentials credentials, int applicationType, int functionId, byte[] inputData, object userState) {
            // Lazily creates and caches the begin, end and completed delegates on this instance;
            // later calls find the fields set and skip the allocations.
            if ((this.onBeginExecuteApplicationCommandDelegate == null)) {
                this.onBeginExecuteApplicationCommandDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginExecuteApplicationCommand);
            }
            if ((this.onEndExecuteApplicationCommandDelegate == null)) {
                this.onEndExecuteApplicationCommandDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndExecuteApplicationCommand);
            }
            if ((this.onExecuteApplicationCommandCompletedDelegate == null)) {
                this.onExecuteApplicationCommandCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExecuteApplicationCommandCompleted);
            }
            // Array order credentials 0, applicationType 1, functionId 2, inputData 3 is the order
            // the casts in OnBeginExecuteApplicationCommand expect. Swapping applicationType and
            // functionId here would not fail, because both are int, but would send the values in
            // each other's place.
            this.InvokeAsync(this.onBeginExecuteApplicationCommandDelegate, new object[] {
                        credentials,
                        applicationType,
                        functionId,
                        inputData}, this.onEndExecuteApplicationCommandDelegate, this.onExecuteApplicationCommandCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool GetReportStatusGUID(out System.Guid guid, out string errorMessage) {
            // Blocks until the reply arrives, then fills guid and errorMessage from the reply
            // alongside the bool return value. The request carries no input parameters.
            return base.Channel.GetReportStatusGUID(out guid, out errorMessage);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReportStatusGUID(System.AsyncCallback callback, object asyncState) {
            // Only the callback and state are passed, because the operation takes no inputs; both
            // out values are delivered later by EndGetReportStatusGUID.
            return base.Channel.BeginGetReportStatusGUID(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetReportStatusGUID(out System.Guid guid, out string errorMessage, System.IAsyncResult result) {
            // In this End signature the out parameters come before the IAsyncResult. They are
            // assigned from the completed reply, and an exception is thrown instead if the call
            // failed.
            return base.Channel.EndGetReportStatusGUID(out guid, out errorMessage, result);
        }
        
        /// <summary>
        /// inValues is ignored here, which matters because GetReportStatusGUIDAsync passes null for
        /// it, so indexing it would throw.
        /// </summary>
        private System.IAsyncResult OnBeginGetReportStatusGUID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetReportStatusGUID(callback, asyncState);
        }
        
        private object[] OnEndGetReportStatusGUID(System.IAsyncResult result) {
            // The locals start as default values, Guid.Empty and null, and EndGetReportStatusGUID
            // overwrites both through its out parameters.
            System.Guid guid = this.GetDefaultValueForInitialization<System.Guid>();
            string errorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndGetReportStatusGUID(out guid, out errorMessage, result);
            // Outputs go first and the return value last: guid at index 0, errorMessage at 1 and
            // the bool at 2. Any reader of e.Results depends on these positions.
            return new object[] {
                    guid,
                    errorMessage,
                    retVal};
        }
        
        /// <summary>
        /// Raised on the captured synchronization context, and only when
        /// GetReportStatusGUIDCompleted has at least one subscriber; otherwise the results and any
        /// error are discarded.
        /// </summary>
        private void OnGetReportStatusGUIDCompleted(object state) {
            if ((this.GetReportStatusGUIDCompleted != null)) {
                // The InvokeAsyncCompletedEventArgs carries the three-element array built in
                // OnEndGetReportStatusGUID, or null Results together with an Error if the call
                // failed.
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportStatusGUIDCompleted(this, new GetReportStatusGUIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetReportStatusGUIDAsync() {
            // Starts the call with a null userState.
            this.GetReportStatusGUIDAsync(null);
        }
        
        /// <remarks/>
        public void GetReportStatusGUIDAsync(object userState) {
            // Same lazy caching of the three per-operation delegates as the other Async methods.
            // Here the begin delegate ignores its input array.
            if ((this.onBeginGetReportStatusGUIDDelegate == null)) {
                this.onBeginGetReportStatusGUIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetReportStatusGUID);
            }
            if ((this.onEndGetReportStatusGUIDDelegate == null)) {
                this.onEndGetReportStatusGUIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetReportStatusGUID);
            }
            if ((this.onGetReportStatusGUIDCompletedDelegate == null)) {
                this.onGetReportStatusGUIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportStatusGUIDCompleted);
            }
            // null is passed as the input array because there are no arguments to carry;
            // OnBeginGetReportStatusGUID never reads it.
            this.InvokeAsync(this.onBeginGetReportStatusGUIDDelegate, null, this.onEndGetReportStatusGUIDDelegate, this.onGetReportStatusGUIDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string UpdateReportStatusGUID(System.IO.Stream reportData) {
            // Sends reportData as the request and blocks until the service returns a string. The
            // stream is handed to the channel as it is, and its position and lifetime stay the
            // caller's concern.
            return base.Channel.UpdateReportStatusGUID(reportData);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateReportStatusGUID(System.IO.Stream reportData, System.AsyncCallback callback, object asyncState) {
            // Starts sending reportData without waiting. The caller should keep the stream usable
            // until the call completes, since the channel reads it as part of the request.
            return base.Channel.BeginUpdateReportStatusGUID(reportData, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndUpdateReportStatusGUID(System.IAsyncResult result) {
            // Returns the string result of the operation started by BeginUpdateReportStatusGUID,
            // or throws the failure that ended it.
            return base.Channel.EndUpdateReportStatusGUID(result);
        }
        
        /// <summary>
        /// Unpacks the one-element array from UpdateReportStatusGUIDAsync.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateReportStatusGUID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A reference cast, so a null at index 0 passes through as null and a non-Stream
            // object throws InvalidCastException.
            System.IO.Stream reportData = ((System.IO.Stream)(inValues[0]));
            return this.BeginUpdateReportStatusGUID(reportData, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string at index 0 of the results array.
        /// </summary>
        private object[] OnEndUpdateReportStatusGUID(System.IAsyncResult result) {
            string retVal = this.EndUpdateReportStatusGUID(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdateReportStatusGUIDCompleted on the captured context when there are
        /// subscribers, copying all four parts of the InvokeAsync result.
        /// </summary>
        private void OnUpdateReportStatusGUIDCompleted(object state) {
            if ((this.UpdateReportStatusGUIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateReportStatusGUIDCompleted(this, new UpdateReportStatusGUIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateReportStatusGUIDAsync(System.IO.Stream reportData) {
            // Forwards with a null userState.
            this.UpdateReportStatusGUIDAsync(reportData, null);
        }
        
        /// <remarks/>
        public void UpdateReportStatusGUIDAsync(System.IO.Stream reportData, object userState) {
            // The three delegate fields for this operation are created on first use and reused
            // afterwards.
            if ((this.onBeginUpdateReportStatusGUIDDelegate == null)) {
                this.onBeginUpdateReportStatusGUIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginUpdateReportStatusGUID);
            }
            if ((this.onEndUpdateReportStatusGUIDDelegate == null)) {
                this.onEndUpdateReportStatusGUIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndUpdateReportStatusGUID);
            }
            if ((this.onUpdateReportStatusGUIDCompletedDelegate == null)) {
                this.onUpdateReportStatusGUIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateReportStatusGUIDCompleted);
            }
            // reportData is the only input, so it sits alone at index 0.
            this.InvokeAsync(this.onBeginUpdateReportStatusGUIDDelegate, new object[] {
                        reportData}, this.onEndUpdateReportStatusGUIDDelegate, this.onUpdateReportStatusGUIDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool UpdateBidderApplicationStatus(out string errorMessage, MelveTor.WebDataService.UserCredentials credentials, string state, string countyName, string unitName, string isLogin, int status, string statusReason) {
            // The out parameter errorMessage comes first in the blocking signature, but it is not
            // sent; the service fills it in along with the bool result.
            return base.Channel.UpdateBidderApplicationStatus(out errorMessage, credentials, state, countyName, unitName, isLogin, status, statusReason);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateBidderApplicationStatus(MelveTor.WebDataService.UserCredentials credentials, string state, string countyName, string unitName, string isLogin, int status, string statusReason, System.AsyncCallback callback, object asyncState) {
            // The Begin form drops errorMessage entirely and sends only the seven inputs;
            // errorMessage comes back only through EndUpdateBidderApplicationStatus.
            return base.Channel.BeginUpdateBidderApplicationStatus(credentials, state, countyName, unitName, isLogin, status, statusReason, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndUpdateBidderApplicationStatus(out string errorMessage, System.IAsyncResult result) {
            // Fills errorMessage from the completed reply and returns the bool. If the call failed
            // it throws instead, and errorMessage is not returned.
            return base.Channel.EndUpdateBidderApplicationStatus(out errorMessage, result);
        }
        
        /// <summary>
        /// Restores the seven typed arguments from the array built in
        /// UpdateBidderApplicationStatusAsync, in the same order as the Begin parameters.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateBidderApplicationStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Indices 0 to 6 are credentials, state, countyName, unitName, isLogin, status and
            // statusReason. Only index 5 is a value type, so only a null there throws when
            // unboxed; nulls elsewhere pass through.
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            string state = ((string)(inValues[1]));
            string countyName = ((string)(inValues[2]));
            string unitName = ((string)(inValues[3]));
            // isLogin is typed string, not bool, and is passed through without any check or
            // conversion.
            string isLogin = ((string)(inValues[4]));
            int status = ((int)(inValues[5]));
            string statusReason = ((string)(inValues[6]));
            return this.BeginUpdateBidderApplicationStatus(credentials, state, countyName, unitName, isLogin, status, statusReason, callback, asyncState);
        }
        
        private object[] OnEndUpdateBidderApplicationStatus(System.IAsyncResult result) {
            // errorMessage starts as null and is overwritten by the out parameter of
            // EndUpdateBidderApplicationStatus.
            string errorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndUpdateBidderApplicationStatus(out errorMessage, result);
            // Result layout: errorMessage at index 0 and the bool return value at index 1, the out
            // value before the return as in OnEndGetReportStatusGUID.
            return new object[] {
                    errorMessage,
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdateBidderApplicationStatusCompleted on the captured context when there are
        /// subscribers; its args hold the two-element results or the error.
        /// </summary>
        private void OnUpdateBidderApplicationStatusCompleted(object state) {
            if ((this.UpdateBidderApplicationStatusCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateBidderApplicationStatusCompleted(this, new UpdateBidderApplicationStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateBidderApplicationStatusAsync(MelveTor.WebDataService.UserCredentials credentials, string state, string countyName, string unitName, string isLogin, int status, string statusReason) {
            // Forwards all seven inputs with a null userState.
            this.UpdateBidderApplicationStatusAsync(credentials, state, countyName, unitName, isLogin, status, statusReason, null);
        }
        
        /// <remarks/>
        public void UpdateBidderApplicationStatusAsync(MelveTor.WebDataService.UserCredentials credentials, string state, string countyName, string unitName, string isLogin, int status, string statusReason, object userState) {
            // Lazily creates and caches the begin, end and completed delegates for this operation.
            if ((this.onBeginUpdateBidderApplicationStatusDelegate == null)) {
                this.onBeginUpdateBidderApplicationStatusDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginUpdateBidderApplicationStatus);
            }
            if ((this.onEndUpdateBidderApplicationStatusDelegate == null)) {
                this.onEndUpdateBidderApplicationStatusDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndUpdateBidderApplicationStatus);
            }
            if ((this.onUpdateBidderApplicationStatusCompletedDelegate == null)) {
                this.onUpdateBidderApplicationStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateBidderApplicationStatusCompleted);
            }
            // The seven values are packed in exactly the order that
            // OnBeginUpdateBidderApplicationStatus casts them. Swapping any of the five string
            // arguments would not throw; it would silently send the wrong text in that field.
            this.InvokeAsync(this.onBeginUpdateBidderApplicationStatusDelegate, new object[] {
                        credentials,
                        state,
                        countyName,
                        unitName,
                        isLogin,
                        status,
                        statusReason}, this.onEndUpdateBidderApplicationStatusDelegate, this.onUpdateBidderApplicationStatusCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream GetAnonymousAccountForUnit(MelveTor.WebDataService.UserCredentials credentials, long unitId) {
            // unitId is a long here, while AddUnitLicenseKeyAsync takes an int unitId; the value
            // is sent without conversion.
            return base.Channel.GetAnonymousAccountForUnit(credentials, unitId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAnonymousAccountForUnit(MelveTor.WebDataService.UserCredentials credentials, long unitId, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking; the callback and asyncState follow the usual
            // IAsyncResult rules.
            return base.Channel.BeginGetAnonymousAccountForUnit(credentials, unitId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetAnonymousAccountForUnit(System.IAsyncResult result) {
            // Returns the Stream from the finished call, or throws the failure that ended it.
            return base.Channel.EndGetAnonymousAccountForUnit(result);
        }
        
        /// <summary>
        /// Unpacks the two-element array built in GetAnonymousAccountForUnitAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAnonymousAccountForUnit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // The unbox must name the exact boxed type. The Async method's parameter is long, so
            // the boxed value is long; a boxed int at this index would throw InvalidCastException
            // even though int converts to long.
            long unitId = ((long)(inValues[1]));
            return this.BeginGetAnonymousAccountForUnit(credentials, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned Stream at index 0 of the results.
        /// </summary>
        private object[] OnEndGetAnonymousAccountForUnit(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetAnonymousAccountForUnit(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAnonymousAccountForUnitCompleted through the captured context, but only when a
        /// handler is attached.
        /// </summary>
        private void OnGetAnonymousAccountForUnitCompleted(object state) {
            if ((this.GetAnonymousAccountForUnitCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAnonymousAccountForUnitCompleted(this, new GetAnonymousAccountForUnitCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAnonymousAccountForUnitAsync(MelveTor.WebDataService.UserCredentials credentials, long unitId) {
            // Forwards with a null userState.
            this.GetAnonymousAccountForUnitAsync(credentials, unitId, null);
        }
        
        /// <remarks/>
        public void GetAnonymousAccountForUnitAsync(MelveTor.WebDataService.UserCredentials credentials, long unitId, object userState) {
            // First use creates the three delegates; later calls reuse the cached instances.
            if ((this.onBeginGetAnonymousAccountForUnitDelegate == null)) {
                this.onBeginGetAnonymousAccountForUnitDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetAnonymousAccountForUnit);
            }
            if ((this.onEndGetAnonymousAccountForUnitDelegate == null)) {
                this.onEndGetAnonymousAccountForUnitDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetAnonymousAccountForUnit);
            }
            if ((this.onGetAnonymousAccountForUnitCompletedDelegate == null)) {
                this.onGetAnonymousAccountForUnitCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAnonymousAccountForUnitCompleted);
            }
            // credentials at index 0 and the long unitId at index 1, as the casts in
            // OnBeginGetAnonymousAccountForUnit expect.
            this.InvokeAsync(this.onBeginGetAnonymousAccountForUnitDelegate, new object[] {
                        credentials,
                        unitId}, this.onEndGetAnonymousAccountForUnitDelegate, this.onGetAnonymousAccountForUnitCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream GetUserOrGroupSecurity(MelveTor.WebDataService.UserCredentials credentials, bool isUser, int userOrGroupId) {
            // credentials, isUser and userOrGroupId are sent as given, and the reply Stream is
            // returned to the caller unread.
            return base.Channel.GetUserOrGroupSecurity(credentials, isUser, userOrGroupId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserOrGroupSecurity(MelveTor.WebDataService.UserCredentials credentials, bool isUser, int userOrGroupId, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking the caller.
            return base.Channel.BeginGetUserOrGroupSecurity(credentials, isUser, userOrGroupId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetUserOrGroupSecurity(System.IAsyncResult result) {
            // Ends the call started by BeginGetUserOrGroupSecurity, returning its Stream or
            // throwing its failure.
            return base.Channel.EndGetUserOrGroupSecurity(result);
        }
        
        /// <summary>
        /// Restores the three typed arguments from the array built in GetUserOrGroupSecurityAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserOrGroupSecurity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // The indices 1 and 2 are both value types, so a null or a wrongly typed value at
            // either one throws here before any request is sent.
            bool isUser = ((bool)(inValues[1]));
            int userOrGroupId = ((int)(inValues[2]));
            return this.BeginGetUserOrGroupSecurity(credentials, isUser, userOrGroupId, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the Stream at index 0.
        /// </summary>
        private object[] OnEndGetUserOrGroupSecurity(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetUserOrGroupSecurity(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the captured synchronization context only when GetUserOrGroupSecurityCompleted
        /// has subscribers.
        /// </summary>
        private void OnGetUserOrGroupSecurityCompleted(object state) {
            if ((this.GetUserOrGroupSecurityCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserOrGroupSecurityCompleted(this, new GetUserOrGroupSecurityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserOrGroupSecurityAsync(MelveTor.WebDataService.UserCredentials credentials, bool isUser, int userOrGroupId) {
            // Forwards with a null userState.
            this.GetUserOrGroupSecurityAsync(credentials, isUser, userOrGroupId, null);
        }
        
        /// <remarks/>
        public void GetUserOrGroupSecurityAsync(MelveTor.WebDataService.UserCredentials credentials, bool isUser, int userOrGroupId, object userState) {
            // Caches the three delegates on the instance, creating each only while its field is
            // null.
            if ((this.onBeginGetUserOrGroupSecurityDelegate == null)) {
                this.onBeginGetUserOrGroupSecurityDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetUserOrGroupSecurity);
            }
            if ((this.onEndGetUserOrGroupSecurityDelegate == null)) {
                this.onEndGetUserOrGroupSecurityDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetUserOrGroupSecurity);
            }
            if ((this.onGetUserOrGroupSecurityCompletedDelegate == null)) {
                this.onGetUserOrGroupSecurityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserOrGroupSecurityCompleted);
            }
            // Order credentials 0, isUser 1, userOrGroupId 2 matches the casts in
            // OnBeginGetUserOrGroupSecurity.
            this.InvokeAsync(this.onBeginGetUserOrGroupSecurityDelegate, new object[] {
                        credentials,
                        isUser,
                        userOrGroupId}, this.onEndGetUserOrGroupSecurityDelegate, this.onGetUserOrGroupSecurityCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream SaveDataSetWithSecurity(MelveTor.WebDataService.UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, bool isUser, int userOrGroupId, System.Data.DataSet securityDataSet, System.Data.DataSet auditRecord) {
            // Sends three DataSet objects and the table-name array in one request and blocks until
            // the reply Stream arrives. None of the inputs is checked or changed on this side.
            return base.Channel.SaveDataSetWithSecurity(credentials, dataSet, tablesToSave, isUser, userOrGroupId, securityDataSet, auditRecord);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveDataSetWithSecurity(MelveTor.WebDataService.UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, bool isUser, int userOrGroupId, System.Data.DataSet securityDataSet, System.Data.DataSet auditRecord, System.AsyncCallback callback, object asyncState) {
            // Starts the same seven-argument request without blocking; all the DataSets are sent
            // as part of this one call.
            return base.Channel.BeginSaveDataSetWithSecurity(credentials, dataSet, tablesToSave, isUser, userOrGroupId, securityDataSet, auditRecord, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSaveDataSetWithSecurity(System.IAsyncResult result) {
            // Returns the reply Stream of the finished save, or throws the failure that ended it.
            return base.Channel.EndSaveDataSetWithSecurity(result);
        }
        
        /// <summary>
        /// Unpacks the seven-element array from SaveDataSetWithSecurityAsync into the Begin
        /// parameter order.
        /// </summary>
        private System.IAsyncResult OnBeginSaveDataSetWithSecurity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // Indices 1, 5 and 6 are all DataSet, so reordering them would raise no cast error and
            // would send the data, security and audit sets in the wrong places.
            System.Data.DataSet dataSet = ((System.Data.DataSet)(inValues[1]));
            string[] tablesToSave = ((string[])(inValues[2]));
            // isUser at 3 and userOrGroupId at 4 are the only value types here; a null at either
            // one throws when unboxed.
            bool isUser = ((bool)(inValues[3]));
            int userOrGroupId = ((int)(inValues[4]));
            System.Data.DataSet securityDataSet = ((System.Data.DataSet)(inValues[5]));
            System.Data.DataSet auditRecord = ((System.Data.DataSet)(inValues[6]));
            return this.BeginSaveDataSetWithSecurity(credentials, dataSet, tablesToSave, isUser, userOrGroupId, securityDataSet, auditRecord, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the Stream at index 0 of the results.
        /// </summary>
        private object[] OnEndSaveDataSetWithSecurity(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSaveDataSetWithSecurity(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SaveDataSetWithSecurityCompleted on the captured context, and only when a handler
        /// is attached.
        /// </summary>
        private void OnSaveDataSetWithSecurityCompleted(object state) {
            if ((this.SaveDataSetWithSecurityCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDataSetWithSecurityCompleted(this, new SaveDataSetWithSecurityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveDataSetWithSecurityAsync(MelveTor.WebDataService.UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, bool isUser, int userOrGroupId, System.Data.DataSet securityDataSet, System.Data.DataSet auditRecord) {
            // Forwards all seven inputs with a null userState.
            this.SaveDataSetWithSecurityAsync(credentials, dataSet, tablesToSave, isUser, userOrGroupId, securityDataSet, auditRecord, null);
        }
        
        /// <remarks/>
        public void SaveDataSetWithSecurityAsync(MelveTor.WebDataService.UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, bool isUser, int userOrGroupId, System.Data.DataSet securityDataSet, System.Data.DataSet auditRecord, object userState) {
            // Lazily creates the three delegates for this operation on first use.
            if ((this.onBeginSaveDataSetWithSecurityDelegate == null)) {
                this.onBeginSaveDataSetWithSecurityDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginSaveDataSetWithSecurity);
            }
            if ((this.onEndSaveDataSetWithSecurityDelegate == null)) {
                this.onEndSaveDataSetWithSecurityDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndSaveDataSetWithSecurity);
            }
            if ((this.onSaveDataSetWithSecurityCompletedDelegate == null)) {
                this.onSaveDataSetWithSecurityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDataSetWithSecurityCompleted);
            }
            // The seven values are packed in the positions OnBeginSaveDataSetWithSecurity reads:
            // credentials 0, dataSet 1, tablesToSave 2, isUser 3, userOrGroupId 4, securityDataSet
            // 5, auditRecord 6.
            this.InvokeAsync(this.onBeginSaveDataSetWithSecurityDelegate, new object[] {
                        credentials,
                        dataSet,
                        tablesToSave,
                        isUser,
                        userOrGroupId,
                        securityDataSet,
                        auditRecord}, this.onEndSaveDataSetWithSecurityDelegate, this.onSaveDataSetWithSecurityCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream GetTelsavelInformation(MelveTor.WebDataService.UserCredentials credentials) {
            // Sends only the credentials and blocks until the reply Stream arrives.
            return base.Channel.GetTelsavelInformation(credentials);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTelsavelInformation(MelveTor.WebDataService.UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking, passing credentials plus the usual callback and
            // state.
            return base.Channel.BeginGetTelsavelInformation(credentials, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetTelsavelInformation(System.IAsyncResult result) {
            // Returns the Stream or throws the failure of the call begun by
            // BeginGetTelsavelInformation.
            return base.Channel.EndGetTelsavelInformation(result);
        }
        
        /// <summary>
        /// Restores credentials from index 0 of the one-element array built in
        /// GetTelsavelInformationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetTelsavelInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            return this.BeginGetTelsavelInformation(credentials, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the Stream at index 0.
        /// </summary>
        private object[] OnEndGetTelsavelInformation(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetTelsavelInformation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetTelsavelInformationCompleted through the captured context when there are
        /// subscribers.
        /// </summary>
        private void OnGetTelsavelInformationCompleted(object state) {
            if ((this.GetTelsavelInformationCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTelsavelInformationCompleted(this, new GetTelsavelInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetTelsavelInformationAsync(MelveTor.WebDataService.UserCredentials credentials) {
            // Forwards with a null userState.
            this.GetTelsavelInformationAsync(credentials, null);
        }
        
        /// <remarks/>
        public void GetTelsavelInformationAsync(MelveTor.WebDataService.UserCredentials credentials, object userState) {
            // The three delegate fields are filled on first use and reused on later calls.
            if ((this.onBeginGetTelsavelInformationDelegate == null)) {
                this.onBeginGetTelsavelInformationDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetTelsavelInformation);
            }
            if ((this.onEndGetTelsavelInformationDelegate == null)) {
                this.onEndGetTelsavelInformationDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetTelsavelInformation);
            }
            if ((this.onGetTelsavelInformationCompletedDelegate == null)) {
                this.onGetTelsavelInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTelsavelInformationCompleted);
            }
            // credentials is the only input, so it sits alone at index 0.
            this.InvokeAsync(this.onBeginGetTelsavelInformationDelegate, new object[] {
                        credentials}, this.onEndGetTelsavelInformationDelegate, this.onGetTelsavelInformationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream TestTelsavelConnection(MelveTor.WebDataService.UserCredentials credentials, string port, string ipAddress) {
            // port and ipAddress are both strings and are sent without parsing or validation.
            return base.Channel.TestTelsavelConnection(credentials, port, ipAddress);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTestTelsavelConnection(MelveTor.WebDataService.UserCredentials credentials, string port, string ipAddress, System.AsyncCallback callback, object asyncState) {
            // Starts the connection test without blocking; its result comes back through
            // EndTestTelsavelConnection.
            return base.Channel.BeginTestTelsavelConnection(credentials, port, ipAddress, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndTestTelsavelConnection(System.IAsyncResult result) {
            // Blocks until the test call completes if needed, then returns its Stream or throws
            // its failure.
            return base.Channel.EndTestTelsavelConnection(result);
        }
        
        /// <summary>
        /// Unpacks credentials, port and ipAddress from indices 0, 1 and 2.
        /// </summary>
        private System.IAsyncResult OnBeginTestTelsavelConnection(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // port and ipAddress are both strings, so a swap in the packing array would not throw
            // here and would send each value in the other's field.
            string port = ((string)(inValues[1]));
            string ipAddress = ((string)(inValues[2]));
            return this.BeginTestTelsavelConnection(credentials, port, ipAddress, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the Stream at index 0.
        /// </summary>
        private object[] OnEndTestTelsavelConnection(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndTestTelsavelConnection(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises TestTelsavelConnectionCompleted on the captured context, and only when a handler
        /// is attached.
        /// </summary>
        private void OnTestTelsavelConnectionCompleted(object state) {
            if ((this.TestTelsavelConnectionCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.TestTelsavelConnectionCompleted(this, new TestTelsavelConnectionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void TestTelsavelConnectionAsync(MelveTor.WebDataService.UserCredentials credentials, string port, string ipAddress) {
            // Forwards with a null userState.
            this.TestTelsavelConnectionAsync(credentials, port, ipAddress, null);
        }
        
        /// <remarks/>
        public void TestTelsavelConnectionAsync(MelveTor.WebDataService.UserCredentials credentials, string port, string ipAddress, object userState) {
            // Lazily creates the begin, end and completed delegates and caches them on this client
            // instance.
            if ((this.onBeginTestTelsavelConnectionDelegate == null)) {
                this.onBeginTestTelsavelConnectionDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginTestTelsavelConnection);
            }
            if ((this.onEndTestTelsavelConnectionDelegate == null)) {
                this.onEndTestTelsavelConnectionDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndTestTelsavelConnection);
            }
            if ((this.onTestTelsavelConnectionCompletedDelegate == null)) {
                this.onTestTelsavelConnectionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestTelsavelConnectionCompleted);
            }
            // The order credentials, port, ipAddress must match the casts in
            // OnBeginTestTelsavelConnection.
            this.InvokeAsync(this.onBeginTestTelsavelConnectionDelegate, new object[] {
                        credentials,
                        port,
                        ipAddress}, this.onEndTestTelsavelConnectionDelegate, this.onTestTelsavelConnectionCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.IO.Stream TestTelsavelApplicationConnection(MelveTor.WebDataService.UserCredentials credentials, string port, string ipAddress, int applicationType) {
            // Like TestTelsavelConnection, but also sends applicationType. The call blocks until the
            // service replies.
            return base.Channel.TestTelsavelApplicationConnection(credentials, port, ipAddress, applicationType);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTestTelsavelApplicationConnection(MelveTor.WebDataService.UserCredentials credentials, string port, string ipAddress, int applicationType, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult must be passed to EndTestTelsavelApplicationConnection to get the stream
            // or the fault.
            return base.Channel.BeginTestTelsavelApplicationConnection(credentials, port, ipAddress, applicationType, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndTestTelsavelApplicationConnection(System.IAsyncResult result) {
            // If the operation has not finished this blocks until the reply arrives; a fault or
            // communication error from the call is thrown here rather than returned.
            return base.Channel.EndTestTelsavelApplicationConnection(result);
        }
    }
}
