using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Telsavel.Objects.Threading
{
    /// <summary>
    /// Holds a read lock for the life of the object.
    /// </summary>
    public class ReadLock : BaseLock
    {
        public ReadLock(ReaderWriterLockSlim locks) : base(locks) { _Locks.EnterReadLock(); }

        public override void Dispose() { _Locks.ExitReadLock(); }
    }

    /// <summary>
    /// Holds a write lock for the life of the object.
    /// </summary>
    public class WriteLock : BaseLock
    {
        public WriteLock(ReaderWriterLockSlim locks) : base(locks) { _Locks.EnterWriteLock(); }

        public override void Dispose() { _Locks.ExitWriteLock(); }
    }

    /// <summary>
    /// A dictionary guarded by a reader/writer lock. Keys and Values return copies, so callers may
    /// change the dictionary while they enumerate them.
    /// </summary>
    public class ThreadSafeDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _Dictionary = new Dictionary<TKey, TValue>();
        private readonly ReaderWriterLockSlim _Locks = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public TValue this[TKey key]
        {
            get { using (new ReadLock(_Locks)) return _Dictionary[key]; }
            set { using (new WriteLock(_Locks)) _Dictionary[key] = value; }
        }

        public int Count { get { using (new ReadLock(_Locks)) return _Dictionary.Count; } }

        public List<TKey> Keys { get { using (new ReadLock(_Locks)) return _Dictionary.Keys.ToList(); } }

        public List<TValue> Values { get { using (new ReadLock(_Locks)) return _Dictionary.Values.ToList(); } }

        public void Add(TKey key, TValue value) { using (new WriteLock(_Locks)) _Dictionary.Add(key, value); }

        public bool ContainsKey(TKey key) { using (new ReadLock(_Locks)) return _Dictionary.ContainsKey(key); }

        public bool TryGetValue(TKey key, out TValue value) { using (new ReadLock(_Locks)) return _Dictionary.TryGetValue(key, out value); }

        public bool Remove(TKey key) { using (new WriteLock(_Locks)) return _Dictionary.Remove(key); }

        public void Clear() { using (new WriteLock(_Locks)) _Dictionary.Clear(); }

        /// <summary>
        /// Adds the value, or replaces the one already held under the key.
        /// </summary>
        public void MergeSafe(TKey key, TValue value) { using (new WriteLock(_Locks)) _Dictionary[key] = value; }
    }
}
