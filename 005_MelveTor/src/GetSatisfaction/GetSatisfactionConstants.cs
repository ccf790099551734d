namespace MelveTor.GetSatisfaction
{
    /// <summary>
    /// The online community's settings.
    /// </summary>
    public static class GetSatisfactionConstants
    {
        /// <summary>
        /// The online community was suspended: the support-community buttons stay hidden and the
        /// community window shows the notice instead of the topics.
        /// </summary>
        public const bool CommunityIsShutdown = true;

        /// <summary>The community's pages.</summary>
        public const string CommunityAddress = "http://community.vendor.example";

        /// <summary>The community's data service (topics and people, as JSON).</summary>
        public const string ApiAddress = "http://api.community.vendor.example";

        /// <summary>The company whose topics the program shows.</summary>
        public const string CompanyName = "calledor";
    }
}
