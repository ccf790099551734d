/*
 * Exposes remote save, delete and utility operations of a service contract to client code in three
 * calling styles that all end at the same channel: a blocking call, a Begin/End pair, and an
 * event-based Async method. Each Async method builds three delegates on first use, keeps them in
 * fields for later calls, and hands them with the packed arguments to ClientBase.InvokeAsync. That
 * helper calls the OnBegin adapter, which unpacks the object array by index in the order it was
 * packed. It then calls the OnEnd adapter, which wraps the returned Stream in a one-element array,
 * and finally the OnCompleted handler, which raises the matching public event.
 */
namespace MelveTor.WebDataService {
    using System;
    
    
    public partial class WebDataServiceClient : System.ServiceModel.ClientBase<IWebDataService>, IWebDataService {
        /// <summary>
        /// Starts the delete and returns at once without waiting for the reply. The outcome arrives
        /// later through the callback held in onDeleteUnitCompletedDelegate, and userState is
        /// handed back untouched in the event args, so a caller can tell apart several deletes that
        /// are in flight at the same time.
        /// </summary>
        public void DeleteUnitAsync(UserCredentials credentials, int unitId, object userState) {
            // Each of the three delegate fields is created only while it is still null, so the
            // first call allocates them and every later call reuses the same instances.
            if ((this.onBeginDeleteUnitDelegate == null)) {
                this.onBeginDeleteUnitDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginDeleteUnit);
            }
            if ((this.onEndDeleteUnitDelegate == null)) {
                this.onEndDeleteUnitDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndDeleteUnit);
            }
            if ((this.onDeleteUnitCompletedDelegate == null)) {
                this.onDeleteUnitCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteUnitCompleted);
            }
            // The array order, credentials and then unitId, is the order the begin delegate must
            // read by index. InvokeAsync passes the values positionally and not by name, so a
            // mismatch between packing and unpacking shows up only at run time, as a cast failure
            // or as swapped values.
            base.InvokeAsync(this.onBeginDeleteUnitDelegate, new object[] {
                        credentials,
                        unitId}, this.onEndDeleteUnitDelegate, this.onDeleteUnitCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form: the call waits on the channel until the service replies. A communication
        /// or service fault is thrown to the caller here rather than captured, as it is for the
        /// Async form. The returned Stream is passed straight through; nothing in this class reads
        /// it or closes it, so the caller is left to consume and dispose it.
        /// </summary>
        public System.IO.Stream SaveDataSet(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave) {
            return base.Channel.SaveDataSet(credentials, dataSet, tablesToSave);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced keeps this Begin/End pair out of the default IntelliSense list,
        /// which steers callers toward the Async form. A caller who uses it directly must pass the
        /// returned IAsyncResult to EndSaveDataSet to obtain the Stream or the exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveDataSet(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDataSet(credentials, dataSet, tablesToSave, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call started by BeginSaveDataSet, and any failure of that call is rethrown
        /// from here. When it is reached through OnEndSaveDataSet, ClientBase catches that
        /// exception and reports it as the Error of the completed event instead of letting it
        /// escape.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSaveDataSet(System.IAsyncResult result) {
            return base.Channel.EndSaveDataSet(result);
        }
        
        /// <summary>
        /// Adapter from the untyped BeginOperationDelegate signature to the typed Begin method.
        /// inValues arrives exactly as packed in SaveDataSetAsync: index 0 holds the credentials,
        /// index 1 the DataSet and index 2 the table-name array.
        /// </summary>
        private System.IAsyncResult OnBeginSaveDataSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.Data.DataSet dataSet = ((System.Data.DataSet)(inValues[1]));
            // A reference-type cast lets a null array pass through as null; only an element of
            // some other type in this slot would throw InvalidCastException.
            string[] tablesToSave = ((string[])(inValues[2]));
            return this.BeginSaveDataSet(credentials, dataSet, tablesToSave, callback, asyncState);
        }
        
        /// <summary>
        /// Converts the typed result into the object array that ClientBase expects from an end
        /// delegate. The Stream sits at index 0, and this array becomes e.Results in
        /// OnSaveDataSetCompleted.
        /// </summary>
        private object[] OnEndSaveDataSet(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSaveDataSet(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this callback to the synchronization context captured when
        /// SaveDataSetAsync was called, so in a UI application the handlers run on that UI thread.
        /// With no subscriber, nothing is raised and the result Stream is never surfaced to anyone.
        /// </summary>
        private void OnSaveDataSetCompleted(object state) {
            if ((this.SaveDataSetCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs built by ClientBase. Its Results,
                // Error, Cancelled and UserState are copied one by one into the operation-specific
                // args, and Results carries the one-element array from OnEndSaveDataSet.
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDataSetCompleted(this, new SaveDataSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so a handler cannot tell this request
        /// apart from other saves of the same kind that are pending at once.
        /// </summary>
        public void SaveDataSetAsync(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave) {
            this.SaveDataSetAsync(credentials, dataSet, tablesToSave, null);
        }
        
        /// <summary>
        /// The same lazy setup as the other Async methods in this class. The three delegates point
        /// to the SaveDataSet adapters and stay cached, so repeated saves reuse them.
        /// </summary>
        public void SaveDataSetAsync(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, object userState) {
            if ((this.onBeginSaveDataSetDelegate == null)) {
                this.onBeginSaveDataSetDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginSaveDataSet);
            }
            if ((this.onEndSaveDataSetDelegate == null)) {
                this.onEndSaveDataSetDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndSaveDataSet);
            }
            if ((this.onSaveDataSetCompletedDelegate == null)) {
                this.onSaveDataSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDataSetCompleted);
            }
            // Three values are packed, matching the three indexed reads in OnBeginSaveDataSet. A
            // new contract parameter would have to be added both here and there, with the indexes
            // kept aligned.
            base.InvokeAsync(this.onBeginSaveDataSetDelegate, new object[] {
                        credentials,
                        dataSet,
                        tablesToSave}, this.onEndSaveDataSetDelegate, this.onSaveDataSetCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The same blocking pass-through as SaveDataSet, with a second DataSet, auditRecord, sent
        /// as the fourth argument to the channel.
        /// </summary>
        public System.IO.Stream SaveDataSetWithAudit(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.Data.DataSet auditRecord) {
            return base.Channel.SaveDataSetWithAudit(credentials, dataSet, tablesToSave, auditRecord);
        }
        
        /// <summary>
        /// When this is reached through OnBeginSaveDataSetWithAudit, the callback and asyncState
        /// come from ClientBase and not from user code. The caller then never sees this
        /// IAsyncResult directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveDataSetWithAudit(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.Data.DataSet auditRecord, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDataSetWithAudit(credentials, dataSet, tablesToSave, auditRecord, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the audit save and yields its Stream, rethrowing any failure of the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSaveDataSetWithAudit(System.IAsyncResult result) {
            return base.Channel.EndSaveDataSetWithAudit(result);
        }
        
        /// <summary>
        /// Four-slot unpack: the audit DataSet is at index 3, after the tables array, in the
        /// packing order of SaveDataSetWithAuditAsync. Both DataSet casts accept each other's
        /// value, so swapping indexes 1 and 3 would not fail; it would quietly send the data as the
        /// audit record and the audit record as the data.
        /// </summary>
        private System.IAsyncResult OnBeginSaveDataSetWithAudit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.Data.DataSet dataSet = ((System.Data.DataSet)(inValues[1]));
            string[] tablesToSave = ((string[])(inValues[2]));
            System.Data.DataSet auditRecord = ((System.Data.DataSet)(inValues[3]));
            return this.BeginSaveDataSetWithAudit(credentials, dataSet, tablesToSave, auditRecord, callback, asyncState);
        }
        
        /// <summary>
        /// The same wrapping as the other end adapters. The Stream at index 0 reaches
        /// SaveDataSetWithAuditCompletedEventArgs as its Results.
        /// </summary>
        private object[] OnEndSaveDataSetWithAudit(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSaveDataSetWithAudit(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SaveDataSetWithAuditCompleted on the captured context only when a handler is
        /// attached; otherwise the completed call is dropped silently.
        /// </summary>
        private void OnSaveDataSetWithAuditCompleted(object state) {
            if ((this.SaveDataSetWithAuditCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDataSetWithAuditCompleted(this, new SaveDataSetWithAuditCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState; handlers receive null as UserState.
        /// </summary>
        public void SaveDataSetWithAuditAsync(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.Data.DataSet auditRecord) {
            this.SaveDataSetWithAuditAsync(credentials, dataSet, tablesToSave, auditRecord, null);
        }
        
        /// <summary>
        /// The delegates for this operation live in their own three fields, separate from the plain
        /// SaveDataSet ones. Both kinds of save can therefore be pending on one client without
        /// sharing callbacks.
        /// </summary>
        public void SaveDataSetWithAuditAsync(UserCredentials credentials, System.Data.DataSet dataSet, string[] tablesToSave, System.Data.DataSet auditRecord, object userState) {
            if ((this.onBeginSaveDataSetWithAuditDelegate == null)) {
                this.onBeginSaveDataSetWithAuditDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginSaveDataSetWithAudit);
            }
            if ((this.onEndSaveDataSetWithAuditDelegate == null)) {
                this.onEndSaveDataSetWithAuditDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndSaveDataSetWithAudit);
            }
            if ((this.onSaveDataSetWithAuditCompletedDelegate == null)) {
                this.onSaveDataSetWithAuditCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDataSetWithAuditCompleted);
            }
            // Four values are packed here, and OnBeginSaveDataSetWithAudit reads them back at
            // indexes 0 through 3 in this same order.
            base.InvokeAsync(this.onBeginSaveDataSetWithAuditDelegate, new object[] {
                        credentials,
                        dataSet,
                        tablesToSave,
                        auditRecord}, this.onEndSaveDataSetWithAuditDelegate, this.onSaveDataSetWithAuditCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a single DataTable instead of a DataSet plus a list of table names; otherwise it
        /// is the same blocking pass-through that returns the service's Stream.
        /// </summary>
        public System.IO.Stream SaveDataTable(UserCredentials credentials, System.Data.DataTable table) {
            return base.Channel.SaveDataTable(credentials, table);
        }
        
        /// <summary>
        /// Begin half of the DataTable save. The IAsyncResult it returns must be passed to
        /// EndSaveDataTable to get the result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveDataTable(UserCredentials credentials, System.Data.DataTable table, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDataTable(credentials, table, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the DataTable save and rethrows any failure of the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSaveDataTable(System.IAsyncResult result) {
            return base.Channel.EndSaveDataTable(result);
        }
        
        /// <summary>
        /// Only two values are unpacked here, matching the two-element array built in
        /// SaveDataTableAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSaveDataTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.Data.DataTable table = ((System.Data.DataTable)(inValues[1]));
            return this.BeginSaveDataTable(credentials, table, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream as element 0 for ClientBase.
        /// </summary>
        private object[] OnEndSaveDataTable(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSaveDataTable(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Fires SaveDataTableCompleted only when it has subscribers, on the context captured at
        /// the start of the call.
        /// </summary>
        private void OnSaveDataTableCompleted(object state) {
            if ((this.SaveDataTableCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDataTableCompleted(this, new SaveDataTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that leaves userState null.
        /// </summary>
        public void SaveDataTableAsync(UserCredentials credentials, System.Data.DataTable table) {
            this.SaveDataTableAsync(credentials, table, null);
        }
        
        /// <summary>
        /// This method creates and reuses its three delegates the same way the other Async methods
        /// do.
        /// </summary>
        public void SaveDataTableAsync(UserCredentials credentials, System.Data.DataTable table, object userState) {
            if ((this.onBeginSaveDataTableDelegate == null)) {
                this.onBeginSaveDataTableDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginSaveDataTable);
            }
            if ((this.onEndSaveDataTableDelegate == null)) {
                this.onEndSaveDataTableDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndSaveDataTable);
            }
            if ((this.onSaveDataTableCompletedDelegate == null)) {
                this.onSaveDataTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDataTableCompleted);
            }
            // credentials at index 0 and the table at index 1, the order OnBeginSaveDataTable
            // reads.
            base.InvokeAsync(this.onBeginSaveDataTableDelegate, new object[] {
                        credentials,
                        table}, this.onEndSaveDataTableDelegate, this.onSaveDataTableCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking save of one DataTable together with an audit DataSet; the Stream result is
        /// returned unread.
        /// </summary>
        public System.IO.Stream SaveDataTableWithAudit(UserCredentials credentials, System.Data.DataTable table, System.Data.DataSet auditRecord) {
            return base.Channel.SaveDataTableWithAudit(credentials, table, auditRecord);
        }
        
        /// <summary>
        /// Begin half of the audited DataTable save, with the callback and state passed through to
        /// the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveDataTableWithAudit(UserCredentials credentials, System.Data.DataTable table, System.Data.DataSet auditRecord, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDataTableWithAudit(credentials, table, auditRecord, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the audited table save and rethrows any failure of the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndSaveDataTableWithAudit(System.IAsyncResult result) {
            return base.Channel.EndSaveDataTableWithAudit(result);
        }
        
        /// <summary>
        /// table and auditRecord have different types, so a swapped index here would throw
        /// InvalidCastException at the first cast instead of sending the wrong data, unlike the two
        /// DataSets in the audited DataSet save.
        /// </summary>
        private System.IAsyncResult OnBeginSaveDataTableWithAudit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            System.Data.DataTable table = ((System.Data.DataTable)(inValues[1]));
            System.Data.DataSet auditRecord = ((System.Data.DataSet)(inValues[2]));
            return this.BeginSaveDataTableWithAudit(credentials, table, auditRecord, callback, asyncState);
        }
        
        /// <summary>
        /// Single-element result array; the Stream sits at index 0.
        /// </summary>
        private object[] OnEndSaveDataTableWithAudit(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndSaveDataTableWithAudit(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised only when handlers exist; Error is set in place of a result when the call failed.
        /// </summary>
        private void OnSaveDataTableWithAuditCompleted(object state) {
            if ((this.SaveDataTableWithAuditCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDataTableWithAuditCompleted(this, new SaveDataTableWithAuditCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState; it defers to the full version with null.
        /// </summary>
        public void SaveDataTableWithAuditAsync(UserCredentials credentials, System.Data.DataTable table, System.Data.DataSet auditRecord) {
            this.SaveDataTableWithAuditAsync(credentials, table, auditRecord, null);
        }
        
        /// <summary>
        /// These delegates are cached separately from the non-audited DataTable ones.
        /// </summary>
        public void SaveDataTableWithAuditAsync(UserCredentials credentials, System.Data.DataTable table, System.Data.DataSet auditRecord, object userState) {
            if ((this.onBeginSaveDataTableWithAuditDelegate == null)) {
                this.onBeginSaveDataTableWithAuditDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginSaveDataTableWithAudit);
            }
            if ((this.onEndSaveDataTableWithAuditDelegate == null)) {
                this.onEndSaveDataTableWithAuditDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndSaveDataTableWithAudit);
            }
            if ((this.onSaveDataTableWithAuditCompletedDelegate == null)) {
                this.onSaveDataTableWithAuditCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDataTableWithAuditCompleted);
            }
            // Three values in the order credentials, table, auditRecord, which
            // OnBeginSaveDataTableWithAudit reads back by index.
            base.InvokeAsync(this.onBeginSaveDataTableWithAuditDelegate, new object[] {
                        credentials,
                        table,
                        auditRecord}, this.onEndSaveDataTableWithAuditDelegate, this.onSaveDataTableWithAuditCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The id array and the action code are forwarded unchanged. No check is made here on a
        /// null, empty or duplicate-containing array, so whatever the service does with such input
        /// is what the caller gets.
        /// </summary>
        public System.IO.Stream ProcessLocalAdminRequest(UserCredentials credentials, int[] municipalityRequestIds, int action) {
            return base.Channel.ProcessLocalAdminRequest(credentials, municipalityRequestIds, action);
        }
        
        /// <summary>
        /// Begin half of the request processing; the array reference and the int reach the channel
        /// as given.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProcessLocalAdminRequest(UserCredentials credentials, int[] municipalityRequestIds, int action, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginProcessLocalAdminRequest(credentials, municipalityRequestIds, action, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the processing call and returns its Stream or rethrows its failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndProcessLocalAdminRequest(System.IAsyncResult result) {
            return base.Channel.EndProcessLocalAdminRequest(result);
        }
        
        /// <summary>
        /// Unpacks the array and the action from the positions set by
        /// ProcessLocalAdminRequestAsync.
        /// </summary>
        private System.IAsyncResult OnBeginProcessLocalAdminRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int[] municipalityRequestIds = ((int[])(inValues[1]));
            // action was boxed as an int when packed, so this unboxing cast succeeds. Unboxing
            // requires the exact type, so a boxed long or short in this slot would throw
            // InvalidCastException even though the values would convert.
            int action = ((int)(inValues[2]));
            return this.BeginProcessLocalAdminRequest(credentials, municipalityRequestIds, action, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the Stream at index 0 for the completed event args.
        /// </summary>
        private object[] OnEndProcessLocalAdminRequest(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndProcessLocalAdminRequest(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Dispatches ProcessLocalAdminRequestCompleted on the captured context when subscribed.
        /// </summary>
        private void OnProcessLocalAdminRequestCompleted(object state) {
            if ((this.ProcessLocalAdminRequestCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.ProcessLocalAdminRequestCompleted(this, new ProcessLocalAdminRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that passes a null userState.
        /// </summary>
        public void ProcessLocalAdminRequestAsync(UserCredentials credentials, int[] municipalityRequestIds, int action) {
            this.ProcessLocalAdminRequestAsync(credentials, municipalityRequestIds, action, null);
        }
        
        /// <summary>
        /// Lazily creates this operation's three delegates, as the other Async methods do.
        /// </summary>
        public void ProcessLocalAdminRequestAsync(UserCredentials credentials, int[] municipalityRequestIds, int action, object userState) {
            if ((this.onBeginProcessLocalAdminRequestDelegate == null)) {
                this.onBeginProcessLocalAdminRequestDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginProcessLocalAdminRequest);
            }
            if ((this.onEndProcessLocalAdminRequestDelegate == null)) {
                this.onEndProcessLocalAdminRequestDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndProcessLocalAdminRequest);
            }
            if ((this.onProcessLocalAdminRequestCompletedDelegate == null)) {
                this.onProcessLocalAdminRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProcessLocalAdminRequestCompleted);
            }
            // The int action is boxed here into the object array; OnBeginProcessLocalAdminRequest
            // unboxes it as int.
            base.InvokeAsync(this.onBeginProcessLocalAdminRequestDelegate, new object[] {
                        credentials,
                        municipalityRequestIds,
                        action}, this.onEndProcessLocalAdminRequestDelegate, this.onProcessLocalAdminRequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes both a user id and a unit id, unlike DeleteUserEntity, which takes only the user
        /// id. Both ints are forwarded as given and the service's Stream is returned.
        /// </summary>
        public System.IO.Stream DeleteUser(UserCredentials credentials, int userId, int unitId) {
            return base.Channel.DeleteUser(credentials, userId, unitId);
        }
        
        /// <summary>
        /// Begin half of DeleteUser, passing both ids straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteUser(UserCredentials credentials, int userId, int unitId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteUser(credentials, userId, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Ends DeleteUser and returns its Stream or rethrows its failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndDeleteUser(System.IAsyncResult result) {
            return base.Channel.EndDeleteUser(result);
        }
        
        /// <summary>
        /// userId and unitId are both ints, so swapping their indexes would raise no error. The
        /// service would receive them reversed: user 7 in unit 3 would be sent as user 3 in unit 7.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int userId = ((int)(inValues[1]));
            int unitId = ((int)(inValues[2]));
            return this.BeginDeleteUser(credentials, userId, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream at index 0.
        /// </summary>
        private object[] OnEndDeleteUser(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndDeleteUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeleteUserCompleted only when handlers are attached.
        /// </summary>
        private void OnDeleteUserCompleted(object state) {
            if ((this.DeleteUserCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteUserCompleted(this, new DeleteUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState.
        /// </summary>
        public void DeleteUserAsync(UserCredentials credentials, int userId, int unitId) {
            this.DeleteUserAsync(credentials, userId, unitId, null);
        }
        
        /// <summary>
        /// Caches the DeleteUser delegates on first use.
        /// </summary>
        public void DeleteUserAsync(UserCredentials credentials, int userId, int unitId, object userState) {
            if ((this.onBeginDeleteUserDelegate == null)) {
                this.onBeginDeleteUserDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginDeleteUser);
            }
            if ((this.onEndDeleteUserDelegate == null)) {
                this.onEndDeleteUserDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndDeleteUser);
            }
            if ((this.onDeleteUserCompletedDelegate == null)) {
                this.onDeleteUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteUserCompleted);
            }
            // Order credentials, userId, unitId, the same order OnBeginDeleteUser reads.
            base.InvokeAsync(this.onBeginDeleteUserDelegate, new object[] {
                        credentials,
                        userId,
                        unitId}, this.onEndDeleteUserDelegate, this.onDeleteUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Deletes by user id alone; it is a blocking pass-through whose Stream is returned to the
        /// caller.
        /// </summary>
        public System.IO.Stream DeleteUserEntity(UserCredentials credentials, int userId) {
            return base.Channel.DeleteUserEntity(credentials, userId);
        }
        
        /// <summary>
        /// Begin half of DeleteUserEntity.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteUserEntity(UserCredentials credentials, int userId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteUserEntity(credentials, userId, callback, asyncState);
        }
        
        /// <summary>
        /// Ends DeleteUserEntity and returns its Stream or rethrows its failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndDeleteUserEntity(System.IAsyncResult result) {
            return base.Channel.EndDeleteUserEntity(result);
        }
        
        /// <summary>
        /// Two slots: credentials at 0 and the boxed int user id at 1.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteUserEntity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int userId = ((int)(inValues[1]));
            return this.BeginDeleteUserEntity(credentials, userId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream at index 0.
        /// </summary>
        private object[] OnEndDeleteUserEntity(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndDeleteUserEntity(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeleteUserEntityCompleted when subscribed.
        /// </summary>
        private void OnDeleteUserEntityCompleted(object state) {
            if ((this.DeleteUserEntityCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteUserEntityCompleted(this, new DeleteUserEntityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that supplies a null userState.
        /// </summary>
        public void DeleteUserEntityAsync(UserCredentials credentials, int userId) {
            this.DeleteUserEntityAsync(credentials, userId, null);
        }
        
        /// <summary>
        /// Builds the three DeleteUserEntity delegates only once per client instance.
        /// </summary>
        public void DeleteUserEntityAsync(UserCredentials credentials, int userId, object userState) {
            if ((this.onBeginDeleteUserEntityDelegate == null)) {
                this.onBeginDeleteUserEntityDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginDeleteUserEntity);
            }
            if ((this.onEndDeleteUserEntityDelegate == null)) {
                this.onEndDeleteUserEntityDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndDeleteUserEntity);
            }
            if ((this.onDeleteUserEntityCompletedDelegate == null)) {
                this.onDeleteUserEntityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteUserEntityCompleted);
            }
            // Packs two values for OnBeginDeleteUserEntity.
            base.InvokeAsync(this.onBeginDeleteUserEntityDelegate, new object[] {
                        credentials,
                        userId}, this.onEndDeleteUserEntityDelegate, this.onDeleteUserEntityCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking group delete, scoped by a unit id in the same way DeleteUser is.
        /// </summary>
        public System.IO.Stream DeleteGroup(UserCredentials credentials, int groupId, int unitId) {
            return base.Channel.DeleteGroup(credentials, groupId, unitId);
        }
        
        /// <summary>
        /// Begin half of DeleteGroup.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteGroup(UserCredentials credentials, int groupId, int unitId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteGroup(credentials, groupId, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Ends DeleteGroup and rethrows any failure of the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndDeleteGroup(System.IAsyncResult result) {
            return base.Channel.EndDeleteGroup(result);
        }
        
        /// <summary>
        /// As with DeleteUser, both ids are ints, so reversing indexes 1 and 2 would send a group
        /// id as the unit id without any exception.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteGroup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int groupId = ((int)(inValues[1]));
            int unitId = ((int)(inValues[2]));
            return this.BeginDeleteGroup(credentials, groupId, unitId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream at index 0.
        /// </summary>
        private object[] OnEndDeleteGroup(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndDeleteGroup(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeleteGroupCompleted on the captured context when handlers exist.
        /// </summary>
        private void OnDeleteGroupCompleted(object state) {
            if ((this.DeleteGroupCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteGroupCompleted(this, new DeleteGroupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState.
        /// </summary>
        public void DeleteGroupAsync(UserCredentials credentials, int groupId, int unitId) {
            this.DeleteGroupAsync(credentials, groupId, unitId, null);
        }
        
        /// <summary>
        /// Caches the DeleteGroup delegates.
        /// </summary>
        public void DeleteGroupAsync(UserCredentials credentials, int groupId, int unitId, object userState) {
            if ((this.onBeginDeleteGroupDelegate == null)) {
                this.onBeginDeleteGroupDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginDeleteGroup);
            }
            if ((this.onEndDeleteGroupDelegate == null)) {
                this.onEndDeleteGroupDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndDeleteGroup);
            }
            if ((this.onDeleteGroupCompletedDelegate == null)) {
                this.onDeleteGroupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteGroupCompleted);
            }
            // Order credentials, groupId, unitId.
            base.InvokeAsync(this.onBeginDeleteGroupDelegate, new object[] {
                        credentials,
                        groupId,
                        unitId}, this.onEndDeleteGroupDelegate, this.onDeleteGroupCompletedDelegate, userState);
        }
        
        /// <summary>
        /// password travels as a plain string argument of the contract call. Any protection it gets
        /// on the wire comes from the channel's binding configuration, not from this method, and
        /// the answer comes back as a Stream.
        /// </summary>
        public System.IO.Stream GetEncryptedPassword(UserCredentials credentials, string password) {
            return base.Channel.GetEncryptedPassword(credentials, password);
        }
        
        /// <summary>
        /// Begin half of GetEncryptedPassword.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEncryptedPassword(UserCredentials credentials, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEncryptedPassword(credentials, password, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and yields the Stream or rethrows its failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndGetEncryptedPassword(System.IAsyncResult result) {
            return base.Channel.EndGetEncryptedPassword(result);
        }
        
        /// <summary>
        /// The string cast lets a null password pass through unchanged to the Begin method.
        /// </summary>
        private System.IAsyncResult OnBeginGetEncryptedPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginGetEncryptedPassword(credentials, password, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream at index 0.
        /// </summary>
        private object[] OnEndGetEncryptedPassword(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndGetEncryptedPassword(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetEncryptedPasswordCompleted only when subscribed.
        /// </summary>
        private void OnGetEncryptedPasswordCompleted(object state) {
            if ((this.GetEncryptedPasswordCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEncryptedPasswordCompleted(this, new GetEncryptedPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void GetEncryptedPasswordAsync(UserCredentials credentials, string password) {
            this.GetEncryptedPasswordAsync(credentials, password, null);
        }
        
        /// <summary>
        /// Caches the GetEncryptedPassword delegates.
        /// </summary>
        public void GetEncryptedPasswordAsync(UserCredentials credentials, string password, object userState) {
            if ((this.onBeginGetEncryptedPasswordDelegate == null)) {
                this.onBeginGetEncryptedPasswordDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginGetEncryptedPassword);
            }
            if ((this.onEndGetEncryptedPasswordDelegate == null)) {
                this.onEndGetEncryptedPasswordDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndGetEncryptedPassword);
            }
            if ((this.onGetEncryptedPasswordCompletedDelegate == null)) {
                this.onGetEncryptedPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEncryptedPasswordCompleted);
            }
            // credentials at index 0 and the password at index 1.
            base.InvokeAsync(this.onBeginGetEncryptedPasswordDelegate, new object[] {
                        credentials,
                        password}, this.onEndGetEncryptedPasswordDelegate, this.onGetEncryptedPasswordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// uniqueID is a long, the only 64-bit parameter in this class; it is forwarded with
        /// applicationType unchanged.
        /// </summary>
        public System.IO.Stream RetryInsertPayment(UserCredentials credentials, int applicationType, long uniqueID) {
            return base.Channel.RetryInsertPayment(credentials, applicationType, uniqueID);
        }
        
        /// <summary>
        /// Begin half of RetryInsertPayment.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRetryInsertPayment(UserCredentials credentials, int applicationType, long uniqueID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRetryInsertPayment(credentials, applicationType, uniqueID, callback, asyncState);
        }
        
        /// <summary>
        /// Ends RetryInsertPayment and returns its Stream or rethrows its failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IO.Stream EndRetryInsertPayment(System.IAsyncResult result) {
            return base.Channel.EndRetryInsertPayment(result);
        }
        
        /// <summary>
        /// Unpacks the credentials, the int application type and the long id from their packed
        /// positions.
        /// </summary>
        private System.IAsyncResult OnBeginRetryInsertPayment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCredentials credentials = ((UserCredentials)(inValues[0]));
            int applicationType = ((int)(inValues[1]));
            // uniqueID was boxed as a long in RetryInsertPaymentAsync, so the (long) unbox
            // succeeds. Had an int been packed in this slot, the unbox would throw even though int
            // converts to long implicitly.
            long uniqueID = ((long)(inValues[2]));
            return this.BeginRetryInsertPayment(credentials, applicationType, uniqueID, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Stream at index 0.
        /// </summary>
        private object[] OnEndRetryInsertPayment(System.IAsyncResult result) {
            System.IO.Stream retVal = this.EndRetryInsertPayment(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises RetryInsertPaymentCompleted when handlers are attached.
        /// </summary>
        private void OnRetryInsertPaymentCompleted(object state) {
            if ((this.RetryInsertPaymentCompleted != null)) {
                System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.RetryInsertPaymentCompleted(this, new RetryInsertPaymentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that passes a null userState.
        /// </summary>
        public void RetryInsertPaymentAsync(UserCredentials credentials, int applicationType, long uniqueID) {
            this.RetryInsertPaymentAsync(credentials, applicationType, uniqueID, null);
        }
        
        /// <summary>
        /// Caches the RetryInsertPayment delegates.
        /// </summary>
        public void RetryInsertPaymentAsync(UserCredentials credentials, int applicationType, long uniqueID, object userState) {
            if ((this.onBeginRetryInsertPaymentDelegate == null)) {
                this.onBeginRetryInsertPaymentDelegate = new System.ServiceModel.ClientBase<IWebDataService>.BeginOperationDelegate(this.OnBeginRetryInsertPayment);
            }
            if ((this.onEndRetryInsertPaymentDelegate == null)) {
                this.onEndRetryInsertPaymentDelegate = new System.ServiceModel.ClientBase<IWebDataService>.EndOperationDelegate(this.OnEndRetryInsertPayment);
            }
            if ((this.onRetryInsertPaymentCompletedDelegate == null)) {
                this.onRetryInsertPaymentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRetryInsertPaymentCompleted);
            }
            // Because the parameter type is long, uniqueID is boxed as a long here, which is what
            // OnBeginRetryInsertPayment expects.
            base.InvokeAsync(this.onBeginRetryInsertPaymentDelegate, new object[] {
                        credentials,
                        applicationType,
                        uniqueID}, this.onEndRetryInsertPaymentDelegate, this.onRetryInsertPaymentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking pass-through that forwards the credentials and the user id and returns the
        /// service's Stream unread.
        /// </summary>
        public System.IO.Stream ResetFreeISLookup(UserCredentials credentials, int userId) {
            return base.Channel.ResetFreeISLookup(credentials, userId);
        }
    }
}
