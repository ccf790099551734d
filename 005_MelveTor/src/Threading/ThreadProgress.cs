namespace MelveTor.Threading
{
    /// <summary>
    /// What a worker thread reports through: the dialog that shows the progress sets the delegates,
    /// the worker calls them and leaves its result here.
    /// </summary>
    public class ThreadProgress
    {
        public SetThreadProgress SetProgress { get; set; }

        public CheckThreadCancel CancellationPending { get; set; }

        public GetCurrentProgress GetCurrentProgress { get; set; }

        public GetCurrentProgressTotal GetCurrentProgressTotal { get; set; }

        public CompletionResult Result { get; set; }

        public object ProgressWorkerResult { get; set; }

        public ErrorCode ErrorCode { get; set; }
    }
}
