namespace MelveTor.GetSatisfaction.DataEntities
{
    /// <summary>
    /// The author of a support-forum topic, as Topic.author holds it.
    /// </summary>
    public class Person
    {
        public string avatar_url_large { get; set; }
    }
}
