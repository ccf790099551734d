/*
 * Supplies factory methods that each build a new expression tool for one math function. Each tool
 * holds a display label, a help description and a code text that calls the Math method of the same
 * name. Parameters are marked with double-angle-bracket placeholders such as
 * <<numeric_expression>>, and the label and code text of a tool use the same placeholder names.
 * Nothing is cached or shared; every call returns a fresh ExpressionToolBase.
 */
namespace MelveTor.Tools.Expressions.ExpressionTools.Math
{
    /// <summary>
    /// Holds only static factories and carries no state of its own.
    /// </summary>
    public class MathExpressionTools
    {
        /// <summary>
        /// The constructor arguments follow the same order in every factory here: label text,
        /// description text, then code text.
        /// </summary>
        public static IExpressionTool Abs()
        {
            return new ExpressionToolBase("Abs( <<numeric_expression>> )", "Returns the absolute, positive value of a numeric expression", "Math.Abs( <<numeric_expression>>)");
        }

        /// <summary>
        /// The result is in radians; Math.Acos returns NaN rather than throwing for inputs outside
        /// -1 to 1, and Asin behaves the same way.
        /// </summary>
        public static IExpressionTool Acos()
        {
            return new ExpressionToolBase("Acos( <<numeric_expression>> )", "Returns the angle whose cosine is the specified numeric expression", "Math.Acos( <<numeric_expression>>)");
        }

        public static IExpressionTool Asin()
        {
            return new ExpressionToolBase("Asin( <<numeric_expression>> )", "Returns the angle whose sine is the specified numeric expression", "Math.Asin( <<numeric_expression>>)");
        }

        public static IExpressionTool Atan()
        {
            return new ExpressionToolBase("Atan( <<numeric_expression>> )", "Returns the angle whose tangent is the specified numeric expression", "Math.Atan( <<numeric_expression>>)");
        }

        /// <summary>
        /// The placeholders are numbered 1 and 2 to keep the operands apart, in the same order in
        /// both texts. This matches Math.Atan2(y, x), where the first argument is y.
        /// </summary>
        public static IExpressionTool Atan2()
        {
            return new ExpressionToolBase("Atan2( <<numeric_expression1>>, <<numeric_expression2>> )", "Returns the angle whose tangent is the quotient of two specified numeric expressions", "Math.Atan2( <<numeric_expression1>>, <<numeric_expression2>>)");
        }

        /// <summary>
        /// Rounds toward positive infinity: Ceiling(2.1) is 3 and Ceiling(-2.1) is -2.
        /// </summary>
        public static IExpressionTool Ceiling()
        {
            return new ExpressionToolBase("Ceiling( <<numeric_expression>> )", "Returns the smallest integer value that is greater than or equal to the specified numeric expression", "Math.Ceiling( <<numeric_expression>>)");
        }

        /// <summary>
        /// The argument is in radians, as it is for Sin and Tan.
        /// </summary>
        public static IExpressionTool Cos()
        {
            return new ExpressionToolBase("Cos( <<numeric_expression>> )", "Returns the cosine of the specified numeric expression", "Math.Cos( <<numeric_expression>>)");
        }

        public static IExpressionTool Cosh()
        {
            return new ExpressionToolBase("Cosh( <<numeric_expression>> )", "Returns the hyperoblic cosine of the specified numeric expression", "Math.Cosh( <<numeric_expression>>)");
        }

        /// <summary>
        /// Exp(1) gives e, about 2.71828.
        /// </summary>
        public static IExpressionTool Exp()
        {
            return new ExpressionToolBase("Exp( <<numeric_expression>> )", "Returns the constant 'e' raised to the power of the specified numeric expression", "Math.Exp( <<numeric_expression>>)");
        }

        /// <summary>
        /// Rounds toward negative infinity: Floor(-2.1) is -3, where Truncate gives -2.
        /// </summary>
        public static IExpressionTool Floor()
        {
            return new ExpressionToolBase("Floor( <<numeric_expression>> )", "Returns the largest integery value that is less than or equal to the specified numeric expression", "Math.Floor( <<numeric_expression>>)");
        }

        /// <summary>
        /// Exposed as NaturalLog but labelled Log with one argument, so it shares the label's Log
        /// prefix with the two-argument tool below. Math.Log with one argument uses base e, so
        /// Log(e) gives 1.
        /// </summary>
        public static IExpressionTool NaturalLog()
        {
            return new ExpressionToolBase("Log( <<numeric_expression>> )", "Returns the natural (base e) logarithm of the specified numeric expression", "Math.Log( <<numeric_expression>>)");
        }

        /// <summary>
        /// Differs from the natural-log tool only by the extra &lt;&lt;base&gt;&gt; placeholder;
        /// Log(8, 2) gives 3.
        /// </summary>
        public static IExpressionTool Log()
        {
            return new ExpressionToolBase("Log( <<numeric_expression>>, <<base>> )", "Returnst the logarithm of a specified numeric expression and the specified base", "Math.Log( <<numeric_expression>>, <<base>> )");
        }

        /// <summary>
        /// Log10(1000) gives 3.
        /// </summary>
        public static IExpressionTool Log10()
        {
            return new ExpressionToolBase("Log10( <<numeric_expression>> )", "Returns the base 10 logarithm of a specified numeric expression", "Math.Log10( <<numeric_expression>>)");
        }

        /// <summary>
        /// Max(3, 7) yields 7, and Min with the same operands yields 3.
        /// </summary>
        public static IExpressionTool Max()
        {
            return new ExpressionToolBase("Max( <<numeric_expression1>>, <<numeric_expression2>> )", "Returns the larger of two numeric expressions", "Math.Max( <<numeric_expression1>>, <<numeric_expression2>> )");
        }

        public static IExpressionTool Min()
        {
            return new ExpressionToolBase("Min( <<numeric_expression1>>, <<numeric_expression2>> )", "Returns the smaller of two numeric expressions", "Math.Min( <<numeric_expression1>>, <<numeric_expression2>> )");
        }

        /// <summary>
        /// &lt;&lt;power&gt;&gt; is the exponent, so Pow(2, 10) yields 1024.
        /// </summary>
        public static IExpressionTool Pow()
        {
            return new ExpressionToolBase("Pow( <<numeric_expression>>, <<power>> )", "Returns returns the result of the specified numeric expression raised to the specified power", "Math.Pow( <<numeric_expression>>, <<power>>)");
        }

        /// <summary>
        /// &lt;&lt;digits&gt;&gt; is the number of fractional digits kept; Round(3.14159, 2) yields
        /// 3.14.
        /// </summary>
        public static IExpressionTool Round()
        {
            return new ExpressionToolBase("Round( <<numeric_expression>>, <<digits>> )", "Rounds the specified numeric expression to the specified number of digits", "Math.Round( <<numeric_expression>>, <<digits>>)");
        }

        /// <summary>
        /// Math.Sign yields -1, 0 or 1; for example, Sign(-4.2) is -1.
        /// </summary>
        public static IExpressionTool Sign()
        {
            return new ExpressionToolBase("Sign( <<numeric_expression>> )", "Returns a value indicating the sign of the specified numeric expression", "Math.Sign( <<numeric_expression>>)");
        }

        public static IExpressionTool Sin()
        {
            return new ExpressionToolBase("Sin( <<numeric_expression>> )", "Returns the sine of the specified numeric expression", "Math.Sin( <<numeric_expression>>)");
        }

        public static IExpressionTool Sinh()
        {
            return new ExpressionToolBase("Sinh( <<numeric_expression>> )", "Returns the hyperbolic sine of the specified numeric expression", "Math.Sinh( <<numeric_expression>>)");
        }

        /// <summary>
        /// Math.Sqrt returns NaN for a negative argument rather than throwing.
        /// </summary>
        public static IExpressionTool Sqrt()
        {
            return new ExpressionToolBase("Sqrt( <<numeric_expression>> )", "Returns the square root of the specified numeric expression", "Math.Sqrt( <<numeric_expression>>)");
        }

        public static IExpressionTool Tan()
        {
            return new ExpressionToolBase("Tan( <<numeric_expression>> )", "Returns the tangent of the specified numeric expression", "Math.Tan( <<numeric_expression>>)");
        }

        public static IExpressionTool Tanh()
        {
            return new ExpressionToolBase("Tanh( <<numeric_expression>> )", "Returns the hyperbolic tangent of the specified numeric expression", "Math.Tanh( <<numeric_expression>>)");
        }

        /// <summary>
        /// Drops the fraction toward zero: Truncate(-2.7) is -2, whereas Floor gives -3.
        /// </summary>
        public static IExpressionTool Truncate()
        {
            return new ExpressionToolBase("Truncate( <<numeric_expression>> )", "Returns the integer part of the specified numeric expression", "Math.Truncate( <<numeric_expression>>)");
        }
    }
}
