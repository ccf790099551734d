/*
 * Returns the invoice guids found not linked to hidden record types; the list has no lazy default.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetInvoiceGuidsNotLinkedToHiddenRecordTypesResultDto
    {
        public List<Guid> InvoiceGuidsNotLinkedToHiddenRecordTypes { get; set; }
    }
}
