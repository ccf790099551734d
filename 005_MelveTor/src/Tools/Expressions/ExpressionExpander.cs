using System.Linq.Expressions;

namespace MelveTor.Tools.Expressions
{
    /// <summary>
    /// Inlines the invocations of composed predicates (as And/Or build them) so that a query
    /// provider can translate the expression; the expansion itself is LinqKit's.
    /// </summary>
    public class ExpressionExpander : ExpressionVisitor
    {
        public override Expression Visit(Expression node)
        {
            return node == null ? null : LinqKit.ExtensionsCore.Expand(node);
        }
    }
}
