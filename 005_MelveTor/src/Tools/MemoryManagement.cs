using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveTor.Tools
{
    /// <summary>
    /// Interop methods to suggest to the system that memory used by this process can be freed
    /// </summary>
    public class MemoryManagement
    {
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int SetProcessWorkingSetSize(IntPtr process, IntPtr minimumWorkingSetSize,
            IntPtr maximumWorkingSetSize);

        public static void FlushMemory()
        {
            // Finalizers run after the first collection so that objects they free can be reclaimed
            // before the working set is trimmed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both sizes asks Windows to trim the process working set; this
                // only pages memory out and does not shrink the managed heap.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, new IntPtr(-1), new IntPtr(-1));
            }
        }
    }
}
