/*
 * Parses an expression string into an ExpTreeNode tree, rebuilds text from a tree, registers
 * tokens, reports operator priorities and clears state.
 */
using LanbeLia.Tools.ExpressionParser;

namespace LanbeLia.Tools.ExpressionParser
{
    public interface IParser
    {
        ExpTreeNode ParseExpression(string exp);
        string ReMakeExpression(ExpTreeNode Tree);
        int Priority(string Operator);
        bool RegisterToken(string Token, Token tk_type);
        void Clear();
    }
}
