using System;
using System.Runtime.InteropServices;

namespace MelveTor.Tools
{
    /// <summary>
    /// Registers a COM server DLL the way regsvr32 does: loads it and calls its exported
    /// DllRegisterServer.
    /// </summary>
    public class DllRegServer
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DllRegisterServerFunction();

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procedureName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr module);

        private readonly string _DllPath;

        public DllRegServer(string dllPath)
        {
            _DllPath = dllPath;
        }

        /// <summary>
        /// True when the DLL loads, exports DllRegisterServer and that returns S_OK.
        /// </summary>
        public bool Register()
        {
            IntPtr module = LoadLibrary(_DllPath);
            if (module == IntPtr.Zero)
                return false;

            try
            {
                IntPtr function = GetProcAddress(module, "DllRegisterServer");
                if (function == IntPtr.Zero)
                    return false;

                var register = (DllRegisterServerFunction)Marshal.GetDelegateForFunctionPointer(function, typeof(DllRegisterServerFunction));
                return register() == 0;
            }
            finally
            {
                FreeLibrary(module);
            }
        }
    }
}
