using System;
using System.Collections.Generic;

namespace MelveTor.Tools
{
    /// <summary>
    /// Provides utility methods for the dotNET collections.
    /// </summary>
    public class CollectionTools
    {
        /// <summary>
        /// Gets the key at the specified index.
        /// </summary>
        /// <typeparam name="K">The type of key.</typeparam>
        /// <typeparam name="V">The type of value.</typeparam>
        /// <param name="sd">The <see cref="SortedDictionary"/> to evaluate.</param>
        /// <param name="index">The index to look for.</param>
        /// <returns>The key.</returns>
        public static K SortedDictionaryGetKeyAtIndex<K, V>(SortedDictionary<K, V> sd, int index)
        {
            // Positions follow the dictionary's key order, and walking to an index costs O(index).
            // Index 0 needs one MoveNext, and index 2 needs three in total.
            SortedDictionary<K, V>.KeyCollection kc = sd.Keys;
            var kenum = (IEnumerator<K>)kc.GetEnumerator();
            kenum.MoveNext();
            // An index at or past Count runs the enumerator off the end. Current is then left
            // undefined, typically default(K), and no exception is raised. A negative index
            // returns the first key.
            for (int i = 0; i < index; i++)
                kenum.MoveNext();

            return kenum.Current;
        }

        /// <summary>
        /// Gets the value at the specified index.
        /// </summary>
        /// <typeparam name="K">The type of key.</typeparam>
        /// <typeparam name="V">The type of value.</typeparam>
        /// <param name="sd">The <see cref="SortedDictionary"/> to evaluate.</param>
        /// <param name="index">The index to look for.</param>
        /// <returns>The value.</returns>
        public static V SortedDictionaryGetValueAtIndex<K, V>(SortedDictionary<K, V> sd, int index)
        {
            // Values come back in key order, not value order. The index refers to the position of
            // the value's key.
            SortedDictionary<K, V>.ValueCollection vc = sd.Values;
            var venum = (IEnumerator<V>)vc.GetEnumerator();
            venum.MoveNext();
            for (int i = 0; i < index; i++)
                venum.MoveNext();
            return venum.Current;
        }

        /// <summary>
        /// Gets the index of the value in the <see cref="SortedDictionary"/>.
        /// </summary>
        /// <typeparam name="K">The type of key.</typeparam>
        /// <typeparam name="V">The type of value.</typeparam>
        /// <param name="sd">The <see cref="SortedDictionary"/> to evaluate.</param>
        /// <param name="value">The sepcified value.</param>
        /// <returns>The index of the value.</returns>
        public static int SortedDictionaryGetIndexOfValue<K, V>(SortedDictionary<K, V> sd, V value)
        {
            int index = 0;
            SortedDictionary<K, V>.ValueCollection kvc = sd.Values;
            var venum = (IEnumerator<V>)kvc.GetEnumerator();
            venum.MoveNext();

            // Stops at the first equal value, so for duplicate values the lowest key position is
            // returned. The default equality comparer handles null values and an empty dictionary
            // for reference types.
            while ((index < sd.Values.Count) && (!EqualityComparer<V>.Default.Equals(venum.Current, value)))
            {
                venum.MoveNext();
                index++;
            }

            // After running past the end, Current no longer matches, so the three checks give -1
            // when nothing is found.
            if (venum.Current != null)
                if (venum.Current.Equals(value))
                    if (sd.ContainsValue(venum.Current))
                        return index;
            
            return -1;

        }

        /// <summary>
        /// Gets the index of the key in the <see cref="SortedDictionary"/>.
        /// </summary>
        /// <typeparam name="K">The type of key.</typeparam>
        /// <typeparam name="V">The type of value.</typeparam>
        /// <param name="sd">The <see cref="SortedDictionary"/> to evaluate.</param>
        /// <param name="key">The specified key.</param>
        /// <returns>The index of the key.</returns>
        public static int SortedDictionaryGetIndexOfKey<K, V>(SortedDictionary<K, V> sd, K key)
        {
            int index = 0;
            SortedDictionary<K, V>.KeyCollection kc = sd.Keys;
            var kenum = (IEnumerator<K>)kc.GetEnumerator();
            kenum.MoveNext();

            // Compares with Equals in enumeration order rather than using the comparer. The cost
            // is O(n) instead of a tree lookup.
            while ((index < sd.Keys.Count) && (!kenum.Current.Equals(key)))
            {
                kenum.MoveNext();
                index++;
            }

            if (kenum.Current != null)
                if (kenum.Current.Equals(key))
                    if (sd.ContainsKey(kenum.Current))
                        return index;
 
            return -1;
        }

        /// <summary>
        /// Determines if the <see cref="SortedDictionary"/> contains the specified key.
        /// </summary>
        /// <typeparam name="K">The type of key.</typeparam>
        /// <typeparam name="V">The type of value.</typeparam>
        /// <param name="sd">The <see cref="SortedDictionary"/> to evaluate.</param>
        /// <param name="key">The specified key.</param>
        /// <returns>True if the key exists.</returns>
        public static bool SortedDictionaryContainsKey<K, V>(SortedDictionary<K, V> sd, K key)
        {
            // A linear scan by position. It is equivalent to sd.ContainsKey only when Equals
            // agrees with the dictionary's comparer.
            return !(CollectionTools.SortedDictionaryGetIndexOfKey(sd, key) == -1);
        }

        /// <summary>
        /// Determines if the <see cref="SortedDictionary"/> contains the specified value.
        /// </summary>
        /// <typeparam name="K">The type of key.</typeparam>
        /// <typeparam name="V">The type of value.</typeparam>
        /// <param name="sd">The <see cref="SortedDictionary"/> to evaluate.</param>
        /// <param name="value">The specified value.</param>
        /// <returns>True if the value exists.</returns>
        public static bool SortedDictionaryContainsValue<K, V>(SortedDictionary<K, V> sd, V value)
        {
            return !(CollectionTools.SortedDictionaryGetIndexOfValue(sd, value) == -1);
        }
    }
}
