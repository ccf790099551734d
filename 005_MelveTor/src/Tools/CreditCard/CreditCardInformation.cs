/*
 * Enumerates four card brands and distinguishes credit from debit card payments.
 */
namespace MelveTor.Tools.CreditCard
{
    public enum CreditCardType
    {
        Visa,
        MasterCard,
        Amex,
        Discover,
    }

    public enum CreditPaymentType
    {
        CreditCard,
        DebitCard,
    }
}
