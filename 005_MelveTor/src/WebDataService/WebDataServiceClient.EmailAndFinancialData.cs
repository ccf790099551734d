namespace MelveTor.WebDataService {
    using System;

    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {
        /// <summary>
        /// Starts the clear without blocking. The result arrives later through the completion
        /// callback on the synchronization context that ClientBase.InvokeAsync captures when the
        /// call is made. cacheTypes is passed through unchanged as a ulong, and a null unitId is
        /// sent as null.
        /// </summary>
        public void ClearCachesAsync(UserCredentials credentials, ulong cacheTypes, int? unitId, object userState) {
            // The three delegates are created on the first call only and cached on this client
            // instance. Later calls reuse them, so there is no per-call allocation. Each field
            // must keep pointing at the matching On* method for this operation.
            if ((this.onBeginClearCachesDelegate == null)) {
                this.onBeginClearCachesDelegate = new BeginOperationDelegate(this.OnBeginClearCaches);
            }
            if ((this.onEndClearCachesDelegate == null)) {
                this.onEndClearCachesDelegate = new EndOperationDelegate(this.OnEndClearCaches);
            }
            if ((this.onClearCachesCompletedDelegate == null)) {
                this.onClearCachesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnClearCachesCompleted);
            }
            // The order in this array is a contract with OnBeginClearCaches, which unpacks it by
            // index. If elements are swapped or inserted, the casts there fail or the service
            // receives the wrong arguments.
            this.InvokeAsync(this.onBeginClearCachesDelegate, new object[] {
                        credentials,
                        cacheTypes,
                        unitId}, this.onEndClearCachesDelegate, this.onClearCachesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies. A fault or communication error is
        /// thrown straight to the caller, not captured as in the event-based path.
        /// </summary>
        public System.IO.Stream SendEmail(UserCredentials credentials, MailMessageDto mailMessage) {
            return base.Channel.SendEmail(credentials, mailMessage);
        }
        
        /// <summary>
        /// Advanced browsable state hides the Begin/End pair from default IntelliSense. Callers are
        /// steered to the synchronous or *Async forms, while the APM pair stays public for the
        /// IWebDataService contract.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendEmail(UserCredentials credentials, MailMessageDto mailMessage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendEmail(credentials, mailMessage, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from the matching BeginSendEmail on this client. Any
        /// error from the service call is raised here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSendEmail(System.IAsyncResult result) {
            return base.Channel.EndSendEmail(result);
        }
        
        private System.IAsyncResult OnBeginSendEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A wrong element type in inValues throws InvalidCastException here. InvokeAsync
            // reports that failure through the completion path, not to the original caller.
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            MailMessageDto mailMessage = ((MailMessageDto)(inValues[1]));
            return this.BeginSendEmail(credentials, mailMessage, callback, asyncState);
        }
        
        /// <summary>
        /// The single Stream result is wrapped in a one-element array. InvokeAsync hands this array
        /// on as e.Results for the Completed event args.
        /// </summary>
        private object[] OnEndSendEmail(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSendEmail(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// This runs on the context captured by InvokeAsync, which is the UI thread when one was
        /// present. With no handler attached, the returned Stream is dropped without being read or
        /// disposed here.
        /// </summary>
        private void OnSendEmailCompleted(object state) {
            if ((this.SendEmailCompleted != null)) {
                // state is always the InvokeAsyncCompletedEventArgs built by ClientBase for this
                // operation. It carries the result array, any exception from the End call, the
                // cancel flag and the caller's userState.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // A failure in the End call does not throw at this point. It travels in e.Error,
                // and Cancelled and UserState are passed on unchanged.
                this.SendEmailCompleted(this, new SendEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers of SendEmailCompleted cannot tell overlapping calls
        /// apart by state.
        /// </summary>
        public void SendEmailAsync(UserCredentials credentials, MailMessageDto mailMessage) {
            this.SendEmailAsync(credentials, mailMessage, null);
        }
        
        /// <summary>
        /// Returns at once. The outcome is delivered only through SendEmailCompleted, so a caller
        /// that never subscribes gets no result and no error.
        /// </summary>
        public void SendEmailAsync(UserCredentials credentials, MailMessageDto mailMessage, object userState) {
            if ((this.onBeginSendEmailDelegate == null)) {
                this.onBeginSendEmailDelegate = new BeginOperationDelegate(this.OnBeginSendEmail);
            }
            if ((this.onEndSendEmailDelegate == null)) {
                this.onEndSendEmailDelegate = new EndOperationDelegate(this.OnEndSendEmail);
            }
            if ((this.onSendEmailCompletedDelegate == null)) {
                this.onSendEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendEmailCompleted);
            }
            // The positions must match OnBeginSendEmail: credentials at 0 and mailMessage at 1.
            // Reordering the array without changing the unpacking there breaks the call.
            this.InvokeAsync(this.onBeginSendEmailDelegate, new object[] {
                        credentials,
                        mailMessage}, this.onEndSendEmailDelegate, this.onSendEmailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// commandTimeout is nullable and is forwarded as is. Whether null means a default timeout
        /// is decided by the service, not here.
        /// </summary>
        public System.IO.Stream GetPaymentProcessorInfoReportData(UserCredentials credentials, int[] paymentProcessors, bool byApplication, int? commandTimeout) {
            return base.Channel.GetPaymentProcessorInfoReportData(credentials, paymentProcessors, byApplication, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPaymentProcessorInfoReportData(UserCredentials credentials, int[] paymentProcessors, bool byApplication, int? commandTimeout, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPaymentProcessorInfoReportData(credentials, paymentProcessors, byApplication, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetPaymentProcessorInfoReportData(System.IAsyncResult result) {
            return base.Channel.EndGetPaymentProcessorInfoReportData(result);
        }
        
        private System.IAsyncResult OnBeginGetPaymentProcessorInfoReportData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int[] paymentProcessors = ((int[])(inValues[1]));
            // This is a plain bool unbox, so the slot must hold a boxed bool. Any other type or
            // null would throw here.
            bool byApplication = ((bool)(inValues[2]));
            // Unboxing a null array element to int? gives an empty nullable instead of throwing. A
            // caller's null commandTimeout therefore reaches the service as null.
            int? commandTimeout = ((int?)(inValues[3]));
            return this.BeginGetPaymentProcessorInfoReportData(credentials, paymentProcessors, byApplication, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetPaymentProcessorInfoReportData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetPaymentProcessorInfoReportData(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// When no handler is attached, the report Stream is ignored, including any error it
        /// carried.
        /// </summary>
        private void OnGetPaymentProcessorInfoReportDataCompleted(object state) {
            if ((this.GetPaymentProcessorInfoReportDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPaymentProcessorInfoReportDataCompleted(this, new GetPaymentProcessorInfoReportDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState to the full overload below.
        /// </summary>
        public void GetPaymentProcessorInfoReportDataAsync(UserCredentials credentials, int[] paymentProcessors, bool byApplication, int? commandTimeout) {
            this.GetPaymentProcessorInfoReportDataAsync(credentials, paymentProcessors, byApplication, commandTimeout, null);
        }
        
        public void GetPaymentProcessorInfoReportDataAsync(UserCredentials credentials, int[] paymentProcessors, bool byApplication, int? commandTimeout, object userState) {
            if ((this.onBeginGetPaymentProcessorInfoReportDataDelegate == null)) {
                this.onBeginGetPaymentProcessorInfoReportDataDelegate = new BeginOperationDelegate(this.OnBeginGetPaymentProcessorInfoReportData);
            }
            if ((this.onEndGetPaymentProcessorInfoReportDataDelegate == null)) {
                this.onEndGetPaymentProcessorInfoReportDataDelegate = new EndOperationDelegate(this.OnEndGetPaymentProcessorInfoReportData);
            }
            if ((this.onGetPaymentProcessorInfoReportDataCompletedDelegate == null)) {
                this.onGetPaymentProcessorInfoReportDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPaymentProcessorInfoReportDataCompleted);
            }
            // The positions must match OnBeginGetPaymentProcessorInfoReportData: credentials 0,
            // paymentProcessors 1, byApplication 2, commandTimeout 3. byApplication is boxed as a
            // bool, so unboxing it there never sees null.
            this.InvokeAsync(this.onBeginGetPaymentProcessorInfoReportDataDelegate, new object[] {
                        credentials,
                        paymentProcessors,
                        byApplication,
                        commandTimeout}, this.onEndGetPaymentProcessorInfoReportDataDelegate, this.onGetPaymentProcessorInfoReportDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// dateFrom and dateTo are forwarded without checking that they form an ordered range.
        /// Either may be null.
        /// </summary>
        public System.IO.Stream GetInactivatedUsersReportData(UserCredentials credentials, int? commandTimeout, System.DateTime? dateFrom, System.DateTime? dateTo) {
            return base.Channel.GetInactivatedUsersReportData(credentials, commandTimeout, dateFrom, dateTo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetInactivatedUsersReportData(UserCredentials credentials, int? commandTimeout, System.DateTime? dateFrom, System.DateTime? dateTo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetInactivatedUsersReportData(credentials, commandTimeout, dateFrom, dateTo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetInactivatedUsersReportData(System.IAsyncResult result) {
            return base.Channel.EndGetInactivatedUsersReportData(result);
        }
        
        private System.IAsyncResult OnBeginGetInactivatedUsersReportData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int? commandTimeout = ((int?)(inValues[1]));
            // Both dates are nullable, so a null in either slot passes through as an empty value
            // rather than failing the cast.
            System.DateTime? dateFrom = ((System.DateTime?)(inValues[2]));
            System.DateTime? dateTo = ((System.DateTime?)(inValues[3]));
            return this.BeginGetInactivatedUsersReportData(credentials, commandTimeout, dateFrom, dateTo, callback, asyncState);
        }
        
        private object[] OnEndGetInactivatedUsersReportData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetInactivatedUsersReportData(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Skipped entirely when no handler is subscribed, so a failed call is silent in that case.
        /// </summary>
        private void OnGetInactivatedUsersReportDataCompleted(object state) {
            if ((this.GetInactivatedUsersReportDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetInactivatedUsersReportDataCompleted(this, new GetInactivatedUsersReportDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetInactivatedUsersReportDataAsync(UserCredentials credentials, int? commandTimeout, System.DateTime? dateFrom, System.DateTime? dateTo) {
            this.GetInactivatedUsersReportDataAsync(credentials, commandTimeout, dateFrom, dateTo, null);
        }
        
        public void GetInactivatedUsersReportDataAsync(UserCredentials credentials, int? commandTimeout, System.DateTime? dateFrom, System.DateTime? dateTo, object userState) {
            if ((this.onBeginGetInactivatedUsersReportDataDelegate == null)) {
                this.onBeginGetInactivatedUsersReportDataDelegate = new BeginOperationDelegate(this.OnBeginGetInactivatedUsersReportData);
            }
            if ((this.onEndGetInactivatedUsersReportDataDelegate == null)) {
                this.onEndGetInactivatedUsersReportDataDelegate = new EndOperationDelegate(this.OnEndGetInactivatedUsersReportData);
            }
            if ((this.onGetInactivatedUsersReportDataCompletedDelegate == null)) {
                this.onGetInactivatedUsersReportDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInactivatedUsersReportDataCompleted);
            }
            // The positions must match OnBeginGetInactivatedUsersReportData: credentials 0,
            // commandTimeout 1, dateFrom 2, dateTo 3. A null date or timeout is boxed as null and
            // unboxes back to an empty nullable.
            this.InvokeAsync(this.onBeginGetInactivatedUsersReportDataDelegate, new object[] {
                        credentials,
                        commandTimeout,
                        dateFrom,
                        dateTo}, this.onEndGetInactivatedUsersReportDataDelegate, this.onGetInactivatedUsersReportDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This operation carries no UserCredentials argument. Everything the service receives is
        /// inside inputStream, which is sent as the message body.
        /// </summary>
        public System.IO.Stream SubmitFinancialData(System.IO.Stream inputStream) {
            return base.Channel.SubmitFinancialData(inputStream);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSubmitFinancialData(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSubmitFinancialData(inputStream, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSubmitFinancialData(System.IAsyncResult result) {
            return base.Channel.EndSubmitFinancialData(result);
        }
        
        /// <summary>
        /// Only one value is packed for this operation, so inValues[0] must be the input Stream.
        /// </summary>
        private System.IAsyncResult OnBeginSubmitFinancialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.IO.Stream inputStream = ((System.IO.Stream)(inValues[0]));
            return this.BeginSubmitFinancialData(inputStream, callback, asyncState);
        }
        
        private object[] OnEndSubmitFinancialData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSubmitFinancialData(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Same completion rule as the other operations: Result, Error, Cancelled and UserState are
        /// copied into a SubmitFinancialDataCompletedEventArgs only when a handler exists.
        /// </summary>
        private void OnSubmitFinancialDataCompleted(object state) {
            if ((this.SubmitFinancialDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SubmitFinancialDataCompleted(this, new SubmitFinancialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SubmitFinancialDataAsync(System.IO.Stream inputStream) {
            this.SubmitFinancialDataAsync(inputStream, null);
        }
        
        public void SubmitFinancialDataAsync(System.IO.Stream inputStream, object userState) {
            if ((this.onBeginSubmitFinancialDataDelegate == null)) {
                this.onBeginSubmitFinancialDataDelegate = new BeginOperationDelegate(this.OnBeginSubmitFinancialData);
            }
            if ((this.onEndSubmitFinancialDataDelegate == null)) {
                this.onEndSubmitFinancialDataDelegate = new EndOperationDelegate(this.OnEndSubmitFinancialData);
            }
            if ((this.onSubmitFinancialDataCompletedDelegate == null)) {
                this.onSubmitFinancialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSubmitFinancialDataCompleted);
            }
            // The stream is held in the argument array until the Begin call runs. The caller must
            // not close or rewind it before the request has been sent.
            this.InvokeAsync(this.onBeginSubmitFinancialDataDelegate, new object[] {
                        inputStream}, this.onEndSubmitFinancialDataDelegate, this.onSubmitFinancialDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a stream in and returns a stream, with no separate credentials parameter. Any
        /// identifying data must already be inside inputStream.
        /// </summary>
        public System.IO.Stream RetrieveFinancialData(System.IO.Stream inputStream) {
            return base.Channel.RetrieveFinancialData(inputStream);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRetrieveFinancialData(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRetrieveFinancialData(inputStream, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndRetrieveFinancialData(System.IAsyncResult result) {
            return base.Channel.EndRetrieveFinancialData(result);
        }
        
        private System.IAsyncResult OnBeginRetrieveFinancialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.IO.Stream inputStream = ((System.IO.Stream)(inValues[0]));
            return this.BeginRetrieveFinancialData(inputStream, callback, asyncState);
        }
        
        private object[] OnEndRetrieveFinancialData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndRetrieveFinancialData(result);
            return new object[] {
                    retVal};
        }

        private void OnRetrieveFinancialDataCompleted(object state) {
            if ((this.RetrieveFinancialDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RetrieveFinancialDataCompleted(this, new RetrieveFinancialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RetrieveFinancialDataAsync(System.IO.Stream inputStream) {
            this.RetrieveFinancialDataAsync(inputStream, null);
        }
        
        public void RetrieveFinancialDataAsync(System.IO.Stream inputStream, object userState) {
            if ((this.onBeginRetrieveFinancialDataDelegate == null)) {
                this.onBeginRetrieveFinancialDataDelegate = new BeginOperationDelegate(this.OnBeginRetrieveFinancialData);
            }
            if ((this.onEndRetrieveFinancialDataDelegate == null)) {
                this.onEndRetrieveFinancialDataDelegate = new EndOperationDelegate(this.OnEndRetrieveFinancialData);
            }
            if ((this.onRetrieveFinancialDataCompletedDelegate == null)) {
                this.onRetrieveFinancialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRetrieveFinancialDataCompleted);
            }
            // inputStream is the only argument. It sits at index 0 to match
            // OnBeginRetrieveFinancialData.
            this.InvokeAsync(this.onBeginRetrieveFinancialDataDelegate, new object[] {
                        inputStream}, this.onEndRetrieveFinancialDataDelegate, this.onRetrieveFinancialDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same stream-in, stream-out shape as the financial data calls. The request body is the
        /// whole contract.
        /// </summary>
        public System.IO.Stream UpdatePublishedPeriods(System.IO.Stream inputStream) {
            return base.Channel.UpdatePublishedPeriods(inputStream);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdatePublishedPeriods(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePublishedPeriods(inputStream, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndUpdatePublishedPeriods(System.IAsyncResult result) {
            return base.Channel.EndUpdatePublishedPeriods(result);
        }
        
        private System.IAsyncResult OnBeginUpdatePublishedPeriods(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.IO.Stream inputStream = ((System.IO.Stream)(inValues[0]));
            return this.BeginUpdatePublishedPeriods(inputStream, callback, asyncState);
        }
        
        private object[] OnEndUpdatePublishedPeriods(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndUpdatePublishedPeriods(result);
            return new object[] {
                    retVal};
        }

        private void OnUpdatePublishedPeriodsCompleted(object state) {
            if ((this.UpdatePublishedPeriodsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePublishedPeriodsCompleted(this, new UpdatePublishedPeriodsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdatePublishedPeriodsAsync(System.IO.Stream inputStream) {
            this.UpdatePublishedPeriodsAsync(inputStream, null);
        }
        
        public void UpdatePublishedPeriodsAsync(System.IO.Stream inputStream, object userState) {
            if ((this.onBeginUpdatePublishedPeriodsDelegate == null)) {
                this.onBeginUpdatePublishedPeriodsDelegate = new BeginOperationDelegate(this.OnBeginUpdatePublishedPeriods);
            }
            if ((this.onEndUpdatePublishedPeriodsDelegate == null)) {
                this.onEndUpdatePublishedPeriodsDelegate = new EndOperationDelegate(this.OnEndUpdatePublishedPeriods);
            }
            if ((this.onUpdatePublishedPeriodsCompletedDelegate == null)) {
                this.onUpdatePublishedPeriodsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePublishedPeriodsCompleted);
            }
            // inputStream is the only argument. It sits at index 0 to match
            // OnBeginUpdatePublishedPeriods.
            this.InvokeAsync(this.onBeginUpdatePublishedPeriodsDelegate, new object[] {
                        inputStream}, this.onEndUpdatePublishedPeriodsDelegate, this.onUpdatePublishedPeriodsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Stream-only call. The caller is responsible for building the request content in
        /// inputStream.
        /// </summary>
        public System.IO.Stream CreateNewF65FormYearAndState(System.IO.Stream inputStream) {
            return base.Channel.CreateNewF65FormYearAndState(inputStream);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateNewF65FormYearAndState(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateNewF65FormYearAndState(inputStream, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndCreateNewF65FormYearAndState(System.IAsyncResult result) {
            return base.Channel.EndCreateNewF65FormYearAndState(result);
        }
        
        private System.IAsyncResult OnBeginCreateNewF65FormYearAndState(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.IO.Stream inputStream = ((System.IO.Stream)(inValues[0]));
            return this.BeginCreateNewF65FormYearAndState(inputStream, callback, asyncState);
        }
        
        private object[] OnEndCreateNewF65FormYearAndState(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndCreateNewF65FormYearAndState(result);
            return new object[] {
                    retVal};
        }

        private void OnCreateNewF65FormYearAndStateCompleted(object state) {
            if ((this.CreateNewF65FormYearAndStateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateNewF65FormYearAndStateCompleted(this, new CreateNewF65FormYearAndStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateNewF65FormYearAndStateAsync(System.IO.Stream inputStream) {
            this.CreateNewF65FormYearAndStateAsync(inputStream, null);
        }
        
        public void CreateNewF65FormYearAndStateAsync(System.IO.Stream inputStream, object userState) {
            if ((this.onBeginCreateNewF65FormYearAndStateDelegate == null)) {
                this.onBeginCreateNewF65FormYearAndStateDelegate = new BeginOperationDelegate(this.OnBeginCreateNewF65FormYearAndState);
            }
            if ((this.onEndCreateNewF65FormYearAndStateDelegate == null)) {
                this.onEndCreateNewF65FormYearAndStateDelegate = new EndOperationDelegate(this.OnEndCreateNewF65FormYearAndState);
            }
            if ((this.onCreateNewF65FormYearAndStateCompletedDelegate == null)) {
                this.onCreateNewF65FormYearAndStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateNewF65FormYearAndStateCompleted);
            }
            // inputStream is the only argument. It sits at index 0 to match
            // OnBeginCreateNewF65FormYearAndState.
            this.InvokeAsync(this.onBeginCreateNewF65FormYearAndStateDelegate, new object[] {
                        inputStream}, this.onEndCreateNewF65FormYearAndStateDelegate, this.onCreateNewF65FormYearAndStateCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The result comes back as a raw Stream. Decoding it into property classes is left to the
        /// caller.
        /// </summary>
        public System.IO.Stream GetAssessingPropertyClasses(UserCredentials credentials) {
            return base.Channel.GetAssessingPropertyClasses(credentials);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAssessingPropertyClasses(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAssessingPropertyClasses(credentials, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetAssessingPropertyClasses(System.IAsyncResult result) {
            return base.Channel.EndGetAssessingPropertyClasses(result);
        }
        
        private System.IAsyncResult OnBeginGetAssessingPropertyClasses(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            return this.BeginGetAssessingPropertyClasses(credentials, callback, asyncState);
        }
        
        private object[] OnEndGetAssessingPropertyClasses(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetAssessingPropertyClasses(result);
            return new object[] {
                    retVal};
        }

        private void OnGetAssessingPropertyClassesCompleted(object state) {
            if ((this.GetAssessingPropertyClassesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAssessingPropertyClassesCompleted(this, new GetAssessingPropertyClassesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAssessingPropertyClassesAsync(UserCredentials credentials) {
            this.GetAssessingPropertyClassesAsync(credentials, null);
        }
        
        public void GetAssessingPropertyClassesAsync(UserCredentials credentials, object userState) {
            if ((this.onBeginGetAssessingPropertyClassesDelegate == null)) {
                this.onBeginGetAssessingPropertyClassesDelegate = new BeginOperationDelegate(this.OnBeginGetAssessingPropertyClasses);
            }
            if ((this.onEndGetAssessingPropertyClassesDelegate == null)) {
                this.onEndGetAssessingPropertyClassesDelegate = new EndOperationDelegate(this.OnEndGetAssessingPropertyClasses);
            }
            if ((this.onGetAssessingPropertyClassesCompletedDelegate == null)) {
                this.onGetAssessingPropertyClassesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAssessingPropertyClassesCompleted);
            }
            // credentials is the only argument. It sits at index 0 to match
            // OnBeginGetAssessingPropertyClasses.
            this.InvokeAsync(this.onBeginGetAssessingPropertyClassesDelegate, new object[] {
                        credentials}, this.onEndGetAssessingPropertyClassesDelegate, this.onGetAssessingPropertyClassesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns a Stream, not a typed year. The caller has to read and parse the body.
        /// </summary>
        public System.IO.Stream GetCurrentAssessmentYearFromAssessingApplication(UserCredentials credentials) {
            return base.Channel.GetCurrentAssessmentYearFromAssessingApplication(credentials);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCurrentAssessmentYearFromAssessingApplication(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCurrentAssessmentYearFromAssessingApplication(credentials, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetCurrentAssessmentYearFromAssessingApplication(System.IAsyncResult result) {
            return base.Channel.EndGetCurrentAssessmentYearFromAssessingApplication(result);
        }
        
        private System.IAsyncResult OnBeginGetCurrentAssessmentYearFromAssessingApplication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            return this.BeginGetCurrentAssessmentYearFromAssessingApplication(credentials, callback, asyncState);
        }
        
        private object[] OnEndGetCurrentAssessmentYearFromAssessingApplication(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetCurrentAssessmentYearFromAssessingApplication(result);
            return new object[] {
                    retVal};
        }

        private void OnGetCurrentAssessmentYearFromAssessingApplicationCompleted(object state) {
            if ((this.GetCurrentAssessmentYearFromAssessingApplicationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCurrentAssessmentYearFromAssessingApplicationCompleted(this, new GetCurrentAssessmentYearFromAssessingApplicationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCurrentAssessmentYearFromAssessingApplicationAsync(UserCredentials credentials) {
            this.GetCurrentAssessmentYearFromAssessingApplicationAsync(credentials, null);
        }
        
        public void GetCurrentAssessmentYearFromAssessingApplicationAsync(UserCredentials credentials, object userState) {
            if ((this.onBeginGetCurrentAssessmentYearFromAssessingApplicationDelegate == null)) {
                this.onBeginGetCurrentAssessmentYearFromAssessingApplicationDelegate = new BeginOperationDelegate(this.OnBeginGetCurrentAssessmentYearFromAssessingApplication);
            }
            if ((this.onEndGetCurrentAssessmentYearFromAssessingApplicationDelegate == null)) {
                this.onEndGetCurrentAssessmentYearFromAssessingApplicationDelegate = new EndOperationDelegate(this.OnEndGetCurrentAssessmentYearFromAssessingApplication);
            }
            if ((this.onGetCurrentAssessmentYearFromAssessingApplicationCompletedDelegate == null)) {
                this.onGetCurrentAssessmentYearFromAssessingApplicationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrentAssessmentYearFromAssessingApplicationCompleted);
            }
            // credentials is the only argument. It sits at index 0 to match
            // OnBeginGetCurrentAssessmentYearFromAssessingApplication.
            this.InvokeAsync(this.onBeginGetCurrentAssessmentYearFromAssessingApplicationDelegate, new object[] {
                        credentials}, this.onEndGetCurrentAssessmentYearFromAssessingApplicationDelegate, this.onGetCurrentAssessmentYearFromAssessingApplicationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns a Stream, not a typed year. The caller has to read and parse the body.
        /// </summary>
        public System.IO.Stream GetCurrentTaxYearFromTaxApplication(UserCredentials credentials) {
            return base.Channel.GetCurrentTaxYearFromTaxApplication(credentials);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCurrentTaxYearFromTaxApplication(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCurrentTaxYearFromTaxApplication(credentials, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetCurrentTaxYearFromTaxApplication(System.IAsyncResult result) {
            return base.Channel.EndGetCurrentTaxYearFromTaxApplication(result);
        }
        
        private System.IAsyncResult OnBeginGetCurrentTaxYearFromTaxApplication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            return this.BeginGetCurrentTaxYearFromTaxApplication(credentials, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single Stream result in a one-element array, the shape that InvokeAsync
        /// expects from an End delegate.
        /// </summary>
        private object[] OnEndGetCurrentTaxYearFromTaxApplication(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetCurrentTaxYearFromTaxApplication(result);
            return new object[] {
                    retVal};
        }
    }
}
