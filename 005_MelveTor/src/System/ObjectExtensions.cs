using System.Globalization;

namespace System
{
    /// <summary>
    /// Conversions and type tests on any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Converts a value (often a DataRow cell) to T. Null and DBNull give the default of T, and an
        /// empty string for string; a blank string gives the default of a value type.
        /// </summary>
        public static T ToType<T>(this object value)
        {
            object result = value.ToType(typeof(T));
            return result == null ? default(T) : (T)result;
        }

        /// <summary>
        /// Converts a value to the given type: enums from their name or number, nullable types to
        /// null when the value is empty, bool from 0/1 and Y/N text, the rest through Convert.
        /// </summary>
        public static object ToType(this object value, Type type)
        {
            if (type == null || type == typeof(object))
            {
                return value;
            }
            Type underlying = Nullable.GetUnderlyingType(type);
            bool isEmpty = value == null || Convert.IsDBNull(value) || (value is string && !type.IsInstanceOfType(value) && ((string)value).Trim().Length == 0);
            if (isEmpty)
            {
                if (type == typeof(string))
                {
                    return string.Empty;
                }
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            Type target = underlying ?? type;
            if (target == typeof(string))
            {
                return value.ToString();
            }
            if (target.IsEnum)
            {
                string text = value as string;
                if (text != null)
                {
                    return Enum.Parse(target, text.Trim(), true);
                }
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.CurrentCulture));
            }
            if (target == typeof(bool) && value is string)
            {
                string text = ((string)value).Trim().ToUpperInvariant();
                switch (text)
                {
                    case "1": case "Y": case "YES": case "T": case "TRUE": case "-1":
                        return true;
                    case "0": case "N": case "NO": case "F": case "FALSE":
                        return false;
                }
            }
            if (target == typeof(Guid))
            {
                return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            }
            if (target == typeof(TimeSpan))
            {
                return TimeSpan.Parse(value.ToString(), CultureInfo.CurrentCulture);
            }
            if (value is Enum)
            {
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.CurrentCulture);
            }
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        public static string GetString(this object value)
        {
            return MelveTor.Tools.StringTools.GetString(value);
        }

        public static bool AreEqual(this object first, object second)
        {
            return MelveTor.Tools.DataTools.AreEqual(first, second);
        }

        public static string MaxStringLength(this string str, int length)
        {
            return MelveTor.Tools.StringTools.MaxStringLength(str, length);
        }

        public static string MakeSingular(this string noun)
        {
            return MelveTor.Tools.StringTools.MakeSingular(noun);
        }

        public static string MakePlural(this string noun)
        {
            return MelveTor.Tools.StringTools.MakePlural(noun);
        }

        public static bool IsNull(this object value)
        {
            return value == null || Convert.IsDBNull(value);
        }

        /// <summary>
        /// True when value equals one of values.
        /// </summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return Array.IndexOf(values, value) >= 0;
        }

        /// <summary>
        /// Runs action only when obj is a T.
        /// </summary>
        public static void InvokeIfType<T>(this object obj, Action<T> action)
        {
            if (obj is T)
            {
                action((T)obj);
            }
        }

        /// <summary>
        /// Returns func(obj) when obj is a T, otherwise the default of TResult.
        /// </summary>
        public static TResult InvokeIfType<T, TResult>(this object obj, Func<T, TResult> func)
        {
            return obj.InvokeIfType(func, default(TResult));
        }

        public static TResult InvokeIfType<T, TResult>(this object obj, Func<T, TResult> func, TResult defaultValue)
        {
            return obj is T ? func((T)obj) : defaultValue;
        }

        /// <summary>
        /// Returns func(obj) when obj is not null (see IsNull), otherwise defaultValue.
        /// </summary>
        public static TResult InvokeIfNotNull<T, TResult>(this T obj, Func<T, TResult> func, TResult defaultValue)
        {
            return obj.IsNull() ? defaultValue : func(obj);
        }
    }
}
