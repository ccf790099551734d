/*
 * Declares four completion states and the callback shapes a worker pool relies on: a cancellation
 * poll, progress and total queries, a progress report with message, and work and completion
 * handlers that share ThreadPoolWorkerEventArgs.
 */
namespace MelveTor.Threading
{
    public enum CompletionResult
    {
        NotDone,
        Completed,
        Cancelled,
        Error
    }

    public delegate bool CheckThreadCancel();

    public delegate int GetCurrentProgress();

    public delegate int GetCurrentProgressTotal();

    public delegate void SetThreadProgress(int complete, int total, string message);

    public delegate void ThreadPoolDoWorkEventHandler(ThreadPoolWorkerEventArgs e);

    public delegate void ThreadPoolRunWorkerCompletedEventHandler(ThreadPoolWorkerEventArgs e);
}
