using System;
using LanbeLia.Tools.ExpressionParser;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The calculator of BCalcNumberBox and the expression popup: ExpParser with ExpEvaluator.</summary>
    public class ExpressionParserTests
    {
        private static double Evaluate(string expression)
        {
            ExpEvaluator evaluator = new ExpEvaluator(new ExpParser());
            evaluator.SetExpression(expression);
            return evaluator.Evaluate();
        }

        [Theory]
        [InlineData("1+2*3", 7)]
        [InlineData("(1+2)*3", 9)]
        [InlineData("10-4-3", 3)]
        [InlineData("2^3^2", 512)]
        [InlineData("100/8 + 0.5", 13)]
        [InlineData("0-5", -5)]
        public void EvaluatesWithPrecedenceAndParentheses(string expression, double expected)
        {
            Assert.Equal(expected, Evaluate(expression), 10);
        }

        [Theory]
        [InlineData("")]
        [InlineData("-5")]
        [InlineData("1+")]
        [InlineData("(1+2")]
        [InlineData("1+2)")]
        [InlineData("2 3")]
        [InlineData("1+a")]
        [InlineData("1.2.3+1")]
        public void RejectsMalformedExpressions(string expression)
        {
            Assert.Throws<ArgumentException>(() => Evaluate(expression));
        }

        [Fact]
        public void DivisionByZeroIsAnError()
        {
            Assert.Throws<DivideByZeroException>(() => Evaluate("4/(2-2)"));
        }

        [Theory]
        [InlineData("(1+2)*3", "(1+2)*3")]
        [InlineData("1-(2-3)", "1-(2-3)")]
        [InlineData("(1*2)+3", "1*2+3")]
        public void RemakesTheExpressionWithNeededParentheses(string expression, string expected)
        {
            ExpParser parser = new ExpParser();
            Assert.Equal(expected, parser.ReMakeExpression(parser.ParseExpression(expression)));
        }
    }
}
