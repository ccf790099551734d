/*
 * Exposes the operations of IWebDataService through a WCF ClientBase proxy, in three forms that
 * all reach the same channel. The plain method calls base.Channel and waits for the reply. The
 * Begin/End pair forwards the asynchronous pattern straight to the channel. The event-based Async
 * method gives ClientBase.InvokeAsync a begin delegate, an end delegate and a completion callback,
 * which are created on the first Async call of an operation and kept in per-operation fields.
 * Arguments reach the begin helper in an object array and the reply comes back in another, which
 * the completion handler wraps in an operation-specific event-arguments type before raising that
 * operation's Completed event.
 */
namespace MelveTor.WebDataService
{
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>, MelveTor.WebDataService.IWebDataService
    {
        /// <summary>
        /// Runs as the completion callback given to InvokeAsync for a GetUserAccounts call.
        /// ClientBase posts it through the asynchronous operation it created for that call, so in
        /// an application with a synchronization context it normally runs on the thread that
        /// started the call, not on a network thread.
        /// </summary>
        private void OnGetUserAccountsCompleted(object state)
        {
            // With no subscribers the outcome is dropped, including any error, and nothing is
            // thrown to the code that called GetUserAccountsAsync.
            if ((this.GetUserAccountsCompleted != null))
            {
                // InvokeAsync always hands this callback its own completion arguments. The cast
                // would throw InvalidCastException only if the callback were wired to some other
                // source.
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Results is the array the end delegate returned, so on success its first element
                // is the reply. Error and Cancelled are copied through so subscribers can tell a
                // failed or cancelled call from one that succeeded.
                this.GetUserAccountsCompleted(this, new GetUserAccountsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState. Calls started through this overload therefore cannot be told
        /// apart by UserState in the Completed event.
        /// </summary>
        public void GetUserAccountsAsync(WebDataServiceTokenDto webDataServiceTokenDto, string username, string emailAddress)
        {
            this.GetUserAccountsAsync(webDataServiceTokenDto, username, emailAddress, null);
        }

        /// <summary>
        /// Starts the call and returns at once. The reply, or the error, arrives only through
        /// GetUserAccountsCompleted, together with the userState given here.
        /// </summary>
        public void GetUserAccountsAsync(WebDataServiceTokenDto webDataServiceTokenDto, string username, string emailAddress, object userState)
        {
            // Each of the three delegates is built the first time it is needed and then reused by
            // later calls on this client instance, so repeated calls do not allocate new
            // delegates.
            if ((this.onBeginGetUserAccountsDelegate == null))
            {
                this.onBeginGetUserAccountsDelegate = new BeginOperationDelegate(this.OnBeginGetUserAccounts);
            }
            if ((this.onEndGetUserAccountsDelegate == null))
            {
                this.onEndGetUserAccountsDelegate = new EndOperationDelegate(this.OnEndGetUserAccounts);
            }
            if ((this.onGetUserAccountsCompletedDelegate == null))
            {
                this.onGetUserAccountsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserAccountsCompleted);
            }
            // The order of the array (token, username, email) must match the indexes the begin
            // helper reads. A different order would be cast to the wrong values or fail with
            // InvalidCastException on the worker path.
            this.InvokeAsync(this.onBeginGetUserAccountsDelegate, new object[] {
                        webDataServiceTokenDto,
                        username,
                        emailAddress}, this.onEndGetUserAccountsDelegate, this.onGetUserAccountsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks the calling thread until the service replies. Faults and communication failures
        /// surface as exceptions from the channel call.
        /// </summary>
        public GetUserAccountsResult GetUserAccountsByLinkedRecord(WebDataServiceTokenDto webDataServiceTokenDto, UserLinkedRecordDto linkedRecordDto)
        {
            return base.Channel.GetUserAccountsByLinkedRecord(webDataServiceTokenDto, linkedRecordDto);
        }

        /// <summary>
        /// The attribute lets editors hide this member from completion lists by default. The method
        /// forwards the Begin half of the pattern to the channel, and the callback fires once the
        /// reply or an error is ready.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserAccountsByLinkedRecord(WebDataServiceTokenDto webDataServiceTokenDto, UserLinkedRecordDto linkedRecordDto, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetUserAccountsByLinkedRecord(webDataServiceTokenDto, linkedRecordDto, callback, asyncState);
        }

        /// <summary>
        /// Must be given the IAsyncResult returned by the matching Begin call. It returns the
        /// reply, or throws the error the operation ended with.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetUserAccountsResult EndGetUserAccountsByLinkedRecord(System.IAsyncResult result)
        {
            return base.Channel.EndGetUserAccountsByLinkedRecord(result);
        }

        /// <summary>
        /// Begin delegate for InvokeAsync. It reads the array in the order
        /// GetUserAccountsByLinkedRecordAsync filled it: index 0 is the token and index 1 is the
        /// linked record.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserAccountsByLinkedRecord(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            WebDataServiceTokenDto webDataServiceTokenDto = ((WebDataServiceTokenDto)(inValues[0]));
            UserLinkedRecordDto linkedRecordDto = ((UserLinkedRecordDto)(inValues[1]));
            return this.BeginGetUserAccountsByLinkedRecord(webDataServiceTokenDto, linkedRecordDto, callback, asyncState);
        }

        /// <summary>
        /// End delegate. It wraps the single reply in a one-element array, which ClientBase passes
        /// to the completion handler as Results.
        /// </summary>
        private object[] OnEndGetUserAccountsByLinkedRecord(System.IAsyncResult result)
        {
            GetUserAccountsResult retVal = this.EndGetUserAccountsByLinkedRecord(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetUserAccountsByLinkedRecordCompleted only when a handler is attached, and turns
        /// the generic completion arguments into the typed event arguments for this operation.
        /// </summary>
        private void OnGetUserAccountsByLinkedRecordCompleted(object state)
        {
            if ((this.GetUserAccountsByLinkedRecordCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserAccountsByLinkedRecordCompleted(this, new GetUserAccountsByLinkedRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState, so overlapping calls made this way share the same UserState in
        /// their completion events.
        /// </summary>
        public void GetUserAccountsByLinkedRecordAsync(WebDataServiceTokenDto webDataServiceTokenDto, UserLinkedRecordDto linkedRecordDto)
        {
            this.GetUserAccountsByLinkedRecordAsync(webDataServiceTokenDto, linkedRecordDto, null);
        }

        /// <summary>
        /// The same lazy creation of delegates as the other Async methods, but with its own three
        /// fields, so the operations never share callbacks.
        /// </summary>
        public void GetUserAccountsByLinkedRecordAsync(WebDataServiceTokenDto webDataServiceTokenDto, UserLinkedRecordDto linkedRecordDto, object userState)
        {
            if ((this.onBeginGetUserAccountsByLinkedRecordDelegate == null))
            {
                this.onBeginGetUserAccountsByLinkedRecordDelegate = new BeginOperationDelegate(this.OnBeginGetUserAccountsByLinkedRecord);
            }
            if ((this.onEndGetUserAccountsByLinkedRecordDelegate == null))
            {
                this.onEndGetUserAccountsByLinkedRecordDelegate = new EndOperationDelegate(this.OnEndGetUserAccountsByLinkedRecord);
            }
            if ((this.onGetUserAccountsByLinkedRecordCompletedDelegate == null))
            {
                this.onGetUserAccountsByLinkedRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserAccountsByLinkedRecordCompleted);
            }
            // Two arguments, token then linked record, matching the indexes
            // OnBeginGetUserAccountsByLinkedRecord reads back.
            this.InvokeAsync(this.onBeginGetUserAccountsByLinkedRecordDelegate, new object[] {
                        webDataServiceTokenDto,
                        linkedRecordDto}, this.onEndGetUserAccountsByLinkedRecordDelegate, this.onGetUserAccountsByLinkedRecordCompletedDelegate, userState);
        }

        /// <summary>
        /// The reply is a Stream taken straight from the channel. This method neither reads nor
        /// disposes it, so both are left to the caller.
        /// </summary>
        public System.IO.Stream BreakUserLinkedRecord(UserLinkedRecordDto linkedRecordDto)
        {
            return base.Channel.BreakUserLinkedRecord(linkedRecordDto);
        }

        /// <summary>
        /// Forwards the linked record to the channel with no change or check in this proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBreakUserLinkedRecord(UserLinkedRecordDto linkedRecordDto, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginBreakUserLinkedRecord(linkedRecordDto, callback, asyncState);
        }

        /// <summary>
        /// Returns the Stream produced by the operation, or throws the error the call ended with.
        /// The caller then owns the stream.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndBreakUserLinkedRecord(System.IAsyncResult result)
        {
            return base.Channel.EndBreakUserLinkedRecord(result);
        }

        /// <summary>
        /// The array holds a single element, the linked record, at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginBreakUserLinkedRecord(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserLinkedRecordDto linkedRecordDto = ((UserLinkedRecordDto)(inValues[0]));
            return this.BeginBreakUserLinkedRecord(linkedRecordDto, callback, asyncState);
        }

        private object[] OnEndBreakUserLinkedRecord(System.IAsyncResult result)
        {
            // The stream goes into the result array unread, so whatever handles
            // BreakUserLinkedRecordCompleted gets the stream rather than its contents.
            System.IO.Stream retVal = this.EndBreakUserLinkedRecord(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Builds BreakUserLinkedRecordCompletedEventArgs from the same Results array. A Stream
        /// reply is handled the same way as any other reply type.
        /// </summary>
        private void OnBreakUserLinkedRecordCompleted(object state)
        {
            if ((this.BreakUserLinkedRecordCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.BreakUserLinkedRecordCompleted(this, new BreakUserLinkedRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void BreakUserLinkedRecordAsync(UserLinkedRecordDto linkedRecordDto)
        {
            this.BreakUserLinkedRecordAsync(linkedRecordDto, null);
        }

        /// <summary>
        /// Starts the call and returns at once. The stream, or the error, reaches the caller only
        /// through BreakUserLinkedRecordCompleted.
        /// </summary>
        public void BreakUserLinkedRecordAsync(UserLinkedRecordDto linkedRecordDto, object userState)
        {
            if ((this.onBeginBreakUserLinkedRecordDelegate == null))
            {
                this.onBeginBreakUserLinkedRecordDelegate = new BeginOperationDelegate(this.OnBeginBreakUserLinkedRecord);
            }
            if ((this.onEndBreakUserLinkedRecordDelegate == null))
            {
                this.onEndBreakUserLinkedRecordDelegate = new EndOperationDelegate(this.OnEndBreakUserLinkedRecord);
            }
            if ((this.onBreakUserLinkedRecordCompletedDelegate == null))
            {
                this.onBreakUserLinkedRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBreakUserLinkedRecordCompleted);
            }
            this.InvokeAsync(this.onBeginBreakUserLinkedRecordDelegate, new object[] {
                        linkedRecordDto}, this.onEndBreakUserLinkedRecordDelegate, this.onBreakUserLinkedRecordCompletedDelegate, userState);
        }

        /// <summary>
        /// The name string is passed through as given. Any checks on null, empty or duplicate names
        /// happen outside this proxy.
        /// </summary>
        public CreateApiConsumerResult CreateApiConsumer(UserCredentials userCredentials, string name)
        {
            return base.Channel.CreateApiConsumer(userCredentials, name);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateApiConsumer(UserCredentials userCredentials, string name, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateApiConsumer(userCredentials, name, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateApiConsumerResult EndCreateApiConsumer(System.IAsyncResult result)
        {
            return base.Channel.EndCreateApiConsumer(result);
        }

        private System.IAsyncResult OnBeginCreateApiConsumer(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserCredentials userCredentials = ((UserCredentials)(inValues[0]));
            // Index 1 holds the name. Because the cast is to string, a null name stays null here
            // and reaches the channel call as null.
            string name = ((string)(inValues[1]));
            return this.BeginCreateApiConsumer(userCredentials, name, callback, asyncState);
        }

        private object[] OnEndCreateApiConsumer(System.IAsyncResult result)
        {
            CreateApiConsumerResult retVal = this.EndCreateApiConsumer(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raised after the operation's end delegate has run. Its arguments carry the
        /// CreateApiConsumerResult, or the error if the call failed.
        /// </summary>
        private void OnCreateApiConsumerCompleted(object state)
        {
            if ((this.CreateApiConsumerCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateApiConsumerCompleted(this, new CreateApiConsumerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CreateApiConsumerAsync(UserCredentials userCredentials, string name)
        {
            this.CreateApiConsumerAsync(userCredentials, name, null);
        }

        public void CreateApiConsumerAsync(UserCredentials userCredentials, string name, object userState)
        {
            if ((this.onBeginCreateApiConsumerDelegate == null))
            {
                this.onBeginCreateApiConsumerDelegate = new BeginOperationDelegate(this.OnBeginCreateApiConsumer);
            }
            if ((this.onEndCreateApiConsumerDelegate == null))
            {
                this.onEndCreateApiConsumerDelegate = new EndOperationDelegate(this.OnEndCreateApiConsumer);
            }
            if ((this.onCreateApiConsumerCompletedDelegate == null))
            {
                this.onCreateApiConsumerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateApiConsumerCompleted);
            }
            // Credentials at index 0 and the name at index 1, in the order
            // OnBeginCreateApiConsumer reads them.
            this.InvokeAsync(this.onBeginCreateApiConsumerDelegate, new object[] {
                        userCredentials,
                        name}, this.onEndCreateApiConsumerDelegate, this.onCreateApiConsumerCompletedDelegate, userState);
        }

        /// <summary>
        /// The consumer is identified only by its integer id. Which ids exist is known only to the
        /// service.
        /// </summary>
        public DeleteApiConsumerResult DeleteApiConsumer(UserCredentials userCredentials, int apiConsumerId)
        {
            return base.Channel.DeleteApiConsumer(userCredentials, apiConsumerId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteApiConsumer(UserCredentials userCredentials, int apiConsumerId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteApiConsumer(userCredentials, apiConsumerId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeleteApiConsumerResult EndDeleteApiConsumer(System.IAsyncResult result)
        {
            return base.Channel.EndDeleteApiConsumer(result);
        }

        private System.IAsyncResult OnBeginDeleteApiConsumer(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserCredentials userCredentials = ((UserCredentials)(inValues[0]));
            // Unboxing to int works because DeleteApiConsumerAsync stored an int in this slot. A
            // boxed value of any other numeric type, even long, would throw InvalidCastException
            // rather than convert.
            int apiConsumerId = ((int)(inValues[1]));
            return this.BeginDeleteApiConsumer(userCredentials, apiConsumerId, callback, asyncState);
        }

        private object[] OnEndDeleteApiConsumer(System.IAsyncResult result)
        {
            DeleteApiConsumerResult retVal = this.EndDeleteApiConsumer(result);
            return new object[] {
                    retVal};
        }

        private void OnDeleteApiConsumerCompleted(object state)
        {
            if ((this.DeleteApiConsumerCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteApiConsumerCompleted(this, new DeleteApiConsumerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void DeleteApiConsumerAsync(UserCredentials userCredentials, int apiConsumerId)
        {
            this.DeleteApiConsumerAsync(userCredentials, apiConsumerId, null);
        }

        public void DeleteApiConsumerAsync(UserCredentials userCredentials, int apiConsumerId, object userState)
        {
            if ((this.onBeginDeleteApiConsumerDelegate == null))
            {
                this.onBeginDeleteApiConsumerDelegate = new BeginOperationDelegate(this.OnBeginDeleteApiConsumer);
            }
            if ((this.onEndDeleteApiConsumerDelegate == null))
            {
                this.onEndDeleteApiConsumerDelegate = new EndOperationDelegate(this.OnEndDeleteApiConsumer);
            }
            if ((this.onDeleteApiConsumerCompletedDelegate == null))
            {
                this.onDeleteApiConsumerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteApiConsumerCompleted);
            }
            // The int id is boxed into the object array, and OnBeginDeleteApiConsumer unboxes it
            // back to an int.
            this.InvokeAsync(this.onBeginDeleteApiConsumerDelegate, new object[] {
                        userCredentials,
                        apiConsumerId}, this.onEndDeleteApiConsumerDelegate, this.onDeleteApiConsumerCompletedDelegate, userState);
        }

        /// <summary>
        /// Takes only the caller's credentials. What the reply contains is decided by the service.
        /// </summary>
        public GetApiConsumersResult GetApiConsumers(UserCredentials userCredentials)
        {
            return base.Channel.GetApiConsumers(userCredentials);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetApiConsumers(UserCredentials userCredentials, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetApiConsumers(userCredentials, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetApiConsumersResult EndGetApiConsumers(System.IAsyncResult result)
        {
            return base.Channel.EndGetApiConsumers(result);
        }

        /// <summary>
        /// A single-element array: the credentials at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetApiConsumers(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserCredentials userCredentials = ((UserCredentials)(inValues[0]));
            return this.BeginGetApiConsumers(userCredentials, callback, asyncState);
        }

        /// <summary>
        /// Wraps GetApiConsumersResult for ClientBase, which passes it to
        /// OnGetApiConsumersCompleted as Results.
        /// </summary>
        private object[] OnEndGetApiConsumers(System.IAsyncResult result)
        {
            GetApiConsumersResult retVal = this.EndGetApiConsumers(result);
            return new object[] {
                    retVal};
        }

        private void OnGetApiConsumersCompleted(object state)
        {
            if ((this.GetApiConsumersCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetApiConsumersCompleted(this, new GetApiConsumersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetApiConsumersAsync(UserCredentials userCredentials)
        {
            this.GetApiConsumersAsync(userCredentials, null);
        }

        /// <summary>
        /// Caches its delegates in fields of its own, then starts the call with one argument.
        /// </summary>
        public void GetApiConsumersAsync(UserCredentials userCredentials, object userState)
        {
            if ((this.onBeginGetApiConsumersDelegate == null))
            {
                this.onBeginGetApiConsumersDelegate = new BeginOperationDelegate(this.OnBeginGetApiConsumers);
            }
            if ((this.onEndGetApiConsumersDelegate == null))
            {
                this.onEndGetApiConsumersDelegate = new EndOperationDelegate(this.OnEndGetApiConsumers);
            }
            if ((this.onGetApiConsumersCompletedDelegate == null))
            {
                this.onGetApiConsumersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetApiConsumersCompleted);
            }
            this.InvokeAsync(this.onBeginGetApiConsumersDelegate, new object[] {
                        userCredentials}, this.onEndGetApiConsumersDelegate, this.onGetApiConsumersCompletedDelegate, userState);
        }

        /// <summary>
        /// pageSize and currentPage go to the service unchanged. This proxy does no range check, so
        /// the effect of zero, negative or out-of-range values is decided by the service.
        /// </summary>
        public GetPageOfApiConsumerRecordsResult GetPageOfApiConsumerRecords(UserCredentials userCredentials, int pageSize, int currentPage)
        {
            return base.Channel.GetPageOfApiConsumerRecords(userCredentials, pageSize, currentPage);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPageOfApiConsumerRecords(UserCredentials userCredentials, int pageSize, int currentPage, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetPageOfApiConsumerRecords(userCredentials, pageSize, currentPage, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetPageOfApiConsumerRecordsResult EndGetPageOfApiConsumerRecords(System.IAsyncResult result)
        {
            return base.Channel.EndGetPageOfApiConsumerRecords(result);
        }

        private System.IAsyncResult OnBeginGetPageOfApiConsumerRecords(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserCredentials userCredentials = ((UserCredentials)(inValues[0]));
            // Index 1 is pageSize and index 2 is currentPage. Both are int, so if they were
            // swapped here or where the array is filled, the cast would still succeed: a request
            // for page 3 of size 20 would instead ask for page 20 of size 3.
            int pageSize = ((int)(inValues[1]));
            int currentPage = ((int)(inValues[2]));
            return this.BeginGetPageOfApiConsumerRecords(userCredentials, pageSize, currentPage, callback, asyncState);
        }

        private object[] OnEndGetPageOfApiConsumerRecords(System.IAsyncResult result)
        {
            GetPageOfApiConsumerRecordsResult retVal = this.EndGetPageOfApiConsumerRecords(result);
            return new object[] {
                    retVal};
        }

        private void OnGetPageOfApiConsumerRecordsCompleted(object state)
        {
            if ((this.GetPageOfApiConsumerRecordsCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageOfApiConsumerRecordsCompleted(this, new GetPageOfApiConsumerRecordsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPageOfApiConsumerRecordsAsync(UserCredentials userCredentials, int pageSize, int currentPage)
        {
            this.GetPageOfApiConsumerRecordsAsync(userCredentials, pageSize, currentPage, null);
        }

        public void GetPageOfApiConsumerRecordsAsync(UserCredentials userCredentials, int pageSize, int currentPage, object userState)
        {
            if ((this.onBeginGetPageOfApiConsumerRecordsDelegate == null))
            {
                this.onBeginGetPageOfApiConsumerRecordsDelegate = new BeginOperationDelegate(this.OnBeginGetPageOfApiConsumerRecords);
            }
            if ((this.onEndGetPageOfApiConsumerRecordsDelegate == null))
            {
                this.onEndGetPageOfApiConsumerRecordsDelegate = new EndOperationDelegate(this.OnEndGetPageOfApiConsumerRecords);
            }
            if ((this.onGetPageOfApiConsumerRecordsCompletedDelegate == null))
            {
                this.onGetPageOfApiConsumerRecordsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageOfApiConsumerRecordsCompleted);
            }
            // The order must stay credentials, pageSize, currentPage to match the indexes read in
            // OnBeginGetPageOfApiConsumerRecords.
            this.InvokeAsync(this.onBeginGetPageOfApiConsumerRecordsDelegate, new object[] {
                        userCredentials,
                        pageSize,
                        currentPage}, this.onEndGetPageOfApiConsumerRecordsDelegate, this.onGetPageOfApiConsumerRecordsCompletedDelegate, userState);
        }

        /// <summary>
        /// The feature is sent as a plain int. Callers must cast any enum value to int themselves,
        /// and nothing here limits it to defined values.
        /// </summary>
        public CreateApiPermissionResult CreateApiPermission(UserCredentials userCredentials, int unitId, int apiConsumerId, int apiFeatureEnum)
        {
            return base.Channel.CreateApiPermission(userCredentials, unitId, apiConsumerId, apiFeatureEnum);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateApiPermission(UserCredentials userCredentials, int unitId, int apiConsumerId, int apiFeatureEnum, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateApiPermission(userCredentials, unitId, apiConsumerId, apiFeatureEnum, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateApiPermissionResult EndCreateApiPermission(System.IAsyncResult result)
        {
            return base.Channel.EndCreateApiPermission(result);
        }

        private System.IAsyncResult OnBeginCreateApiPermission(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserCredentials userCredentials = ((UserCredentials)(inValues[0]));
            int unitId = ((int)(inValues[1]));
            int apiConsumerId = ((int)(inValues[2]));
            // After the credentials come unitId, apiConsumerId and apiFeatureEnum. All three are
            // int, so getting them out of order would not fail at the cast and would reach the
            // service as different identifiers.
            int apiFeatureEnum = ((int)(inValues[3]));
            return this.BeginCreateApiPermission(userCredentials, unitId, apiConsumerId, apiFeatureEnum, callback, asyncState);
        }

        private object[] OnEndCreateApiPermission(System.IAsyncResult result)
        {
            CreateApiPermissionResult retVal = this.EndCreateApiPermission(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises CreateApiPermissionCompleted only when a handler is attached. Otherwise the
        /// result and any error are dropped.
        /// </summary>
        private void OnCreateApiPermissionCompleted(object state)
        {
            if ((this.CreateApiPermissionCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateApiPermissionCompleted(this, new CreateApiPermissionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CreateApiPermissionAsync(UserCredentials userCredentials, int unitId, int apiConsumerId, int apiFeatureEnum)
        {
            this.CreateApiPermissionAsync(userCredentials, unitId, apiConsumerId, apiFeatureEnum, null);
        }

        public void CreateApiPermissionAsync(UserCredentials userCredentials, int unitId, int apiConsumerId, int apiFeatureEnum, object userState)
        {
            if ((this.onBeginCreateApiPermissionDelegate == null))
            {
                this.onBeginCreateApiPermissionDelegate = new BeginOperationDelegate(this.OnBeginCreateApiPermission);
            }
            if ((this.onEndCreateApiPermissionDelegate == null))
            {
                this.onEndCreateApiPermissionDelegate = new EndOperationDelegate(this.OnEndCreateApiPermission);
            }
            if ((this.onCreateApiPermissionCompletedDelegate == null))
            {
                this.onCreateApiPermissionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateApiPermissionCompleted);
            }
            // The four values are packed in the same order as the method's parameters, which is
            // the order the begin helper unpacks them.
            this.InvokeAsync(this.onBeginCreateApiPermissionDelegate, new object[] {
                        userCredentials,
                        unitId,
                        apiConsumerId,
                        apiFeatureEnum}, this.onEndCreateApiPermissionDelegate, this.onCreateApiPermissionCompletedDelegate, userState);
        }

        /// <summary>
        /// The permission is identified only by its integer id.
        /// </summary>
        public DeleteApiPermissionResult DeleteApiPermission(UserCredentials userCredentials, int apiPermissionId)
        {
            return base.Channel.DeleteApiPermission(userCredentials, apiPermissionId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteApiPermission(UserCredentials userCredentials, int apiPermissionId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteApiPermission(userCredentials, apiPermissionId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeleteApiPermissionResult EndDeleteApiPermission(System.IAsyncResult result)
        {
            return base.Channel.EndDeleteApiPermission(result);
        }

        private System.IAsyncResult OnBeginDeleteApiPermission(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserCredentials userCredentials = ((UserCredentials)(inValues[0]));
            // The id comes back out of a boxed int, and the cast requires exactly int.
            int apiPermissionId = ((int)(inValues[1]));
            return this.BeginDeleteApiPermission(userCredentials, apiPermissionId, callback, asyncState);
        }

        private object[] OnEndDeleteApiPermission(System.IAsyncResult result)
        {
            DeleteApiPermissionResult retVal = this.EndDeleteApiPermission(result);
            return new object[] {
                    retVal};
        }

        private void OnDeleteApiPermissionCompleted(object state)
        {
            if ((this.DeleteApiPermissionCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteApiPermissionCompleted(this, new DeleteApiPermissionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteApiPermissionAsync(UserCredentials userCredentials, int apiPermissionId)
        {
            this.DeleteApiPermissionAsync(userCredentials, apiPermissionId, null);
        }

        /// <summary>
        /// Starts the call and returns at once. The outcome reaches the caller only through
        /// DeleteApiPermissionCompleted.
        /// </summary>
        public void DeleteApiPermissionAsync(UserCredentials userCredentials, int apiPermissionId, object userState)
        {
            if ((this.onBeginDeleteApiPermissionDelegate == null))
            {
                this.onBeginDeleteApiPermissionDelegate = new BeginOperationDelegate(this.OnBeginDeleteApiPermission);
            }
            if ((this.onEndDeleteApiPermissionDelegate == null))
            {
                this.onEndDeleteApiPermissionDelegate = new EndOperationDelegate(this.OnEndDeleteApiPermission);
            }
            if ((this.onDeleteApiPermissionCompletedDelegate == null))
            {
                this.onDeleteApiPermissionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteApiPermissionCompleted);
            }
            this.InvokeAsync(this.onBeginDeleteApiPermissionDelegate, new object[] {
                        userCredentials,
                        apiPermissionId}, this.onEndDeleteApiPermissionDelegate, this.onDeleteApiPermissionCompletedDelegate, userState);
        }

        /// <summary>
        /// Takes a service token and an API token as a Guid, unlike the permission methods above,
        /// which take user credentials.
        /// </summary>
        public GetApiPermissionResult GetApiPermission(WebDataServiceTokenDto webDataServiceTokenDto, System.Guid apiToken)
        {
            return base.Channel.GetApiPermission(webDataServiceTokenDto, apiToken);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetApiPermission(WebDataServiceTokenDto webDataServiceTokenDto, System.Guid apiToken, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetApiPermission(webDataServiceTokenDto, apiToken, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetApiPermissionResult EndGetApiPermission(System.IAsyncResult result)
        {
            return base.Channel.EndGetApiPermission(result);
        }

        private System.IAsyncResult OnBeginGetApiPermission(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            WebDataServiceTokenDto webDataServiceTokenDto = ((WebDataServiceTokenDto)(inValues[0]));
            // Guid is a value type, so it was boxed into the array by GetApiPermissionAsync and is
            // unboxed here. The cast succeeds only because that slot holds a Guid.
            System.Guid apiToken = ((System.Guid)(inValues[1]));
            return this.BeginGetApiPermission(webDataServiceTokenDto, apiToken, callback, asyncState);
        }

        private object[] OnEndGetApiPermission(System.IAsyncResult result)
        {
            GetApiPermissionResult retVal = this.EndGetApiPermission(result);
            return new object[] {
                    retVal};
        }

        private void OnGetApiPermissionCompleted(object state)
        {
            if ((this.GetApiPermissionCompleted != null))
            {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetApiPermissionCompleted(this, new GetApiPermissionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetApiPermissionAsync(WebDataServiceTokenDto webDataServiceTokenDto, System.Guid apiToken)
        {
            this.GetApiPermissionAsync(webDataServiceTokenDto, apiToken, null);
        }

        public void GetApiPermissionAsync(WebDataServiceTokenDto webDataServiceTokenDto, System.Guid apiToken, object userState)
        {
            if ((this.onBeginGetApiPermissionDelegate == null))
            {
                this.onBeginGetApiPermissionDelegate = new BeginOperationDelegate(this.OnBeginGetApiPermission);
            }
            if ((this.onEndGetApiPermissionDelegate == null))
            {
                this.onEndGetApiPermissionDelegate = new EndOperationDelegate(this.OnEndGetApiPermission);
            }
            if ((this.onGetApiPermissionCompletedDelegate == null))
            {
                this.onGetApiPermissionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetApiPermissionCompleted);
            }
            // Token at index 0 and the Guid at index 1, matching the reads in
            // OnBeginGetApiPermission.
            this.InvokeAsync(this.onBeginGetApiPermissionDelegate, new object[] {
                        webDataServiceTokenDto,
                        apiToken}, this.onEndGetApiPermissionDelegate, this.onGetApiPermissionCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks until the service returns the permissions for the given unitId, or throws the
        /// fault the call ended with.
        /// </summary>
        public GetApiPermissionsResult GetApiPermissions(UserCredentials userCredentials, int unitId)
        {
            return base.Channel.GetApiPermissions(userCredentials, unitId);
        }

        /// <summary>
        /// Forwards the credentials and unitId to the channel's Begin method. The callback fires
        /// when the reply or an error is ready.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetApiPermissions(UserCredentials userCredentials, int unitId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetApiPermissions(userCredentials, unitId, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult from BeginGetApiPermissions. It returns the reply or
        /// throws the call's error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetApiPermissionsResult EndGetApiPermissions(System.IAsyncResult result)
        {
            return base.Channel.EndGetApiPermissions(result);
        }

        /// <summary>
        /// Reads the credentials at index 0 and the unitId at index 1, then starts the call through
        /// BeginGetApiPermissions.
        /// </summary>
        private System.IAsyncResult OnBeginGetApiPermissions(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            UserCredentials userCredentials = ((UserCredentials)(inValues[0]));
            int unitId = ((int)(inValues[1]));
            return this.BeginGetApiPermissions(userCredentials, unitId, callback, asyncState);
        }

        /// <summary>
        /// End delegate. It returns the reply as the only element of an array, which is the form
        /// InvokeAsync expects from every end delegate.
        /// </summary>
        private object[] OnEndGetApiPermissions(System.IAsyncResult result)
        {
            GetApiPermissionsResult retVal = this.EndGetApiPermissions(result);
            return new object[] {
                    retVal};
        }
    }
}
