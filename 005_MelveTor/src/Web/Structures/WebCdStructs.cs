/*
 * Lays out the payment header, per-item payment, result and reversal records that are exchanged
 * with native code through the interop marshaler. Pack = 1 removes padding, so byte offsets follow
 * field order exactly. Fixed-width text fields are inline ANSI buffers that keep one byte for the
 * terminating null, so a SizeConst of 37 holds at most 36 characters.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTor.Web.Structures
{
    public static class WebCdStructs
    {
        /// <summary>
        /// The WS_IsDotNetPaymentResult class.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class IsDotNetPaymentResult
        {
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string BDInvoiceReceiptNumber;
            /// <summary>
            /// A bool with no MarshalAs is marshaled as a 4-byte Win32 BOOL. The 50-byte receipt
            /// buffer puts success at offset 50, so errorString begins at offset 54.
            /// </summary>
            public bool success;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 200 )]
            public string errorString;
        }

        /// <summary>
        /// The WS_IsDotNetInvoiceItemPayment class.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class IsDotNetInvoiceItemPayment
        {
            /// <summary>
            /// Thirty-seven bytes hold 36 characters plus the null, which is the length of a
            /// hyphenated Guid.ToString(). Longer values are cut off.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 37 )]
            public string InvoiceItemGuid;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 37 )]
            public string InvoiceGuid;
            public Double AmountPaid;
        }

        /// <summary>
        /// The WS_IsDotNetPaymentHeader class.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class IsDotNetPaymentHeader
        {
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string IsConfirmationNum;
            public Int64 PostDateTime;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string ISUserName;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 37 )]
            public string NamePaidByGuid;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string PaidByName1;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string PaidByName2;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string PaidByStreetAddr;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 40 )]
            public string PaidByCity;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 10 )]
            public string PaidByState;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 20 )]
            public string PaidByZip;
            public Double TotalAmountPaid;
            /// <summary>
            /// Like success in IsDotNetPaymentResult, ECheck takes 4 bytes as a Win32 BOOL.
            /// PaymentChannel and TenderType carry no MarshalAs, so they are passed as string
            /// pointers, not inline text.
            /// </summary>
            public bool ECheck;
            public string PaymentChannel;
            public string TenderType;
        }

        /// <summary>
        /// The WS_IsDotNetPaymentReversal class.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class IsDotNetPaymentReversal
        {
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
            public string BDInvoiceReceiptNumber;
        }
    }
}
