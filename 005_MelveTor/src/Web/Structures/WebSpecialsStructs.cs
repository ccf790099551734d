using System;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

namespace MelveTor.Web.Structures
{
    public static class WebSpecialsStructs
    {
        /// <summary>
        /// this class is used to send special assessment tax payments to the BRALANORSpecialAssessments Object
        /// This class is not related to a structure defined in the BralanorPmtDll. 
        /// </summary>
        public class SATaxPaymentInfo
        {
            /// <summary>
            /// Managed only, with no marshalling; every field is given a default so none is null.
            /// </summary>
            public string ParcelNumber = string.Empty;
            /// <summary>
            /// SqlDateTime.MinValue is the earliest date SQL Server datetime accepts, so the
            /// default can be stored, unlike DateTime.MinValue.
            /// </summary>
            public DateTime PostDate = SqlDateTime.MinValue.Value;
            public string CheckNumber = string.Empty;
            public string ReceiptNumber = string.Empty;  // internal generated receipt number
            /// <summary>
            /// Guid.Empty marks that no external receipt has been given.
            /// </summary>
            public Guid ReceiptGuid = Guid.Empty;  // external receipt info
            public string SpecialCode = string.Empty;
            public decimal TotalPaid = 0;
            public int TaxYear = 0;
            public string Paid_Name1 = string.Empty;
            public string Paid_Name2 = string.Empty;
            public string Paid_Streetaddr = string.Empty;
            public string Paid_City = string.Empty;
            public string Paid_State = string.Empty;
            public string Paid_Zip = string.Empty;
            public string Batch = string.Empty;
            public string PaymentChannel = string.Empty;
        }

        /// <summary>
        /// Define the return class.
        /// The return class is not in the BralanorPmtDll - it makes sense just to send back a few values
        /// </summary>
        public class SATaxPaymentOutput
        {
            public bool Accepted = false;     // results of payment attempt
            public string Message = string.Empty; // helpful message if any
            /// <summary>
            /// -1 means no receipt row exists, for example after a rejected payment.
            /// </summary>
            public Int64 receiptID = -1;  // the database ID of the receipt
            public string receiptNumber = string.Empty; // internal receipt ID
        }
    }
}
