using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MelveTor.Collections
{
    /// <summary>
    /// A list that reports each item added or removed, and every change, through the handlers of
    /// Delegates.cs.
    /// </summary>
    public class EventList<T> : Collection<T>
    {
        public event ListAddEventHandler<T> ItemAdded;
        public event ListRemoveEventHandler<T> ItemRemoved;
        public event ListChangedEventHandler<T> ListChanged;

        public EventList()
        {
        }

        /// <summary>
        /// The items are copied, so later changes to the source do not show here.
        /// </summary>
        public EventList(IEnumerable<T> items) : base(new List<T>(items))
        {
        }

        public T[] ToArray()
        {
            T[] items = new T[Count];
            CopyTo(items, 0);
            return items;
        }

        protected override void InsertItem(int index, T item)
        {
            // Handlers run after the change, so they see the new contents.
            base.InsertItem(index, item);
            ItemAdded?.Invoke(item, index);
            ListChanged?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            // A replacement is reported as a removal of the old item, then an add of the new one
            // at the same index, with a single ListChanged.
            T old = this[index];
            base.SetItem(index, item);
            ItemRemoved?.Invoke(old);
            ItemAdded?.Invoke(item, index);
            ListChanged?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            ItemRemoved?.Invoke(item);
            ListChanged?.Invoke();
        }

        protected override void ClearItems()
        {
            // A snapshot is taken before clearing so each former item can be reported. ListChanged
            // is raised once, even when the list was already empty.
            List<T> items = new List<T>(this);
            base.ClearItems();
            foreach (T item in items)
            {
                ItemRemoved?.Invoke(item);
            }
            ListChanged?.Invoke();
        }
    }
}
