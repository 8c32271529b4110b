/*
 * NumericExpression renders a numeric comparison on a bracketed column as SQL text for a condition
 * tree. LRUCache maps keys to values and keeps a most-recent-first key list. Once more than
 * capacity keys are held, it evicts from the tail of that list. Each removed value raises
 * OnKeyRemoved and is disposed if it implements IDisposable.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace DBManagerLib
{
    public class NumericExpression : Expression
    {
        public enum NumberCompare { LESS_THAN, LESS_THAN_EQUALS, EQUALS, MORE_THAN, MORE_THAN_EQUALS };

        private const string LESS_THAN = "<";
        private const string LESS_THAN_EQUALS = "<=";
        private const string EQUALS = "=";
        private const string MORE_THAN = ">";
        private const string MORE_THAN_EQUALS = ">=";
        private String operand1;
        private string operand2;
        private NumberCompare op;

        public NumericExpression(String operand1, NumberCompare op, double operand2Double)
            : this(operand1, op, operand2Double.ToString(System.Globalization.CultureInfo.InvariantCulture)) { }
        public NumericExpression(String operand1, NumberCompare op, ulong operand2Ulong)
            : this(operand1, op, ((long) operand2Ulong).ToString()) { }


        private NumericExpression(String operand1, NumberCompare op, string operand2)
        {
            this.operand1 = operand1;
            this.operand2 = operand2;
            this.op = op;
        }

        /// <summary>
        /// Column 'Player.X' with MORE_THAN and 3 gives '[Player.X] &gt; 3'. depthLevel is not
        /// used, and an unknown operator yields an empty string.
        /// </summary>
        public string Representation(int depthLevel)
        {
            string opQuery = "";
            switch (op)
            {
                case NumberCompare.EQUALS:
                    opQuery = "[" + operand1 + "] = " + operand2;
                    break;
                case NumberCompare.LESS_THAN:
                    opQuery = "[" + operand1 + "] < " + operand2;
                    break;
                case NumberCompare.LESS_THAN_EQUALS:
                    opQuery = "[" + operand1 + "] <= " + operand2;
                    break;
                case NumberCompare.MORE_THAN:
                    opQuery = "[" + operand1 + "] > " + operand2;
                    break;
                case NumberCompare.MORE_THAN_EQUALS:
                    opQuery = "[" + operand1 + "] >= " + operand2;
                    break;
                default:
                    opQuery = "";
                    break;
            }

            return opQuery;
        }
    }


    public class LRUCache<TKey, TValue> : IDisposable
    {
        private readonly Dictionary<TKey, TValue> cache;
        /// <summary>
        /// The most recently used key comes first, and Last is the next to be evicted. Removing by
        /// key scans the list, so each hit or update costs time linear in the key count.
        /// </summary>
        private readonly LinkedList<TKey> keyList;
        private readonly int capacity;

        public event KeyRemoved<TKey, TValue> OnKeyRemoved;

        public LRUCache(int maxCapcity)
        {
            this.capacity = maxCapcity;
            cache = new Dictionary<TKey, TValue>();
            keyList = new LinkedList<TKey>();
        }

        /// <summary>
        /// Raises OnKeyRemoved before disposing, so handlers still see a live value. A disposable
        /// value has already been disposed when it is returned. A missing key returns
        /// default(TValue) and raises nothing.
        /// </summary>
        public TValue Remove(TKey key)
        {
            if (cache.ContainsKey(key))
            {
                keyList.Remove(key);
                TValue val = cache[key];
                cache.Remove(key);
                if (OnKeyRemoved != null)
                    OnKeyRemoved(key, val);
                if (val is IDisposable)
                {
                    IDisposable disposable = (IDisposable)val;
                    disposable.Dispose();
                }
                return val;
            }
            else
            {
                return default(TValue);
            }
        }


        public int Count { get { return cache.Count; } }


        public void ClearAllItems()
        {
            // Iterates a snapshot because Remove edits keyList. Each item goes through Remove, so
            // events and disposal still happen.
            foreach (TKey k in keyList.ToArray())
                this.Remove(k);

            cache.Clear();
            keyList.Clear();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.ClearAllItems();
        }

        public TValue this[TKey key]
        {
            // A null or missing key returns default(TValue) without inserting anything; a hit
            // moves the key to the front.
            get
            {
                if (key != null)
                {
                    if (cache.ContainsKey(key))
                    {
                        // When an item is accessed, put it at the front of the order list and remove it from its current
                        // place if it is already there
                        keyList.Remove(key);
                        keyList.AddFirst(key);

                        return cache[key];
                    }
                }
                return default(TValue);
            }

            set
            {
                if (value == null)
                    throw new ArgumentNullException("Null values are not allowed.");
                if (key == null)
                    throw new ArgumentNullException("Null keys are not allowed.");

                // Assigning to the item also puts it in the front so it must be removed if it already exists.
                if (cache.ContainsKey(key))
                {
                    keyList.Remove(key);
                    keyList.AddFirst(key);
                }
                else
                {
                    // Check if the capacity is met. If it is, remove the least recently used item.
                    keyList.AddFirst(key);
                    // Eviction runs before the value is stored. With capacity 2 holding B (front)
                    // and A, setting C makes the list C, B, A and then evicts A.
                    while (keyList.Count > capacity)
                    {
                        TKey lruKey = keyList.Last.Value;
                        this.Remove(lruKey);
                    }
                }

                // Store the value.
                cache[key] = value;
            }
        }
    }
}
