namespace MelveTor.GetSatisfaction
{
    /// <summary>
    /// Fixed values of the online support community.
    /// </summary>
    public static class GetSatisfactionConstants
    {
        /// <summary>
        /// The community is suspended: its window shows the shutdown notice in place of the topic
        /// browser, and the main window and program setup offer no community buttons.
        /// </summary>
        public const bool CommunityIsShutdown = true;
    }
}
