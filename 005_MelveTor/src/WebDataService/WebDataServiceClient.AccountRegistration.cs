/*
 * Exposes each remote operation of the web data service contract in three calling styles. Blocking
 * calls and Begin/End pairs forward straight to base.Channel. The event-based XxxAsync methods
 * cache three delegates in fields, pack their arguments into an object array and hand everything
 * to ClientBase.InvokeAsync. InvokeAsync runs the OnBegin method, which unpacks the array by
 * position and calls BeginXxx. When the reply arrives, OnEnd calls EndXxx and puts the returned
 * Stream into a one-element array, and the posted OnXxxCompleted callback raises the matching
 * Completed event with result, error, cancel flag and user state.
 */
namespace MelveTor.WebDataService {
public partial class WebDataServiceClient : System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>, MelveTor.WebDataService.IWebDataService {
    /// <summary>
    /// Runs as the SendOrPostCallback that ClientBase posts once the call has finished. state is
    /// the InvokeAsyncCompletedEventArgs that ClientBase built, and its Results field is the object
    /// array returned by the end delegate.
    /// </summary>
    private void OnGetCurrentTaxYearFromTaxApplicationCompleted(object state) {
        // With no subscriber attached, the outcome of the call is dropped here, including any
        // Error, and nothing else observes it.
        if ((this.GetCurrentTaxYearFromTaxApplicationCompleted != null)) {
            // The cast holds because ClientBase always posts this args type to the completion
            // callback it was given.
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            // Results, Error, Cancelled and UserState are passed through unchanged. UserState is
            // the object the caller gave to the Async overload, or null when the short overload
            // was used.
            this.GetCurrentTaxYearFromTaxApplicationCompleted(this, new MelveTor.WebDataService.GetCurrentTaxYearFromTaxApplicationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void GetCurrentTaxYearFromTaxApplicationAsync(UserCredentials credentials) {
        // Passes null as user state, so handlers of GetCurrentTaxYearFromTaxApplicationCompleted
        // see a null UserState for calls made through this overload.
        this.GetCurrentTaxYearFromTaxApplicationAsync(credentials, null);
    }
    
    /// <remarks/>
    public void GetCurrentTaxYearFromTaxApplicationAsync(UserCredentials credentials, object userState) {
        // Each of the three delegates is built on the first call and kept in a field, so later
        // calls on the same client instance reuse those instances instead of allocating new ones.
        if ((this.onBeginGetCurrentTaxYearFromTaxApplicationDelegate == null)) {
            // The begin delegate is the first thing InvokeAsync calls, and it receives the
            // argument array built below.
            this.onBeginGetCurrentTaxYearFromTaxApplicationDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGetCurrentTaxYearFromTaxApplication);
        }
        if ((this.onEndGetCurrentTaxYearFromTaxApplicationDelegate == null)) {
            // The end delegate turns the finished IAsyncResult into the object array that later
            // shows up as Results in the completion callback.
            this.onEndGetCurrentTaxYearFromTaxApplicationDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGetCurrentTaxYearFromTaxApplication);
        }
        if ((this.onGetCurrentTaxYearFromTaxApplicationCompletedDelegate == null)) {
            // InvokeAsync posts this callback through the AsyncOperation it creates, so it runs on
            // the synchronization context that was current when this method was called, such as a
            // UI thread, and not on the I/O thread that received the reply.
            this.onGetCurrentTaxYearFromTaxApplicationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrentTaxYearFromTaxApplicationCompleted);
        }
        // The array holds only the credentials, at index 0. Its order is the only contract with
        // the begin delegate, which reads values back by position.
        this.InvokeAsync(this.onBeginGetCurrentTaxYearFromTaxApplicationDelegate, new object[] {
                    credentials}, this.onEndGetCurrentTaxYearFromTaxApplicationDelegate, this.onGetCurrentTaxYearFromTaxApplicationCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream MassCreateIsAccounts(UserCredentials credentials, System.Data.DataSet isAccountRequestDataSet) {
        // This is a blocking call: it sends the credentials and the DataSet over the channel,
        // waits for the reply and returns it as a Stream for the caller to read.
        return base.Channel.MassCreateIsAccounts(credentials, isAccountRequestDataSet);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginMassCreateIsAccounts(UserCredentials credentials, System.Data.DataSet isAccountRequestDataSet, System.AsyncCallback callback, object asyncState) {
        // Starts the same operation without waiting. callback fires when the reply is ready, and
        // asyncState comes back as result.AsyncState. The Advanced browsable state hides this
        // method from the default IntelliSense list.
        return base.Channel.BeginMassCreateIsAccounts(credentials, isAccountRequestDataSet, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndMassCreateIsAccounts(System.IAsyncResult result) {
        // Must receive the IAsyncResult from the matching Begin call. It blocks until the reply is
        // in and rethrows any fault or communication error raised during the call.
        return base.Channel.EndMassCreateIsAccounts(result);
    }
    
    /// <summary>
    /// InvokeAsync calls this with the array built in MassCreateIsAccountsAsync, where index 0 is
    /// the credentials and index 1 is the DataSet. If the order or a type does not match, the cast
    /// below fails with InvalidCastException. A null element passes the cast unchanged.
    /// </summary>
    private System.IAsyncResult OnBeginMassCreateIsAccounts(object[] inValues, System.AsyncCallback callback, object asyncState) {
        UserCredentials credentials = ((UserCredentials)(inValues[0]));
        System.Data.DataSet isAccountRequestDataSet = ((System.Data.DataSet)(inValues[1]));
        // callback is ClientBase's own completion hook. Passing it through is what lets
        // InvokeAsync run the end delegate once the reply arrives.
        return this.BeginMassCreateIsAccounts(credentials, isAccountRequestDataSet, callback, asyncState);
    }
    
    /// <summary>
    /// InvokeAsync calls this after the Begin call completes. If EndMassCreateIsAccounts throws,
    /// ClientBase catches the exception and reports it as Error in the Completed event, so it does
    /// not reach the caller of MassCreateIsAccountsAsync.
    /// </summary>
    private object[] OnEndMassCreateIsAccounts(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndMassCreateIsAccounts(result);
        // Wrapping the Stream in a one-element array gives e.Results in
        // OnMassCreateIsAccountsCompleted exactly one entry: the reply stream.
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Completion callback for the mass-create call. It follows the same pattern as the other
    /// OnXxxCompleted methods: if nobody is subscribed, it drops the outcome.
    /// </summary>
    private void OnMassCreateIsAccountsCompleted(object state) {
        if ((this.MassCreateIsAccountsCompleted != null)) {
            // state always arrives as ClientBase's completed args, so the cast does not depend on
            // the operation.
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.MassCreateIsAccountsCompleted(this, new MelveTor.WebDataService.MassCreateIsAccountsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void MassCreateIsAccountsAsync(UserCredentials credentials, System.Data.DataSet isAccountRequestDataSet) {
        // Same as calling the three-argument overload with a null user state.
        this.MassCreateIsAccountsAsync(credentials, isAccountRequestDataSet, null);
    }
    
    /// <remarks/>
    public void MassCreateIsAccountsAsync(UserCredentials credentials, System.Data.DataSet isAccountRequestDataSet, object userState) {
        // The delegates are created lazily and kept for the life of this client. Each one points
        // at a private method of this file for the same operation.
        if ((this.onBeginMassCreateIsAccountsDelegate == null)) {
            this.onBeginMassCreateIsAccountsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginMassCreateIsAccounts);
        }
        if ((this.onEndMassCreateIsAccountsDelegate == null)) {
            this.onEndMassCreateIsAccountsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndMassCreateIsAccounts);
        }
        if ((this.onMassCreateIsAccountsCompletedDelegate == null)) {
            this.onMassCreateIsAccountsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMassCreateIsAccountsCompleted);
        }
        // Packs the values as [credentials, isAccountRequestDataSet]. OnBeginMassCreateIsAccounts
        // reads them back at indexes 0 and 1, so adding or reordering a parameter means changing
        // both places together.
        this.InvokeAsync(this.onBeginMassCreateIsAccountsDelegate, new object[] {
                    credentials,
                    isAccountRequestDataSet}, this.onEndMassCreateIsAccountsDelegate, this.onMassCreateIsAccountsCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream PreviewRegistrationEmail(UserCredentials credentials) {
        // Blocking call that sends only the credentials and returns the reply as a Stream.
        return base.Channel.PreviewRegistrationEmail(credentials);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginPreviewRegistrationEmail(UserCredentials credentials, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the preview call. asyncState is returned untouched in the
        // IAsyncResult for the caller's callback to use.
        return base.Channel.BeginPreviewRegistrationEmail(credentials, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndPreviewRegistrationEmail(System.IAsyncResult result) {
        // Completes the Begin call above and rethrows any error the call produced.
        return base.Channel.EndPreviewRegistrationEmail(result);
    }
    
    /// <summary>
    /// Only one input value is used, read from index 0, matching the one-element array built in
    /// PreviewRegistrationEmailAsync.
    /// </summary>
    private System.IAsyncResult OnBeginPreviewRegistrationEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
        UserCredentials credentials = ((UserCredentials)(inValues[0]));
        return this.BeginPreviewRegistrationEmail(credentials, callback, asyncState);
    }
    
    /// <summary>
    /// An exception from EndPreviewRegistrationEmail is caught by ClientBase and surfaces as Error
    /// in PreviewRegistrationEmailCompleted, not as a throw.
    /// </summary>
    private object[] OnEndPreviewRegistrationEmail(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndPreviewRegistrationEmail(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Raises PreviewRegistrationEmailCompleted on the captured synchronization context. If no
    /// handler is attached, the outcome is discarded.
    /// </summary>
    private void OnPreviewRegistrationEmailCompleted(object state) {
        if ((this.PreviewRegistrationEmailCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.PreviewRegistrationEmailCompleted(this, new MelveTor.WebDataService.PreviewRegistrationEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void PreviewRegistrationEmailAsync(UserCredentials credentials) {
        // Uses a null user state, so UserState in the event args is null.
        this.PreviewRegistrationEmailAsync(credentials, null);
    }
    
    /// <remarks/>
    public void PreviewRegistrationEmailAsync(UserCredentials credentials, object userState) {
        // The first call creates and stores the begin, end and completion delegates, and every
        // later call reuses them.
        if ((this.onBeginPreviewRegistrationEmailDelegate == null)) {
            this.onBeginPreviewRegistrationEmailDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginPreviewRegistrationEmail);
        }
        if ((this.onEndPreviewRegistrationEmailDelegate == null)) {
            this.onEndPreviewRegistrationEmailDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndPreviewRegistrationEmail);
        }
        if ((this.onPreviewRegistrationEmailCompletedDelegate == null)) {
            this.onPreviewRegistrationEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPreviewRegistrationEmailCompleted);
        }
        // The single-element array [credentials] is what OnBeginPreviewRegistrationEmail unpacks
        // at index 0.
        this.InvokeAsync(this.onBeginPreviewRegistrationEmailDelegate, new object[] {
                    credentials}, this.onEndPreviewRegistrationEmailDelegate, this.onPreviewRegistrationEmailCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream MassCreateIsAccountsFromStream(System.IO.Stream inputStream) {
        // Unlike the DataSet overload, this takes a raw input Stream, with no credentials
        // parameter, and returns the reply as a Stream.
        return base.Channel.MassCreateIsAccountsFromStream(inputStream);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginMassCreateIsAccountsFromStream(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState) {
        // Starts the stream-based mass-create without blocking. The Stream is handed to the
        // channel, which reads it as part of sending the request.
        return base.Channel.BeginMassCreateIsAccountsFromStream(inputStream, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndMassCreateIsAccountsFromStream(System.IAsyncResult result) {
        // Blocks until the stream-based call finishes and rethrows any error raised during it.
        return base.Channel.EndMassCreateIsAccountsFromStream(result);
    }
    
    /// <summary>
    /// Stream is a reference type, so the array element is the caller's own stream object,
    /// recovered here by the cast at index 0.
    /// </summary>
    private System.IAsyncResult OnBeginMassCreateIsAccountsFromStream(object[] inValues, System.AsyncCallback callback, object asyncState) {
        System.IO.Stream inputStream = ((System.IO.Stream)(inValues[0]));
        return this.BeginMassCreateIsAccountsFromStream(inputStream, callback, asyncState);
    }
    
    /// <summary>
    /// The reply Stream becomes the only entry of Results, and ClientBase reports any exception
    /// from the End call as Error.
    /// </summary>
    private object[] OnEndMassCreateIsAccountsFromStream(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndMassCreateIsAccountsFromStream(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Completion callback for the stream-based mass-create. It only raises the event when a
    /// handler is attached.
    /// </summary>
    private void OnMassCreateIsAccountsFromStreamCompleted(object state) {
        if ((this.MassCreateIsAccountsFromStreamCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.MassCreateIsAccountsFromStreamCompleted(this, new MelveTor.WebDataService.MassCreateIsAccountsFromStreamCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void MassCreateIsAccountsFromStreamAsync(System.IO.Stream inputStream) {
        // Forwards with a null user state.
        this.MassCreateIsAccountsFromStreamAsync(inputStream, null);
    }
    
    /// <remarks/>
    public void MassCreateIsAccountsFromStreamAsync(System.IO.Stream inputStream, object userState) {
        // The same lazy setup as the other Async methods, using delegate fields specific to this
        // operation.
        if ((this.onBeginMassCreateIsAccountsFromStreamDelegate == null)) {
            this.onBeginMassCreateIsAccountsFromStreamDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginMassCreateIsAccountsFromStream);
        }
        if ((this.onEndMassCreateIsAccountsFromStreamDelegate == null)) {
            this.onEndMassCreateIsAccountsFromStreamDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndMassCreateIsAccountsFromStream);
        }
        if ((this.onMassCreateIsAccountsFromStreamCompletedDelegate == null)) {
            this.onMassCreateIsAccountsFromStreamCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMassCreateIsAccountsFromStreamCompleted);
        }
        // Only inputStream is packed, at index 0. The stream must stay open until the call has
        // sent it, because InvokeAsync only starts the operation and returns.
        this.InvokeAsync(this.onBeginMassCreateIsAccountsFromStreamDelegate, new object[] {
                    inputStream}, this.onEndMassCreateIsAccountsFromStreamDelegate, this.onMassCreateIsAccountsFromStreamCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream ManipulateNORDEVEXAcounts(System.IO.Stream inputStream) {
        // Blocking call that sends the input Stream and returns the reply Stream.
        return base.Channel.ManipulateNORDEVEXAcounts(inputStream);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginManipulateNORDEVEXAcounts(System.IO.Stream inputStream, System.AsyncCallback callback, object asyncState) {
        // Begin half of ManipulateNORDEVEXAcounts. callback and asyncState are passed to the
        // channel unchanged.
        return base.Channel.BeginManipulateNORDEVEXAcounts(inputStream, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndManipulateNORDEVEXAcounts(System.IAsyncResult result) {
        // End half of the call. It must get the IAsyncResult from BeginManipulateNORDEVEXAcounts
        // and rethrows any error from the call.
        return base.Channel.EndManipulateNORDEVEXAcounts(result);
    }
    
    /// <summary>
    /// Recovers the input Stream from index 0 of the array built in ManipulateNORDEVEXAcountsAsync.
    /// </summary>
    private System.IAsyncResult OnBeginManipulateNORDEVEXAcounts(object[] inValues, System.AsyncCallback callback, object asyncState) {
        System.IO.Stream inputStream = ((System.IO.Stream)(inValues[0]));
        return this.BeginManipulateNORDEVEXAcounts(inputStream, callback, asyncState);
    }
    
    /// <summary>
    /// Turns the reply into a one-element array that ClientBase stores as Results for the Completed
    /// event.
    /// </summary>
    private object[] OnEndManipulateNORDEVEXAcounts(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndManipulateNORDEVEXAcounts(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Raises ManipulateNORDEVEXAcountsCompleted with the result, error, cancel flag and user state
    /// taken from ClientBase's args.
    /// </summary>
    private void OnManipulateNORDEVEXAcountsCompleted(object state) {
        if ((this.ManipulateNORDEVEXAcountsCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.ManipulateNORDEVEXAcountsCompleted(this, new MelveTor.WebDataService.ManipulateNORDEVEXAcountsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void ManipulateNORDEVEXAcountsAsync(System.IO.Stream inputStream) {
        // A null user state is passed on. Overlapping calls cannot be distinguished in
        // ManipulateNORDEVEXAcountsCompleted.
        this.ManipulateNORDEVEXAcountsAsync(inputStream, null);
    }
    
    /// <remarks/>
    public void ManipulateNORDEVEXAcountsAsync(System.IO.Stream inputStream, object userState) {
        // Delegate fields are filled on the first call only, so the per-call cost after that is
        // the argument array and the InvokeAsync bookkeeping.
        if ((this.onBeginManipulateNORDEVEXAcountsDelegate == null)) {
            this.onBeginManipulateNORDEVEXAcountsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginManipulateNORDEVEXAcounts);
        }
        if ((this.onEndManipulateNORDEVEXAcountsDelegate == null)) {
            this.onEndManipulateNORDEVEXAcountsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndManipulateNORDEVEXAcounts);
        }
        if ((this.onManipulateNORDEVEXAcountsCompletedDelegate == null)) {
            this.onManipulateNORDEVEXAcountsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnManipulateNORDEVEXAcountsCompleted);
        }
        // The argument array holds the stream at index 0, and the user state travels separately to
        // the Completed event.
        this.InvokeAsync(this.onBeginManipulateNORDEVEXAcountsDelegate, new object[] {
                    inputStream}, this.onEndManipulateNORDEVEXAcountsDelegate, this.onManipulateNORDEVEXAcountsCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream ResendRegistrationEmails(UserCredentials credentials, int unitId) {
        // unitId is forwarded as given. No range check happens on this side, so zero or negative
        // values reach the service unchanged.
        return base.Channel.ResendRegistrationEmails(credentials, unitId);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginResendRegistrationEmails(UserCredentials credentials, int unitId, System.AsyncCallback callback, object asyncState) {
        // Starts the resend without blocking. Both credentials and unitId are sent with this call.
        return base.Channel.BeginResendRegistrationEmails(credentials, unitId, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndResendRegistrationEmails(System.IAsyncResult result) {
        // Blocks for the reply and rethrows any fault raised while resending.
        return base.Channel.EndResendRegistrationEmails(result);
    }
    
    /// <summary>
    /// unitId travels boxed inside the object array, and the (int) cast unboxes it. Unboxing
    /// requires the element to be exactly an int: a boxed long or short would throw
    /// InvalidCastException even if the value fits.
    /// </summary>
    private System.IAsyncResult OnBeginResendRegistrationEmails(object[] inValues, System.AsyncCallback callback, object asyncState) {
        UserCredentials credentials = ((UserCredentials)(inValues[0]));
        int unitId = ((int)(inValues[1]));
        return this.BeginResendRegistrationEmails(credentials, unitId, callback, asyncState);
    }
    
    /// <summary>
    /// The end result is always one Stream, wrapped in a one-element array for ClientBase.
    /// </summary>
    private object[] OnEndResendRegistrationEmails(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndResendRegistrationEmails(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Completion callback for the resend. Without a subscriber the Stream and any Error are
    /// dropped.
    /// </summary>
    private void OnResendRegistrationEmailsCompleted(object state) {
        if ((this.ResendRegistrationEmailsCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.ResendRegistrationEmailsCompleted(this, new MelveTor.WebDataService.ResendRegistrationEmailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void ResendRegistrationEmailsAsync(UserCredentials credentials, int unitId) {
        // Same as the overload below with userState set to null.
        this.ResendRegistrationEmailsAsync(credentials, unitId, null);
    }
    
    /// <remarks/>
    public void ResendRegistrationEmailsAsync(UserCredentials credentials, int unitId, object userState) {
        // Lazily builds and caches the three delegates for this operation.
        if ((this.onBeginResendRegistrationEmailsDelegate == null)) {
            this.onBeginResendRegistrationEmailsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginResendRegistrationEmails);
        }
        if ((this.onEndResendRegistrationEmailsDelegate == null)) {
            this.onEndResendRegistrationEmailsDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndResendRegistrationEmails);
        }
        if ((this.onResendRegistrationEmailsCompletedDelegate == null)) {
            this.onResendRegistrationEmailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResendRegistrationEmailsCompleted);
        }
        // For example, ResendRegistrationEmailsAsync(creds, 12, tag) builds [creds, 12] with 12
        // boxed. OnBeginResendRegistrationEmails unboxes index 1 back to 12, and tag returns later
        // as UserState in ResendRegistrationEmailsCompleted.
        this.InvokeAsync(this.onBeginResendRegistrationEmailsDelegate, new object[] {
                    credentials,
                    unitId}, this.onEndResendRegistrationEmailsDelegate, this.onResendRegistrationEmailsCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream ResendRegistrationEmailsForSomeUsers(UserCredentials credentials, int unitId, string commaSeparatedUserNames) {
        // commaSeparatedUserNames is sent as one string, with no splitting or trimming in this
        // client, so "a, b" and "a,b" reach the service as different strings.
        return base.Channel.ResendRegistrationEmailsForSomeUsers(credentials, unitId, commaSeparatedUserNames);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginResendRegistrationEmailsForSomeUsers(UserCredentials credentials, int unitId, string commaSeparatedUserNames, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the targeted resend, taking the same three values as the blocking
        // form.
        return base.Channel.BeginResendRegistrationEmailsForSomeUsers(credentials, unitId, commaSeparatedUserNames, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndResendRegistrationEmailsForSomeUsers(System.IAsyncResult result) {
        // Waits for the targeted resend to finish and rethrows any error from it.
        return base.Channel.EndResendRegistrationEmailsForSomeUsers(result);
    }
    
    /// <summary>
    /// Reads three positional values: credentials at 0, unitId at 1 and the name list at 2. A null
    /// name list passes the string cast and is sent as null.
    /// </summary>
    private System.IAsyncResult OnBeginResendRegistrationEmailsForSomeUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
        UserCredentials credentials = ((UserCredentials)(inValues[0]));
        int unitId = ((int)(inValues[1]));
        string commaSeparatedUserNames = ((string)(inValues[2]));
        return this.BeginResendRegistrationEmailsForSomeUsers(credentials, unitId, commaSeparatedUserNames, callback, asyncState);
    }
    
    /// <summary>
    /// ClientBase receives the reply Stream as the only element of Results.
    /// </summary>
    private object[] OnEndResendRegistrationEmailsForSomeUsers(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndResendRegistrationEmailsForSomeUsers(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Raises ResendRegistrationEmailsForSomeUsersCompleted, but only when a handler is attached.
    /// </summary>
    private void OnResendRegistrationEmailsForSomeUsersCompleted(object state) {
        if ((this.ResendRegistrationEmailsForSomeUsersCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.ResendRegistrationEmailsForSomeUsersCompleted(this, new MelveTor.WebDataService.ResendRegistrationEmailsForSomeUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void ResendRegistrationEmailsForSomeUsersAsync(UserCredentials credentials, int unitId, string commaSeparatedUserNames) {
        // Uses a null user state.
        this.ResendRegistrationEmailsForSomeUsersAsync(credentials, unitId, commaSeparatedUserNames, null);
    }
    
    /// <remarks/>
    public void ResendRegistrationEmailsForSomeUsersAsync(UserCredentials credentials, int unitId, string commaSeparatedUserNames, object userState) {
        // The first use creates the three delegates, and later calls reuse the stored instances.
        if ((this.onBeginResendRegistrationEmailsForSomeUsersDelegate == null)) {
            this.onBeginResendRegistrationEmailsForSomeUsersDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginResendRegistrationEmailsForSomeUsers);
        }
        if ((this.onEndResendRegistrationEmailsForSomeUsersDelegate == null)) {
            this.onEndResendRegistrationEmailsForSomeUsersDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndResendRegistrationEmailsForSomeUsers);
        }
        if ((this.onResendRegistrationEmailsForSomeUsersCompletedDelegate == null)) {
            this.onResendRegistrationEmailsForSomeUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResendRegistrationEmailsForSomeUsersCompleted);
        }
        // For example, (creds, 3, "a,b") becomes [creds, 3, "a,b"], which
        // OnBeginResendRegistrationEmailsForSomeUsers reads back at indexes 0, 1 and 2 in that
        // order.
        this.InvokeAsync(this.onBeginResendRegistrationEmailsForSomeUsersDelegate, new object[] {
                    credentials,
                    unitId,
                    commaSeparatedUserNames}, this.onEndResendRegistrationEmailsForSomeUsersDelegate, this.onResendRegistrationEmailsForSomeUsersCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream GetUnconfirmedUsersInUnit(UserCredentials credentials, int unitId) {
        // Blocking query that takes the credentials and a unit id and returns the reply as a
        // Stream.
        return base.Channel.GetUnconfirmedUsersInUnit(credentials, unitId);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginGetUnconfirmedUsersInUnit(UserCredentials credentials, int unitId, System.AsyncCallback callback, object asyncState) {
        // Begin half of the query. unitId is sent as an int, with no validation here.
        return base.Channel.BeginGetUnconfirmedUsersInUnit(credentials, unitId, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndGetUnconfirmedUsersInUnit(System.IAsyncResult result) {
        // End half of the query. It rethrows any error raised during the call.
        return base.Channel.EndGetUnconfirmedUsersInUnit(result);
    }
    
    /// <summary>
    /// Same layout as the resend call: credentials at index 0 and a boxed int unitId at index 1,
    /// which must unbox as exactly int.
    /// </summary>
    private System.IAsyncResult OnBeginGetUnconfirmedUsersInUnit(object[] inValues, System.AsyncCallback callback, object asyncState) {
        UserCredentials credentials = ((UserCredentials)(inValues[0]));
        int unitId = ((int)(inValues[1]));
        return this.BeginGetUnconfirmedUsersInUnit(credentials, unitId, callback, asyncState);
    }
    
    /// <summary>
    /// The Stream result is wrapped for ClientBase, and an exception thrown here reaches handlers
    /// as Error.
    /// </summary>
    private object[] OnEndGetUnconfirmedUsersInUnit(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndGetUnconfirmedUsersInUnit(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Completion callback for the unconfirmed-users query. It raises the event only when
    /// subscribed.
    /// </summary>
    private void OnGetUnconfirmedUsersInUnitCompleted(object state) {
        if ((this.GetUnconfirmedUsersInUnitCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetUnconfirmedUsersInUnitCompleted(this, new MelveTor.WebDataService.GetUnconfirmedUsersInUnitCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void GetUnconfirmedUsersInUnitAsync(UserCredentials credentials, int unitId) {
        // Forwards with a null user state.
        this.GetUnconfirmedUsersInUnitAsync(credentials, unitId, null);
    }
    
    /// <remarks/>
    public void GetUnconfirmedUsersInUnitAsync(UserCredentials credentials, int unitId, object userState) {
        // Lazy creation of the begin, end and completion delegates for this query.
        if ((this.onBeginGetUnconfirmedUsersInUnitDelegate == null)) {
            this.onBeginGetUnconfirmedUsersInUnitDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGetUnconfirmedUsersInUnit);
        }
        if ((this.onEndGetUnconfirmedUsersInUnitDelegate == null)) {
            this.onEndGetUnconfirmedUsersInUnitDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGetUnconfirmedUsersInUnit);
        }
        if ((this.onGetUnconfirmedUsersInUnitCompletedDelegate == null)) {
            this.onGetUnconfirmedUsersInUnitCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnconfirmedUsersInUnitCompleted);
        }
        // Packs [credentials, unitId]. The int is boxed here and unboxed in
        // OnBeginGetUnconfirmedUsersInUnit.
        this.InvokeAsync(this.onBeginGetUnconfirmedUsersInUnitDelegate, new object[] {
                    credentials,
                    unitId}, this.onEndGetUnconfirmedUsersInUnitDelegate, this.onGetUnconfirmedUsersInUnitCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream CreateUserLinkedRecord(UserLinkedRecordDto linkedRecordDto, bool clearRecords) {
        // Sends the record DTO and the clearRecords flag. This client does nothing with the flag
        // beyond passing it on.
        return base.Channel.CreateUserLinkedRecord(linkedRecordDto, clearRecords);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginCreateUserLinkedRecord(UserLinkedRecordDto linkedRecordDto, bool clearRecords, System.AsyncCallback callback, object asyncState) {
        // Starts the call without blocking. Both the DTO and the flag are sent together.
        return base.Channel.BeginCreateUserLinkedRecord(linkedRecordDto, clearRecords, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndCreateUserLinkedRecord(System.IAsyncResult result) {
        // Waits for completion and rethrows any error from the call.
        return base.Channel.EndCreateUserLinkedRecord(result);
    }
    
    /// <summary>
    /// clearRecords comes back from the array as a boxed bool. CreateUserLinkedRecordAsync boxes
    /// its own bool parameter, so the unboxing cast matches.
    /// </summary>
    private System.IAsyncResult OnBeginCreateUserLinkedRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
        UserLinkedRecordDto linkedRecordDto = ((UserLinkedRecordDto)(inValues[0]));
        bool clearRecords = ((bool)(inValues[1]));
        return this.BeginCreateUserLinkedRecord(linkedRecordDto, clearRecords, callback, asyncState);
    }
    
    /// <summary>
    /// The returned Stream becomes Results in the event args.
    /// </summary>
    private object[] OnEndCreateUserLinkedRecord(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndCreateUserLinkedRecord(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Raises CreateUserLinkedRecordCompleted with ClientBase's outcome. If no handler is attached,
    /// the outcome is dropped.
    /// </summary>
    private void OnCreateUserLinkedRecordCompleted(object state) {
        if ((this.CreateUserLinkedRecordCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.CreateUserLinkedRecordCompleted(this, new MelveTor.WebDataService.CreateUserLinkedRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void CreateUserLinkedRecordAsync(UserLinkedRecordDto linkedRecordDto, bool clearRecords) {
        // Uses a null user state.
        this.CreateUserLinkedRecordAsync(linkedRecordDto, clearRecords, null);
    }
    
    /// <remarks/>
    public void CreateUserLinkedRecordAsync(UserLinkedRecordDto linkedRecordDto, bool clearRecords, object userState) {
        // The three delegates are created once per client instance and reused.
        if ((this.onBeginCreateUserLinkedRecordDelegate == null)) {
            this.onBeginCreateUserLinkedRecordDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginCreateUserLinkedRecord);
        }
        if ((this.onEndCreateUserLinkedRecordDelegate == null)) {
            this.onEndCreateUserLinkedRecordDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndCreateUserLinkedRecord);
        }
        if ((this.onCreateUserLinkedRecordCompletedDelegate == null)) {
            this.onCreateUserLinkedRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateUserLinkedRecordCompleted);
        }
        // Packs [linkedRecordDto, clearRecords], and OnBeginCreateUserLinkedRecord expects them at
        // indexes 0 and 1.
        this.InvokeAsync(this.onBeginCreateUserLinkedRecordDelegate, new object[] {
                    linkedRecordDto,
                    clearRecords}, this.onEndCreateUserLinkedRecordDelegate, this.onCreateUserLinkedRecordCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream GS_VerifyLogin(string gsEmail, string gsPass) {
        // Both strings are forwarded to the service exactly as given, and the reply comes back as
        // a Stream.
        return base.Channel.GS_VerifyLogin(gsEmail, gsPass);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginGS_VerifyLogin(string gsEmail, string gsPass, System.AsyncCallback callback, object asyncState) {
        // Begin half of the call. Both strings are passed to the channel unchanged.
        return base.Channel.BeginGS_VerifyLogin(gsEmail, gsPass, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndGS_VerifyLogin(System.IAsyncResult result) {
        // End half of the call. It rethrows any error raised during it.
        return base.Channel.EndGS_VerifyLogin(result);
    }
    
    /// <summary>
    /// gsEmail sits at index 0 and gsPass at index 1. Both are strings, so swapping them in the
    /// array would pass every cast without error, and the order has to be kept matching by hand.
    /// </summary>
    private System.IAsyncResult OnBeginGS_VerifyLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string gsEmail = ((string)(inValues[0]));
        string gsPass = ((string)(inValues[1]));
        return this.BeginGS_VerifyLogin(gsEmail, gsPass, callback, asyncState);
    }
    
    /// <summary>
    /// Wraps the reply Stream for ClientBase. A thrown exception becomes Error in
    /// GS_VerifyLoginCompleted.
    /// </summary>
    private object[] OnEndGS_VerifyLogin(System.IAsyncResult result) {
        System.IO.Stream retVal = this.EndGS_VerifyLogin(result);
        return new object[] {
                retVal};
    }
    
    /// <summary>
    /// Completion callback for GS_VerifyLogin. It raises the event only when a handler is attached.
    /// </summary>
    private void OnGS_VerifyLoginCompleted(object state) {
        if ((this.GS_VerifyLoginCompleted != null)) {
            System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.InvokeAsyncCompletedEventArgs)(state));
            this.GS_VerifyLoginCompleted(this, new MelveTor.WebDataService.GS_VerifyLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    /// <remarks/>
    public void GS_VerifyLoginAsync(string gsEmail, string gsPass) {
        // Forwards with a null user state.
        this.GS_VerifyLoginAsync(gsEmail, gsPass, null);
    }
    
    /// <remarks/>
    public void GS_VerifyLoginAsync(string gsEmail, string gsPass, object userState) {
        // Lazily builds and caches the three delegates for GS_VerifyLogin.
        if ((this.onBeginGS_VerifyLoginDelegate == null)) {
            this.onBeginGS_VerifyLoginDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.BeginOperationDelegate(this.OnBeginGS_VerifyLogin);
        }
        if ((this.onEndGS_VerifyLoginDelegate == null)) {
            this.onEndGS_VerifyLoginDelegate = new System.ServiceModel.ClientBase<MelveTor.WebDataService.IWebDataService>.EndOperationDelegate(this.OnEndGS_VerifyLogin);
        }
        if ((this.onGS_VerifyLoginCompletedDelegate == null)) {
            this.onGS_VerifyLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGS_VerifyLoginCompleted);
        }
        // Packs [gsEmail, gsPass] in the order that OnBeginGS_VerifyLogin reads them back.
        this.InvokeAsync(this.onBeginGS_VerifyLoginDelegate, new object[] {
                    gsEmail,
                    gsPass}, this.onEndGS_VerifyLoginDelegate, this.onGS_VerifyLoginCompletedDelegate, userState);
    }
    
    /// <remarks/>
    public System.IO.Stream GS_LoadGetSatisfactionUserAccount(string uniqueId) {
        // Blocking call that forwards uniqueId unchanged and returns the reply Stream.
        return base.Channel.GS_LoadGetSatisfactionUserAccount(uniqueId);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IAsyncResult BeginGS_LoadGetSatisfactionUserAccount(string uniqueId, System.AsyncCallback callback, object asyncState) {
        // Begin half of the call. uniqueId, callback and asyncState go straight to the channel.
        return base.Channel.BeginGS_LoadGetSatisfactionUserAccount(uniqueId, callback, asyncState);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.IO.Stream EndGS_LoadGetSatisfactionUserAccount(System.IAsyncResult result) {
        // End half of the call. It rethrows any error raised during it.
        return base.Channel.EndGS_LoadGetSatisfactionUserAccount(result);
    }
    
    /// <summary>
    /// Reads the single string argument from index 0 of the array that InvokeAsync passes in. A
    /// null element passes the cast and is forwarded as null.
    /// </summary>
    private System.IAsyncResult OnBeginGS_LoadGetSatisfactionUserAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string uniqueId = ((string)(inValues[0]));
        return this.BeginGS_LoadGetSatisfactionUserAccount(uniqueId, callback, asyncState);
    }
}
}
