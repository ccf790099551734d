/*
 * Defines the fixed layouts of a business license payment request and its reply, which are passed
 * to native code through the interop marshaler. Pack = 1 adds no padding, so field order and sizes
 * alone fix every byte offset the native side reads.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTor.Web.Structures
{
    /// <summary>
    /// These structures are used by the internet service for Business Licenses
    /// </summary>
    public static class WebBlStructs    
    {
        /// <summary>
/// The BlPaymentInputData structure.
/// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class BlPaymentInputData
        {
            /// <summary>
            /// With the default ANSI char set this buffer is 36 bytes inline, so recordId starts at
            /// offset 36 and recordType at 44.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 36 )]
            public string webRequestGuid;
            public Int64 recordId;
            public Int16 recordType;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 )]
            public byte[] post_date;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 21 )]
            public string paidBy;
            public Double totalPaid;
            public Int64 unitId;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string userName;
            /// <summary>
            /// There is no MarshalAs here, so this field and ccAuthCode travel as string pointers
            /// rather than inline buffers.
            /// </summary>
            public string paymentChannel;
            public string ccAuthCode;
        }

        /// <summary>
        /// The BlPaymentReturnData structure.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class BlPaymentReturnData
        {
            public byte accepted;
            public byte Details;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 128 )]
            public string errorString;
            public Double amt_owed;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 25 )]
            public string receiptNumber;
        }
    }
}
