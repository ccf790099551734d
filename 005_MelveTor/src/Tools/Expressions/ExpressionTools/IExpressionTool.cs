/*
 * Contract exposing node text, a description and expression text for an expression tool.
 */
namespace MelveTor.Tools.Expressions.ExpressionTools
{
    public interface IExpressionTool
    {
        string NodeText { get; }
        string Description { get; }
        string ExpressionText { get; }
    }
}
