namespace LanbeLia.Tools.ExpressionParser
{
    /// <summary>
    /// Kinds of token seen by the expression parser.
    /// </summary>
    public enum Token
    {
        Literal,    // The word might be a literal
        Symbol,     // It is a symbol
        Operator,   // It is an operator
        InValid,    // The word is not valid
        Eof         // End of a expression
    }
}
