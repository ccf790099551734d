namespace MelveTor.GetSatisfaction.DataEntities
{
    /// <summary>
    /// The mood tag of a support-forum topic, as Topic.emotitag holds it.
    /// </summary>
    public class Emote
    {
    }
}
