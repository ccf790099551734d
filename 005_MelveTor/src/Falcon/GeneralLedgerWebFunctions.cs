/*
 * General-ledger web function codes, explicitly numbered 1 through 4 from ValidateGlNumber.
 */
namespace MelveTor.Falcon
{
    public enum GeneralLedgerWebFunctions
    {
        ValidateGlNumber = 1,
        GlNumberSearch = 2,
        ValidatePostDate = 3,
        PostJournalEntries = 4
    }
}
