/*
 * Numbers variable type codes from 1 to 16, and wraps kernel32 calls that load a library at
 * runtime, look up an exported function by name and unload the library.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTor.Tools.LegacyTools
{
    public enum DGetVarTypes { DG_CHAR = 1, DG_UCHAR = 2, DG_SHORT = 3, DG_USHORT = 4, DG_LONG = 5, DG_ULONG = 6, DG_FLOAT = 7, DG_DOUBLE = 8, DG_STRING = 9, DG_BOX = 10, DG_DATE = 11, DG_TIME = 12, DG_LISTC = 13, DG_LISTSI = 14, DG_LISTL = 15, DG_LISTS = 16 };

    public static class NativeMethods
    {
        /// <summary>
        /// LoadLibrary and GetProcAddress return IntPtr.Zero on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
