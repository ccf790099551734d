/*
 * Forwards calls for a set of operations on the IWebDataService contract to a WCF channel,
 * offering each operation in three calling styles. The plain method and the Begin/End pair pass
 * their arguments straight to ClientBase.Channel. The event-based Async method boxes its arguments
 * into an object array and hands it to ClientBase.InvokeAsync along with three cached delegates.
 * InvokeAsync calls an OnBegin adapter that unboxes the array by position, then an OnEnd adapter
 * that wraps the typed result in a one-element array, and finally posts an OnCompleted callback
 * that raises the operation's Completed event. The only state these methods share is the
 * per-operation delegate fields, each built on first use and reused afterwards; most results are
 * Streams, and one operation returns a string.
 */
namespace MelveTor.WebDataService
{
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>, MelveTor.WebDataService.IWebDataService
    {

        /// <summary>
        /// Starts the operation without blocking and returns nothing. The outcome arrives later
        /// through the completion callback instead of a return value. userState travels untouched
        /// into the completion event arguments, so a caller running several of these at once can
        /// match each result to its request.
        /// </summary>
        public void GetElmahErrorsAsync(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, object userState)
        {
            // Each delegate field starts out null and is filled on the first asynchronous call.
            // Later calls on the same client reuse these delegate objects instead of allocating
            // new ones.
            if ((this.onBeginGetElmahErrorsDelegate == null))
            {
                this.onBeginGetElmahErrorsDelegate = new BeginOperationDelegate(this.OnBeginGetElmahErrors);
            }
            if ((this.onEndGetElmahErrorsDelegate == null))
            {
                this.onEndGetElmahErrorsDelegate = new EndOperationDelegate(this.OnEndGetElmahErrors);
            }
            if ((this.onGetElmahErrorsCompletedDelegate == null))
            {
                this.onGetElmahErrorsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetElmahErrorsCompleted);
            }
            // The array order here is a contract with the begin adapter, which reads credentials
            // at index 0 and commandTimeout at index 3. Swapping two entries would make its casts
            // fail, or would send the values to the wrong parameters.
            base.InvokeAsync(this.onBeginGetElmahErrorsDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        commandTimeout}, this.onEndGetElmahErrorsDelegate, this.onGetElmahErrorsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks until the service replies and returns the Stream the channel produces. Nothing in
        /// this class reads or closes that Stream, so the caller owns it.
        /// </summary>
        public System.IO.Stream GetBotActivity(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, bool credibleUserReport)
        {
            return base.Channel.GetBotActivity(credentials, dateFrom, dateTo, commandTimeout, credibleUserReport);
        }

        /// <summary>
        /// The Advanced browsable state hides this from default IntelliSense listings without
        /// restricting calls. The IAsyncResult returned here must be passed to EndGetBotActivity to
        /// collect the Stream.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBotActivity(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, bool credibleUserReport, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetBotActivity(credentials, dateFrom, dateTo, commandTimeout, credibleUserReport, callback, asyncState);
        }

        /// <summary>
        /// Collects the result of a call started by BeginGetBotActivity, blocking if the reply has
        /// not arrived yet. A fault from that call surfaces as an exception here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetBotActivity(System.IAsyncResult result)
        {
            return base.Channel.EndGetBotActivity(result);
        }
        
        /// <summary>
        /// Adapter that InvokeAsync calls with the untyped argument array built in
        /// GetBotActivityAsync. For example, a call with commandTimeout 30 and credibleUserReport
        /// true arrives with boxed 30 at index 3 and boxed true at index 4, and both are cast back
        /// before Begin runs.
        /// </summary>
        private System.IAsyncResult OnBeginGetBotActivity(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // A null element casts to a DateTime? with no value, so an omitted date bound passes
            // through as null rather than throwing.
            System.Nullable<System.DateTime> dateFrom = ((System.Nullable<System.DateTime>)(inValues[1]));
            System.Nullable<System.DateTime> dateTo = ((System.Nullable<System.DateTime>)(inValues[2]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[3]));
            // Unboxing to a plain bool needs a non-null boxed bool. The bool parameter of
            // GetBotActivityAsync guarantees that on this path.
            bool credibleUserReport = ((bool)(inValues[4]));
            return this.BeginGetBotActivity(credentials, dateFrom, dateTo, commandTimeout, credibleUserReport, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync carries results as object[], so the single Stream is wrapped in a
        /// one-element array. That array later appears as e.Results in the completion callback,
        /// with the Stream at index 0.
        /// </summary>
        private object[] OnEndGetBotActivity(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndGetBotActivity(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when the
        /// call began, so handlers run on the caller's context, such as a UI thread.
        /// </summary>
        private void OnGetBotActivityCompleted(object state)
        {
            // If no handler is subscribed, the result and any error are discarded without notice,
            // and the returned Stream is not handed to any code.
            if ((this.GetBotActivityCompleted != null))
            {
                // InvokeAsync passes its state as an InvokeAsyncCompletedEventArgs. Its Results,
                // Error, Cancelled and UserState are copied into the operation-specific argument
                // type the event expects.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBotActivityCompleted(this, new GetBotActivityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with no userState. Completion events started this way carry a null UserState,
        /// so overlapping calls through it cannot be told apart by their state.
        /// </summary>
        public void GetBotActivityAsync(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, bool credibleUserReport)
        {
            this.GetBotActivityAsync(credentials, dateFrom, dateTo, commandTimeout, credibleUserReport, null);
        }
        
        /// <summary>
        /// Queues the request and returns at once. The same lazily built delegates serve every
        /// GetBotActivity call on this client instance.
        /// </summary>
        public void GetBotActivityAsync(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, bool credibleUserReport, object userState)
        {
            // The delegates bind to this instance's adapter methods, so they are created once per
            // client rather than once per call.
            if ((this.onBeginGetBotActivityDelegate == null))
            {
                this.onBeginGetBotActivityDelegate = new BeginOperationDelegate(this.OnBeginGetBotActivity);
            }
            if ((this.onEndGetBotActivityDelegate == null))
            {
                this.onEndGetBotActivityDelegate = new EndOperationDelegate(this.OnEndGetBotActivity);
            }
            if ((this.onGetBotActivityCompletedDelegate == null))
            {
                this.onGetBotActivityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBotActivityCompleted);
            }
            // Five values are boxed here. credibleUserReport is placed last, at index 4, which is
            // where OnBeginGetBotActivity reads it.
            base.InvokeAsync(this.onBeginGetBotActivityDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        commandTimeout,
                        credibleUserReport}, this.onEndGetBotActivityDelegate, this.onGetBotActivityCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. commandTimeout is the only value besides credentials, and a null
        /// timeout is passed on to the service unchanged.
        /// </summary>
        public System.IO.Stream GetFreeLookupsReportData(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<int> commandTimeout)
        {
            return base.Channel.GetFreeLookupsReportData(credentials, commandTimeout);
        }
        
        /// <summary>
        /// The Begin half of the pair. The IAsyncResult it returns must go to
        /// EndGetFreeLookupsReportData, which yields the Stream.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFreeLookupsReportData(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFreeLookupsReportData(credentials, commandTimeout, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by the matching Begin completes. A fault from that call is
        /// raised here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetFreeLookupsReportData(System.IAsyncResult result)
        {
            return base.Channel.EndGetFreeLookupsReportData(result);
        }
        
        /// <summary>
        /// Reads a two-element array: credentials at index 0 and the nullable timeout at index 1. A
        /// null timeout at index 1 casts to an int? with no value and does not throw.
        /// </summary>
        private System.IAsyncResult OnBeginGetFreeLookupsReportData(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[1]));
            return this.BeginGetFreeLookupsReportData(credentials, commandTimeout, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream so it reaches the completion callback as e.Results[0].
        /// </summary>
        private object[] OnEndGetFreeLookupsReportData(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndGetFreeLookupsReportData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetFreeLookupsReportDataCompleted only when a handler is attached. Otherwise the
        /// result is dropped.
        /// </summary>
        private void OnGetFreeLookupsReportDataCompleted(object state)
        {
            if ((this.GetFreeLookupsReportDataCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFreeLookupsReportDataCompleted(this, new GetFreeLookupsReportDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState on to the full overload.
        /// </summary>
        public void GetFreeLookupsReportDataAsync(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<int> commandTimeout)
        {
            this.GetFreeLookupsReportDataAsync(credentials, commandTimeout, null);
        }
        
        /// <summary>
        /// Sets up the three delegates the first time and reuses them on later calls. The request
        /// then goes to InvokeAsync with a two-element argument array.
        /// </summary>
        public void GetFreeLookupsReportDataAsync(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<int> commandTimeout, object userState)
        {
            if ((this.onBeginGetFreeLookupsReportDataDelegate == null))
            {
                this.onBeginGetFreeLookupsReportDataDelegate = new BeginOperationDelegate(this.OnBeginGetFreeLookupsReportData);
            }
            if ((this.onEndGetFreeLookupsReportDataDelegate == null))
            {
                this.onEndGetFreeLookupsReportDataDelegate = new EndOperationDelegate(this.OnEndGetFreeLookupsReportData);
            }
            if ((this.onGetFreeLookupsReportDataCompletedDelegate == null))
            {
                this.onGetFreeLookupsReportDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFreeLookupsReportDataCompleted);
            }
            // Credentials go first and the timeout second, matching the indexes read in
            // OnBeginGetFreeLookupsReportData.
            base.InvokeAsync(this.onBeginGetFreeLookupsReportDataDelegate, new object[] {
                        credentials,
                        commandTimeout}, this.onEndGetFreeLookupsReportDataDelegate, this.onGetFreeLookupsReportDataCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. Both date bounds and the timeout are nullable and are passed on to
        /// the service as given, including nulls.
        /// </summary>
        public System.IO.Stream GetFreeLookupTotalsReportData(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout)
        {
            return base.Channel.GetFreeLookupTotalsReportData(credentials, dateFrom, dateTo, commandTimeout);
        }
        
        /// <summary>
        /// Starts the call without blocking. Collect the Stream by passing the returned
        /// IAsyncResult to EndGetFreeLookupTotalsReportData.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFreeLookupTotalsReportData(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFreeLookupTotalsReportData(credentials, dateFrom, dateTo, commandTimeout, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin call finishes, and throws any fault that call produced.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetFreeLookupTotalsReportData(System.IAsyncResult result)
        {
            return base.Channel.EndGetFreeLookupTotalsReportData(result);
        }
        
        /// <summary>
        /// Unpacks four elements in the order credentials, dateFrom, dateTo, commandTimeout. The
        /// last three are nullable, so any of them may be null in the array.
        /// </summary>
        private System.IAsyncResult OnBeginGetFreeLookupTotalsReportData(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            System.Nullable<System.DateTime> dateFrom = ((System.Nullable<System.DateTime>)(inValues[1]));
            System.Nullable<System.DateTime> dateTo = ((System.Nullable<System.DateTime>)(inValues[2]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[3]));
            return this.BeginGetFreeLookupTotalsReportData(credentials, dateFrom, dateTo, commandTimeout, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single Stream result in a one-element array, the form InvokeAsync passes to
        /// the completion step.
        /// </summary>
        private object[] OnEndGetFreeLookupTotalsReportData(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndGetFreeLookupTotalsReportData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the generic completion arguments into
        /// GetFreeLookupTotalsReportDataCompletedEventArgs. It does so only when a subscriber
        /// exists.
        /// </summary>
        private void OnGetFreeLookupTotalsReportDataCompleted(object state)
        {
            if ((this.GetFreeLookupTotalsReportDataCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFreeLookupTotalsReportDataCompleted(this, new GetFreeLookupTotalsReportDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState. It forwards null as the state.
        /// </summary>
        public void GetFreeLookupTotalsReportDataAsync(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout)
        {
            this.GetFreeLookupTotalsReportDataAsync(credentials, dateFrom, dateTo, commandTimeout, null);
        }
        
        /// <summary>
        /// Builds the delegates the first time they are needed, then queues the call through
        /// InvokeAsync with a four-element array.
        /// </summary>
        public void GetFreeLookupTotalsReportDataAsync(MelveTor.WebDataService.UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, object userState)
        {
            if ((this.onBeginGetFreeLookupTotalsReportDataDelegate == null))
            {
                this.onBeginGetFreeLookupTotalsReportDataDelegate = new BeginOperationDelegate(this.OnBeginGetFreeLookupTotalsReportData);
            }
            if ((this.onEndGetFreeLookupTotalsReportDataDelegate == null))
            {
                this.onEndGetFreeLookupTotalsReportDataDelegate = new EndOperationDelegate(this.OnEndGetFreeLookupTotalsReportData);
            }
            if ((this.onGetFreeLookupTotalsReportDataCompletedDelegate == null))
            {
                this.onGetFreeLookupTotalsReportDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFreeLookupTotalsReportDataCompleted);
            }
            // The order of the boxed values must match the index casts in
            // OnBeginGetFreeLookupTotalsReportData.
            base.InvokeAsync(this.onBeginGetFreeLookupTotalsReportDataDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        commandTimeout}, this.onEndGetFreeLookupTotalsReportDataDelegate, this.onGetFreeLookupTotalsReportDataCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. userName is passed as given and may be null, and the service's
        /// response comes back as a Stream.
        /// </summary>
        public System.IO.Stream ResetFailedLoginAttempts(MelveTor.WebDataService.UserCredentials credentials, string userName)
        {
            return base.Channel.ResetFailedLoginAttempts(credentials, userName);
        }
        
        /// <summary>
        /// Begin half of the pair. The returned IAsyncResult must be passed to
        /// EndResetFailedLoginAttempts.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetFailedLoginAttempts(MelveTor.WebDataService.UserCredentials credentials, string userName, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginResetFailedLoginAttempts(credentials, userName, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin completes, and surfaces any fault from that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndResetFailedLoginAttempts(System.IAsyncResult result)
        {
            return base.Channel.EndResetFailedLoginAttempts(result);
        }
        
        /// <summary>
        /// The string at index 1 is cast by reference, not unboxed, so a null userName passes
        /// through as null.
        /// </summary>
        private System.IAsyncResult OnBeginResetFailedLoginAttempts(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            string userName = ((string)(inValues[1]));
            return this.BeginResetFailedLoginAttempts(credentials, userName, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream so it arrives as e.Results[0] in the completion callback.
        /// </summary>
        private object[] OnEndResetFailedLoginAttempts(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndResetFailedLoginAttempts(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Does nothing when ResetFailedLoginAttemptsCompleted has no handlers, so errors from such
        /// calls go unseen.
        /// </summary>
        private void OnResetFailedLoginAttemptsCompleted(object state)
        {
            if ((this.ResetFailedLoginAttemptsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetFailedLoginAttemptsCompleted(this, new ResetFailedLoginAttemptsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void ResetFailedLoginAttemptsAsync(MelveTor.WebDataService.UserCredentials credentials, string userName)
        {
            this.ResetFailedLoginAttemptsAsync(credentials, userName, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completion delegates on first use, then hands a two-element
        /// argument array to InvokeAsync.
        /// </summary>
        public void ResetFailedLoginAttemptsAsync(MelveTor.WebDataService.UserCredentials credentials, string userName, object userState)
        {
            if ((this.onBeginResetFailedLoginAttemptsDelegate == null))
            {
                this.onBeginResetFailedLoginAttemptsDelegate = new BeginOperationDelegate(this.OnBeginResetFailedLoginAttempts);
            }
            if ((this.onEndResetFailedLoginAttemptsDelegate == null))
            {
                this.onEndResetFailedLoginAttemptsDelegate = new EndOperationDelegate(this.OnEndResetFailedLoginAttempts);
            }
            if ((this.onResetFailedLoginAttemptsCompletedDelegate == null))
            {
                this.onResetFailedLoginAttemptsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetFailedLoginAttemptsCompleted);
            }
            // Index 0 holds credentials and index 1 holds userName, as
            // OnBeginResetFailedLoginAttempts expects.
            base.InvokeAsync(this.onBeginResetFailedLoginAttemptsDelegate, new object[] {
                        credentials,
                        userName}, this.onEndResetFailedLoginAttemptsDelegate, this.onResetFailedLoginAttemptsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. Unlike the other date-range calls here, both dates and unitId are
        /// non-nullable, so the caller must always supply all three; only the timeout may be null.
        /// </summary>
        public System.IO.Stream GetUnitHitsReportData(MelveTor.WebDataService.UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, System.Nullable<int> commandTimeout)
        {
            return base.Channel.GetUnitHitsReportData(credentials, dateFrom, dateTo, unitId, commandTimeout);
        }
        
        /// <summary>
        /// Starts the call without blocking. Pass the returned IAsyncResult to
        /// EndGetUnitHitsReportData to get the Stream.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnitHitsReportData(MelveTor.WebDataService.UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetUnitHitsReportData(credentials, dateFrom, dateTo, unitId, commandTimeout, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin completes, and throws any fault from that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetUnitHitsReportData(System.IAsyncResult result)
        {
            return base.Channel.EndGetUnitHitsReportData(result);
        }
        
        /// <summary>
        /// Unpacks five elements in the order credentials, dateFrom, dateTo, unitId,
        /// commandTimeout, matching GetUnitHitsReportDataAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetUnitHitsReportData(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // Unboxing to non-nullable DateTime and int throws on a null element. The non-nullable
            // parameters of the Async method ensure indexes 1 to 3 hold boxed values.
            System.DateTime dateFrom = ((System.DateTime)(inValues[1]));
            System.DateTime dateTo = ((System.DateTime)(inValues[2]));
            int unitId = ((int)(inValues[3]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[4]));
            return this.BeginGetUnitHitsReportData(credentials, dateFrom, dateTo, unitId, commandTimeout, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream result in a one-element array for the completion step.
        /// </summary>
        private object[] OnEndGetUnitHitsReportData(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndGetUnitHitsReportData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUnitHitsReportDataCompleted with the copied results, error, cancellation flag
        /// and user state, but only when it has subscribers.
        /// </summary>
        private void OnGetUnitHitsReportDataCompleted(object state)
        {
            if ((this.GetUnitHitsReportDataCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUnitHitsReportDataCompleted(this, new GetUnitHitsReportDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState. It forwards null.
        /// </summary>
        public void GetUnitHitsReportDataAsync(MelveTor.WebDataService.UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, System.Nullable<int> commandTimeout)
        {
            this.GetUnitHitsReportDataAsync(credentials, dateFrom, dateTo, unitId, commandTimeout, null);
        }
        
        /// <summary>
        /// Lazily builds and then reuses the delegates for this operation, and queues the request
        /// with five boxed values.
        /// </summary>
        public void GetUnitHitsReportDataAsync(MelveTor.WebDataService.UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, System.Nullable<int> commandTimeout, object userState)
        {
            if ((this.onBeginGetUnitHitsReportDataDelegate == null))
            {
                this.onBeginGetUnitHitsReportDataDelegate = new BeginOperationDelegate(this.OnBeginGetUnitHitsReportData);
            }
            if ((this.onEndGetUnitHitsReportDataDelegate == null))
            {
                this.onEndGetUnitHitsReportDataDelegate = new EndOperationDelegate(this.OnEndGetUnitHitsReportData);
            }
            if ((this.onGetUnitHitsReportDataCompletedDelegate == null))
            {
                this.onGetUnitHitsReportDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnitHitsReportDataCompleted);
            }
            // unitId is boxed as an int at index 3 and the nullable timeout goes last, at index 4.
            base.InvokeAsync(this.onBeginGetUnitHitsReportDataDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        unitId,
                        commandTimeout}, this.onEndGetUnitHitsReportDataDelegate, this.onGetUnitHitsReportDataCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. unitId and reenableDate are non-nullable and are passed straight
        /// to the service.
        /// </summary>
        public System.IO.Stream IgnoreUnitInMonitoringService(MelveTor.WebDataService.UserCredentials userCredentials, int unitId, System.DateTime reenableDate)
        {
            return base.Channel.IgnoreUnitInMonitoringService(userCredentials, unitId, reenableDate);
        }
        
        /// <summary>
        /// Begin half of the pair. The IAsyncResult it returns must be given to
        /// EndIgnoreUnitInMonitoringService.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIgnoreUnitInMonitoringService(MelveTor.WebDataService.UserCredentials userCredentials, int unitId, System.DateTime reenableDate, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginIgnoreUnitInMonitoringService(userCredentials, unitId, reenableDate, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin completes, and raises any fault from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndIgnoreUnitInMonitoringService(System.IAsyncResult result)
        {
            return base.Channel.EndIgnoreUnitInMonitoringService(result);
        }
        
        /// <summary>
        /// Reads three elements: credentials, then a boxed int unitId, then a boxed DateTime
        /// reenableDate.
        /// </summary>
        private System.IAsyncResult OnBeginIgnoreUnitInMonitoringService(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials userCredentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // Unboxing requires exactly a boxed int and then a boxed DateTime. A null or
            // differently typed element at index 1 or 2 would throw before the call is sent.
            int unitId = ((int)(inValues[1]));
            System.DateTime reenableDate = ((System.DateTime)(inValues[2]));
            return this.BeginIgnoreUnitInMonitoringService(userCredentials, unitId, reenableDate, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single Stream in an array so it arrives as e.Results[0].
        /// </summary>
        private object[] OnEndIgnoreUnitInMonitoringService(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndIgnoreUnitInMonitoringService(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Does nothing without a subscriber. Otherwise it builds
        /// IgnoreUnitInMonitoringServiceCompletedEventArgs from the generic arguments.
        /// </summary>
        private void OnIgnoreUnitInMonitoringServiceCompleted(object state)
        {
            if ((this.IgnoreUnitInMonitoringServiceCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IgnoreUnitInMonitoringServiceCompleted(this, new IgnoreUnitInMonitoringServiceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void IgnoreUnitInMonitoringServiceAsync(MelveTor.WebDataService.UserCredentials userCredentials, int unitId, System.DateTime reenableDate)
        {
            this.IgnoreUnitInMonitoringServiceAsync(userCredentials, unitId, reenableDate, null);
        }
        
        /// <summary>
        /// Creates the three delegates on first use and queues the call with a three-element array.
        /// </summary>
        public void IgnoreUnitInMonitoringServiceAsync(MelveTor.WebDataService.UserCredentials userCredentials, int unitId, System.DateTime reenableDate, object userState)
        {
            if ((this.onBeginIgnoreUnitInMonitoringServiceDelegate == null))
            {
                this.onBeginIgnoreUnitInMonitoringServiceDelegate = new BeginOperationDelegate(this.OnBeginIgnoreUnitInMonitoringService);
            }
            if ((this.onEndIgnoreUnitInMonitoringServiceDelegate == null))
            {
                this.onEndIgnoreUnitInMonitoringServiceDelegate = new EndOperationDelegate(this.OnEndIgnoreUnitInMonitoringService);
            }
            if ((this.onIgnoreUnitInMonitoringServiceCompletedDelegate == null))
            {
                this.onIgnoreUnitInMonitoringServiceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIgnoreUnitInMonitoringServiceCompleted);
            }
            // Order is userCredentials, unitId, reenableDate, matching the casts in
            // OnBeginIgnoreUnitInMonitoringService.
            base.InvokeAsync(this.onBeginIgnoreUnitInMonitoringServiceDelegate, new object[] {
                        userCredentials,
                        unitId,
                        reenableDate}, this.onEndIgnoreUnitInMonitoringServiceDelegate, this.onIgnoreUnitInMonitoringServiceCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. ccRequester is a plain bool, and emailAddress is passed as given.
        /// </summary>
        public System.IO.Stream SendResetPasswordEmail(MelveTor.WebDataService.UserCredentials credentials, string emailAddress, bool ccRequester)
        {
            return base.Channel.SendResetPasswordEmail(credentials, emailAddress, ccRequester);
        }
        
        /// <summary>
        /// Starts the call without blocking. Pass the returned IAsyncResult to
        /// EndSendResetPasswordEmail.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendResetPasswordEmail(MelveTor.WebDataService.UserCredentials credentials, string emailAddress, bool ccRequester, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendResetPasswordEmail(credentials, emailAddress, ccRequester, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin completes, and raises any fault from that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSendResetPasswordEmail(System.IAsyncResult result)
        {
            return base.Channel.EndSendResetPasswordEmail(result);
        }
        
        /// <summary>
        /// Unpacks credentials, emailAddress and ccRequester from indexes 0, 1 and 2.
        /// </summary>
        private System.IAsyncResult OnBeginSendResetPasswordEmail(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            string emailAddress = ((string)(inValues[1]));
            // Unboxing to bool needs a non-null boxed bool. SendResetPasswordEmailAsync always
            // supplies one because its parameter is a bool.
            bool ccRequester = ((bool)(inValues[2]));
            return this.BeginSendResetPasswordEmail(credentials, emailAddress, ccRequester, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream in a one-element result array for the completion callback.
        /// </summary>
        private object[] OnEndSendResetPasswordEmail(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndSendResetPasswordEmail(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SendResetPasswordEmailCompleted only when handlers are attached. Otherwise any
        /// error from the call is silently lost.
        /// </summary>
        private void OnSendResetPasswordEmailCompleted(object state)
        {
            if ((this.SendResetPasswordEmailCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendResetPasswordEmailCompleted(this, new SendResetPasswordEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void SendResetPasswordEmailAsync(MelveTor.WebDataService.UserCredentials credentials, string emailAddress, bool ccRequester)
        {
            this.SendResetPasswordEmailAsync(credentials, emailAddress, ccRequester, null);
        }
        
        /// <summary>
        /// Builds the delegates once per client, then queues the call through InvokeAsync.
        /// </summary>
        public void SendResetPasswordEmailAsync(MelveTor.WebDataService.UserCredentials credentials, string emailAddress, bool ccRequester, object userState)
        {
            if ((this.onBeginSendResetPasswordEmailDelegate == null))
            {
                this.onBeginSendResetPasswordEmailDelegate = new BeginOperationDelegate(this.OnBeginSendResetPasswordEmail);
            }
            if ((this.onEndSendResetPasswordEmailDelegate == null))
            {
                this.onEndSendResetPasswordEmailDelegate = new EndOperationDelegate(this.OnEndSendResetPasswordEmail);
            }
            if ((this.onSendResetPasswordEmailCompletedDelegate == null))
            {
                this.onSendResetPasswordEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendResetPasswordEmailCompleted);
            }
            // ccRequester is boxed last, at index 2, where OnBeginSendResetPasswordEmail unboxes
            // it.
            base.InvokeAsync(this.onBeginSendResetPasswordEmailDelegate, new object[] {
                        credentials,
                        emailAddress,
                        ccRequester}, this.onEndSendResetPasswordEmailDelegate, this.onSendResetPasswordEmailCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. token and url are strings passed as given, and the service's
        /// answer comes back as a Stream.
        /// </summary>
        public System.IO.Stream ValidateApiAuthenticationToken(MelveTor.WebDataService.UserCredentials credentials, string token, string url)
        {
            return base.Channel.ValidateApiAuthenticationToken(credentials, token, url);
        }
        
        /// <summary>
        /// Begin half of the pair. The IAsyncResult returned here must be passed to
        /// EndValidateApiAuthenticationToken.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginValidateApiAuthenticationToken(MelveTor.WebDataService.UserCredentials credentials, string token, string url, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginValidateApiAuthenticationToken(credentials, token, url, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin completes, and surfaces any fault from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndValidateApiAuthenticationToken(System.IAsyncResult result)
        {
            return base.Channel.EndValidateApiAuthenticationToken(result);
        }
        
        /// <summary>
        /// Both strings are cast by reference, so null token or url values pass through without an
        /// exception; token must stay at index 1 and url at index 2.
        /// </summary>
        private System.IAsyncResult OnBeginValidateApiAuthenticationToken(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            string token = ((string)(inValues[1]));
            string url = ((string)(inValues[2]));
            return this.BeginValidateApiAuthenticationToken(credentials, token, url, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream so the completion callback finds it at e.Results[0].
        /// </summary>
        private object[] OnEndValidateApiAuthenticationToken(System.IAsyncResult result)
        {
            System.IO.Stream retVal = this.EndValidateApiAuthenticationToken(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises ValidateApiAuthenticationTokenCompleted only when it has subscribers, copying the
        /// generic completion fields into the typed arguments.
        /// </summary>
        private void OnValidateApiAuthenticationTokenCompleted(object state)
        {
            if ((this.ValidateApiAuthenticationTokenCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ValidateApiAuthenticationTokenCompleted(this, new ValidateApiAuthenticationTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState. It forwards null.
        /// </summary>
        public void ValidateApiAuthenticationTokenAsync(MelveTor.WebDataService.UserCredentials credentials, string token, string url)
        {
            this.ValidateApiAuthenticationTokenAsync(credentials, token, url, null);
        }
        
        /// <summary>
        /// Caches the delegates on first use and queues the call with credentials, token and url in
        /// that order.
        /// </summary>
        public void ValidateApiAuthenticationTokenAsync(MelveTor.WebDataService.UserCredentials credentials, string token, string url, object userState)
        {
            if ((this.onBeginValidateApiAuthenticationTokenDelegate == null))
            {
                this.onBeginValidateApiAuthenticationTokenDelegate = new BeginOperationDelegate(this.OnBeginValidateApiAuthenticationToken);
            }
            if ((this.onEndValidateApiAuthenticationTokenDelegate == null))
            {
                this.onEndValidateApiAuthenticationTokenDelegate = new EndOperationDelegate(this.OnEndValidateApiAuthenticationToken);
            }
            if ((this.onValidateApiAuthenticationTokenCompletedDelegate == null))
            {
                this.onValidateApiAuthenticationTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateApiAuthenticationTokenCompleted);
            }
            // This three-element order matches the indexes read in
            // OnBeginValidateApiAuthenticationToken.
            base.InvokeAsync(this.onBeginValidateApiAuthenticationTokenDelegate, new object[] {
                        credentials,
                        token,
                        url}, this.onEndValidateApiAuthenticationTokenDelegate, this.onValidateApiAuthenticationTokenCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks for the reply. Unlike the other operations here, it returns a string rather than
        /// a Stream; cacheTypes is an unsigned 64-bit value, and unitId may be null.
        /// </summary>
        public string ClearCaches(MelveTor.WebDataService.UserCredentials credentials, ulong cacheTypes, System.Nullable<int> unitId)
        {
            return base.Channel.ClearCaches(credentials, cacheTypes, unitId);
        }
        
        /// <summary>
        /// Starts the call without blocking. The IAsyncResult must later go to EndClearCaches,
        /// which returns the string.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginClearCaches(MelveTor.WebDataService.UserCredentials credentials, ulong cacheTypes, System.Nullable<int> unitId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginClearCaches(credentials, cacheTypes, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin completes, then returns the string reply or throws the
        /// call's fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndClearCaches(System.IAsyncResult result)
        {
            return base.Channel.EndClearCaches(result);
        }
        
        /// <summary>
        /// Reads credentials, cacheTypes and unitId from indexes 0, 1 and 2.
        /// </summary>
        private System.IAsyncResult OnBeginClearCaches(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MelveTor.WebDataService.UserCredentials credentials = ((MelveTor.WebDataService.UserCredentials)(inValues[0]));
            // Unboxing demands exactly a boxed ulong. A boxed int or long at index 1 would throw
            // InvalidCastException even when the number fits, so the Async path must box a ulong
            // value.
            ulong cacheTypes = ((ulong)(inValues[1]));
            // A null element becomes an int? with no value, so clearing without a unit id works on
            // this path.
            System.Nullable<int> unitId = ((System.Nullable<int>)(inValues[2]));
            return this.BeginClearCaches(credentials, cacheTypes, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// The one-element array carries a string here, so e.Results[0] in the completion step is a
        /// string, not a Stream.
        /// </summary>
        private object[] OnEndClearCaches(System.IAsyncResult result)
        {
            string retVal = this.EndClearCaches(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises ClearCachesCompleted only when handlers are attached. Otherwise the string reply
        /// and any error are dropped.
        /// </summary>
        private void OnClearCachesCompleted(object state)
        {
            if ((this.ClearCachesCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ClearCachesCompleted(this, new ClearCachesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState on to the overload that accepts one.
        /// </summary>
        public void ClearCachesAsync(MelveTor.WebDataService.UserCredentials credentials, ulong cacheTypes, System.Nullable<int> unitId)
        {
            this.ClearCachesAsync(credentials, cacheTypes, unitId, null);
        }
    }
}
