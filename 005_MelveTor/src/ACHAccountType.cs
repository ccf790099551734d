/*
 * Account kinds for an ACH entry; None is the default value (0).
 */
namespace MelveTor
{
    public enum ACHAccountType
    {
        None,
        Checking,
        Savings,
        Loan
    }
}
