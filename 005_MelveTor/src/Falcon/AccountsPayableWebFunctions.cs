/*
 * Numbers accounts-payable web functions; CreateCheckRequest is pinned explicitly to 1.
 */
namespace MelveTor.Falcon
{
    public enum AccountsPayableWebFunctions
    {
        CreateCheckRequest = 1
    }
}
