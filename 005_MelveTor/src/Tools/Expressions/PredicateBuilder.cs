using System;
using System.Linq.Expressions;

namespace MelveTor.Tools.Expressions
{
    /// <summary>
    /// Builds filter predicates over a member named by its (dotted) path, as the web grids' filter
    /// descriptors ask for them. The value is converted to the member's type first; the text
    /// operators ignore case, as the SQL LIKE of the same filters does.
    /// </summary>
    public static class PredicateBuilder
    {
        /// <summary>
        /// A filter that matches every row, used as the seed that further predicates are And-ed
        /// onto.
        /// </summary>
        public static Expression<Func<T, bool>> True<T>()
        {
            return LinqKit.PredicateBuilder.True<T>();
        }

        public static Expression<Func<T, bool>> Contains<T>(string member, string value)
        {
            // IndexOf with OrdinalIgnoreCase returns the first position, or -1 when there is no
            // match, so ">= 0" means found: "Main Street" searched for "STREET" gives 5. An empty
            // or null value gives 0, so it matches every member that has a value.
            return Text<T>(member, value, "IndexOf", (call) => Expression.GreaterThanOrEqual(call, Expression.Constant(0)));
        }

        public static Expression<Func<T, bool>> StartsWith<T>(string member, string value)
        {
            return Text<T>(member, value, "StartsWith", (call) => call);
        }

        public static Expression<Func<T, bool>> EndsWith<T>(string member, string value)
        {
            return Text<T>(member, value, "EndsWith", (call) => call);
        }

        public static Expression<Func<T, bool>> Equals<T>(string member, object value)
        {
            return Compare<T>(member, value, Expression.Equal);
        }

        public static Expression<Func<T, bool>> NotEquals<T>(string member, object value)
        {
            return Compare<T>(member, value, Expression.NotEqual);
        }

        public static Expression<Func<T, bool>> GreaterThan<T>(string member, object value)
        {
            return Compare<T>(member, value, Expression.GreaterThan);
        }

        public static Expression<Func<T, bool>> GreaterThanOrEqual<T>(string member, object value)
        {
            return Compare<T>(member, value, Expression.GreaterThanOrEqual);
        }

        public static Expression<Func<T, bool>> LessThan<T>(string member, object value)
        {
            return Compare<T>(member, value, Expression.LessThan);
        }

        public static Expression<Func<T, bool>> LessThanOrEqual<T>(string member, object value)
        {
            return Compare<T>(member, value, Expression.LessThanOrEqual);
        }

        /// <summary>
        /// Shared by the three text filters. The method argument names a string method taking
        /// (string, StringComparison), and test turns that method's result into the condition.
        /// </summary>
        private static Expression<Func<T, bool>> Text<T>(string member, string value, string method, Func<Expression, Expression> test)
        {
            var parameter = Expression.Parameter(typeof(T), "x");
            Expression body = MemberPath(parameter, member);
            if (body.Type != typeof(string))
            {
                // A non-string member is compared by its ToString text, so the number 42 matches
                // StartsWith "4".
                body = Expression.Call(Expression.Convert(body, typeof(object)), typeof(object).GetMethod("ToString"));
            }

            var call = Expression.Call(body, typeof(string).GetMethod(method, new[] { typeof(string), typeof(StringComparison) }),
                                       Expression.Constant(value ?? string.Empty), Expression.Constant(StringComparison.OrdinalIgnoreCase));
            // A member without a value matches no text filter.
            var hasValue = body.Type.IsValueType && Nullable.GetUnderlyingType(body.Type) == null
                               ? (Expression)Expression.Constant(true)
                               : Expression.NotEqual(body, Expression.Constant(null, body.Type));
            // AndAlso evaluates the null test first, so the string method is not called on a null
            // member.
            return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(hasValue, test(call)), parameter);
        }

        private static Expression<Func<T, bool>> Compare<T>(string member, object value, Func<Expression, Expression, BinaryExpression> compare)
        {
            var parameter = Expression.Parameter(typeof(T), "x");
            var left = MemberPath(parameter, member);
            // The constant is typed as the member, Nullable included, so both operands have the
            // same type. A null value for a non-nullable member throws here.
            Expression right = Expression.Constant(ConvertValue(value, left.Type), left.Type);
            // Equal and NotEqual are recognised by delegate equality with these method groups. Any
            // other delegate given for a string member goes through CompareOrdinal.
            if (left.Type == typeof(string) && compare != Expression.Equal && compare != Expression.NotEqual)
            {
                // Text has no order operators: compare string.CompareOrdinal(member, value) with 0.
                left = Expression.Call(typeof(string).GetMethod("CompareOrdinal", new[] { typeof(string), typeof(string) }), left, right);
                right = Expression.Constant(0);
            }

            return Expression.Lambda<Func<T, bool>>(compare(left, right), parameter);
        }

        private static Expression MemberPath(Expression instance, string member)
        {
            // "Address.City" becomes x.Address.City. An empty segment, as in "Address..City",
            // throws.
            foreach (var name in member.Split('.'))
            {
                instance = Expression.PropertyOrField(instance, name);
            }

            return instance;
        }

        private static object ConvertValue(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value))
            {
                // Null passes through for nullable members. A value already of the member's type
                // needs no conversion.
                return value;
            }

            if (target.IsEnum)
            {
                // Text is parsed ignoring case, so "active" gives Active. Numbers are mapped to
                // the enum by value.
                return value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
            }

            if (target == typeof(Guid))
            {
                // Convert.ChangeType has no conversion to Guid, so the Guid is parsed from the
                // value's text.
                return Guid.Parse(value.ToString());
            }

            // Invariant culture, so "1.5" reads as one and a half whatever the server's culture.
            return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
