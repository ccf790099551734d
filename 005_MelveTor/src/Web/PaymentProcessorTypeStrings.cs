/*
 * Nine payment processor display names, indexed from 0 as their inline comments number them, so
 * index 8 is "Selectron".
 */
namespace MelveTor.Web
{
    public static class PaymentProcessorTypeStrings
    {
        public static readonly string[] Values = new string[] {"Official Payments", // 0
            "Municipal Payments", // 1
            "Point and Pay", // 2
            "Pay Connexion", // 3
            "NoChecks", // 4
            "Point and Pay New Spec", // 5
            "Invoice Cloud", // 6
            "Custom Url", // 7
            "Selectron" }; // 8
    }
}
