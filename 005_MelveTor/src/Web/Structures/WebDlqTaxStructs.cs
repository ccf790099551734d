using System;
using System.Runtime.InteropServices;

namespace MelveTor.Web.Structures
{
    public static class WebDlqTaxStructs
    {
        /// <summary>
        /// The DLPPaymentInputData class.  has to match the structure in dlqTaxStructs.cs
        /// </summary>
        public class DlqTaxPaymentInputData
        {
            /// <summary>Version Number:
            /// 1. Original version.
            /// 2. Added UniquePaymentDetailsID. This field is 0 when more than 1 postings to same tax year. 
            /// </summary>
            public string parcelNumber;
            /// <summary>
            /// Plain managed class with no marshalling attributes, so dates and times are strings
            /// and string lengths are not limited here.
            /// </summary>
            public Int16 year;
            public string cc_verification;
            public string post_date;
            public string name1;
            public string name2;
            public string streetaddr;
            public string city;
            public string state;
            public string zip;
            public string batch;
            public string cc_type;
            public Double pmtAmount;
            public string clerk;
            public string recpt_time;
            public string receipt;
            /// <summary>
            /// Holds 0 when more than one posting goes to the same tax year.
            /// </summary>
            public uint UniquePaymentDetailsID;     // version 2
            public string phone;
            public string paymentChannel;           // version 3
        }

        /// <summary>
        /// DlqTaxPaymentInputDetailData structure.  has to match the structure in dlqTaxStructs.cs
        /// </summary>
        public class DlqTaxPaymentInputDetailData
        {
            public Int16 year;
            public Double pmtAmount;
            public string receipt;
            public long UniquePaymentDetailsID;     // version 2
        }

        /// <summary>
        /// Same byte layout as the personal return record, so shared native code can fill either
        /// one.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public class DlqWebPaymentRetnType
        {
            public byte accepted;
            public byte Details;
            public Double amt_owed;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 25 ) ]
            public string recpt_no;
        }
    }
}
