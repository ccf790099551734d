/*
 * Maps an IsApplicationType value to a short payment abbreviation. Nine types have one, and every
 * other value, including one outside the enum, falls through to an empty string. Note that
 * CommunityDevelopment maps to "Permit", not to a form of its own name.
 */
namespace MelveTor.Web
{
    public static class IsApplicationTypePaymentAbbreviationStrings
    {
        public static string GetPaymentAbbreviation(IsApplicationType application)
        {
            switch (application)
            {
                case IsApplicationType.Tax:
                    return "Tax";
                case IsApplicationType.CommunityDevelopment:
                    return "Permit";
                case IsApplicationType.UtilityBilling:
                    return "UB";
                case IsApplicationType.DelinquentTax:
                    return "Dlq";
                case IsApplicationType.DlqPPTax:
                    return "DLP";
                case IsApplicationType.SpecialAssessment:
                    return "SP";
                case IsApplicationType.MiscellaneousReceivables:
                    return "MR";
                case IsApplicationType.AccountsPayable:
                    return "AP";
                case IsApplicationType.BusinessLicensing:
                    return "BL";
                // Unlisted types get an empty string rather than an exception, so callers must
                // check for empty themselves.
                default:
                    return string.Empty;
            }
        }
    }
}
