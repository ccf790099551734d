/*
 * One fee line on an application, tied by guid to its invoice item setup and setup group, with
 * quantity, total fee, include and visibility flags, and the web question text.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class ApplicationInvoiceItemDto
    {
        public Guid Guid { get; set; }
        public bool IncludeFee { get; set; }
        public Guid InvoiceItemSetupGuid { get; set; }
        public Guid InvoiceItemSetupGroupGuid { get; set; }
        public decimal Quantity { get; set; }
        public decimal TotalFee { get; set; }
        public bool Visible { get; set; }
        public string WebQuestion { get; set; }
    }
}
