namespace MelveTor.com.calledor.log {

    // The completed-event delegates and arguments of ApplicationUpdateLogService's Async forms, and
    // the help-request type its SubmitHelpRequest sends.

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://log.calledor.example/")]
    public partial class HelpRequestData {
    }

    /// <summary>
    /// This is the base for every args type that carries a reply value. The constructor is
    /// internal, so only this assembly builds instances. The return value sits at index 0 of
    /// results.
    /// </summary>
    public class ApplicationUpdateLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        /// <summary>
        /// userState is passed through unchanged. A handler shared by several calls can use it to
        /// tell which call completed.
        /// </summary>
        internal ApplicationUpdateLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // The array is stored as passed, not copied.
            this.results = results;
        }

        // Rethrows the call's error, or fails when it was cancelled, before the reply is read.
        protected T GetResult<T>() {
            // This must run before results is indexed, so a failed or cancelled call reports its
            // own error and not whatever results holds. A failure arrives as a
            // TargetInvocationException with the original exception as InnerException. A
            // cancellation arrives as InvalidOperationException.
            this.RaiseExceptionIfNecessary();
            // For int and long this cast is an unbox, so the boxed value must be exactly that
            // type. A boxed int read as long throws InvalidCastException, and a null element
            // throws NullReferenceException. For string and DataTable a null element just yields
            // null.
            return ((T)(this.results[0]));
        }
    }

    /// <summary>
    /// Operations without a reply complete with the plain base args, which have no Result.
    /// RaiseExceptionIfNecessary is protected, so handlers must check e.Error and e.Cancelled
    /// themselves.
    /// </summary>
    public delegate void SubmitHelpRequestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Each operation with a reply gets a handler delegate and an args class, both named after the
    /// operation. The args class unwraps results[0] through GetResult.
    /// </summary>
    public delegate void GetTimeTokenCompletedEventHandler(object sender, GetTimeTokenCompletedEventArgs e);

    public partial class GetTimeTokenCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetTimeTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Result is not cached. Every read reruns the error check and the cast, so on a failed
        /// call each access throws again.
        /// </summary>
        public string Result { get { return GetResult<string>(); } }
    }

    public delegate void GetWebUpdateFileVersionCompletedEventHandler(object sender, GetWebUpdateFileVersionCompletedEventArgs e);

    public partial class GetWebUpdateFileVersionCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebUpdateFileVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// The string is returned as deserialized. Nothing here turns null into an empty string.
        /// </summary>
        public string Result { get { return GetResult<string>(); } }
    }

    public delegate void GetQuarterlyWebUpdateFileVersionCompletedEventHandler(object sender, GetQuarterlyWebUpdateFileVersionCompletedEventArgs e);

    public partial class GetQuarterlyWebUpdateFileVersionCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetQuarterlyWebUpdateFileVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return GetResult<string>(); } }
    }

    /// <summary>
    /// Table results come back as DataTable instances.
    /// </summary>
    public delegate void GetApplicationUpdateLogCompletedEventHandler(object sender, GetApplicationUpdateLogCompletedEventArgs e);

    public partial class GetApplicationUpdateLogCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetApplicationUpdateLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Every read returns the same DataTable object held in results. Rows a handler adds or
        /// removes are seen by later reads of Result.
        /// </summary>
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetApplicationUpdateLog2CompletedEventHandler(object sender, GetApplicationUpdateLog2CompletedEventArgs e);

    public partial class GetApplicationUpdateLog2CompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetApplicationUpdateLog2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetApplicationUpdateLogAllEntriesCompletedEventHandler(object sender, GetApplicationUpdateLogAllEntriesCompletedEventArgs e);

    public partial class GetApplicationUpdateLogAllEntriesCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetApplicationUpdateLogAllEntriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    /// <summary>
    /// Counts are int. Any other boxed numeric type makes Result throw instead of converting.
    /// </summary>
    public delegate void GetNumberOfCriticalUpdatesCompletedEventHandler(object sender, GetNumberOfCriticalUpdatesCompletedEventArgs e);

    public partial class GetNumberOfCriticalUpdatesCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfCriticalUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// A count of zero is an ordinary value and is returned like any other. Only an error or a
        /// cancellation makes this throw.
        /// </summary>
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetNumberOfCriticalUpdates2CompletedEventHandler(object sender, GetNumberOfCriticalUpdates2CompletedEventArgs e);

    public partial class GetNumberOfCriticalUpdates2CompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfCriticalUpdates2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetProgramUpdatePriorityCompletedEventHandler(object sender, GetProgramUpdatePriorityCompletedEventArgs e);

    public partial class GetProgramUpdatePriorityCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetProgramUpdatePriorityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetProgramUpdatePriority2CompletedEventHandler(object sender, GetProgramUpdatePriority2CompletedEventArgs e);

    public partial class GetProgramUpdatePriority2CompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetProgramUpdatePriority2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetWebTipOfTheDaysCompletedEventHandler(object sender, GetWebTipOfTheDaysCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetWebTipOfTheDaysFromDateCompletedEventHandler(object sender, GetWebTipOfTheDaysFromDateCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysFromDateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysFromDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysFromDateCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysFromDateCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysFromDateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysFromDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    /// <summary>
    /// Order IDs are long throughout the Min and Max families, including the FromDate, ByCategory
    /// and ByState forms.
    /// </summary>
    public delegate void GetMinWebTipOfTheDaysOrderIDCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// A caller that narrows this to int with an unchecked cast wraps above Int32.MaxValue
        /// (2,147,483,647). For example, 3,000,000,000 becomes 3,000,000,000 − 4,294,967,296 =
        /// −1,294,967,296.
        /// </summary>
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMinWebTipOfTheDaysOrderIDFromDateCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDFromDateCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDFromDateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDFromDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDFromDateCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDFromDateCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDFromDateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDFromDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    /// <summary>
    /// The ByCategory, FromDate and ByState forms keep the base query's result shapes: DataTable
    /// for lists, int for counts and long for order IDs. Only the service operation differs.
    /// </summary>
    public delegate void GetWebTipOfTheDaysByCategoryCompletedEventHandler(object sender, GetWebTipOfTheDaysByCategoryCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Because the base class exposes only a protected GetResult, each args class declares its
        /// own typed Result. A new operation therefore needs both a delegate and an args class
        /// added in this pattern.
        /// </summary>
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetWebTipOfTheDaysFromDateByCategoryCompletedEventHandler(object sender, GetWebTipOfTheDaysFromDateByCategoryCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysFromDateByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysFromDateByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysByCategoryCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysByCategoryCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysFromDateByCategoryCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysFromDateByCategoryCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysFromDateByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysFromDateByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetMinWebTipOfTheDaysOrderIDByCategoryCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDByCategoryCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    /// <summary>
    /// The ByState forms repeat the category set, so the same query exists with and without each of
    /// the date, category and state filters.
    /// </summary>
    public delegate void GetWebTipOfTheDaysByStateCompletedEventHandler(object sender, GetWebTipOfTheDaysByStateCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetWebTipOfTheDaysFromDateByStateCompletedEventHandler(object sender, GetWebTipOfTheDaysFromDateByStateCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysFromDateByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysFromDateByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysByStateCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysByStateCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysFromDateByStateCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysFromDateByStateCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysFromDateByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysFromDateByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetMinWebTipOfTheDaysOrderIDByStateCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMinWebTipOfTheDaysOrderIDFromDateByStateCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDByStateCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    /// <summary>
    /// ByCategoryByState combines both filters but returns the same types as the single-filter
    /// forms.
    /// </summary>
    public delegate void GetWebTipOfTheDaysByCategoryByStateCompletedEventHandler(object sender, GetWebTipOfTheDaysByCategoryByStateCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetWebTipOfTheDaysFromDateByCategoryByStateCompletedEventHandler(object sender, GetWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs e);

    public partial class GetWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return GetResult<System.Data.DataTable>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysByCategoryByStateCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysByCategoryByStateCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompletedEventHandler(object sender, GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs e);

    public partial class GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventHandler(object sender, GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs e);

    public partial class GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventHandler(object sender, GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs e);

    public partial class GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    /// <summary>
    /// The Important family has only count, minimum and maximum, all by state. It has no DataTable
    /// form.
    /// </summary>
    public delegate void GetImportantNumberOfWebTipOfTheDaysByStateCompletedEventHandler(object sender, GetImportantNumberOfWebTipOfTheDaysByStateCompletedEventArgs e);

    public partial class GetImportantNumberOfWebTipOfTheDaysByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetImportantNumberOfWebTipOfTheDaysByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return GetResult<int>(); } }
    }

    public delegate void GetImportantMinWebTipOfTheDaysOrderIDByStateCompletedEventHandler(object sender, GetImportantMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs e);

    public partial class GetImportantMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetImportantMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    public delegate void GetImportantMaxWebTipOfTheDaysOrderIDByStateCompletedEventHandler(object sender, GetImportantMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs e);

    public partial class GetImportantMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs : ApplicationUpdateLogCompletedEventArgs {
        internal GetImportantMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public long Result { get { return GetResult<long>(); } }
    }

    /// <summary>
    /// These void operations, like SubmitHelpRequest, complete with the base args. A handler that
    /// never reads e.Error sees no failure at all, because nothing here rethrows it.
    /// </summary>
    public delegate void SendWebResolutionInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SendProgramUpdateInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SendWebSqlVersionInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SendWebSqlVersionInfoWithEditionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SendWebOsVersionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SendMmsvpInstallationStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SendEmailServiceDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
