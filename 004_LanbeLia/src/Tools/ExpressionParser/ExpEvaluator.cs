using System;
using System.Globalization;

namespace LanbeLia.Tools.ExpressionParser
{
    /// <summary>
    /// Works out the value of an expression with the parser it is given.
    /// </summary>
    public class ExpEvaluator
    {
        private readonly IParser _Parser;
        private string _Expression = string.Empty;

        public ExpEvaluator(IParser parser)
        {
            _Parser = parser;
        }

        public string Expression
        {
            get { return _Expression; }
        }

        public void SetExpression(string expression)
        {
            _Expression = expression ?? string.Empty;
        }

        /// <summary>
        /// Parses the expression and computes it. Throws ArgumentException for a malformed
        /// expression or number and DivideByZeroException for a division by zero.
        /// </summary>
        public double Evaluate()
        {
            return Evaluate(_Parser.ParseExpression(_Expression));
        }

        private static double Evaluate(ExpTreeNode node)
        {
            if (node.Type != Token.Operator)
            {
                double value;
                if (!double.TryParse(node.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                {
                    throw new ArgumentException("'" + node.Value + "' is not a number.");
                }
                return value;
            }

            double left = Evaluate(node.Left);
            double right = Evaluate(node.Right);
            switch (node.Value)
            {
                case "+":
                    return left + right;
                case "-":
                    return left - right;
                case "*":
                    return left * right;
                case "/":
                    if (right == 0)
                    {
                        throw new DivideByZeroException("Division by zero.");
                    }
                    return left / right;
                case "%":
                    if (right == 0)
                    {
                        throw new DivideByZeroException("Division by zero.");
                    }
                    return left % right;
                case "^":
                    return Math.Pow(left, right);
                default:
                    throw new ArgumentException("'" + node.Value + "' is not an operator.");
            }
        }
    }
}
