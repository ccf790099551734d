namespace MelveTor.Tools.Expressions.ExpressionTools
{
    /// <summary>
    /// An expression picker entry: the text shown in the tree, its description and the code it
    /// inserts.
    /// </summary>
    public class ExpressionToolBase : IExpressionTool
    {
        public string NodeText { get; private set; }
        public string Description { get; private set; }
        public string ExpressionText { get; private set; }

        public ExpressionToolBase(string nodeText, string description, string expressionText)
        {
            NodeText = nodeText;
            Description = description;
            ExpressionText = expressionText;
        }
    }
}
