namespace System.ComponentModel
{
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    public static class INotifyPropertyChangedExtensions
    {
        public static void NotifyPropertyChanged(this INotifyPropertyChanged originalObject,
                                                 Expression<Func<object>> expression)
        {
            // Cheap trick here... SomeDataObject.OnPropertyChanged is a protected method
            // and thus is not visible to the rest of the world... It can grab the name if
            // it wants to, but it the signature cannot change without breaking everything.
            // So how does it find the right method to call?

            // First, we find the type of the object
            var inheritorType = originalObject.GetType();

            // Next, we look for a public OnPropertyChanged
            MethodInfo methodToCall = inheritorType.GetMethod("OnPropertyChanged");

            // As long as nothing is found, and we don't run to the root object...
            for (; methodToCall == null && inheritorType != typeof(object); )
            {
                // Now we search with instance, NonPublic (protected/private), then move to the base type
                methodToCall = inheritorType.GetMethod("OnPropertyChanged",
                                                       BindingFlags.Instance | BindingFlags.NonPublic);
                // The non-public search runs on each base type in turn, because GetMethod with
                // NonPublic does not return private members of base types.
                inheritorType = inheritorType.BaseType;
            }


            // If we didn't find anything, just exit the method and continue business as usual
            if (methodToCall == null) return;

            var parameters = methodToCall.GetParameters();
            // Overloads are not resolved here; only a method with exactly one parameter is called.
            if (parameters == null || parameters.Length != 1) return;
                       
            // This returns the property name with all the nexted subproperties in there
            var propertyName = originalObject.GetPropertyName(expression);


            var theParameter = parameters.First();

            // A parameter of any other type is quietly skipped, and no notice is raised.
            if (theParameter.ParameterType == typeof(string))
                methodToCall.Invoke(originalObject, new object[] {propertyName});
            else if (theParameter.ParameterType == typeof(PropertyChangedEventArgs))
                methodToCall.Invoke(originalObject, new object[] {new PropertyChangedEventArgs(propertyName)});
        }
            /// <summary>
        /// The property path that the expression reads, nested properties joined with dots, for
        /// example () => Address.City gives "Address.City".
        /// </summary>
        public static string GetPropertyName(this INotifyPropertyChanged originalObject, Expression<Func<object>> expression)
        {
            Expression body = expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body;
            var names = new System.Collections.Generic.List<string>();
            for (var member = body as MemberExpression; member != null; member = member.Expression as MemberExpression)
            {
                if (member.Expression is ConstantExpression && !(member.Member is PropertyInfo))
                {
                    break;
                }
                names.Insert(0, member.Member.Name);
            }
            return string.Join(".", names.ToArray());
        }
    }
}
