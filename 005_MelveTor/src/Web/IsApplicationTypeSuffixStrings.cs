namespace MelveTor.Web
{
    public static class IsApplicationTypeSuffixStrings
    {
        public static string GetSuffix(IsApplicationType application)
        {
            // Indexes by the enum's numeric value, so a negative value or one of 20 or more throws
            // IndexOutOfRangeException.
            return _values[(int)application];
        }
        // Don't change these, names or order. Should match names in file server.
        private static string[] _values = {"ASSG", "TAX", "BD", "UB", "DELQ", "DLPP", "SPA",
                                              "MR", "AL", "CT", "BL", "CM", "PREA", "HR", "PO",
                                              "GL", "WO", "PR", "AP", "TS"};
    }
}
