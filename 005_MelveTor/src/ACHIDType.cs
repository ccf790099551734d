/*
 * ACH identification kinds; each Description attribute holds display text, while ToString still
 * returns the bare member name.
 */
using System.ComponentModel;

namespace MelveTor
{
    public enum ACHIDType
    {
        [Description("Federal Tax ID Number")]
        FederalTaxIDNumber,

        [Description("DUNS Number")]
        DUNSNumber,

        [Description("DUNS+4 Number")]
        DUNS4Number,

        [Description("Bank Routing Number")]
        BankRoutingNumber,

        [Description("User-Defined")]
        UserDefined
    }
}
