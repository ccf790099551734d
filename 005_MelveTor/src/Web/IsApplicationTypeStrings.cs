/*
 * Holds twenty application type display names in a fixed order and returns that shared array from
 * GetValues.
 */
namespace MelveTor.Web
{
    public static class IsApplicationTypeStrings
    {
        public static string[] GetValues()
        {
            // The same array instance is returned on every call, so a caller that writes into it
            // changes the names every later caller sees.
            return _values;
        }
        /// <summary>
        /// The twenty entries run in the same order as the suffix list, which is indexed by
        /// (int)IsApplicationType, e.g. Assessing with ASSG and Tax with TAX.
        /// </summary>
        private static string[] _values = { "Assessing", "Tax", "Building Department", "Utility Billing", "Delinquent Tax",
                "Delinquent Personal Property", "Special Assessments", "Misc. Receivables", "Animal License", 
                "Request for Action", "Business Licensing", "Cemetery Management", "PRE Audit", "Human Resource",
                "Purchase Order", "General Ledger", "Work Order", "Payroll", "Accounts Payable", "Timesheets" };
    }
}
