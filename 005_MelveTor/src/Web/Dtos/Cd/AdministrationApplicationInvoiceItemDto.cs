/*
 * One invoice line for an application: description, decimal quantity and total fee.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class AdministrationApplicationInvoiceItemDto
    {
        public string Description { get; set; }
        public decimal TotalFee { get; set; }
        public decimal Quantity { get; set; }
    }
}
