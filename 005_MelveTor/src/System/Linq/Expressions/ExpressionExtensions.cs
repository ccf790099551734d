namespace System.Linq.Expressions
{
    using System.Linq;
    using MelveTor.Tools.Expressions;

    public static class ExpressionExtensions
    {
        /// <summary>
        /// The method "ToMemberExpression" was added to make life easier.  This extracts
        /// a member expression from a lambda body, and performs a f-loons of casting
        /// </summary>
        public static MemberExpression ToMemberExpression(this LambdaExpression expression)
        {
            // Provides a nice helper method to get the MemberExpression out of any lambda expression
            MemberExpression me;
            // A property of a value type is boxed in a Convert node when the lambda returns
            // object, so the member has to be unwrapped from the unary operand.
            switch (expression.Body.NodeType)
            {
                case ExpressionType.MemberAccess:
                    me = expression.Body as MemberExpression;
                    break;
                default:
                    var ue = expression.Body as UnaryExpression;
                    // Any other body shape yields null rather than throwing.
                    me = ue != null ? ue.Operand as MemberExpression : null;
                    break;
            }
            return me;
        }
        public static string MemberWithoutInstance(this LambdaExpression expression)
        {
            if (expression == null) return null;

            MemberExpression memberExpression = expression.ToMemberExpression();
            if (memberExpression == null) return null;

            // A member read straight off the parameter returns just its name.
            if (memberExpression.Expression.NodeType != ExpressionType.MemberAccess)
                return memberExpression.Member.Name;

            var me = (MemberExpression)memberExpression.Expression;
            // Walks the chain down to the root parameter; a chain that roots in something other
            // than a parameter fails the cast.
            while (me.Expression.NodeType == ExpressionType.MemberAccess)
                me = (MemberExpression)me.Expression;

            var parameterExpression = (ParameterExpression)me.Expression;
            // Strips the leading parameter name and dot from the printed path, so x => x.A.B gives
            // "A.B".
            return memberExpression.ToString().Substring(parameterExpression.Name.ToString().Length + 1);
        }


        public static Expression<Func<T, bool>> Or<T>(
            this Expression<Func<T, bool>> expression1,
            Expression<Func<T, bool>> expression2)
        {
            // expression2 is invoked with expression1's parameters, so both bodies share one
            // parameter. Some LINQ providers reject Invoke nodes until Expand is called.
            var invokedExpr = Expression.Invoke(expression2, expression1.Parameters.Cast<Expression>());

            return Expression.Lambda<Func<T, bool>>
                  (Expression.OrElse(expression1.Body, invokedExpr), expression1.Parameters);
        }
        public static Expression<Func<T, bool>> And<T>(
            this Expression<Func<T, bool>> expression1,
            Expression<Func<T, bool>> expression2)
        {
            var invokedExpr = Expression.Invoke(expression2, expression1.Parameters.Cast<Expression>());

            return Expression.Lambda<Func<T, bool>>
                  (Expression.AndAlso(expression1.Body, invokedExpr), expression1.Parameters);
        }

        /// <summary>
        /// This clones the expression and resolves invoke parameters. This allows Expressions to be composed and still be used by Linq-to-sql
        /// http://blogs.msdn.com/meek/archive/2008/05/02/linq-to-entities-combining-predicates.aspx
        /// </summary>
        public static Expression Expand(this Expression expression)
        {
            return LinqKit.ExtensionsCore.Expand(expression);
        }
    }
}
