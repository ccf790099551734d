/*
 * Turns lambda expressions into property names, types or column names, and builds a
 * property-access lambda from a name. GetPropertyType treats the name as a dotted path and walks
 * the properties from T. GetColumnName strips a trailing Column suffix.
 */
using System;
using System.Linq.Expressions;
using System.Text;

namespace MelveTor.Tools
{
   public static class ExpressionTools
   {
      public static string GetPropertyName<T, TValue>(Expression<Func<T, TValue>> expression)
      {
         return expression.MemberWithoutInstance();
      }

      public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
      {
         return expression.MemberWithoutInstance();
      }

      public static Type GetPropertyType<T>(Expression<Func<T, object>> expression)
      {
         Type type = typeof(T);
         // For c => c.Address.City each segment is looked up on the previous property's type and
         // the type of City comes back; a segment that is not a public property makes GetProperty
         // return null, so the next line throws.
         string[] propertyName = ExpressionTools.GetPropertyName<T>(expression).Split('.');
         System.Reflection.PropertyInfo pInfo = null;
         for (int i = 0; i < propertyName.Length; i++)
         {
            pInfo = type.GetProperty(propertyName[i]);
            type = pInfo.PropertyType;

         }
         return pInfo.PropertyType;
      }

      public static Expression<Func<T, object>> BuildColumnExpression<T>(string columnName)
      {
         Type type = typeof(T);

         // This is what is essentially equal to the "c" in "c => c.FirstName"
         var parameter = Expression.Parameter(type, "c");

         // build the "c." part (we need the access to the columnName)
         var property = type.GetProperty(columnName);

         // columnName must exactly match a public property of T, otherwise property is null and
         // this call throws.
         var propertyAccess = Expression.Property(parameter, property);

         Expression propertyAccessExpression = propertyAccess;   // c.FirstName

         // handle value types
         if (property.PropertyType.IsValueType)
            propertyAccessExpression = Expression.Convert(propertyAccessExpression, typeof(object));   // box ints and other value types

         // combine the "c => " with "c.FirstName"
         return Expression.Lambda<Func<T, object>>(propertyAccessExpression, parameter);
      }

      public static string GetColumnName<T>(Expression<Func<T, object>> expression)
      {            
         string propertyName = GetPropertyName<T>(expression);
         // FirstNameColumn becomes FirstName, and a name of just Column becomes an empty string.
         if (!propertyName.EndsWith("Column"))
         {
            return propertyName;
         }
         else
         {
            return propertyName.Substring(0, propertyName.Length - "Column".Length);
         }
      }
   }
}
