/*
 * Identifies one invoice to load by numeric id, Guid, a DateTimeKey string and an invoice number,
 * with optional post and interest dates.
 */
using System;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconCdLoadInvoiceInputModel : IFalconLoadInputModel
    {
        public long Id { get; set; }
        public Guid InvoiceGuid { get; set; }
        public string DateTimeKey { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? InterestDate { get; set; }
    }
}
