/*
 * Adds sorting and property search to BindingList<T> so data-bound controls can sort by a column.
 * Sorting asks the converter delegate for a List<T> backing the items, sorts it in place with a
 * reflection-based PropertyComparer, then raises a Reset so bound views reload. The last property
 * and direction are remembered, and the public Sort overloads feed them back into ApplySortCore.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;

namespace MelveTor.Collections
{
    /// <summary>Provide a light weight bindable wrapper for a Collection that
    /// does not implement standard sorting capabilities.  This is a common 
    /// attribute that can be used in ComponentModel data binding.</summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// Must return the very List&lt;T&gt; that the base wraps, because sorting a copy would
        /// leave the visible order unchanged.
        /// </summary>
        internal delegate List<T> ConvertToList(IList<T> items);

        readonly ConvertToList converter;
        bool isSortedValue;
        ListSortDirection sortDirectionValue;

        [NonSerialized]
        PropertyDescriptor sortPropertyValue;

        internal SortableBindingList(IList<T> list, ConvertToList converter)
            : base(list)
        {
            this.converter = converter;
        }

        /// <summary>
        /// The closure hands back the same list given to the base constructor, so sorting it
        /// reorders Items directly.
        /// </summary>
        public SortableBindingList(List<T> list)
            : this(list, delegate(IList<T> items) 
            {
                return list;
            }) 
        {
        }

        public SortableBindingList() 
            : this(new List<T>())
        {
        }

        protected override bool IsSortedCore
        {
            get { return isSortedValue; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirectionValue; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortPropertyValue; }
        }

        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override void ApplySortCore(PropertyDescriptor property,
            ListSortDirection direction)
        {
            // Cleared first and set only after a successful sort. A null list or property
            // therefore leaves IsSorted false while still recording the requested property and
            // direction.
            isSortedValue = false;
            sortPropertyValue = property;
            sortDirectionValue = direction;

            List<T> itemsList = converter(this.Items);

            if (itemsList != null && property != null)
            {
                itemsList.Sort(new PropertyComparer<T>(property, direction));
                isSortedValue = true;
                this.OnListChanged(new ListChangedEventArgs(
                    ListChangedType.Reset, -1));
            }
        }

        class PropertyComparer<PropType> : IComparer<PropType>
        {
            readonly PropertyInfo propertyInfo;
            readonly ListSortDirection sortDirection;

            public PropertyComparer(MemberDescriptor property, ListSortDirection direction)
            {
                // Looked up by name on PropType through reflection, not read through the
                // descriptor itself.
                this.propertyInfo = typeof(PropType).GetProperty(property.Name);
                this.sortDirection = direction;
            }

            public int Compare(PropType obj1, PropType obj2)
            {
                int result = Compare(TryGetValue(propertyInfo, obj1),
                    TryGetValue(propertyInfo, obj2));

                // Descending flips the sign, so an ascending result of -1 becomes 1.
                return result * (sortDirection == ListSortDirection.Ascending ? 1 : -1);
            }

            private object TryGetValue(PropertyInfo propertyInfo, object obj)
            {
                try
                {
                    return propertyInfo.GetValue(obj, null);
                }
                catch (TargetInvocationException)
                {   // Target invocation exception thrown in a thread...ignore
                    // A getter that throws makes the value count as null, so that item sorts the
                    // way a null would.
                    return null;
                }
            }

            private int Compare(object obj1, object obj2)
            {
                // A non-null IComparable left value decides alone through CompareTo. The null
                // checks below run only when it is null or not comparable.
                IComparable comp = obj1 as IComparable;

                if (comp != null)
                    return comp.CompareTo(obj2);

                // Nulls sort first when ascending, so null versus 5 gives -1. Unequal values that
                // are not comparable fall back to comparing their ToString text.
                if (obj1 == null && obj2 == null)
                    return 0;
                else if (obj1 == null)
                    return -1;
                else if (obj2 == null)
                    return 1;
                else if (obj1.Equals(obj2))
                    return 0;
                else
                    return obj1.ToString().CompareTo(obj2.ToString());
            }
        }

        /// <summary>Return the first index on the list for a particular property
        /// name/value.</summary>
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            // A null key always yields -1, so nulls cannot be searched for. Otherwise a linear
            // scan returns the first item whose property value Equals the key.
            if (key != null)
            {
                PropertyInfo propInfo = typeof(T).GetProperty(prop.Name);

                for (int i = 0; i < this.Count; i++)
                {
                    object value = propInfo.GetValue(this.Items[i], null);
                    if (value != null && value.Equals(key))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        protected override void RemoveSortCore()
        {
            // Only forgets the sort. Items keep their current order, and the direction stays for
            // the next Sort call.
            sortPropertyValue = null;
            isSortedValue = false;
        }

        private PropertyDescriptor FindPropertyDescriptor(string property)
        {
            PropertyDescriptorCollection cols =
                TypeDescriptor.GetProperties(typeof(T));
            PropertyDescriptor prop = null;

            if (cols != null)
                prop = cols.Find(property, true);

            return prop;
        }

        #region Convenience Methods (Not Required By BindingList<T>)
        /// <summary>Find an index based on the property name and the key.</summary>
        /// <param name="property">The name of the property that will be associated
        /// with the list locator.</param>
        /// <param name="key">This is the key value we are searching for.</param>
        public int Find(string property, object key)
        {
            PropertyDescriptorCollection properties = 
                TypeDescriptor.GetProperties(typeof(T));

            PropertyDescriptor prop = properties.Find(property, true);

            // Unknown property names return -1 instead of throwing.
            if (prop == null)
                return -1;

            return this.FindCore(prop, key);
        }

        public void RemoveSort() 
        {
            this.RemoveSortCore();
        }

        public void Sort()
        {
            // Re-applies the remembered sort, for example after items change. With no property
            // set, nothing is sorted.
            this.ApplySortCore(this.sortPropertyValue, this.sortDirectionValue);
        }

        public void Sort(string property)
        {
            // Keeps the previous direction, which is Ascending if none was ever set, since that is
            // the enum's default value.
            this.sortPropertyValue = FindPropertyDescriptor(property);
            this.ApplySortCore(this.sortPropertyValue, this.sortDirectionValue);
        }

        public void Sort(string property, ListSortDirection direction)
        {
            this.sortPropertyValue = FindPropertyDescriptor(property);
            this.sortDirectionValue = direction;
            this.ApplySortCore(this.sortPropertyValue, this.sortDirectionValue);
        }
        #endregion
    }
}
