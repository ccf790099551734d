/*
 * Small option sets for column alignment, join kinds, padding side and five ways to compare
 * versions, from an exact match to ordered comparisons.
 */
namespace MelveTor.Tools
{
    public enum ColumnAlignment
    {
        Default,
        Left,
        Right
    }

    public enum JoinType
    {
        LeftJoin,
        RightJoin,
        InnerJoin,
        OuterJoin
    }

    public enum PadType
    {
        Left,
        Right
    }

    public enum VersionCheckingMethod
    {
        ExactVersion,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanorEqual
    }
}
