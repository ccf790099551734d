namespace MelveTor.Web.Structures.Hr.Questions
{
    /// <summary>
    /// The kinds of HR application question; QuestionSerializer reads each kind into its own class.
    /// </summary>
    public enum QuestionType
    {
        Date,
        MultipleChoice,
        CheckBox,
        Number,
        Text
    }
}
