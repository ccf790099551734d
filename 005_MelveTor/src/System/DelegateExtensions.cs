/*
 * Invokes any delegate late-bound with the given arguments, and does nothing when the delegate is
 * null.
 */
namespace System
{
    public static class DelegateExtensions
    {
        public static void ThreadSafeInvoke(this Delegate d, params object[] args)
        {
            var eh = d;
            if (eh != null)
            {
                eh.DynamicInvoke(args);
            }
        }
    }
}
