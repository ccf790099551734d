
/*
 * Five topic categories: question, problem, praise, idea and update.
 */
namespace MelveTor.GetSatisfaction
{
    public enum TopicStyle
    {
        Question,
        Problem,
        Praise,
        Idea,
        Update
    }
}
