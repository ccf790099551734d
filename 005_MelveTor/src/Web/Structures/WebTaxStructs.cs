namespace MelveTor.Web.Structures {
    using System.Runtime.InteropServices;
    using System.Linq;

    /// <summary>
    /// Fixed-layout records passed to and from the native tax payment engine. Field order, types
    /// and SizeConst values define the byte layout, so any change here must match the native side
    /// exactly.
    /// </summary>
    public static class WebTaxStructs
    {
        /// <summary>
        /// Pack = 1 removes all padding, so each field starts right after the previous one. Its
        /// offset is the sum of the sizes before it, and inserting or resizing a field shifts every
        /// later field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class WebPaymentReversalInfoType
        {
            /// <summary>
            /// Receipt ID of payment
            /// </summary>
            public long receipt_id;

            /// <summary>
            /// Post Date of Payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] post_date;

            /// <summary>
            /// Date this transaction is processed
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] sys_date;

            /// <summary>
            /// Payment entered from the point of view of this date.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] intrst_date;

            /// <summary>
            /// Parcel Number on Bill
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string parcelnumber;

            /// <summary>
            /// Tax Year of the bill being paid
            /// </summary>
            public ushort tax_year;

            /// <summary>
            /// Single byte holding the bill season, in the same position as tax_season in
            /// WebPaymentInfoType. The receiving side defines its values.
            /// </summary>
            public byte tax_season;

            /// <summary>
            /// Name 1 of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public string name1;

            /// <summary>
            /// Name 2 of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public string name2;

            /// <summary>
            /// Street address of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public string streetaddr;

            /// <summary>
            /// City of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string city;

            /// <summary>
            /// State of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string state;

            /// <summary>
            /// Zip code of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string zip;

            /// <summary>
            /// Total amount in the payment
            /// </summary>
            public double totalPaid;

            /// <summary>
            /// Source if the payment came from the county REST API or not
            /// </summary>
            public byte landenoPaymentSource;

            /// <summary>
            /// Space
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 300)]
            public string space;
        }

        /// <summary>
        /// Payment record sent to the native engine for posting or for a test run. Strings are
        /// ByValTStr, so the marshaler truncates longer values to SizeConst including the
        /// terminating null. A 26-character parcel number in a 26-byte field loses its last
        /// character.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class WebPaymentInfoType
        {
            /// <summary>
            /// Receipt number given on payment being posted
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string receipt;

            /// <summary>
            /// Credit card verification code received from the county
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string cc_verification;

            /// <summary>
            /// Post Date of Payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] post_date;

            /// <summary>
            /// Date the transaction is processed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] sys_date;

            /// <summary>
            /// Payment entered from the point of view of this date.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] intrst_date;

            /// <summary>
            /// Parcel Number on Bill
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string parcelnumber;

            /// <summary>
            /// Tax year that is being paid
            /// </summary>
            public ushort tax_year;

            /// <summary>
            /// Season of bill being paid
            /// Summer = 0
            /// Winter = 1
            /// </summary>
            public byte tax_season;

            /// <summary>
            /// Bill number of the bill being paid.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
            public string bill_number;

            /// <summary>
            /// Clerk entering the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string clerk;

            /// <summary>
            /// Name 1 of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public string name1;

            /// <summary>
            /// Name 2 of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public string name2;

            /// <summary>
            /// Street Address of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public string streetaddr;

            /// <summary>
            /// City of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string city;

            /// <summary>
            /// State of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string state;

            /// <summary>
            /// Zip of the person making the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string zip;

            /// <summary>
            /// Check number of the check being used as the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string check_no;

			/// <summary>
			/// Card type, five bytes wide. With ByValTStr the last byte is taken by the terminating
			/// null, so at most four characters survive.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
			public string cc_type;

            /// <summary>
            /// Description 1 on the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
            public string desc1;

            /// <summary>
            /// Description 2 on the payment
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
            public string desc2;

            /// <summary>
            /// Cash amount of the payment
            /// </summary>
            public double cash_amt;

            /// <summary>
            /// Check amount of the payment
            /// </summary>
            public double check_amt;

            /// <summary>
            /// Credit Card amount of the payment
            /// </summary>
            public double cc_amt;

            /// <summary>
            /// Total amount paid in the payment
            /// </summary>
            public double totalPaid;

			/// <summary>
			/// Identifies a receipt that is being posted(1) or if it is a consideration.
			/// </summary>
			public byte isPosting;

            /// <summary>
            /// Test Only, do not update any files.
            /// </summary>
            public byte testOnly;

            /// <summary>
            /// Batch number of the system this payment is from
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string batch;

            /// <summary>
            /// Do we allow over payments
            /// </summary>
            public byte allowOverPmt;

            /// <summary>
            /// Do we allow under payments
            /// </summary>
            public byte allowUnderPmt;

            /// <summary>
            /// Do we allow negative payments
            /// </summary>
            public byte allowNegPmt;

            /// <summary>
            /// Set to TRUE if Receipt Numbers should be auto generated.
            /// </summary>
            public byte autoGenerateReceiptNums;

            /// <summary>
            /// Payment Underage limit
            /// </summary>
            public double ou_limit;

            /// <summary>
            /// Manual spread, we ignore this and let main payment system determine how to spread the payment across tax features.
            /// </summary>
            public byte manual_spread;

            /// <summary>
            /// time the payment is entered.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] recpt_time;

            /// <summary>
            /// special calc ids used. OR together to use.
            /// </summary>
            public short specialCalc;

            /// <summary>
            /// Identifies if the county Auto Batch system was used
            /// </summary>
            public byte useLandenoAutoBatch;

            /// <summary>
            /// Source if the payment came from the county REST API or not
            /// </summary>
            public byte landenoPaymentSource;

            /// <summary>
            /// Payment Channel used.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string paymentChannel;

            /// <summary>
            /// Space
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200+8+40)]
            public string space;
        }

        /// <summary>
        /// Result record filled in by the native engine. Details is a single byte here, while
        /// UBPaymentRetnType carries a 128-character Details string. Do not copy one layout onto
        /// the other.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class WebPaymentRetnType
        {
            /// <summary>
            /// Payment account accepted
            /// </summary>
            public byte accepted;

            /// <summary>
            /// Payment Account Details if an error happens
            /// </summary>
            public byte Details;

            /// <summary>
            /// Amount still owed on account
            /// </summary>
            public double amt_owed;

            /// <summary>
            /// Amount owed after the payment
            /// </summary>
            public double amt_owed_after_pmt;

            /// <summary>
            /// Amount of principle paid
            /// </summary>
            public double principal_paid;

            /// <summary>
            /// Amount of interest or penalties paid
            /// </summary>
            public double int_penalty_paid;

            /// <summary>
            /// Receipt ID of the payment if a payment is posted
            /// </summary>
            public long receipt_id;

            /// <summary>
            /// Receipt Number of the payment if a payment is posted
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string recpt_no;

            /// <summary>
            /// Space
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 267)]
            public string space;
        }
    }
}
