using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using MelveTor.Collections;

namespace System
{
    public static class EnumerableExtensions
    {

        #region DistinctBy
        /// <summary>
        /// Returns all distinct elements of the given source, where "distinctness"
        /// is determined via a projection and the default equality comparer for the projected type.
        /// </summary>
        /// <remarks>
        /// This operator uses deferred execution and streams the results, although
        /// a set of already-seen keys is retained. If a key is seen multiple times,
        /// only the first element with that key is returned.
        /// </remarks>
        /// <typeparam name="TSource">Type of the source sequence</typeparam>
        /// <typeparam name="TKey">Type of the projected element</typeparam>
        /// <param name="source">Source sequence</param>
        /// <param name="keySelector">Projection for determining "distinctness"</param>
        /// <returns>
        /// Sequence consisting of distinct elements from the source sequence,
        /// comparing them by the specified key projection.
        /// </returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // A null comparer makes the HashSet use the default equality comparer for TKey.
            return source.DistinctBy(keySelector, null);
        }

        /// <summary>
        /// Returns all distinct elements of the given source, where "distinctness"
        /// is determined via a projection and the specified comparer for the projected type.
        /// </summary>
        /// <remarks>
        /// This operator uses deferred execution and streams the results, although
        /// a set of already-seen keys is retained. If a key is seen multiple times,
        /// only the first element with that key is returned.
        /// </remarks>
        /// <typeparam name="TSource">Type of the source sequence</typeparam>
        /// <typeparam name="TKey">Type of the projected element</typeparam>
        /// <param name="source">Source sequence</param>
        /// <param name="keySelector">Projection for determining "distinctness"</param>
        /// <param name="comparer">The equality comparer to use to determine whether or not keys are equal.
        /// If null, the default equality comparer for TKey is used.</param>
        /// <returns>
        /// Sequence consisting of distinct elements from the source sequence,
        /// comparing them by the specified key projection.
        /// </returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (keySelector == null)
            {
                throw new ArgumentNullException("keySelector");
            }

            // Arguments are checked here, outside the iterator, so null arguments throw at the
            // call instead of on first enumeration.
            return source.DistinctByImpl(keySelector, comparer);
        }

        static IEnumerable<TSource> DistinctByImpl<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            // Add returns false for a key already seen, so only the first element per key is
            // yielded; a null key counts as a key too.
            var knownKeys = new HashSet<TKey>(comparer);
            foreach (var element in source)
            {
                if (knownKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
        #endregion

        #region MaxBy
        /// <summary>
        /// Returns the maximal element of the given sequence, based on
        /// the given projection.
        /// </summary>
        /// <remarks>
        /// If more than one element has the maximal projected value, the first
        /// one encountered will be returned. This overload uses the default comparer
        /// for the projected type. This operator uses immediate execution, but
        /// only buffers a single result (the current maximal element).
        /// </remarks>
        /// <typeparam name="TSource">Type of the source sequence</typeparam>
        /// <typeparam name="TKey">Type of the projected element</typeparam>
        /// <param name="source">Source sequence</param>
        /// <param name="selector">Selector to use to pick the results to compare</param>
        /// <returns>The maximal element, according to the projection.</returns>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            // Unlike Enumerable.Max, an empty sequence throws instead of returning a default.
            return source.MaxBy(selector, Comparer<TKey>.Default);
        }

        /// <summary>
        /// Returns the maximal element of the given sequence, based on
        /// the given projection and the specified comparer for projected values.
        /// </summary>
        /// <remarks>
        /// If more than one element has the maximal projected value, the first
        /// one encountered will be returned. This overload uses the default comparer
        /// for the projected type. This operator uses immediate execution, but
        /// only buffers a single result (the current maximal element).
        /// </remarks>
        /// <typeparam name="TSource">Type of the source sequence</typeparam>
        /// <typeparam name="TKey">Type of the projected element</typeparam>
        /// <param name="source">Source sequence</param>
        /// <param name="selector">Selector to use to pick the results to compare</param>
        /// <param name="comparer">Comparer to use to compare projected values</param>
        /// <returns>The maximal element, according to the projection.</returns>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector, IComparer<TKey> comparer)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            using (var sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence contains no elements");
                }
                var max = sourceIterator.Current;
                var maxKey = selector(max);
                // Strict greater-than keeps the earliest element when keys tie. Example: keys 3,
                // 5, 5 return the first element with key 5.
                while (sourceIterator.MoveNext())
                {
                    var candidate = sourceIterator.Current;
                    var candidateProjected = selector(candidate);
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }
                return max;
            }
        }
        #endregion

        #region MinBy
        /// <summary>
        /// Returns the minimal element of the given sequence, based on
        /// the given projection.
        /// </summary>
        /// <remarks>
        /// If more than one element has the minimal projected value, the first
        /// one encountered will be returned. This overload uses the default comparer
        /// for the projected type. This operator uses immediate execution, but
        /// only buffers a single result (the current minimal element).
        /// </remarks>
        /// <typeparam name="TSource">Type of the source sequence</typeparam>
        /// <typeparam name="TKey">Type of the projected element</typeparam>
        /// <param name="source">Source sequence</param>
        /// <param name="selector">Selector to use to pick the results to compare</param>
        /// <returns>The minimal element, according to the projection.</returns>
        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            // An empty sequence throws InvalidOperationException.
            return source.MinBy(selector, Comparer<TKey>.Default);
        }

        /// <summary>
        /// Returns the minimal element of the given sequence, based on
        /// the given projection and the specified comparer for projected values.
        /// </summary>
        /// <remarks>
        /// If more than one element has the minimal projected value, the first
        /// one encountered will be returned. This overload uses the default comparer
        /// for the projected type. This operator uses immediate execution, but
        /// only buffers a single result (the current minimal element).
        /// </remarks>
        /// <typeparam name="TSource">Type of the source sequence</typeparam>
        /// <typeparam name="TKey">Type of the projected element</typeparam>
        /// <param name="source">Source sequence</param>
        /// <param name="selector">Selector to use to pick the results to compare</param>
        /// <param name="comparer">Comparer to use to compare projected values</param>
        /// <returns>The minimal element, according to the projection.</returns>
        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector, IComparer<TKey> comparer)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            using (var sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence contains no elements");
                }
                var min = sourceIterator.Current;
                var minKey = selector(min);
                while (sourceIterator.MoveNext())
                {
                    var candidate = sourceIterator.Current;
                    var candidateProjected = selector(candidate);
                    // Strict less-than keeps the earliest element when keys tie.
                    if (comparer.Compare(candidateProjected, minKey) < 0)
                    {
                        min = candidate;
                        minKey = candidateProjected;
                    }
                }
                return min;
            }
        }
        #endregion

        /// <summary>
        /// Converts an <see cref="IEnumerable<TSource>"/> to an <see cref="SortableBindingList<TSource>"/>.
        /// </summary>
        /// <typeparam name="TSource">The type of element of <paramref name="source"/>.</typeparam>
        /// <param name="source">An <see cref="IEnumerable<TSource>"/> to convert to an <see cref="SortableBindingList<TSource>"/>.</param>
        /// <exception cref="System.ArgumentNullException">source</exception>
        public static SortableBindingList<TSource> ToSortableBindingList<TSource>(this IEnumerable<TSource> source)
        {
            if(source == null)
            {
                throw new ArgumentNullException("source");
            }

            // The source is enumerated once here; later source changes do not reach the list.
            return new SortableBindingList<TSource>(source.ToList());
        }

        #region SingleItemAsEnumerable

        /// <summary>
        /// Returns a new <see cref="System.Collections.Generic.IEnumerable<T>"/> containing a single value (itself).
        /// </summary>
        /// <typeparam name="T">The type the item and the returned <see cref="System.Collections.Generic.IEnumerable<T>"/> are.</typeparam>
        /// <param name="item">The item.</param>
        public static IEnumerable<T> SingleItemAsEnumerable<T>(this T item)
        {
            // Iterator method, so the item is only produced when the result is enumerated; a null
            // item yields one null.
            yield return item;
        }

        #endregion SingleItemAsEnumerable


        #region EnumerableExtensions

        /// <summary>
        /// Cache keyed by enum value, shared by all threads. The inner dictionaries are only filled
        /// inside the factory and then only read.
        /// </summary>
        private static readonly ConcurrentDictionary<Enum, Dictionary<Type, List<object>>> cachedEnumAttributes = new ConcurrentDictionary<Enum, Dictionary<Type, List<object>>>();

        /// <summary>Adds to a the dictionary the the value of the custom attribute's type.
        /// Recursively appends the base-types of the custom attribute.
        /// </summary>
        /// <param name="customAttributeDict">The object that holds the type/value pairs of the custom attributes.</param>
        /// <param name="customAttributeType">The type for which to search custom attributes.</param>
        /// <param name="customAttribute">The attributes of the associated type.</param>
        private static void AppendCustomAttribute(Dictionary<Type, List<object>> customAttributeDict, Type customAttributeType, object customAttribute)
        {
            if (!customAttributeDict.ContainsKey(customAttributeType))
            {
                customAttributeDict.Add(customAttributeType, new List<object>());
            }

            customAttributeDict[customAttributeType].Add(customAttribute);

            // Repeat recursively until base type is exhausted
            if (customAttributeType.BaseType != null && 
                customAttributeType.BaseType.IsSubclassOf(typeof(Attribute)))
            {
                AppendCustomAttribute(customAttributeDict, customAttributeType.BaseType, customAttribute);
            }
        }

        /// <summary>
        /// Gets a <see cref="IEnumerable<Attribute>" /> for the custom attributes of a generic type.
        /// </summary>
        /// <typeparam name="T">The type of custom attributes to retrieve.</typeparam>
        /// <param name="e">The enum whose attributes to search.</param>
        /// <returns>An <see cref="IEnumerable<Attribute>" /> of a given type; otherwise, <c>null</c> if not found.</returns>
        public static IEnumerable<T> GetAttributes<T>(this Enum e) where T : Attribute
        {
            // GetOrAdd may run the factory more than once under contention; one result is kept,
            // and the rest are discarded.
            var customAttributeDict = cachedEnumAttributes.GetOrAdd(e, key =>
            {
                var dict = new Dictionary<Type, List<object>>();
                // For a combined flags value or an undefined number, ToString gives no single
                // field name, so fi is null and an empty dictionary is cached.
                var fi = e.GetType().GetField(e.ToString());

                if (fi == null)
                {
                    return dict;
                }

                // Note:  Not using any inheritance (false argument)
                //        hence the custom attribute list contains no inherited attributes.
                var customAttributeArray = fi.GetCustomAttributes(false);

                foreach (var attribute in customAttributeArray)
                {
                    AppendCustomAttribute(dict, attribute.GetType(), attribute);
                }

                return dict;
            });

            List<object> customAttributeList;

            if (!customAttributeDict.TryGetValue(typeof(T), out customAttributeList))
            {
                // Callers must handle null here, not an empty sequence.
                return null;
            }

            return customAttributeList.Cast<T>();
        }

        /// <summary>
        /// Returns null when the enum value has no attribute of type T.
        /// </summary>
        public static T GetAttribute<T>(this Enum e) where T : Attribute
        {
            var attributes = e.GetAttributes<T>();

            if(attributes == null)
            {
                return null;
            }

            return attributes.FirstOrDefault();
        }

        /// <summary>
        /// Appends a bitwise flag to an enum.
        /// </summary>
        public static T AppendFlag<T>(this Enum e, T value)
        {
            // The enum's underlying type must be int, or the unboxing casts throw
            // InvalidCastException. T must be that enum type or int.
            return (T)(object)((int)(object)e | (int)(object)value);
        }

        /// <summary>
        /// Removes a bitwise flag from an enum.
        /// </summary>
        public static T RemoveFlag<T>(this Enum e, T value)
        {
            // Clears the bits of value; bits not already set stay clear.
            return (T)(object)((int)(object)e & ~(int)(object)value);
        }

        /// <summary>
        /// Yields each set bit from lowest to highest. Example: 5 gives 1 then 4. A negative value
        /// or zero yields nothing, because the loop only runs while flags is above zero.
        /// </summary>
        public static IEnumerable<T> GetIndividualFlags<T>(this Enum e)
        {
            var flags = (int)(object)e;
            var flag = 1;

            while (flags > 0)
            {
                if ((flags & 1) == 1)
                {
                    yield return (T)(object)flag;
                }

                flag <<= 1;
                flags >>= 1;
            }
        }

        /// <summary>
        /// Returns the associated enum's Description if defined. Otherwise, returns the ToString() value with space and special characters included when appropriate.
        /// </summary>
        public static string GetDescription(this Enum e)
        {
            // A missing attribute or an empty Description falls back to the spaced enum name.
            var description = e.GetAttribute<System.ComponentModel.DescriptionAttribute>();

            if (description != null && !string.IsNullOrEmpty(description.Description))
            {
                return description.Description;
            }
            else
            {
                return e.ToString().SpaceString();
            }
        }

        /// <summary>
        /// Determines whether this instance equals a specified value.
        /// </summary>
        public static bool IsAnyOf<T>(this Enum e, params T[] values)
        {
            // Compares the int values only, so value types must unbox as int; an empty values list
            // returns false.
            foreach (var value in values)
            {
                if ((int)(object)value == (int)(object)e)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether this instance DOES NOT equal a specified value.
        /// </summary>
        public static bool IsNotAnyOf<T>(this Enum e, params T[] values)
        {
            // An empty values list returns true.
            foreach (var value in values)
            {
                if ((int)(object)value == (int)(object)e)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region IEnumerableExtensions

        /// <summary>
        /// Returns the union with the items of a second delegate when performUnion is set; otherwise the first sequence.
        /// </summary>
        public static IEnumerable<TSource> UnionIf<TSource>(this IEnumerable<TSource> first,
                                                            bool performUnion,
                                                            Func<IEnumerable<TSource>> getSecondFunc)
        {
            if (!performUnion)
            {
                return first;
            }
            else
            {
                return first.Union(getSecondFunc());
            }
        }
        #endregion
    }
}
