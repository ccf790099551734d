/*
 * Holds one parsed processor reply: order number, amounts, creation time, error text and status,
 * the ErrorCode derived from them, and one nested reply per transaction when several come back.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.CreditCard
{
    public class InvoiceCloudReponse
    {
        public List<InvoiceCloudReponse> AdditionalResponses = new List<InvoiceCloudReponse>();
        public string OrderNumber = String.Empty;
        public decimal Payment = 0.0M;
        public decimal Void = 0.0M;
        public decimal Fee = 0.0M;
        public decimal Total = 0.0M;
        public DateTime? Created;
        public string Errors = String.Empty;
        public string Status = string.Empty;
        public ErrorCode ErrorCode = new ErrorCode();

    }
}
