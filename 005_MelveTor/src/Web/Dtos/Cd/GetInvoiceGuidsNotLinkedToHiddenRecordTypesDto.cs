/*
 * Invoice guids to check against hidden record types; the list has no lazy default and may be
 * null.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class GetInvoiceGuidsNotLinkedToHiddenRecordTypesDto
    {
        public List<Guid> InvoiceGuids { get; set; }
    }
}
