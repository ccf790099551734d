using System;
using System.Collections.Generic;
using System.Text;

namespace LanbeLia.Tools.ExpressionParser
{
    /// <summary>
    /// Parses infix arithmetic with binary operators and parentheses into an ExpTreeNode tree.
    /// Operators are + and - (lowest), * / and %, then ^ (highest, right associative); ( and )
    /// are symbols. A number is a literal. There are no unary operators: "-5" is not an
    /// expression, "0-5" is.
    /// </summary>
    public class ExpParser : IParser
    {
        private readonly Dictionary<string, Token> _Tokens = new Dictionary<string, Token>();

        public ExpParser()
        {
            foreach (string op in new[] { "+", "-", "*", "/", "%", "^" })
            {
                RegisterToken(op, Token.Operator);
            }
            RegisterToken("(", Token.Symbol);
            RegisterToken(")", Token.Symbol);
        }

        /// <summary>Adds a token; false when it is already registered.</summary>
        public bool RegisterToken(string Token, Token tk_type)
        {
            if (string.IsNullOrEmpty(Token) || _Tokens.ContainsKey(Token))
            {
                return false;
            }
            _Tokens.Add(Token, tk_type);
            return true;
        }

        /// <summary>Forgets every registered token, the default operators included.</summary>
        public void Clear()
        {
            _Tokens.Clear();
        }

        /// <summary>The precedence of an operator; 0 for anything else.</summary>
        public int Priority(string Operator)
        {
            switch (Operator)
            {
                case "+":
                case "-":
                    return 1;
                case "*":
                case "/":
                case "%":
                    return 2;
                case "^":
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Builds the tree of the expression. Throws ArgumentException naming the problem for an
        /// empty expression, an unknown character, a missing operand or unbalanced parentheses.
        /// </summary>
        public ExpTreeNode ParseExpression(string exp)
        {
            List<KeyValuePair<string, Token>> words = Split(exp);
            if (words.Count == 0)
            {
                throw new ArgumentException("The expression is empty.");
            }

            Stack<ExpTreeNode> operands = new Stack<ExpTreeNode>();
            Stack<string> operators = new Stack<string>();
            bool expectOperand = true;

            foreach (KeyValuePair<string, Token> word in words)
            {
                if (word.Value == Token.Literal)
                {
                    if (!expectOperand)
                    {
                        throw new ArgumentException("An operator is missing before '" + word.Key + "'.");
                    }
                    operands.Push(new ExpTreeNode(word.Key, Token.Literal));
                    expectOperand = false;
                }
                else if (word.Key == "(")
                {
                    if (!expectOperand)
                    {
                        throw new ArgumentException("An operator is missing before '('.");
                    }
                    operators.Push(word.Key);
                }
                else if (word.Key == ")")
                {
                    if (expectOperand)
                    {
                        throw new ArgumentException("A value is missing before ')'.");
                    }
                    while (operators.Count > 0 && operators.Peek() != "(")
                    {
                        Reduce(operands, operators.Pop());
                    }
                    if (operators.Count == 0)
                    {
                        throw new ArgumentException("There is a ')' without its '('.");
                    }
                    operators.Pop();
                }
                else if (word.Value == Token.Operator)
                {
                    if (expectOperand)
                    {
                        throw new ArgumentException("A value is missing before '" + word.Key + "'.");
                    }
                    while (operators.Count > 0 && operators.Peek() != "(" && BindsFirst(operators.Peek(), word.Key))
                    {
                        Reduce(operands, operators.Pop());
                    }
                    operators.Push(word.Key);
                    expectOperand = true;
                }
                else
                {
                    throw new ArgumentException("'" + word.Key + "' is not valid in an expression.");
                }
            }

            if (expectOperand)
            {
                throw new ArgumentException("The expression ends without a value.");
            }
            while (operators.Count > 0)
            {
                string op = operators.Pop();
                if (op == "(")
                {
                    throw new ArgumentException("There is a '(' without its ')'.");
                }
                Reduce(operands, op);
            }
            return operands.Pop();
        }

        /// <summary>
        /// Writes the tree back as infix text, with parentheses only where precedence needs them.
        /// </summary>
        public string ReMakeExpression(ExpTreeNode Tree)
        {
            if (Tree == null)
            {
                return string.Empty;
            }
            if (Tree.Type != Token.Operator)
            {
                return Tree.Value;
            }

            int priority = Priority(Tree.Value);
            bool rightAssociative = Tree.Value == "^";
            string left = ReMakeExpression(Tree.Left);
            string right = ReMakeExpression(Tree.Right);
            if (IsOperator(Tree.Left) && (Priority(Tree.Left.Value) < priority || (rightAssociative && Priority(Tree.Left.Value) == priority)))
            {
                left = "(" + left + ")";
            }
            if (IsOperator(Tree.Right) && (Priority(Tree.Right.Value) < priority || (!rightAssociative && Priority(Tree.Right.Value) == priority)))
            {
                right = "(" + right + ")";
            }
            return left + Tree.Value + right;
        }

        private static bool IsOperator(ExpTreeNode node)
        {
            return node != null && node.Type == Token.Operator;
        }

        /// <summary>True when the operator on the stack is applied before the incoming one.</summary>
        private bool BindsFirst(string stacked, string incoming)
        {
            if (incoming == "^")
            {
                return Priority(stacked) > Priority(incoming);
            }
            return Priority(stacked) >= Priority(incoming);
        }

        private static void Reduce(Stack<ExpTreeNode> operands, string op)
        {
            ExpTreeNode right = operands.Pop();
            ExpTreeNode left = operands.Pop();
            operands.Push(new ExpTreeNode(op, left, right));
        }

        /// <summary>
        /// Splits the text into words: numbers (digits and one decimal point) are literals, the
        /// registered tokens are matched longest first, white space is skipped and anything else
        /// is an invalid word.
        /// </summary>
        private List<KeyValuePair<string, Token>> Split(string exp)
        {
            List<KeyValuePair<string, Token>> words = new List<KeyValuePair<string, Token>>();
            int i = 0;
            exp = exp ?? string.Empty;
            while (i < exp.Length)
            {
                char c = exp[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                if (char.IsDigit(c) || c == '.')
                {
                    StringBuilder number = new StringBuilder();
                    while (i < exp.Length && (char.IsDigit(exp[i]) || exp[i] == '.'))
                    {
                        number.Append(exp[i]);
                        i++;
                    }
                    words.Add(new KeyValuePair<string, Token>(number.ToString(), Token.Literal));
                    continue;
                }

                string match = null;
                foreach (string token in _Tokens.Keys)
                {
                    if (string.CompareOrdinal(exp, i, token, 0, token.Length) == 0 && (match == null || token.Length > match.Length))
                    {
                        match = token;
                    }
                }
                if (match == null)
                {
                    words.Add(new KeyValuePair<string, Token>(c.ToString(), Token.InValid));
                    i++;
                    continue;
                }
                words.Add(new KeyValuePair<string, Token>(match, _Tokens[match]));
                i += match.Length;
            }
            return words;
        }
    }
}
