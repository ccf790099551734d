namespace MelveTor.Web.Structures {
    using System.Runtime.InteropServices;
    /// <summary>
    /// Fixed-layout records for utility billing payments exchanged with the native engine. Pack = 1
    /// and the SizeConst values fix the byte layout.
    /// </summary>
    public static class WebUbStructs {
        /// <summary>
        /// The byte arrays are pre-sized to their SizeConst of 4. Marshaling a ByValArray expects
        /// at least that many elements when the record is passed in. The trailing space is sized
        /// 250 - 175 = 75 bytes, so that the record pads to a fixed total. Adding or widening a
        /// field means shrinking that figure to match.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class ISPaymentInfoType
        {
            /// <summary>
            /// Location that the payment was received
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
            public string locationID;

            /// <summary>
            /// Date of the transaction from the county
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] transactionDate = new byte[4];

            /// <summary>
            /// Time of the transaction from the county
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] transactionTime = new byte[4];
            
            /// <summary>
            /// Amount of the payment that was made by Credit Card
            /// </summary>
            public double creditCardPaymentAmt;

            /// <summary>
            /// Who paid the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string paidBy;

            /// <summary>
            /// ID of this payment received from the county
            /// </summary>
            public uint IS_Id;

            /// <summary>
            /// Verification Code from the county
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string officialPaymentsAuthorizationCode;

            /// <summary>
            /// Account ID that is being posted
            /// </summary>
            public long accountId;

            /// <summary>
            /// Payment Channel
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string channel;

            /// <summary>
            /// Payment Method
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string tenderType;

            /// <summary>
            /// Space
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 250 - 175)]
            public string space;
        }

        /// <summary>
        /// Return record for utility payments. There is no trailing space field, so its size is
        /// exactly the sum of the fields shown: 1 + 128 + 8 + 25 = 162 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class UBPaymentRetnType {
            /// <summary>
            /// Payment account accepted
            /// </summary>
            public byte accepted;

            /// <summary>
            /// Payment Account Details if an error happens
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string Details;

            /// <summary>
            /// Amount still owed on account
            /// </summary>
            public double amt_owed;

            /// <summary>
            /// Receipt Number of the payment if a payment is posted
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string receiptNumber;
        }
    }
}
