/*
 * A plain record for one discussion topic, holding author, subject, content, status, counts,
 * flags, timestamps and nested Person and Emote values, each as a public settable property with no
 * behavior or checks.
 */
using System;

namespace MelveTor.GetSatisfaction.DataEntities
{
    public class Topic
    {
        public string status { get; set; }
        public bool employee { get; set; }
        public Person author { get; set; }
        public int active_replies { get; set; }
        public String style { get; set; }
        public int follower_count { get; set; }
        public bool is_closed { get; set; }
        public string at_sfn { get; set; }
        public bool has_promoted_replies { get; set; }
        public DateTime last_active_at { get; set; }
        public string subject { get; set; }
        public Emote emotitag { get; set; }
        public string content { get; set; }
        public string user_defined_code { get; set; }
        public DateTime created_at { get; set; }
        public int me_too_count { get; set; }
        public int id { get; set; }
        public int reply_count { get; set; }
        public string styleImage { get; set; }
        public string most_recent_activity { get; set; }
        public bool champion { get; set; }
        public int company_id { get; set; }
        public string url { get; set; }
        public string slug { get; set; }
        public bool following { get; set; }
        public bool me_too { get; set; }
        /// <summary>
        /// DateTime is not nullable, so a topic that was never closed still holds a value here,
        /// DateTime.MinValue unless something assigns it; the other two timestamps behave the same
        /// way.
        /// </summary>
        public DateTime closed_at { get; set; }
        public string bralanor_product { get; set; }
        public int bralanor_rank { get; set; }
    }
}
