/*
 * Five kinds of topic listing, every one carrying a Description attribute whose display text can
 * be read through System.ComponentModel.
 */
using System.ComponentModel;

namespace MelveTor.GetSatisfaction
{
    public enum TopicDataType
    {
        [Description("Recent BS&A Topics")]
        RecentTopics,

        [Description("Topics I am following")]
        UserFollowedTopics,

        [Description("Topics I created")]
        UserCreatedTopics,

        [Description("Search Topics")]
        SearchResults,

        [Description("Recent App Topics")]
        RecentApplicationTopics
    }
}
