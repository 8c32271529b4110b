using System;
using System.Collections.Generic;

namespace Shared
{
    /// <summary>
    /// A dictionary whose items expire: each is kept for the life span given when it was added,
    /// and expired items are dropped when the dictionary is next used.
    /// </summary>
    public class ExpirableDictionary<K, V>
    {
        private readonly Dictionary<K, KeyValuePair<V, DateTime>> items = new Dictionary<K, KeyValuePair<V, DateTime>>();

        public void AddItem(K key, V value, TimeSpan lifeSpan)
        {
            lock (items)
            {
                RemoveExpired();
                items[key] = new KeyValuePair<V, DateTime>(value, DateTime.UtcNow + lifeSpan);
            }
        }

        public bool ContainsKey(K key)
        {
            lock (items)
            {
                RemoveExpired();
                return items.ContainsKey(key);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a missing or expired key.
        /// </summary>
        public V GetValue(K key)
        {
            lock (items)
            {
                RemoveExpired();
                return items[key].Key;
            }
        }

        private void RemoveExpired()
        {
            DateTime now = DateTime.UtcNow;
            List<K> expired = new List<K>();
            foreach (KeyValuePair<K, KeyValuePair<V, DateTime>> item in items)
            {
                if (item.Value.Value <= now)
                {
                    expired.Add(item.Key);
                }
            }
            foreach (K key in expired)
            {
                items.Remove(key);
            }
        }
    }
}
