using System.Runtime.InteropServices;

namespace System.Security
{
    public static class SecureStringExtensions
    {
        /// <summary>
        /// The plain text of the secure string; null gives null.
        /// </summary>
        public static string ConvertToUnsecureString(this SecureString secureString)
        {
            // A null secure string gives null instead of throwing from the marshaller.
            if (secureString == null)
            {
                return null;
            }

            IntPtr pointer = IntPtr.Zero;
            try
            {
                // The plain text is copied to unmanaged memory first. The finally block zeroes and
                // frees that copy even when reading it back throws, but the returned managed
                // string is not zeroed.
                pointer = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                if (pointer != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(pointer);
                }
            }
        }
    }
}
