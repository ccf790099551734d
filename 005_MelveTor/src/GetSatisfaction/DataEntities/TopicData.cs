using System.Collections.Generic;

namespace MelveTor.GetSatisfaction.DataEntities
{
    /// <summary>
    /// One page of support-forum topics, as the community's data service returns it.
    /// </summary>
    public class TopicData
    {
        public List<Topic> data { get; set; }
    }
}
