/*
 * Amount still due on an invoice, with counts of record types in total and payable.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AmountDueDto
    {
        public decimal InvoiceAmountDue { get; set; }
        public int PayableRecordTypeCount { get; set; }
        public int RecordTypeCount { get; set; }
    }
}
