/*
 * Two-valued rank for a topic: favorable or unfavorable result.
 */
namespace MelveTor.GetSatisfaction
{
    public enum BralanorTopicRank
    {
        FavorableResult,
        UnFavorableResult
    }
}
