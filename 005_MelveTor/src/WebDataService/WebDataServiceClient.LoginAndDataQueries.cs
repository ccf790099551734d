/*
 * Client-side proxy for a WCF service that logs users in, tests and restarts a remote application,
 * runs select commands and lists or deletes units. Each operation comes in up to four forms. The
 * synchronous form and the Begin/End pair forward straight to ClientBase.Channel. The event-based
 * XxxAsync form packs its arguments into an object array and passes three cached delegates to
 * ClientBase.InvokeAsync. From there the path runs through OnBeginXxx, which unpacks the array and
 * calls BeginXxx, then OnEndXxx, which calls EndXxx and wraps the result, and finally
 * OnXxxCompleted, which raises the XxxCompleted event. The array order written in XxxAsync must
 * match the indices read back in OnBeginXxx.
 */
namespace MelveTor.WebDataService {
    
    
    /// <remarks/>
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {
        
        /// <summary>
        /// The indices follow the array built in TestTelsavelApplicationConnectionAsync. applicationType
        /// must be a boxed int, because unboxing a boxed long or short throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginTestTelsavelApplicationConnection(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A null in slot 0 passes through this reference cast as null and goes on to
            // BeginTestTelsavelApplicationConnection unchanged.
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            // Port travels as a string, so any text is accepted here and nothing is parsed or
            // range-checked on the client side.
            string port = ((string)(inValues[1]));
            string ipAddress = ((string)(inValues[2]));
            int applicationType = ((int)(inValues[3]));
            // Callback and asyncState are passed on untouched, because InvokeAsync uses them to
            // find its way back to OnEndTestTelsavelApplicationConnection once the reply arrives.
            return this.BeginTestTelsavelApplicationConnection(credentials, port, ipAddress, applicationType, callback, asyncState);
        }
        
        /// <summary>
        /// The array has exactly one element, the returned stream at index 0. InvokeAsync hands it
        /// to the completed-event args as Results. If EndTestTelsavelApplicationConnection throws, the
        /// exception is reported through Error instead of reaching the caller of
        /// TestTelsavelApplicationConnectionAsync.
        /// </summary>
        private object[] OnEndTestTelsavelApplicationConnection(System.IAsyncResult result) {
            // Result must be the IAsyncResult produced by the matching Begin call, and InvokeAsync
            // supplies exactly that one.
            System.IO.Stream retVal = this.EndTestTelsavelApplicationConnection(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when
        /// TestTelsavelApplicationConnectionAsync was called. A call made from a UI thread therefore
        /// raises the event back on that thread. Without a context, it runs on a pool thread.
        /// </summary>
        private void OnTestTelsavelApplicationConnectionCompleted(object state) {
            // With no subscriber the completion is dropped silently, and this includes any Error,
            // so a failed call goes unnoticed unless a handler is attached before the call
            // finishes.
            if ((this.TestTelsavelApplicationConnectionCompleted != null)) {
                // State is always the InvokeAsyncCompletedEventArgs built by InvokeAsync, so this
                // cast cannot fail for calls started through TestTelsavelApplicationConnectionAsync.
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Error, Cancelled and UserState are copied straight from InvokeAsync's args, so
                // the handler sees the same userState object that was passed to
                // TestTelsavelApplicationConnectionAsync.
                this.TestTelsavelApplicationConnectionCompleted(this, new TestTelsavelApplicationConnectionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState, so a handler cannot use UserState to tell apart calls
        /// started through this overload.
        /// </summary>
        public void TestTelsavelApplicationConnectionAsync(UserCredentials credentials, string port, string ipAddress, int applicationType) {
            this.TestTelsavelApplicationConnectionAsync(credentials, port, ipAddress, applicationType, null);
        }
        
        public void TestTelsavelApplicationConnectionAsync(UserCredentials credentials, string port, string ipAddress, int applicationType, object userState) {
            // Each of the three delegate fields is created on the first call and then reused by
            // every later call on this client instance, so repeated calls allocate no new
            // delegates.
            if ((this.onBeginTestTelsavelApplicationConnectionDelegate == null)) {
                this.onBeginTestTelsavelApplicationConnectionDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginTestTelsavelApplicationConnection);
            }
            // End delegate: InvokeAsync calls it once the Begin call completes, and it turns the
            // reply into the Results array.
            if ((this.onEndTestTelsavelApplicationConnectionDelegate == null)) {
                this.onEndTestTelsavelApplicationConnectionDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndTestTelsavelApplicationConnection);
            }
            // SendOrPostCallback is the shape InvokeAsync needs in order to post the completion
            // through the captured synchronization context.
            if ((this.onTestTelsavelApplicationConnectionCompletedDelegate == null)) {
                this.onTestTelsavelApplicationConnectionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestTelsavelApplicationConnectionCompleted);
            }
            // InvokeAsync returns at once. The array order here (credentials, port, ipAddress,
            // applicationType) must match the indices read back in
            // OnBeginTestTelsavelApplicationConnection, or the casts there throw or pick up the wrong
            // values.
            base.InvokeAsync(this.onBeginTestTelsavelApplicationConnectionDelegate, new object[] {
                        credentials,
                        port,
                        ipAddress,
                        applicationType}, this.onEndTestTelsavelApplicationConnectionDelegate, this.onTestTelsavelApplicationConnectionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies. Unlike RestartTelsavelAsync, any
        /// communication or service fault is thrown straight to the caller as an exception.
        /// </summary>
        public System.IO.Stream RestartTelsavel(UserCredentials credentials) {
            // Channel is the typed IWebDataService proxy that ClientBase builds for this client,
            // and every synchronous and Begin/End member here goes through it.
            return base.Channel.RestartTelsavel(credentials);
        }
        
        /// <summary>
        /// EditorBrowsableState.Advanced hides this member from the default IntelliSense list. It
        /// stays public for callers who use the Begin/End pattern, and OnBeginRestartTelsavel also
        /// calls it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRestartTelsavel(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            // Returns without waiting for the reply. The callback runs when the call completes,
            // and the caller must then pass the returned IAsyncResult to EndRestartTelsavel.
            return base.Channel.BeginRestartTelsavel(credentials, callback, asyncState);
        }
        
        /// <summary>
        /// End must be called exactly once per Begin to collect the stream. Any failure of the
        /// remote call is thrown from here rather than from Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndRestartTelsavel(System.IAsyncResult result) {
            return base.Channel.EndRestartTelsavel(result);
        }
        
        private System.IAsyncResult OnBeginRestartTelsavel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads index 0 only, matching the one-element array built in RestartTelsavelAsync.
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            // Callback and asyncState come from InvokeAsync and must go through unchanged, or
            // OnEndRestartTelsavel would never be reached.
            return this.BeginRestartTelsavel(credentials, callback, asyncState);
        }
        
        /// <summary>
        /// The returned stream goes at index 0 of Results for RestartTelsavelCompletedEventArgs.
        /// </summary>
        private object[] OnEndRestartTelsavel(System.IAsyncResult result) {
            // If the restart call failed, this throws, and InvokeAsync turns that exception into
            // the Error of the completed event.
            System.IO.Stream retVal = this.EndRestartTelsavel(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the synchronization context captured at the RestartTelsavelAsync call. A failed
        /// restart call shows up in Error, and Results is null then.
        /// </summary>
        private void OnRestartTelsavelCompleted(object state) {
            // A completion with no handler attached is discarded, together with its stream and any
            // error.
            if ((this.RestartTelsavelCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.RestartTelsavelCompleted(this, new RestartTelsavelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Short form that forwards with a null userState.
        /// </summary>
        public void RestartTelsavelAsync(UserCredentials credentials) {
            this.RestartTelsavelAsync(credentials, null);
        }
        
        /// <summary>
        /// Same lazy setup as TestTelsavelApplicationConnectionAsync: three delegates are built
        /// once per client and then reused for every restart call.
        /// </summary>
        public void RestartTelsavelAsync(UserCredentials credentials, object userState) {
            if ((this.onBeginRestartTelsavelDelegate == null)) {
                this.onBeginRestartTelsavelDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginRestartTelsavel);
            }
            if ((this.onEndRestartTelsavelDelegate == null)) {
                this.onEndRestartTelsavelDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndRestartTelsavel);
            }
            if ((this.onRestartTelsavelCompletedDelegate == null)) {
                this.onRestartTelsavelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestartTelsavelCompleted);
            }
            // Credentials form a one-element array, matching the single index that
            // OnBeginRestartTelsavel reads.
            base.InvokeAsync(this.onBeginRestartTelsavelDelegate, new object[] {
                        credentials}, this.onEndRestartTelsavelDelegate, this.onRestartTelsavelCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends username and password as plain operation parameters and blocks until a
        /// LoginWebResult comes back or an exception is thrown.
        /// </summary>
        public MelveTor.WebDataService.LoginWebResult AttemptInitialLoginWithBasicAuthentication(string username, string password) {
            return base.Channel.AttemptInitialLoginWithBasicAuthentication(username, password);
        }
        
        /// <summary>
        /// Hidden from default IntelliSense; this is the Begin half used by
        /// OnBeginAttemptInitialLoginWithBasicAuthentication.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAttemptInitialLoginWithBasicAuthentication(string username, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAttemptInitialLoginWithBasicAuthentication(username, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MelveTor.WebDataService.LoginWebResult EndAttemptInitialLoginWithBasicAuthentication(System.IAsyncResult result) {
            return base.Channel.EndAttemptInitialLoginWithBasicAuthentication(result);
        }
        
        /// <summary>
        /// Both slots are strings, so if the array order in the Async method were swapped, username
        /// and password would be exchanged with no cast error to show it.
        /// </summary>
        private System.IAsyncResult OnBeginAttemptInitialLoginWithBasicAuthentication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginAttemptInitialLoginWithBasicAuthentication(username, password, callback, asyncState);
        }
        
        private object[] OnEndAttemptInitialLoginWithBasicAuthentication(System.IAsyncResult result) {
            // LoginWebResult is stored at index 0 of Results for
            // AttemptInitialLoginWithBasicAuthenticationCompletedEventArgs.
            MelveTor.WebDataService.LoginWebResult retVal = this.EndAttemptInitialLoginWithBasicAuthentication(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the synchronization context captured by InvokeAsync. With no handler attached,
        /// the LoginWebResult is lost.
        /// </summary>
        private void OnAttemptInitialLoginWithBasicAuthenticationCompleted(object state) {
            if ((this.AttemptInitialLoginWithBasicAuthenticationCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.AttemptInitialLoginWithBasicAuthenticationCompleted(this, new AttemptInitialLoginWithBasicAuthenticationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so concurrent logins started this way cannot be told apart by
        /// UserState.
        /// </summary>
        public void AttemptInitialLoginWithBasicAuthenticationAsync(string username, string password) {
            this.AttemptInitialLoginWithBasicAuthenticationAsync(username, password, null);
        }
        
        /// <summary>
        /// Builds the begin, end and completed delegates on first use and caches them in fields for
        /// later calls.
        /// </summary>
        public void AttemptInitialLoginWithBasicAuthenticationAsync(string username, string password, object userState) {
            if ((this.onBeginAttemptInitialLoginWithBasicAuthenticationDelegate == null)) {
                this.onBeginAttemptInitialLoginWithBasicAuthenticationDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginAttemptInitialLoginWithBasicAuthentication);
            }
            if ((this.onEndAttemptInitialLoginWithBasicAuthenticationDelegate == null)) {
                this.onEndAttemptInitialLoginWithBasicAuthenticationDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndAttemptInitialLoginWithBasicAuthentication);
            }
            if ((this.onAttemptInitialLoginWithBasicAuthenticationCompletedDelegate == null)) {
                this.onAttemptInitialLoginWithBasicAuthenticationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAttemptInitialLoginWithBasicAuthenticationCompleted);
            }
            // The order is username, then password, matching indices 0 and 1 in
            // OnBeginAttemptInitialLoginWithBasicAuthentication.
            base.InvokeAsync(this.onBeginAttemptInitialLoginWithBasicAuthenticationDelegate, new object[] {
                        username,
                        password}, this.onEndAttemptInitialLoginWithBasicAuthenticationDelegate, this.onAttemptInitialLoginWithBasicAuthenticationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends four parameters: the two credential strings, then applicationType and unitId. It
        /// blocks until a LoginWebResult is returned.
        /// </summary>
        public MelveTor.WebDataService.LoginWebResult AttemptInitialLoginWithApplicationAdminAuthentication(string username, string password, int applicationType, int unitId) {
            return base.Channel.AttemptInitialLoginWithApplicationAdminAuthentication(username, password, applicationType, unitId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAttemptInitialLoginWithApplicationAdminAuthentication(string username, string password, int applicationType, int unitId, System.AsyncCallback callback, object asyncState) {
            // Argument order must stay username, password, applicationType, unitId, because the
            // channel contract takes them in that order.
            return base.Channel.BeginAttemptInitialLoginWithApplicationAdminAuthentication(username, password, applicationType, unitId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MelveTor.WebDataService.LoginWebResult EndAttemptInitialLoginWithApplicationAdminAuthentication(System.IAsyncResult result) {
            return base.Channel.EndAttemptInitialLoginWithApplicationAdminAuthentication(result);
        }
        
        /// <summary>
        /// Reads indices 0 through 3 in the same order as the array built in
        /// AttemptInitialLoginWithApplicationAdminAuthenticationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginAttemptInitialLoginWithApplicationAdminAuthentication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            // applicationType and unitId are both boxed ints. Swapping their positions in the
            // array would pass both casts and silently exchange the values, for example
            // applicationType 2 and unitId 15 arriving as 15 and 2.
            int applicationType = ((int)(inValues[2]));
            int unitId = ((int)(inValues[3]));
            return this.BeginAttemptInitialLoginWithApplicationAdminAuthentication(username, password, applicationType, unitId, callback, asyncState);
        }
        
        private object[] OnEndAttemptInitialLoginWithApplicationAdminAuthentication(System.IAsyncResult result) {
            // Any exception from End here ends up in the Error of the completed event rather than
            // reaching the Async caller.
            MelveTor.WebDataService.LoginWebResult retVal = this.EndAttemptInitialLoginWithApplicationAdminAuthentication(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AttemptInitialLoginWithApplicationAdminAuthenticationCompleted, or drops the
        /// result if no handler is attached.
        /// </summary>
        private void OnAttemptInitialLoginWithApplicationAdminAuthenticationCompleted(object state) {
            if ((this.AttemptInitialLoginWithApplicationAdminAuthenticationCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.AttemptInitialLoginWithApplicationAdminAuthenticationCompleted(this, new AttemptInitialLoginWithApplicationAdminAuthenticationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState to the five-argument overload.
        /// </summary>
        public void AttemptInitialLoginWithApplicationAdminAuthenticationAsync(string username, string password, int applicationType, int unitId) {
            this.AttemptInitialLoginWithApplicationAdminAuthenticationAsync(username, password, applicationType, unitId, null);
        }
        
        public void AttemptInitialLoginWithApplicationAdminAuthenticationAsync(string username, string password, int applicationType, int unitId, object userState) {
            if ((this.onBeginAttemptInitialLoginWithApplicationAdminAuthenticationDelegate == null)) {
                this.onBeginAttemptInitialLoginWithApplicationAdminAuthenticationDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginAttemptInitialLoginWithApplicationAdminAuthentication);
            }
            if ((this.onEndAttemptInitialLoginWithApplicationAdminAuthenticationDelegate == null)) {
                this.onEndAttemptInitialLoginWithApplicationAdminAuthenticationDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndAttemptInitialLoginWithApplicationAdminAuthentication);
            }
            if ((this.onAttemptInitialLoginWithApplicationAdminAuthenticationCompletedDelegate == null)) {
                this.onAttemptInitialLoginWithApplicationAdminAuthenticationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAttemptInitialLoginWithApplicationAdminAuthenticationCompleted);
            }
            // The ints are boxed as int here, so the (int) unboxing casts in the OnBegin method
            // succeed.
            base.InvokeAsync(this.onBeginAttemptInitialLoginWithApplicationAdminAuthenticationDelegate, new object[] {
                        username,
                        password,
                        applicationType,
                        unitId}, this.onEndAttemptInitialLoginWithApplicationAdminAuthenticationDelegate, this.onAttemptInitialLoginWithApplicationAdminAuthenticationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes username and password only. It blocks until the service returns a LoginWebResult,
        /// and it throws on communication or service faults.
        /// </summary>
        public MelveTor.WebDataService.LoginWebResult AttemptInitialLogin(string username, string password) {
            return base.Channel.AttemptInitialLogin(username, password);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAttemptInitialLogin(string username, string password, System.AsyncCallback callback, object asyncState) {
            // Starts the login without waiting. OnBeginAttemptInitialLogin reaches the channel
            // through this method.
            return base.Channel.BeginAttemptInitialLogin(username, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MelveTor.WebDataService.LoginWebResult EndAttemptInitialLogin(System.IAsyncResult result) {
            return base.Channel.EndAttemptInitialLogin(result);
        }
        
        /// <summary>
        /// Index 0 is username and index 1 is password, the order used in AttemptInitialLoginAsync.
        /// </summary>
        private System.IAsyncResult OnBeginAttemptInitialLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginAttemptInitialLogin(username, password, callback, asyncState);
        }
        
        private object[] OnEndAttemptInitialLogin(System.IAsyncResult result) {
            // The one-element array built from this result becomes Results for
            // AttemptInitialLoginCompletedEventArgs.
            MelveTor.WebDataService.LoginWebResult retVal = this.EndAttemptInitialLogin(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Called through the context captured at the AttemptInitialLoginAsync call. If no handler
        /// is attached, the result is discarded.
        /// </summary>
        private void OnAttemptInitialLoginCompleted(object state) {
            if ((this.AttemptInitialLoginCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.AttemptInitialLoginCompleted(this, new AttemptInitialLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AttemptInitialLoginAsync(string username, string password) {
            this.AttemptInitialLoginAsync(username, password, null);
        }
        
        /// <summary>
        /// The three delegates are created on the first call only and reused afterwards.
        /// </summary>
        public void AttemptInitialLoginAsync(string username, string password, object userState) {
            if ((this.onBeginAttemptInitialLoginDelegate == null)) {
                this.onBeginAttemptInitialLoginDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginAttemptInitialLogin);
            }
            if ((this.onEndAttemptInitialLoginDelegate == null)) {
                this.onEndAttemptInitialLoginDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndAttemptInitialLogin);
            }
            if ((this.onAttemptInitialLoginCompletedDelegate == null)) {
                this.onAttemptInitialLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAttemptInitialLoginCompleted);
            }
            base.InvokeAsync(this.onBeginAttemptInitialLoginDelegate, new object[] {
                        username,
                        password}, this.onEndAttemptInitialLoginDelegate, this.onAttemptInitialLoginCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the service's bool for the given username. A failed call throws instead of
        /// returning false, so false always comes from the service.
        /// </summary>
        public bool IsValidUserAccount(string username) {
            return base.Channel.IsValidUserAccount(username);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsValidUserAccount(string username, System.AsyncCallback callback, object asyncState) {
            // Hidden from default IntelliSense. OnBeginIsValidUserAccount uses this Begin half.
            return base.Channel.BeginIsValidUserAccount(username, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsValidUserAccount(System.IAsyncResult result) {
            return base.Channel.EndIsValidUserAccount(result);
        }
        
        /// <summary>
        /// The single slot holds username, matching the one-element array in
        /// IsValidUserAccountAsync.
        /// </summary>
        private System.IAsyncResult OnBeginIsValidUserAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            return this.BeginIsValidUserAccount(username, callback, asyncState);
        }
        
        private object[] OnEndIsValidUserAccount(System.IAsyncResult result) {
            // The bool is boxed into the Results array at index 0, and
            // IsValidUserAccountCompletedEventArgs receives that array.
            bool retVal = this.EndIsValidUserAccount(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler the answer is dropped. A failed call leaves Results null and sets Error.
        /// </summary>
        private void OnIsValidUserAccountCompleted(object state) {
            if ((this.IsValidUserAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.IsValidUserAccountCompleted(this, new IsValidUserAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsValidUserAccountAsync(string username) {
            this.IsValidUserAccountAsync(username, null);
        }
        
        /// <summary>
        /// Creates and caches the three delegates on first use, then starts the call without
        /// blocking.
        /// </summary>
        public void IsValidUserAccountAsync(string username, object userState) {
            if ((this.onBeginIsValidUserAccountDelegate == null)) {
                this.onBeginIsValidUserAccountDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginIsValidUserAccount);
            }
            if ((this.onEndIsValidUserAccountDelegate == null)) {
                this.onEndIsValidUserAccountDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndIsValidUserAccount);
            }
            if ((this.onIsValidUserAccountCompletedDelegate == null)) {
                this.onIsValidUserAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsValidUserAccountCompleted);
            }
            base.InvokeAsync(this.onBeginIsValidUserAccountDelegate, new object[] {
                        username}, this.onEndIsValidUserAccountDelegate, this.onIsValidUserAccountCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends selectCommand to the service as text along with the credentials and returns a
        /// DataTableWebResult object. GetDataSet, by contrast, returns a raw Stream.
        /// </summary>
        public MelveTor.WebDataService.DataTableWebResult GetDataTable(UserCredentials credentials, string selectCommand) {
            return base.Channel.GetDataTable(credentials, selectCommand);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDataTable(UserCredentials credentials, string selectCommand, System.AsyncCallback callback, object asyncState) {
            // Argument order credentials, selectCommand matches the channel contract and the
            // indices read in OnBeginGetDataTable.
            return base.Channel.BeginGetDataTable(credentials, selectCommand, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MelveTor.WebDataService.DataTableWebResult EndGetDataTable(System.IAsyncResult result) {
            return base.Channel.EndGetDataTable(result);
        }
        
        /// <summary>
        /// Index 0 is credentials and index 1 is selectCommand. A swap would fail the
        /// UserCredentials cast with an InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetDataTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            string selectCommand = ((string)(inValues[1]));
            return this.BeginGetDataTable(credentials, selectCommand, callback, asyncState);
        }
        
        private object[] OnEndGetDataTable(System.IAsyncResult result) {
            // Wraps the DataTableWebResult at index 0 for GetDataTableCompletedEventArgs.
            MelveTor.WebDataService.DataTableWebResult retVal = this.EndGetDataTable(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetDataTableCompleted on the captured context when at least one handler is
        /// attached.
        /// </summary>
        private void OnGetDataTableCompleted(object state) {
            if ((this.GetDataTableCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataTableCompleted(this, new GetDataTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDataTableAsync(UserCredentials credentials, string selectCommand) {
            this.GetDataTableAsync(credentials, selectCommand, null);
        }
        
        /// <summary>
        /// Lazily builds the three delegates, then hands InvokeAsync a two-element array of
        /// credentials and selectCommand.
        /// </summary>
        public void GetDataTableAsync(UserCredentials credentials, string selectCommand, object userState) {
            if ((this.onBeginGetDataTableDelegate == null)) {
                this.onBeginGetDataTableDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetDataTable);
            }
            if ((this.onEndGetDataTableDelegate == null)) {
                this.onEndGetDataTableDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetDataTable);
            }
            if ((this.onGetDataTableCompletedDelegate == null)) {
                this.onGetDataTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataTableCompleted);
            }
            base.InvokeAsync(this.onBeginGetDataTableDelegate, new object[] {
                        credentials,
                        selectCommand}, this.onEndGetDataTableDelegate, this.onGetDataTableCompletedDelegate, userState);
        }
        
        /// <summary>
        /// applicationType may be null, and it is passed through as a nullable value. The reply
        /// comes back as a Stream, which the caller reads for the data.
        /// </summary>
        public System.IO.Stream GetDataSetWithAppType(UserCredentials credentials, System.Nullable<int> applicationType, string selectCommand) {
            return base.Channel.GetDataSetWithAppType(credentials, applicationType, selectCommand);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDataSetWithAppType(UserCredentials credentials, System.Nullable<int> applicationType, string selectCommand, System.AsyncCallback callback, object asyncState) {
            // The nullable applicationType reaches the channel unchanged, whether or not it has a
            // value.
            return base.Channel.BeginGetDataSetWithAppType(credentials, applicationType, selectCommand, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetDataSetWithAppType(System.IAsyncResult result) {
            return base.Channel.EndGetDataSetWithAppType(result);
        }
        
        /// <summary>
        /// Unpacks three slots in the order credentials, applicationType, selectCommand, as built
        /// in GetDataSetWithAppTypeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetDataSetWithAppType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            // Boxing an int? with no value stores null, and casting null back gives an empty int?.
            // For example, null goes into the array as null and comes out with HasValue false,
            // while 3 goes in as a boxed int 3 and comes out as 3.
            System.Nullable<int> applicationType = ((System.Nullable<int>)(inValues[1]));
            string selectCommand = ((string)(inValues[2]));
            return this.BeginGetDataSetWithAppType(credentials, applicationType, selectCommand, callback, asyncState);
        }
        
        private object[] OnEndGetDataSetWithAppType(System.IAsyncResult result) {
            // The stream is placed at index 0 of Results. The event handler is the one that
            // receives it.
            System.IO.Stream retVal = this.EndGetDataSetWithAppType(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a subscriber the returned stream is never handed to anyone.
        /// </summary>
        private void OnGetDataSetWithAppTypeCompleted(object state) {
            if ((this.GetDataSetWithAppTypeCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataSetWithAppTypeCompleted(this, new GetDataSetWithAppTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDataSetWithAppTypeAsync(UserCredentials credentials, System.Nullable<int> applicationType, string selectCommand) {
            this.GetDataSetWithAppTypeAsync(credentials, applicationType, selectCommand, null);
        }
        
        /// <summary>
        /// The delegates are created once per client and reused by all later calls.
        /// </summary>
        public void GetDataSetWithAppTypeAsync(UserCredentials credentials, System.Nullable<int> applicationType, string selectCommand, object userState) {
            if ((this.onBeginGetDataSetWithAppTypeDelegate == null)) {
                this.onBeginGetDataSetWithAppTypeDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetDataSetWithAppType);
            }
            if ((this.onEndGetDataSetWithAppTypeDelegate == null)) {
                this.onEndGetDataSetWithAppTypeDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetDataSetWithAppType);
            }
            if ((this.onGetDataSetWithAppTypeCompletedDelegate == null)) {
                this.onGetDataSetWithAppTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataSetWithAppTypeCompleted);
            }
            // applicationType is boxed here, so a null int? becomes a null slot rather than a
            // boxed struct.
            base.InvokeAsync(this.onBeginGetDataSetWithAppTypeDelegate, new object[] {
                        credentials,
                        applicationType,
                        selectCommand}, this.onEndGetDataSetWithAppTypeDelegate, this.onGetDataSetWithAppTypeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same as GetDataSetWithAppType with no application type. It blocks until the service
        /// returns the data stream.
        /// </summary>
        public System.IO.Stream GetDataSet(UserCredentials credentials, string selectCommand) {
            return base.Channel.GetDataSet(credentials, selectCommand);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDataSet(UserCredentials credentials, string selectCommand, System.AsyncCallback callback, object asyncState) {
            // Starts the select without waiting. The reply stream is collected through
            // EndGetDataSet.
            return base.Channel.BeginGetDataSet(credentials, selectCommand, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetDataSet(System.IAsyncResult result) {
            return base.Channel.EndGetDataSet(result);
        }
        
        /// <summary>
        /// Reads credentials from index 0 and selectCommand from index 1, the order set in
        /// GetDataSetAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetDataSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            string selectCommand = ((string)(inValues[1]));
            return this.BeginGetDataSet(credentials, selectCommand, callback, asyncState);
        }
        
        private object[] OnEndGetDataSet(System.IAsyncResult result) {
            // A failure of the remote query throws here, and InvokeAsync reports it as Error on
            // GetDataSetCompleted.
            System.IO.Stream retVal = this.EndGetDataSet(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the synchronization context captured by GetDataSetAsync, or dropped when no
        /// handler is attached.
        /// </summary>
        private void OnGetDataSetCompleted(object state) {
            if ((this.GetDataSetCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataSetCompleted(this, new GetDataSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDataSetAsync(UserCredentials credentials, string selectCommand) {
            this.GetDataSetAsync(credentials, selectCommand, null);
        }
        
        /// <summary>
        /// Caches the three delegates on first use, then starts the call and returns at once.
        /// </summary>
        public void GetDataSetAsync(UserCredentials credentials, string selectCommand, object userState) {
            if ((this.onBeginGetDataSetDelegate == null)) {
                this.onBeginGetDataSetDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetDataSet);
            }
            if ((this.onEndGetDataSetDelegate == null)) {
                this.onEndGetDataSetDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetDataSet);
            }
            if ((this.onGetDataSetCompletedDelegate == null)) {
                this.onGetDataSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataSetCompleted);
            }
            base.InvokeAsync(this.onBeginGetDataSetDelegate, new object[] {
                        credentials,
                        selectCommand}, this.onEndGetDataSetDelegate, this.onGetDataSetCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes credentials only and blocks until the service returns a Stream with the unit list.
        /// </summary>
        public System.IO.Stream GetUnitListForUser(UserCredentials credentials) {
            return base.Channel.GetUnitListForUser(credentials);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnitListForUser(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            // Begin half used by OnBeginGetUnitListForUser, and hidden from default IntelliSense.
            return base.Channel.BeginGetUnitListForUser(credentials, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetUnitListForUser(System.IAsyncResult result) {
            return base.Channel.EndGetUnitListForUser(result);
        }
        
        /// <summary>
        /// Reads the one slot filled by GetUnitListForUserAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetUnitListForUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            return this.BeginGetUnitListForUser(credentials, callback, asyncState);
        }
        
        private object[] OnEndGetUnitListForUser(System.IAsyncResult result) {
            // The stream goes to index 0 of Results for GetUnitListForUserCompletedEventArgs.
            System.IO.Stream retVal = this.EndGetUnitListForUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a handler, the unit list stream and any error are discarded.
        /// </summary>
        private void OnGetUnitListForUserCompleted(object state) {
            if ((this.GetUnitListForUserCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUnitListForUserCompleted(this, new GetUnitListForUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUnitListForUserAsync(UserCredentials credentials) {
            this.GetUnitListForUserAsync(credentials, null);
        }
        
        /// <summary>
        /// Builds and caches the begin, end and completed delegates, then starts the call with a
        /// one-element array.
        /// </summary>
        public void GetUnitListForUserAsync(UserCredentials credentials, object userState) {
            if ((this.onBeginGetUnitListForUserDelegate == null)) {
                this.onBeginGetUnitListForUserDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetUnitListForUser);
            }
            if ((this.onEndGetUnitListForUserDelegate == null)) {
                this.onEndGetUnitListForUserDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetUnitListForUser);
            }
            if ((this.onGetUnitListForUserCompletedDelegate == null)) {
                this.onGetUnitListForUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnitListForUserCompleted);
            }
            base.InvokeAsync(this.onBeginGetUnitListForUserDelegate, new object[] {
                        credentials}, this.onEndGetUnitListForUserDelegate, this.onGetUnitListForUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the credentials and an int unitId, and returns the service's reply as a Stream. It
        /// blocks and throws on failure, as the other synchronous forms do.
        /// </summary>
        public System.IO.Stream DeleteUnit(UserCredentials credentials, int unitId) {
            return base.Channel.DeleteUnit(credentials, unitId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteUnit(UserCredentials credentials, int unitId, System.AsyncCallback callback, object asyncState) {
            // Order credentials, unitId matches the channel contract.
            return base.Channel.BeginDeleteUnit(credentials, unitId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndDeleteUnit(System.IAsyncResult result) {
            return base.Channel.EndDeleteUnit(result);
        }
        
        /// <summary>
        /// Index 0 holds credentials and index 1 holds unitId, which must be a boxed int for the
        /// unboxing cast below to succeed.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteUnit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int unitId = ((int)(inValues[1]));
            return this.BeginDeleteUnit(credentials, unitId, callback, asyncState);
        }
        
        private object[] OnEndDeleteUnit(System.IAsyncResult result) {
            // Failures thrown here become the Error of DeleteUnitCompleted.
            System.IO.Stream retVal = this.EndDeleteUnit(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeleteUnitCompleted on the captured context when a handler is attached. Otherwise
        /// the reply is dropped.
        /// </summary>
        private void OnDeleteUnitCompleted(object state) {
            if ((this.DeleteUnitCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteUnitCompleted(this, new DeleteUnitCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState, so the handler's UserState is null for calls started
        /// here.
        /// </summary>
        public void DeleteUnitAsync(UserCredentials credentials, int unitId) {
            this.DeleteUnitAsync(credentials, unitId, null);
        }
    }
}
