/*
 * Gives callers three ways to reach the remote unit operations: unit lookups, current assessing
 * and tax years, action GUIDs, feature-pack checks and license keys. Blocking methods and
 * Begin/End pairs pass straight through to base.Channel. The event-based Async methods box their
 * arguments into an object array and give ClientBase.InvokeAsync three delegates. InvokeAsync
 * calls the OnBegin adapter, which unpacks that array by position, and later the OnEnd adapter,
 * which packs the reply into a result array. It then calls the On...Completed handler, which
 * raises the operation's event. Each Async method that takes userState builds its three delegate
 * fields lazily and reuses them on later calls on the same client.
 */
namespace MelveTor.WebDataService {
    using System;

    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {
        
        /// <summary>
        /// Starts the index request without blocking and returns at once; the result arrives
        /// through the completed event. The argument array is null because this request sends no
        /// inputs besides userState.
        /// </summary>
        public void GetUnitIndexForPaymentProcessorAsync(object userState) {
            // Each delegate is created only on the first call and then reused by every later call
            // on this client instance; the null checks are what give this caching.
            if ((this.onBeginGetUnitIndexForPaymentProcessorDelegate == null)) {
                // The begin delegate wraps OnBeginGetUnitIndexForPaymentProcessor, the adapter
                // InvokeAsync calls to issue the request.
                this.onBeginGetUnitIndexForPaymentProcessorDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetUnitIndexForPaymentProcessor);
            }
            if ((this.onEndGetUnitIndexForPaymentProcessorDelegate == null)) {
                // InvokeAsync calls the end delegate after the reply arrives; the object array it
                // returns becomes the Results of the completion args.
                this.onEndGetUnitIndexForPaymentProcessorDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetUnitIndexForPaymentProcessor);
            }
            if ((this.onGetUnitIndexForPaymentProcessorCompletedDelegate == null)) {
                // InvokeAsync posts this SendOrPostCallback through the synchronization context
                // captured when the call started, so on a UI thread the completed event is raised
                // back on that thread.
                this.onGetUnitIndexForPaymentProcessorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnitIndexForPaymentProcessorCompleted);
            }
            // Returns as soon as the request is issued. Any exception thrown while ending the call
            // is caught and reported as the Error of the completion args instead of reaching this
            // caller, together with Cancelled and the unchanged userState.
            base.InvokeAsync(this.onBeginGetUnitIndexForPaymentProcessorDelegate, null, this.onEndGetUnitIndexForPaymentProcessorDelegate, this.onGetUnitIndexForPaymentProcessorCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives; count is sent as is, with no local
        /// check for zero or negative values, so the service decides what those mean.
        /// </summary>
        public PaymentProcessorUnitIndexResult GetPartialUnitIndexForPaymentProcessor(int count) {
            // A communication failure or service fault surfaces here as an exception thrown
            // straight to the caller.
            return base.Channel.GetPartialUnitIndexForPaymentProcessor(count);
        }

        /// <summary>
        /// EditorBrowsableState.Advanced hides this Begin/End pair from default IntelliSense lists.
        /// The pair still works, and the event-based path below is built on it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPartialUnitIndexForPaymentProcessor(int count, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult must be passed to
            // EndGetPartialUnitIndexForPaymentProcessor to get the result; the callback receives
            // the same object.
            return base.Channel.BeginGetPartialUnitIndexForPaymentProcessor(count, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PaymentProcessorUnitIndexResult EndGetPartialUnitIndexForPaymentProcessor(System.IAsyncResult result) {
            // Any failure of the call is thrown here rather than from Begin, so callers of the
            // pair need their error handling around this End call.
            return base.Channel.EndGetPartialUnitIndexForPaymentProcessor(result);
        }
        
        /// <summary>
        /// Matches ClientBase's BeginOperationDelegate: inValues is the array built in
        /// GetPartialUnitIndexForPaymentProcessorAsync, and positions in it are fixed by that
        /// method.
        /// </summary>
        private System.IAsyncResult OnBeginGetPartialUnitIndexForPaymentProcessor(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing needs the exact boxed type, so slot 0 must hold an int. Changing the
            // parameter type in the Async method without changing this cast would throw
            // InvalidCastException at run time.
            int count = ((int)(inValues[0]));
            return this.BeginGetPartialUnitIndexForPaymentProcessor(count, callback, asyncState);
        }
        
        /// <summary>
        /// Matches EndOperationDelegate: the one return value goes into a one-element array, and
        /// the completion args carry that array as Results.
        /// </summary>
        private object[] OnEndGetPartialUnitIndexForPaymentProcessor(System.IAsyncResult result) {
            // If the request failed this call throws; InvokeAsync catches it and reports it as
            // e.Error, so no array is built.
            PaymentProcessorUnitIndexResult retVal = this.EndGetPartialUnitIndexForPaymentProcessor(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context. state is the InvokeAsyncCompletedEventArgs
        /// that InvokeAsync builds, so the cast below relies on this method being registered only
        /// as that callback.
        /// </summary>
        private void OnGetPartialUnitIndexForPaymentProcessorCompleted(object state) {
            // With no subscriber the result is dropped, including any error, so a failed call with
            // no handler passes unnoticed.
            if ((this.GetPartialUnitIndexForPaymentProcessorCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // The whole Results array goes into the operation's own args type along with the
                // error, cancel flag and userState; subscribers get it on the posting thread.
                this.GetPartialUnitIndexForPaymentProcessorCompleted(this, new GetPartialUnitIndexForPaymentProcessorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes null as userState, so handlers cannot tell overlapping
        /// calls apart by that token.
        /// </summary>
        public void GetPartialUnitIndexForPaymentProcessorAsync(int count) {
            this.GetPartialUnitIndexForPaymentProcessorAsync(count, null);
        }
        
        public void GetPartialUnitIndexForPaymentProcessorAsync(int count, object userState) {
            // Same lazy caching as the other Async methods, but with this operation's own delegate
            // fields, so no operation shares another's adapters.
            if ((this.onBeginGetPartialUnitIndexForPaymentProcessorDelegate == null)) {
                this.onBeginGetPartialUnitIndexForPaymentProcessorDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetPartialUnitIndexForPaymentProcessor);
            }
            if ((this.onEndGetPartialUnitIndexForPaymentProcessorDelegate == null)) {
                this.onEndGetPartialUnitIndexForPaymentProcessorDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetPartialUnitIndexForPaymentProcessor);
            }
            if ((this.onGetPartialUnitIndexForPaymentProcessorCompletedDelegate == null)) {
                this.onGetPartialUnitIndexForPaymentProcessorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPartialUnitIndexForPaymentProcessorCompleted);
            }
            // count is boxed at index 0, the slot OnBeginGetPartialUnitIndexForPaymentProcessor
            // reads; adding a parameter means changing both the array and that adapter in the same
            // order.
            base.InvokeAsync(this.onBeginGetPartialUnitIndexForPaymentProcessorDelegate, new object[] {
                        count}, this.onEndGetPartialUnitIndexForPaymentProcessorDelegate, this.onGetPartialUnitIndexForPaymentProcessorCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes unitId as int, while GetUnitID returns a long. Passing such a value here needs an
        /// explicit cast, and an unchecked cast of 2147483648 wraps to -2147483648.
        /// </summary>
        public PaymentProcessorUnitResult GetUnitForPaymentProcessor(int unitId) {
            return base.Channel.GetUnitForPaymentProcessor(unitId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnitForPaymentProcessor(int unitId, System.AsyncCallback callback, object asyncState) {
            // Hands unitId, callback and asyncState straight to the channel; asyncState comes back
            // as IAsyncResult.AsyncState for the caller's own use.
            return base.Channel.BeginGetUnitForPaymentProcessor(unitId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PaymentProcessorUnitResult EndGetUnitForPaymentProcessor(System.IAsyncResult result) {
            return base.Channel.EndGetUnitForPaymentProcessor(result);
        }
        
        private System.IAsyncResult OnBeginGetUnitForPaymentProcessor(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 must hold a boxed int, which GetUnitForPaymentProcessorAsync supplies from
            // its int parameter.
            int unitId = ((int)(inValues[0]));
            return this.BeginGetUnitForPaymentProcessor(unitId, callback, asyncState);
        }
        
        private object[] OnEndGetUnitForPaymentProcessor(System.IAsyncResult result) {
            // Throws here if the lookup failed; otherwise the PaymentProcessorUnitResult is
            // wrapped as the only element of Results.
            PaymentProcessorUnitResult retVal = this.EndGetUnitForPaymentProcessor(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUnitForPaymentProcessorCompleted(object state) {
            // Handlers attached after the call started still receive the result, because the event
            // is read only when the reply is processed.
            if ((this.GetUnitForPaymentProcessorCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUnitForPaymentProcessorCompleted(this, new GetUnitForPaymentProcessorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUnitForPaymentProcessorAsync(int unitId) {
            // Forwards with a null userState to the full overload.
            this.GetUnitForPaymentProcessorAsync(unitId, null);
        }
        
        public void GetUnitForPaymentProcessorAsync(int unitId, object userState) {
            if ((this.onBeginGetUnitForPaymentProcessorDelegate == null)) {
                this.onBeginGetUnitForPaymentProcessorDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetUnitForPaymentProcessor);
            }
            if ((this.onEndGetUnitForPaymentProcessorDelegate == null)) {
                this.onEndGetUnitForPaymentProcessorDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetUnitForPaymentProcessor);
            }
            if ((this.onGetUnitForPaymentProcessorCompletedDelegate == null)) {
                this.onGetUnitForPaymentProcessorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnitForPaymentProcessorCompleted);
            }
            // The single boxed unitId travels to OnBeginGetUnitForPaymentProcessor, which unpacks
            // it with the exact int cast.
            base.InvokeAsync(this.onBeginGetUnitForPaymentProcessorDelegate, new object[] {
                        unitId}, this.onEndGetUnitForPaymentProcessorDelegate, this.onGetUnitForPaymentProcessorCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetCurrentAssessingYear and GetCurrentTaxYear have the same signature and result type
        /// and differ only in the remote operation called, so using one for the other still
        /// compiles.
        /// </summary>
        public CurrentYearResult GetCurrentAssessingYear(int unitId) {
            return base.Channel.GetCurrentAssessingYear(unitId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCurrentAssessingYear(int unitId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCurrentAssessingYear(unitId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CurrentYearResult EndGetCurrentAssessingYear(System.IAsyncResult result) {
            return base.Channel.EndGetCurrentAssessingYear(result);
        }
        
        private System.IAsyncResult OnBeginGetCurrentAssessingYear(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the boxed int unitId from slot 0, as placed by GetCurrentAssessingYearAsync.
            int unitId = ((int)(inValues[0]));
            return this.BeginGetCurrentAssessingYear(unitId, callback, asyncState);
        }
        
        private object[] OnEndGetCurrentAssessingYear(System.IAsyncResult result) {
            CurrentYearResult retVal = this.EndGetCurrentAssessingYear(result);
            // The CurrentYearResult is stored as the only element of Results.
            return new object[] {
                    retVal};
        }
        
        private void OnGetCurrentAssessingYearCompleted(object state) {
            if ((this.GetCurrentAssessingYearCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // The event raised here belongs to the assessing-year operation, so tax-year
                // handlers never see these results.
                this.GetCurrentAssessingYearCompleted(this, new GetCurrentAssessingYearCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCurrentAssessingYearAsync(int unitId) {
            this.GetCurrentAssessingYearAsync(unitId, null);
        }
        
        /// <summary>
        /// Caches this operation's begin, end and completed delegates on first use, then starts the
        /// call.
        /// </summary>
        public void GetCurrentAssessingYearAsync(int unitId, object userState) {
            if ((this.onBeginGetCurrentAssessingYearDelegate == null)) {
                this.onBeginGetCurrentAssessingYearDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetCurrentAssessingYear);
            }
            if ((this.onEndGetCurrentAssessingYearDelegate == null)) {
                this.onEndGetCurrentAssessingYearDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetCurrentAssessingYear);
            }
            if ((this.onGetCurrentAssessingYearCompletedDelegate == null)) {
                this.onGetCurrentAssessingYearCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrentAssessingYearCompleted);
            }
            base.InvokeAsync(this.onBeginGetCurrentAssessingYearDelegate, new object[] {
                        unitId}, this.onEndGetCurrentAssessingYearDelegate, this.onGetCurrentAssessingYearCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same form as GetCurrentAssessingYear, but it calls the tax-year operation on the
        /// channel.
        /// </summary>
        public CurrentYearResult GetCurrentTaxYear(int unitId) {
            return base.Channel.GetCurrentTaxYear(unitId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCurrentTaxYear(int unitId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCurrentTaxYear(unitId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CurrentYearResult EndGetCurrentTaxYear(System.IAsyncResult result) {
            return base.Channel.EndGetCurrentTaxYear(result);
        }
        
        private System.IAsyncResult OnBeginGetCurrentTaxYear(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the int unitId from slot 0 of the array built by GetCurrentTaxYearAsync.
            int unitId = ((int)(inValues[0]));
            return this.BeginGetCurrentTaxYear(unitId, callback, asyncState);
        }
        
        private object[] OnEndGetCurrentTaxYear(System.IAsyncResult result) {
            CurrentYearResult retVal = this.EndGetCurrentTaxYear(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCurrentTaxYearCompleted(object state) {
            if ((this.GetCurrentTaxYearCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Results carry the CurrentYearResult from OnEndGetCurrentTaxYear, in a
                // one-element array.
                this.GetCurrentTaxYearCompleted(this, new GetCurrentTaxYearCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCurrentTaxYearAsync(int unitId) {
            this.GetCurrentTaxYearAsync(unitId, null);
        }
        
        public void GetCurrentTaxYearAsync(int unitId, object userState) {
            if ((this.onBeginGetCurrentTaxYearDelegate == null)) {
                this.onBeginGetCurrentTaxYearDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetCurrentTaxYear);
            }
            if ((this.onEndGetCurrentTaxYearDelegate == null)) {
                this.onEndGetCurrentTaxYearDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetCurrentTaxYear);
            }
            if ((this.onGetCurrentTaxYearCompletedDelegate == null)) {
                this.onGetCurrentTaxYearCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrentTaxYearCompleted);
            }
            // Boxes unitId into a one-element array and starts the tax-year request through
            // InvokeAsync.
            base.InvokeAsync(this.onBeginGetCurrentTaxYearDelegate, new object[] {
                        unitId}, this.onEndGetCurrentTaxYearDelegate, this.onGetCurrentTaxYearCompletedDelegate, userState);
        }
        
        /// <summary>
        /// One reply gives three values: the bool return plus guid and errorMessage through out
        /// parameters. The out parameters come first in this signature, before the six inputs.
        /// </summary>
        public bool GetActionGUID(out System.Guid guid, out string errorMessage, string state, string countyName, string unitName, int applicationTypeId, string ISUserName, string databaseName) {
            return base.Channel.GetActionGUID(out guid, out errorMessage, state, countyName, unitName, applicationTypeId, ISUserName, databaseName);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetActionGUID(string state, string countyName, string unitName, int applicationTypeId, string ISUserName, string databaseName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActionGUID(state, countyName, unitName, applicationTypeId, ISUserName, databaseName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetActionGUID(out System.Guid guid, out string errorMessage, System.IAsyncResult result) {
            return base.Channel.EndGetActionGUID(out guid, out errorMessage, result);
        }
        
        /// <summary>
        /// Unpacks six values by position. Strings sit at slots 0, 1, 2, 4 and 5, and the int
        /// applicationTypeId at slot 3. Swapping two string slots would not throw but would send
        /// the wrong values, so the order must match GetActionGUIDAsync exactly.
        /// </summary>
        private System.IAsyncResult OnBeginGetActionGUID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A null string in the array casts to null without error, so null names reach the
            // service unchanged.
            string state = ((string)(inValues[0]));
            string countyName = ((string)(inValues[1]));
            string unitName = ((string)(inValues[2]));
            int applicationTypeId = ((int)(inValues[3]));
            string ISUserName = ((string)(inValues[4]));
            string databaseName = ((string)(inValues[5]));
            return this.BeginGetActionGUID(state, countyName, unitName, applicationTypeId, ISUserName, databaseName, callback, asyncState);
        }
        
        private object[] OnEndGetActionGUID(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns the default for each type; EndGetActionGUID
            // then overwrites both locals through its out parameters.
            System.Guid guid = this.GetDefaultValueForInitialization<System.Guid>();
            string errorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndGetActionGUID(out guid, out errorMessage, result);
            // Results order is guid at index 0, errorMessage at 1 and the bool at 2; any code that
            // reads e.Results by index depends on this order.
            return new object[] {
                    guid,
                    errorMessage,
                    retVal};
        }
        
        private void OnGetActionGUIDCompleted(object state) {
            if ((this.GetActionGUIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // The three-element Results array goes into GetActionGUIDCompletedEventArgs, so
                // subscribers get the out values together with the bool.
                this.GetActionGUIDCompleted(this, new GetActionGUIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActionGUIDAsync(string state, string countyName, string unitName, int applicationTypeId, string ISUserName, string databaseName) {
            // Forwards all six inputs with a null userState.
            this.GetActionGUIDAsync(state, countyName, unitName, applicationTypeId, ISUserName, databaseName, null);
        }
        
        public void GetActionGUIDAsync(string state, string countyName, string unitName, int applicationTypeId, string ISUserName, string databaseName, object userState) {
            if ((this.onBeginGetActionGUIDDelegate == null)) {
                this.onBeginGetActionGUIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetActionGUID);
            }
            if ((this.onEndGetActionGUIDDelegate == null)) {
                this.onEndGetActionGUIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetActionGUID);
            }
            if ((this.onGetActionGUIDCompletedDelegate == null)) {
                this.onGetActionGUIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActionGUIDCompleted);
            }
            // Builds the array in the order OnBeginGetActionGUID reads it; the int
            // applicationTypeId is boxed at index 3 among the strings.
            base.InvokeAsync(this.onBeginGetActionGUIDDelegate, new object[] {
                        state,
                        countyName,
                        unitName,
                        applicationTypeId,
                        ISUserName,
                        databaseName}, this.onEndGetActionGUIDDelegate, this.onGetActionGUIDCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Replaces GetActionGUID's state and county arguments with a long unitID and puts user
        /// name and database name first. Because the parameter orders differ, a call cannot be
        /// switched between the two methods by renaming alone.
        /// </summary>
        public bool GetActionGUIDWithUnitId(out System.Guid guid, out string errorMessage, string isUserName, string databaseName, string unitName, int applicationTypeId, long unitID) {
            return base.Channel.GetActionGUIDWithUnitId(out guid, out errorMessage, isUserName, databaseName, unitName, applicationTypeId, unitID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetActionGUIDWithUnitId(string isUserName, string databaseName, string unitName, int applicationTypeId, long unitID, System.AsyncCallback callback, object asyncState) {
            // Sends the five inputs; the out values arrive only through
            // EndGetActionGUIDWithUnitId.
            return base.Channel.BeginGetActionGUIDWithUnitId(isUserName, databaseName, unitName, applicationTypeId, unitID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetActionGUIDWithUnitId(out System.Guid guid, out string errorMessage, System.IAsyncResult result) {
            return base.Channel.EndGetActionGUIDWithUnitId(out guid, out errorMessage, result);
        }
        
        private System.IAsyncResult OnBeginGetActionGUIDWithUnitId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Positions 0 to 2 are strings, 3 is the int applicationTypeId and 4 the long unitID,
            // matching the array built in GetActionGUIDWithUnitIdAsync.
            string isUserName = ((string)(inValues[0]));
            string databaseName = ((string)(inValues[1]));
            string unitName = ((string)(inValues[2]));
            int applicationTypeId = ((int)(inValues[3]));
            // Unboxing to long needs a boxed long. A boxed int in this slot would throw
            // InvalidCastException even though int converts to long implicitly; the Async
            // overload's long parameter prevents that.
            long unitID = ((long)(inValues[4]));
            return this.BeginGetActionGUIDWithUnitId(isUserName, databaseName, unitName, applicationTypeId, unitID, callback, asyncState);
        }
        
        private object[] OnEndGetActionGUIDWithUnitId(System.IAsyncResult result) {
            // Both locals start at their default values and are overwritten by the End call's out
            // parameters.
            System.Guid guid = this.GetDefaultValueForInitialization<System.Guid>();
            string errorMessage = this.GetDefaultValueForInitialization<string>();
            bool retVal = this.EndGetActionGUIDWithUnitId(out guid, out errorMessage, result);
            // Same layout as in OnEndGetActionGUID: guid at 0, errorMessage at 1 and the bool at
            // 2.
            return new object[] {
                    guid,
                    errorMessage,
                    retVal};
        }
        
        private void OnGetActionGUIDWithUnitIdCompleted(object state) {
            if ((this.GetActionGUIDWithUnitIdCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the three results for GetActionGUIDWithUnitIdCompleted subscribers,
                // together with error, cancel flag and userState.
                this.GetActionGUIDWithUnitIdCompleted(this, new GetActionGUIDWithUnitIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActionGUIDWithUnitIdAsync(string isUserName, string databaseName, string unitName, int applicationTypeId, long unitID) {
            // Passes null as userState to the full overload.
            this.GetActionGUIDWithUnitIdAsync(isUserName, databaseName, unitName, applicationTypeId, unitID, null);
        }
        
        public void GetActionGUIDWithUnitIdAsync(string isUserName, string databaseName, string unitName, int applicationTypeId, long unitID, object userState) {
            if ((this.onBeginGetActionGUIDWithUnitIdDelegate == null)) {
                this.onBeginGetActionGUIDWithUnitIdDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetActionGUIDWithUnitId);
            }
            if ((this.onEndGetActionGUIDWithUnitIdDelegate == null)) {
                this.onEndGetActionGUIDWithUnitIdDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetActionGUIDWithUnitId);
            }
            if ((this.onGetActionGUIDWithUnitIdCompletedDelegate == null)) {
                this.onGetActionGUIDWithUnitIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActionGUIDWithUnitIdCompleted);
            }
            // unitID is boxed as a long because the parameter is long, which is what the long
            // unboxing in OnBeginGetActionGUIDWithUnitId requires.
            base.InvokeAsync(this.onBeginGetActionGUIDWithUnitIdDelegate, new object[] {
                        isUserName,
                        databaseName,
                        unitName,
                        applicationTypeId,
                        unitID}, this.onEndGetActionGUIDWithUnitIdDelegate, this.onGetActionGUIDWithUnitIdCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Resolves a long id from state, county and unit names. Nothing is validated locally, so
        /// null or empty names go to the service as they are.
        /// </summary>
        public long GetUnitID(string state, string countyName, string unitName) {
            return base.Channel.GetUnitID(state, countyName, unitName);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnitID(string state, string countyName, string unitName, System.AsyncCallback callback, object asyncState) {
            // Begin form for the name-based id lookup; the long result comes back only through
            // EndGetUnitID.
            return base.Channel.BeginGetUnitID(state, countyName, unitName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public long EndGetUnitID(System.IAsyncResult result) {
            return base.Channel.EndGetUnitID(result);
        }
        
        private System.IAsyncResult OnBeginGetUnitID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the three strings in the order state, county, unit, as GetUnitIDAsync places
            // them.
            string state = ((string)(inValues[0]));
            string countyName = ((string)(inValues[1]));
            string unitName = ((string)(inValues[2]));
            return this.BeginGetUnitID(state, countyName, unitName, callback, asyncState);
        }
        
        private object[] OnEndGetUnitID(System.IAsyncResult result) {
            // The long is boxed into Results[0], so code reading that slot must unbox it as long,
            // not int.
            long retVal = this.EndGetUnitID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUnitIDCompleted(object state) {
            if ((this.GetUnitIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Subscribers receive the boxed long through GetUnitIDCompletedEventArgs.
                this.GetUnitIDCompleted(this, new GetUnitIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUnitIDAsync(string state, string countyName, string unitName) {
            this.GetUnitIDAsync(state, countyName, unitName, null);
        }
        
        public void GetUnitIDAsync(string state, string countyName, string unitName, object userState) {
            if ((this.onBeginGetUnitIDDelegate == null)) {
                this.onBeginGetUnitIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetUnitID);
            }
            if ((this.onEndGetUnitIDDelegate == null)) {
                this.onEndGetUnitIDDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetUnitID);
            }
            if ((this.onGetUnitIDCompletedDelegate == null)) {
                this.onGetUnitIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnitIDCompleted);
            }
            // Argument order here is state, county, unit. GetUnitIdFromLicense takes the reverse
            // order, unit, county, state, and since all are strings a swap would compile without
            // complaint.
            base.InvokeAsync(this.onBeginGetUnitIDDelegate, new object[] {
                        state,
                        countyName,
                        unitName}, this.onEndGetUnitIDDelegate, this.onGetUnitIDCompletedDelegate, userState);
        }
        
        /// <summary>
        /// featurePackType is a plain int sent as is, with no local range check, so any value
        /// reaches the service.
        /// </summary>
        public bool CheckUnitHasFeaturePack(int unitId, int featurePackType) {
            return base.Channel.CheckUnitHasFeaturePack(unitId, featurePackType);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCheckUnitHasFeaturePack(int unitId, int featurePackType, System.AsyncCallback callback, object asyncState) {
            // Begin form of the feature-pack check; the bool answer comes back only through
            // EndCheckUnitHasFeaturePack.
            return base.Channel.BeginCheckUnitHasFeaturePack(unitId, featurePackType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCheckUnitHasFeaturePack(System.IAsyncResult result) {
            return base.Channel.EndCheckUnitHasFeaturePack(result);
        }
        
        private System.IAsyncResult OnBeginCheckUnitHasFeaturePack(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Both inputs are boxed ints, unitId in slot 0 and featurePackType in slot 1; swapping
            // them would not throw but would query the wrong thing.
            int unitId = ((int)(inValues[0]));
            int featurePackType = ((int)(inValues[1]));
            return this.BeginCheckUnitHasFeaturePack(unitId, featurePackType, callback, asyncState);
        }
        
        private object[] OnEndCheckUnitHasFeaturePack(System.IAsyncResult result) {
            // The bool is boxed as the only element of Results.
            bool retVal = this.EndCheckUnitHasFeaturePack(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckUnitHasFeaturePackCompleted(object state) {
            if ((this.CheckUnitHasFeaturePackCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers read the boxed bool through CheckUnitHasFeaturePackCompletedEventArgs;
                // when e.Error is set, no answer was received.
                this.CheckUnitHasFeaturePackCompleted(this, new CheckUnitHasFeaturePackCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckUnitHasFeaturePackAsync(int unitId, int featurePackType) {
            this.CheckUnitHasFeaturePackAsync(unitId, featurePackType, null);
        }
        
        public void CheckUnitHasFeaturePackAsync(int unitId, int featurePackType, object userState) {
            if ((this.onBeginCheckUnitHasFeaturePackDelegate == null)) {
                this.onBeginCheckUnitHasFeaturePackDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginCheckUnitHasFeaturePack);
            }
            if ((this.onEndCheckUnitHasFeaturePackDelegate == null)) {
                this.onEndCheckUnitHasFeaturePackDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndCheckUnitHasFeaturePack);
            }
            if ((this.onCheckUnitHasFeaturePackCompletedDelegate == null)) {
                this.onCheckUnitHasFeaturePackCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckUnitHasFeaturePackCompleted);
            }
            // The array order unitId then featurePackType must match the reads in
            // OnBeginCheckUnitHasFeaturePack.
            base.InvokeAsync(this.onBeginCheckUnitHasFeaturePackDelegate, new object[] {
                        unitId,
                        featurePackType}, this.onEndCheckUnitHasFeaturePackDelegate, this.onCheckUnitHasFeaturePackCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the raw response as a Stream rather than a typed value, so reading and
        /// interpreting its content is left to the caller. Note that the argument order is unit,
        /// county, state, the reverse of GetUnitID.
        /// </summary>
        public System.IO.Stream GetUnitIdFromLicense(string unit, string county, string state, int unitType) {
            return base.Channel.GetUnitIdFromLicense(unit, county, state, unitType);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnitIdFromLicense(string unit, string county, string state, int unitType, System.AsyncCallback callback, object asyncState) {
            // The Stream is only available from EndGetUnitIdFromLicense, called with the
            // IAsyncResult returned here.
            return base.Channel.BeginGetUnitIdFromLicense(unit, county, state, unitType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetUnitIdFromLicense(System.IAsyncResult result) {
            return base.Channel.EndGetUnitIdFromLicense(result);
        }
        
        private System.IAsyncResult OnBeginGetUnitIdFromLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Strings at slots 0 to 2 in unit, county, state order and the int unitType at slot 3,
            // as placed by GetUnitIdFromLicenseAsync.
            string unit = ((string)(inValues[0]));
            string county = ((string)(inValues[1]));
            string state = ((string)(inValues[2]));
            int unitType = ((int)(inValues[3]));
            return this.BeginGetUnitIdFromLicense(unit, county, state, unitType, callback, asyncState);
        }
        
        private object[] OnEndGetUnitIdFromLicense(System.IAsyncResult result) {
            // The Stream returned by End is placed in the array as is, so the event subscriber
            // receives that stream object.
            System.IO.Stream retVal = this.EndGetUnitIdFromLicense(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUnitIdFromLicenseCompleted(object state) {
            if ((this.GetUnitIdFromLicenseCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Subscribers take the Stream from the completion args; when e.Error is set, there
                // is no stream to read.
                this.GetUnitIdFromLicenseCompleted(this, new GetUnitIdFromLicenseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUnitIdFromLicenseAsync(string unit, string county, string state, int unitType) {
            this.GetUnitIdFromLicenseAsync(unit, county, state, unitType, null);
        }
        
        public void GetUnitIdFromLicenseAsync(string unit, string county, string state, int unitType, object userState) {
            if ((this.onBeginGetUnitIdFromLicenseDelegate == null)) {
                this.onBeginGetUnitIdFromLicenseDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetUnitIdFromLicense);
            }
            if ((this.onEndGetUnitIdFromLicenseDelegate == null)) {
                this.onEndGetUnitIdFromLicenseDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetUnitIdFromLicense);
            }
            if ((this.onGetUnitIdFromLicenseCompletedDelegate == null)) {
                this.onGetUnitIdFromLicenseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnitIdFromLicenseCompleted);
            }
            // Boxes the four inputs in the order OnBeginGetUnitIdFromLicense reads them, with the
            // int unitType last.
            base.InvokeAsync(this.onBeginGetUnitIdFromLicenseDelegate, new object[] {
                        unit,
                        county,
                        state,
                        unitType}, this.onEndGetUnitIdFromLicenseDelegate, this.onGetUnitIdFromLicenseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends an int unitId together with the names and unitType, and receives a Stream response
        /// whose content is left to the caller to read.
        /// </summary>
        public System.IO.Stream AddUnitLicenseKey(int unitId, string unitName, string county, string state, int unitType) {
            return base.Channel.AddUnitLicenseKey(unitId, unitName, county, state, unitType);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddUnitLicenseKey(int unitId, string unitName, string county, string state, int unitType, System.AsyncCallback callback, object asyncState) {
            // Begin form; the response Stream is available only from EndAddUnitLicenseKey.
            return base.Channel.BeginAddUnitLicenseKey(unitId, unitName, county, state, unitType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndAddUnitLicenseKey(System.IAsyncResult result) {
            return base.Channel.EndAddUnitLicenseKey(result);
        }
        
        private System.IAsyncResult OnBeginAddUnitLicenseKey(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Five values by position: ints at slots 0 and 4 and strings at slots 1 to 3. Both
            // ints must be boxed ints for the casts to succeed.
            int unitId = ((int)(inValues[0]));
            string unitName = ((string)(inValues[1]));
            string county = ((string)(inValues[2]));
            string state = ((string)(inValues[3]));
            int unitType = ((int)(inValues[4]));
            return this.BeginAddUnitLicenseKey(unitId, unitName, county, state, unitType, callback, asyncState);
        }
        
        private object[] OnEndAddUnitLicenseKey(System.IAsyncResult result) {
            // The response Stream becomes the only element of Results.
            System.IO.Stream retVal = this.EndAddUnitLicenseKey(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddUnitLicenseKeyCompleted(object state) {
            if ((this.AddUnitLicenseKeyCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Raises AddUnitLicenseKeyCompleted with the Stream result, or with e.Error when
                // the call failed.
                this.AddUnitLicenseKeyCompleted(this, new AddUnitLicenseKeyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddUnitLicenseKeyAsync(int unitId, string unitName, string county, string state, int unitType) {
            // Forwards the five arguments with a null userState to the overload that takes a
            // userState.
            this.AddUnitLicenseKeyAsync(unitId, unitName, county, state, unitType, null);
        }
    }
}
