namespace LanbeLia.Reporting.Forms
{
    /// <summary>
    /// The values of ReportOptionsBase.AdvancedSortFilterOption as the sort radio buttons set them:
    /// 0 sorts by the standard index, 1 by the user's advanced sort/filter.
    /// </summary>
    public enum AdvancedSortFormOption
    {
        UseStandardSortIndex = 0,
        UseAdvancedSort = 1
    }

    /// <summary>
    /// The same two values of ReportOptionsBase.AdvancedSortFilterOption (an int), as the report
    /// options control compares and sets them.
    /// </summary>
    public static class AdvancedSortFilter
    {
        public const int UseDefault = (int)AdvancedSortFormOption.UseStandardSortIndex;
        public const int UserDefined = (int)AdvancedSortFormOption.UseAdvancedSort;
    }
}
