/*
 * Defines the request record for these payments and a reply record, both with sequential Pack = 1
 * layout so that every field sits at a fixed byte offset. The request carries separate cash, check
 * and card amounts alongside totalPaid. Payer and bill text are held in inline ANSI buffers, and
 * three 4-byte date arrays must each hold 4 bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;

namespace MelveTor.Web.Structures
{
    public static class WebMrStructs
    {
        /// <summary>
        /// The BSAMRPaymentInputData structure.
        /// BSAMRRetType has no structure in the current BralanorPmtDll so it is not defined here
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class BSAMRPaymentInputData
        {
            /// <summary>
            /// whichFunction takes 4 bytes at offset 0 and receipt occupies the next 12, so
            /// post_date starts at offset 16, sys_date at 20 and intrst_date at 24.
            /// </summary>
            public Int32 whichFunction;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 12 )]
            public string receipt;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 )]
            public byte[] post_date;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 )]
            public byte[] sys_date;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 )]
            public byte[] intrst_date;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 26 )]
            public string parcelnumber;
            public Int16 tax_year;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 35 )]
            public string bill_number;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 21 )]
            public string clerk;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 36 )]
            public string name1;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 36 )]
            public string name2;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 36 )]
            public string streetaddr;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 26 )]
            public string city;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 3 )]
            public string state;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 11 )]
            public string zip;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 12 )]
            public string check_no;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
            public string cc_type;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 35 )]
            public string desc1;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 35 )]
            public string desc2;
            /// <summary>
            /// The four Double amounts are independent fields, and nothing in this layout ties
            /// totalPaid to the sum of cash_amt, check_amt and cc_amt.
            /// </summary>
            public Double cash_amt;
            public Double check_amt;
            public Double cc_amt;
            public Double totalPaid;
            /// <summary>
            /// isPosting and the allow flags are single bytes, and with Pack = 1 no padding is
            /// inserted before batch or ou_limit.
            /// </summary>
            public byte isPosting;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 6 )]
            public string batch;
            public byte allowOverPmt;            // not used
            public byte allowUnderPmt;           // not used
            public byte allowNegPmt;             // not used
            public Double ou_limit;              // not used
        }

        /// <summary>
        /// The WebPaymentRetnType structure.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class WebPaymentRetnType
        {
            /// <summary>
            /// The reply puts accepted and details in one byte each, so amt_owed begins at offset
            /// 2, errorString at 10 and receiptNumber at 260.
            /// </summary>
            public byte accepted;
            public byte details;
            public Double amt_owed;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 250 )]
            public string errorString;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 25 )]
            public string receiptNumber;
        }
    }
}
