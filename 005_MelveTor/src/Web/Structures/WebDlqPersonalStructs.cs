/*
 * Defines the request and reply records passed to native code for these payments, plus a managed
 * detail record holding a year, an amount and a receipt. The two attributed classes use sequential
 * Pack = 1 layout, so each byte offset follows from field order and sizes. Inline text buffers are
 * sized by SizeConst, and that size includes the terminating null. Fields added in later versions
 * sit at the end of the request, after every earlier field.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTor.Web.Structures
{
    public static class WebDlqPersonalStructs
    {
        /// <summary>
        /// The DLPPaymentInputData class.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class DLPPaymentInputData
        {
            /// <summary>Version Number:
            /// 1. Original version.
            /// 2. Added UniquePaymentDetailsID. This field is 0 when more than 1 postings to same tax year. 
            /// </summary>
            public int whichFunction;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 26 ) ]
            public string parcelNumber;
            public short year;
            /// <summary>
            /// Each of the 4-byte arrays date, post_date and recpt_time must be allocated with 4
            /// elements before marshaling. The marshaler copies them inline rather than as
            /// pointers.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 ) ]
            public byte[] date;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 21 ) ]
            public string cc_verification;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 ) ]
            public byte[] post_date;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 36 ) ]
            public string name1;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 36 ) ]
            public string name2;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 36 ) ]
            public string streetaddr;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 26 ) ]
            public string city;
            /// <summary>
            /// Three bytes leave room for two characters plus the terminating null, and a longer
            /// value is truncated.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 3 ) ]
            public string state;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 11 ) ]
            public string zip;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 6 ) ]
            public string batch;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 ) ]
            public string cc_type;
            public Double pmtAmount;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 21 ) ]
            public string clerk;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 ) ]
            public byte[] recpt_time;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 12 ) ]
            public string receipt;
            public uint UniquePaymentDetailsID;     // version 2
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 ) ]
            public string paymentChannel;           // version 3
        }

        /// <summary>
        /// The WebPaymentRetnType structure.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class WebPaymentRetnType
        {
            public byte accepted;
            public byte Details;
            public Double amt_owed;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 25 ) ]
            public string recpt_no;
        }

        /// <summary>
        /// The DLPPaymentInputDetailData structure.
        /// </summary>
        public class DLPPaymentInputDetailData
        {
            /// <summary>
            /// This class has no StructLayout attribute, so unlike the two classes above it has no
            /// fixed sequential layout.
            /// </summary>
            public Int16 year;
            public Double pmtAmount;
            public string receipt;
            /// <summary>
            /// This field is declared long here but uint in DLPPaymentInputData, so a value copied
            /// across must lie between 0 and 4,294,967,295.
            /// </summary>
            public long UniquePaymentDetailsID;     // version 2
        }
    }
}
