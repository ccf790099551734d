namespace LanbeLia.Tools.ExpressionParser
{
    /// <summary>
    /// One node of a parsed expression: a literal leaf, or an operator with its two operands.
    /// </summary>
    public class ExpTreeNode
    {
        public ExpTreeNode(string value, Token type)
        {
            Value = value;
            Type = type;
        }

        public ExpTreeNode(string op, ExpTreeNode left, ExpTreeNode right)
            : this(op, Token.Operator)
        {
            Left = left;
            Right = right;
        }

        public string Value { get; }

        public Token Type { get; }

        public ExpTreeNode Left { get; }

        public ExpTreeNode Right { get; }
    }
}
