namespace MelveTor.WebDataService {
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {
        
        /// <summary>
        /// Client proxy for the report and lookup operations of IWebDataService. Each operation
        /// comes in up to three forms: a blocking call, a Begin/End pair forwarded to the channel,
        /// and an event-based Async method that raises a matching Completed event. The Begin/End
        /// members are marked Advanced so editors hide them by default. They still work when called
        /// directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetFreeISLookup(UserCredentials credentials, int userId, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult returned here must be passed once to EndResetFreeISLookup. That
            // call yields the stream and rethrows any fault from the operation.
            return this.Channel.BeginResetFreeISLookup(credentials, userId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndResetFreeISLookup(System.IAsyncResult result) {
            // This blocks until the call finishes if it has not already. Service faults and
            // communication errors are thrown here, not from Begin.
            return this.Channel.EndResetFreeISLookup(result);
        }
        
        /// <summary>
        /// This unpacks the array built in ResetFreeISLookupAsync, with credentials at 0 and userId
        /// at 1. Unboxing userId needs a boxed int in that slot, which the typed Async signature
        /// guarantees as long as the packing order is unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginResetFreeISLookup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int userId = ((int)(inValues[1]));
            return this.BeginResetFreeISLookup(credentials, userId, callback, asyncState);
        }
        
        /// <summary>
        /// The single Stream result becomes element 0 of the results array, which reaches the
        /// Completed handler as e.Results. InvokeAsync catches an exception thrown by
        /// EndResetFreeISLookup here and reports it as e.Error.
        /// </summary>
        private object[] OnEndResetFreeISLookup(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndResetFreeISLookup(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// This runs on the posted context. With no subscriber the result is discarded. A failure
        /// or cancellation arrives as e.Error or e.Cancelled rather than as an exception from
        /// ResetFreeISLookupAsync, so handlers must check those before reading the result.
        /// </summary>
        private void OnResetFreeISLookupCompleted(object state) {
            if ((this.ResetFreeISLookupCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.ResetFreeISLookupCompleted(this, new ResetFreeISLookupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shorthand that passes a null userState. If two calls started this way overlap, their
        /// Completed events carry nothing to tell them apart.
        /// </summary>
        public void ResetFreeISLookupAsync(UserCredentials credentials, int userId) {
            this.ResetFreeISLookupAsync(credentials, userId, null);
        }
        
        public void ResetFreeISLookupAsync(UserCredentials credentials, int userId, object userState) {
            // The three delegates are built on the first call and kept in fields. Later calls for
            // this operation on the same client reuse them instead of allocating new ones.
            if ((this.onBeginResetFreeISLookupDelegate == null)) {
                this.onBeginResetFreeISLookupDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginResetFreeISLookup);
            }
            if ((this.onEndResetFreeISLookupDelegate == null)) {
                this.onEndResetFreeISLookupDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndResetFreeISLookup);
            }
            if ((this.onResetFreeISLookupCompletedDelegate == null)) {
                this.onResetFreeISLookupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetFreeISLookupCompleted);
            }
            // InvokeAsync calls OnBeginResetFreeISLookup with the packed arguments and
            // OnEndResetFreeISLookup when the call finishes. It then posts
            // OnResetFreeISLookupCompleted through the synchronization context that was current
            // when this method ran, so a call started on a UI thread raises its Completed event on
            // that thread. userState comes back unchanged in the event args and is the only way to
            // tell overlapping calls apart.
            this.InvokeAsync(this.onBeginResetFreeISLookupDelegate, new object[] {
                        credentials,
                        userId}, this.onEndResetFreeISLookupDelegate, this.onResetFreeISLookupCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This is a blocking call straight through the channel, and faults reach the caller as
        /// exceptions. The returned stream goes to the caller as is; nothing in this class reads or
        /// closes it.
        /// </summary>
        public System.IO.Stream GetPPHReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.Nullable<int> commandTimeout) {
            return this.Channel.GetPPHReportData(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPPHReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetPPHReportData(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetPPHReportData(System.IAsyncResult result) {
            return this.Channel.EndGetPPHReportData(result);
        }
        
        /// <summary>
        /// Each slot is unboxed to the exact type GetPPHReportDataAsync packed: credentials,
        /// dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, commandTimeout. The bool sits at 3
        /// and sortBy at 4 here.
        /// </summary>
        private System.IAsyncResult OnBeginGetPPHReportData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.DateTime dateFrom = ((System.DateTime)(inValues[1]));
            System.DateTime dateTo = ((System.DateTime)(inValues[2]));
            bool IncludeNonRevenueSharing = ((bool)(inValues[3]));
            string sortBy = ((string)(inValues[4]));
            // Unboxing to Nullable<int> turns a null slot back into a null timeout, so an unset
            // commandTimeout is carried through. A cast to plain int at this index would throw
            // NullReferenceException on null.
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[5]));
            return this.BeginGetPPHReportData(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetPPHReportData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetPPHReportData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Errors and cancellation come through e.Error and e.Cancelled. Without a subscriber the
        /// outcome is dropped.
        /// </summary>
        private void OnGetPPHReportDataCompleted(object state) {
            if ((this.GetPPHReportDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPPHReportDataCompleted(this, new GetPPHReportDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPPHReportDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.Nullable<int> commandTimeout) {
            this.GetPPHReportDataAsync(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, commandTimeout, null);
        }
        
        public void GetPPHReportDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.Nullable<int> commandTimeout, object userState) {
            if ((this.onBeginGetPPHReportDataDelegate == null)) {
                this.onBeginGetPPHReportDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetPPHReportData);
            }
            if ((this.onEndGetPPHReportDataDelegate == null)) {
                this.onEndGetPPHReportDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetPPHReportData);
            }
            if ((this.onGetPPHReportDataCompletedDelegate == null)) {
                this.onGetPPHReportDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPPHReportDataCompleted);
            }
            // OnBeginGetPPHReportData reads this order back by index, so any change here must be
            // made there too.
            this.InvokeAsync(this.onBeginGetPPHReportDataDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        IncludeNonRevenueSharing,
                        sortBy,
                        commandTimeout}, this.onEndGetPPHReportDataDelegate, this.onGetPPHReportDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike GetPPHReportData, this operation takes no commandTimeout. Its argument array
        /// therefore has five slots.
        /// </summary>
        public System.IO.Stream GetPPHDetailReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy) {
            return this.Channel.GetPPHDetailReportData(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPPHDetailReportData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetPPHDetailReportData(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetPPHDetailReportData(System.IAsyncResult result) {
            return this.Channel.EndGetPPHDetailReportData(result);
        }
        
        /// <summary>
        /// Only indexes 0 to 4 exist here. The order matches GetPPHReportData, without the trailing
        /// timeout.
        /// </summary>
        private System.IAsyncResult OnBeginGetPPHDetailReportData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.DateTime dateFrom = ((System.DateTime)(inValues[1]));
            System.DateTime dateTo = ((System.DateTime)(inValues[2]));
            bool IncludeNonRevenueSharing = ((bool)(inValues[3]));
            string sortBy = ((string)(inValues[4]));
            return this.BeginGetPPHDetailReportData(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, callback, asyncState);
        }
        
        private object[] OnEndGetPPHDetailReportData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetPPHDetailReportData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPPHDetailReportDataCompleted(object state) {
            if ((this.GetPPHDetailReportDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPPHDetailReportDataCompleted(this, new GetPPHDetailReportDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPPHDetailReportDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy) {
            this.GetPPHDetailReportDataAsync(credentials, dateFrom, dateTo, IncludeNonRevenueSharing, sortBy, null);
        }
        
        public void GetPPHDetailReportDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, bool IncludeNonRevenueSharing, string sortBy, object userState) {
            if ((this.onBeginGetPPHDetailReportDataDelegate == null)) {
                this.onBeginGetPPHDetailReportDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetPPHDetailReportData);
            }
            if ((this.onEndGetPPHDetailReportDataDelegate == null)) {
                this.onEndGetPPHDetailReportDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetPPHDetailReportData);
            }
            if ((this.onGetPPHDetailReportDataCompletedDelegate == null)) {
                this.onGetPPHDetailReportDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPPHDetailReportDataCompleted);
            }
            // This order must stay in step with OnBeginGetPPHDetailReportData.
            this.InvokeAsync(this.onBeginGetPPHDetailReportDataDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        IncludeNonRevenueSharing,
                        sortBy}, this.onEndGetPPHDetailReportDataDelegate, this.onGetPPHDetailReportDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// unitId is a plain int, so it cannot be left unset. Zero is sent like any other value.
        /// </summary>
        public System.IO.Stream GetPPHReportByApplicationData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, string sortBy, System.Nullable<int> commandTimeout) {
            return this.Channel.GetPPHReportByApplicationData(credentials, dateFrom, dateTo, unitId, sortBy, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPPHReportByApplicationData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, string sortBy, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetPPHReportByApplicationData(credentials, dateFrom, dateTo, unitId, sortBy, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetPPHReportByApplicationData(System.IAsyncResult result) {
            return this.Channel.EndGetPPHReportByApplicationData(result);
        }
        
        /// <summary>
        /// unitId takes slot 3, where the PPH report keeps its bool, and sortBy stays at 4. A boxed
        /// bool left at this index would fail the int cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetPPHReportByApplicationData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.DateTime dateFrom = ((System.DateTime)(inValues[1]));
            System.DateTime dateTo = ((System.DateTime)(inValues[2]));
            int unitId = ((int)(inValues[3]));
            string sortBy = ((string)(inValues[4]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[5]));
            return this.BeginGetPPHReportByApplicationData(credentials, dateFrom, dateTo, unitId, sortBy, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetPPHReportByApplicationData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetPPHReportByApplicationData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPPHReportByApplicationDataCompleted(object state) {
            if ((this.GetPPHReportByApplicationDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPPHReportByApplicationDataCompleted(this, new GetPPHReportByApplicationDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPPHReportByApplicationDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, string sortBy, System.Nullable<int> commandTimeout) {
            this.GetPPHReportByApplicationDataAsync(credentials, dateFrom, dateTo, unitId, sortBy, commandTimeout, null);
        }
        
        public void GetPPHReportByApplicationDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, int unitId, string sortBy, System.Nullable<int> commandTimeout, object userState) {
            if ((this.onBeginGetPPHReportByApplicationDataDelegate == null)) {
                this.onBeginGetPPHReportByApplicationDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetPPHReportByApplicationData);
            }
            if ((this.onEndGetPPHReportByApplicationDataDelegate == null)) {
                this.onEndGetPPHReportByApplicationDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetPPHReportByApplicationData);
            }
            if ((this.onGetPPHReportByApplicationDataCompletedDelegate == null)) {
                this.onGetPPHReportByApplicationDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPPHReportByApplicationDataCompleted);
            }
            // This order must stay in step with OnBeginGetPPHReportByApplicationData.
            this.InvokeAsync(this.onBeginGetPPHReportByApplicationDataDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        unitId,
                        sortBy,
                        commandTimeout}, this.onEndGetPPHReportByApplicationDataDelegate, this.onGetPPHReportByApplicationDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Only an end date is taken, so this report has no lower bound on its range.
        /// </summary>
        public System.IO.Stream GetUnusedBalanceData(UserCredentials credentials, System.DateTime dateTo, System.Nullable<int> commandTimeout) {
            return this.Channel.GetUnusedBalanceData(credentials, dateTo, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnusedBalanceData(UserCredentials credentials, System.DateTime dateTo, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetUnusedBalanceData(credentials, dateTo, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetUnusedBalanceData(System.IAsyncResult result) {
            return this.Channel.EndGetUnusedBalanceData(result);
        }
        
        /// <summary>
        /// The array holds three slots: credentials, dateTo, commandTimeout.
        /// </summary>
        private System.IAsyncResult OnBeginGetUnusedBalanceData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.DateTime dateTo = ((System.DateTime)(inValues[1]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[2]));
            return this.BeginGetUnusedBalanceData(credentials, dateTo, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetUnusedBalanceData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetUnusedBalanceData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUnusedBalanceDataCompleted(object state) {
            if ((this.GetUnusedBalanceDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUnusedBalanceDataCompleted(this, new GetUnusedBalanceDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUnusedBalanceDataAsync(UserCredentials credentials, System.DateTime dateTo, System.Nullable<int> commandTimeout) {
            this.GetUnusedBalanceDataAsync(credentials, dateTo, commandTimeout, null);
        }
        
        public void GetUnusedBalanceDataAsync(UserCredentials credentials, System.DateTime dateTo, System.Nullable<int> commandTimeout, object userState) {
            if ((this.onBeginGetUnusedBalanceDataDelegate == null)) {
                this.onBeginGetUnusedBalanceDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetUnusedBalanceData);
            }
            if ((this.onEndGetUnusedBalanceDataDelegate == null)) {
                this.onEndGetUnusedBalanceDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetUnusedBalanceData);
            }
            if ((this.onGetUnusedBalanceDataCompletedDelegate == null)) {
                this.onGetUnusedBalanceDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnusedBalanceDataCompleted);
            }
            // This order must stay in step with OnBeginGetUnusedBalanceData.
            this.InvokeAsync(this.onBeginGetUnusedBalanceDataDelegate, new object[] {
                        credentials,
                        dateTo,
                        commandTimeout}, this.onEndGetUnusedBalanceDataDelegate, this.onGetUnusedBalanceDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// businessAccountsOnly follows sortBy in this signature. The other report methods put
        /// their bool before sortBy, so positional calls copied from them will not compile here.
        /// </summary>
        public System.IO.Stream GetDepositsData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, bool businessAccountsOnly, System.Nullable<int> commandTimeout) {
            return this.Channel.GetDepositsData(credentials, dateFrom, dateTo, sortBy, businessAccountsOnly, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDepositsData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, bool businessAccountsOnly, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetDepositsData(credentials, dateFrom, dateTo, sortBy, businessAccountsOnly, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetDepositsData(System.IAsyncResult result) {
            return this.Channel.EndGetDepositsData(result);
        }
        
        /// <summary>
        /// The indexes here must mirror the array built in GetDepositsDataAsync. sortBy is at 3 and
        /// businessAccountsOnly at 4, the reverse of the PPH report methods, where the bool comes
        /// before sortBy. Changing the order on one side only makes the unboxing cast throw
        /// InvalidCastException when the operation starts, not at compile time.
        /// </summary>
        private System.IAsyncResult OnBeginGetDepositsData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.DateTime dateFrom = ((System.DateTime)(inValues[1]));
            System.DateTime dateTo = ((System.DateTime)(inValues[2]));
            string sortBy = ((string)(inValues[3]));
            bool businessAccountsOnly = ((bool)(inValues[4]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[5]));
            return this.BeginGetDepositsData(credentials, dateFrom, dateTo, sortBy, businessAccountsOnly, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetDepositsData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetDepositsData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a subscriber to GetDepositsDataCompleted, the result is dropped.
        /// </summary>
        private void OnGetDepositsDataCompleted(object state) {
            if ((this.GetDepositsDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDepositsDataCompleted(this, new GetDepositsDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDepositsDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, bool businessAccountsOnly, System.Nullable<int> commandTimeout) {
            this.GetDepositsDataAsync(credentials, dateFrom, dateTo, sortBy, businessAccountsOnly, commandTimeout, null);
        }
        
        public void GetDepositsDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, bool businessAccountsOnly, System.Nullable<int> commandTimeout, object userState) {
            if ((this.onBeginGetDepositsDataDelegate == null)) {
                this.onBeginGetDepositsDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetDepositsData);
            }
            if ((this.onEndGetDepositsDataDelegate == null)) {
                this.onEndGetDepositsDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetDepositsData);
            }
            if ((this.onGetDepositsDataCompletedDelegate == null)) {
                this.onGetDepositsDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDepositsDataCompleted);
            }
            // OnBeginGetDepositsData reads this array back by position. Keep sortBy before
            // businessAccountsOnly in both places.
            this.InvokeAsync(this.onBeginGetDepositsDataDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        sortBy,
                        businessAccountsOnly,
                        commandTimeout}, this.onEndGetDepositsDataDelegate, this.onGetDepositsDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// There is no flag argument, so sortBy sits directly before commandTimeout.
        /// </summary>
        public System.IO.Stream GetTransitionData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, System.Nullable<int> commandTimeout) {
            return this.Channel.GetTransitionData(credentials, dateFrom, dateTo, sortBy, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTransitionData(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetTransitionData(credentials, dateFrom, dateTo, sortBy, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetTransitionData(System.IAsyncResult result) {
            return this.Channel.EndGetTransitionData(result);
        }
        
        /// <summary>
        /// The array holds five slots, with sortBy at 3 and commandTimeout at 4.
        /// </summary>
        private System.IAsyncResult OnBeginGetTransitionData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.DateTime dateFrom = ((System.DateTime)(inValues[1]));
            System.DateTime dateTo = ((System.DateTime)(inValues[2]));
            string sortBy = ((string)(inValues[3]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[4]));
            return this.BeginGetTransitionData(credentials, dateFrom, dateTo, sortBy, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetTransitionData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetTransitionData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a subscriber to GetTransitionDataCompleted, the result is dropped.
        /// </summary>
        private void OnGetTransitionDataCompleted(object state) {
            if ((this.GetTransitionDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTransitionDataCompleted(this, new GetTransitionDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTransitionDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, System.Nullable<int> commandTimeout) {
            this.GetTransitionDataAsync(credentials, dateFrom, dateTo, sortBy, commandTimeout, null);
        }
        
        public void GetTransitionDataAsync(UserCredentials credentials, System.DateTime dateFrom, System.DateTime dateTo, string sortBy, System.Nullable<int> commandTimeout, object userState) {
            if ((this.onBeginGetTransitionDataDelegate == null)) {
                this.onBeginGetTransitionDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetTransitionData);
            }
            if ((this.onEndGetTransitionDataDelegate == null)) {
                this.onEndGetTransitionDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetTransitionData);
            }
            if ((this.onGetTransitionDataCompletedDelegate == null)) {
                this.onGetTransitionDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTransitionDataCompleted);
            }
            // This order must stay in step with OnBeginGetTransitionData.
            this.InvokeAsync(this.onBeginGetTransitionDataDelegate, new object[] {
                        credentials,
                        dateFrom,
                        dateTo,
                        sortBy,
                        commandTimeout}, this.onEndGetTransitionDataDelegate, this.onGetTransitionDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// unitId is a plain int and is always sent. There is no date range for this operation.
        /// </summary>
        public System.IO.Stream GetAdministratorByApplicationData(UserCredentials credentials, int unitId, System.Nullable<int> commandTimeout) {
            return this.Channel.GetAdministratorByApplicationData(credentials, unitId, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAdministratorByApplicationData(UserCredentials credentials, int unitId, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetAdministratorByApplicationData(credentials, unitId, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetAdministratorByApplicationData(System.IAsyncResult result) {
            return this.Channel.EndGetAdministratorByApplicationData(result);
        }
        
        /// <summary>
        /// The array holds three slots: credentials, unitId, commandTimeout.
        /// </summary>
        private System.IAsyncResult OnBeginGetAdministratorByApplicationData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int unitId = ((int)(inValues[1]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[2]));
            return this.BeginGetAdministratorByApplicationData(credentials, unitId, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetAdministratorByApplicationData(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetAdministratorByApplicationData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAdministratorByApplicationDataCompleted(object state) {
            if ((this.GetAdministratorByApplicationDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAdministratorByApplicationDataCompleted(this, new GetAdministratorByApplicationDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAdministratorByApplicationDataAsync(UserCredentials credentials, int unitId, System.Nullable<int> commandTimeout) {
            this.GetAdministratorByApplicationDataAsync(credentials, unitId, commandTimeout, null);
        }
        
        public void GetAdministratorByApplicationDataAsync(UserCredentials credentials, int unitId, System.Nullable<int> commandTimeout, object userState) {
            if ((this.onBeginGetAdministratorByApplicationDataDelegate == null)) {
                this.onBeginGetAdministratorByApplicationDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetAdministratorByApplicationData);
            }
            if ((this.onEndGetAdministratorByApplicationDataDelegate == null)) {
                this.onEndGetAdministratorByApplicationDataDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetAdministratorByApplicationData);
            }
            if ((this.onGetAdministratorByApplicationDataCompletedDelegate == null)) {
                this.onGetAdministratorByApplicationDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAdministratorByApplicationDataCompleted);
            }
            // This order must stay in step with OnBeginGetAdministratorByApplicationData.
            this.InvokeAsync(this.onBeginGetAdministratorByApplicationDataDelegate, new object[] {
                        credentials,
                        unitId,
                        commandTimeout}, this.onEndGetAdministratorByApplicationDataDelegate, this.onGetAdministratorByApplicationDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// dateFrom and dateTo are nullable, unlike the ranges of the other reports. Either bound
        /// may be left open, and an open bound is sent as null.
        /// </summary>
        public System.IO.Stream GetElmahErrors(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout) {
            return this.Channel.GetElmahErrors(credentials, dateFrom, dateTo, commandTimeout);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetElmahErrors(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetElmahErrors(credentials, dateFrom, dateTo, commandTimeout, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetElmahErrors(System.IAsyncResult result) {
            return this.Channel.EndGetElmahErrors(result);
        }
        
        /// <summary>
        /// The Nullable&lt;DateTime&gt; casts accept a null slot, so an open bound survives the
        /// round trip through the object array. A cast to plain DateTime would throw on it.
        /// </summary>
        private System.IAsyncResult OnBeginGetElmahErrors(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.Nullable<System.DateTime> dateFrom = ((System.Nullable<System.DateTime>)(inValues[1]));
            System.Nullable<System.DateTime> dateTo = ((System.Nullable<System.DateTime>)(inValues[2]));
            System.Nullable<int> commandTimeout = ((System.Nullable<int>)(inValues[3]));
            return this.BeginGetElmahErrors(credentials, dateFrom, dateTo, commandTimeout, callback, asyncState);
        }
        
        private object[] OnEndGetElmahErrors(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetElmahErrors(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Errors and cancellation arrive here as e.Error and e.Cancelled rather than as exceptions
        /// from the Async call.
        /// </summary>
        private void OnGetElmahErrorsCompleted(object state) {
            if ((this.GetElmahErrorsCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetElmahErrorsCompleted(this, new GetElmahErrorsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// This passes a null userState to the overload that packs the arguments and starts the
        /// call.
        /// </summary>
        public void GetElmahErrorsAsync(UserCredentials credentials, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> commandTimeout) {
            this.GetElmahErrorsAsync(credentials, dateFrom, dateTo, commandTimeout, null);
        }
    }
}
