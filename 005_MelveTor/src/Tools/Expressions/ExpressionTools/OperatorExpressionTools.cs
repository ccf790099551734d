namespace MelveTor.Tools.Expressions.ExpressionTools
{
    /// <summary>
    /// The operators of the expression picker, built like MathExpressionTools: the template shown,
    /// a description, and the code it becomes.
    /// </summary>
    public class OperatorExpressionTools
    {
        /// <summary>
        /// Template and code are the same text: the operator sits between the two placeholders, and
        /// no parentheses are added around them.
        /// </summary>
        public static IExpressionTool Add()
        {
            // One tool serves both numbers and strings. Which one applies depends on the operand
            // types, not on this text.
            return new ExpressionToolBase("<<expression1>> + <<expression2>>", "Adds two numeric expressions or joins two strings", "<<expression1>> + <<expression2>>");
        }

        public static IExpressionTool Subtract()
        {
            return new ExpressionToolBase("<<expression1>> - <<expression2>>", "Subtracts the second numeric expression from the first", "<<expression1>> - <<expression2>>");
        }

        public static IExpressionTool Multiply()
        {
            return new ExpressionToolBase("<<expression1>> * <<expression2>>", "Multiplies two numeric expressions", "<<expression1>> * <<expression2>>");
        }

        public static IExpressionTool Divide()
        {
            return new ExpressionToolBase("<<expression1>> / <<expression2>>", "Divides the first numeric expression by the second", "<<expression1>> / <<expression2>>");
        }

        public static IExpressionTool Modulus()
        {
            return new ExpressionToolBase("<<expression1>> % <<expression2>>", "Returns the remainder of dividing the first numeric expression by the second", "<<expression1>> % <<expression2>>");
        }
    }
}
