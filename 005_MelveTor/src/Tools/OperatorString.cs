/*
 * Provides the four ordering comparison operators as named string constants.
 */
namespace MelveTor.Tools
{
    public class OperatorString
    {
        public const string GreaterThan = ">";
        public const string GreaterThanOrEqualTo = ">=";
        public const string LessThan = "<";
        public const string LessThanOrEqualTo = "<=";
    }
}
